/*
 * Pins the byte-level rules that the rest of the communication depends on, by feeding fixed input
 * and comparing exact bytes or values. TratadorDeDados is checked for how it frames single frames,
 * reception requests and 500-byte blocks, and TipoDados for which received frames it lets through
 * for a given Inner number. Utils.RetornaNumero is checked for how it reads a sign and digits and
 * when it falls back to 0.
 */
using System.Linq;
using Brimeno;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Interface;
using Brimeno.Inner.TiposResposta;
using Xunit;

namespace BrimenoInner.Tests
{
    /// <summary>
    /// The rules the communication rests on: framing, the terminal-number check, number parsing.
    /// </summary>
    public class RegrasTests
    {
        [Fact]
        public void TratadorMontaQuadroSimplesEPedidoDeRecepcao()
        {
            TratadorDeDados tratador = new TratadorDeDados();
            tratador.PreparandoDadosTransmissao(0x50, new byte[] { 1, 2, 3 });
            tratador.PreparandoDadosRecepcao(0xD1, 300);
            // A frame starts with a two-byte big-endian length that counts itself: 2 + 1 command +
            // 3 data = 6.
            Assert.Equal(new byte[] { 0, 6, 0x50, 1, 2, 3 }, tratador.BufferSaida.Item(0));
            // The reception request carries the expected size, here 300 as 0x01, 0x2C.
            Assert.Equal(new byte[] { 0, 5, 0xD1, 1, 0x2C }, tratador.BufferSaida.Item(1));
        }

        [Fact]
        public void TratadorDivideEmBlocosDe500ComDeslocamentoETotal()
        {
            TratadorDeDados tratador = new TratadorDeDados();
            byte[] dados = Enumerable.Range(0, 1200).Select(i => (byte)i).ToArray();
            tratador.PreparandoDadosTransmissao(0x52, dados);
            Assert.Equal(3, tratador.BufferSaida.Count());
            int[] deslocamentos = { 0, 500, 1000 };
            for (int i = 0; i < 3; i++)
            {
                byte[] bloco = tratador.BufferSaida.Item(i);
                // 1200 bytes split as 500, 500 and 200, and each block adds a 9-byte header, so
                // its length is 509 or 209.
                int tamanho = i < 2 ? 509 : 209;
                // Header: length, 0, 1, the offset big-endian, the total 1200 as 0x04B0, then the
                // command.
                Assert.Equal(new byte[] { (byte)(tamanho >> 8), (byte)tamanho, 0, 1, (byte)(deslocamentos[i] >> 8), (byte)deslocamentos[i], 0x04, 0xB0, 0x52 }, bloco.Take(9));
                Assert.Equal(dados.Skip(deslocamentos[i]).Take(tamanho - 9), bloco.Skip(9));
            }
        }

        [Fact]
        public void Comando136LevaODeslocamentoSemOTotal()
        {
            TratadorDeDados tratador = new TratadorDeDados();
            tratador.PreparandoDadosTransmissao(0x88, new byte[600], 2);
            // With the third argument 2, bytes 2 and 3 read 0, 3 and the total field stays 0, 0;
            // the offset still runs 0 then 500 (0x01F4), and the second block holds the last 100
            // bytes, length 109.
            Assert.Equal(new byte[] { 0x01, 0xFD, 0, 3, 0, 0, 0, 0, 0x88 }, tratador.BufferSaida.Item(0).Take(9));
            Assert.Equal(new byte[] { 0, 109, 0, 3, 0x01, 0xF4, 0, 0, 0x88 }, tratador.BufferSaida.Item(1).Take(9));
        }

        [Fact]
        public void TipoDadosAceitaSoQuadrosCompletosDoEnderecoDoInner()
        {
            InnerClient cliente = new InnerClient();
            byte[] Quadro(byte endereco) => new byte[] { 0, 6, endereco, 0xD0, 0, 9 };
            byte[] Tratar(byte[] pacote) => TipoDados.getInstance().TratarPacoteRecebido(ref pacote, cliente);

            // The address byte is the Inner number minus one, so Inner 7 accepts 6 and rejects 5.
            cliente.NumeroInner = 7;
            Assert.Equal(Quadro(6), Tratar(Quadro(6)));
            Assert.Empty(Tratar(Quadro(5)));
            // Declared length 9 with only 6 bytes present: an incomplete frame yields an empty
            // array.
            Assert.Empty(Tratar(new byte[] { 0, 9, 6, 0xD0, 0, 9 }));
            // For Inner 107 both address 106 and address 6 pass.
            cliente.NumeroInner = 107;
            Assert.Equal(Quadro(6), Tratar(Quadro(6)));
            Assert.Equal(Quadro(106), Tratar(Quadro(106)));
            // Number -1 lets any address through.
            cliente.NumeroInner = -1;
            Assert.Equal(Quadro(42), Tratar(Quadro(42)));
        }

        [Fact]
        public void RetornaNumeroLeSinalEDigitosOuZero()
        {
            // A minus sign counts only as the first character and other non-digits are skipped,
            // while empty, null, digitless or beyond-int input gives 0.
            Assert.Equal(-12, Utils.RetornaNumero("-1-2"));
            Assert.Equal(12, Utils.RetornaNumero("a1-2b"));
            Assert.Equal(0, Utils.RetornaNumero(""));
            Assert.Equal(0, Utils.RetornaNumero(null));
            Assert.Equal(0, Utils.RetornaNumero("abc"));
            Assert.Equal(0, Utils.RetornaNumero("99999999999"));
        }
    }
}
