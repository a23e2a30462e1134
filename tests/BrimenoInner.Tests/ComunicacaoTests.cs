/*
 * Tests each of the library's interface classes used here (the event-driven InnerInterface, the
 * blocking BlockingInterface and AssincronaInterface) against a Terminal helper on a free loopback
 * port. The Terminal reads the frames the library writes and sends answers byte for byte, so every
 * frame layout is asserted in its raw bytes. Each test starts listening through Conectar and calls
 * FinishComm in finally. Where a library call blocks until the terminal answers, the terminal side
 * runs in a Task, and the test waits on that Task at the end so its assertions are not lost.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Brimeno.Inner.Interface;
using Xunit;

namespace BrimenoInner.Tests
{
    /// <summary>
    /// The library's facades over a loopback socket, the test playing the terminal.
    /// </summary>
    public class ComunicacaoTests
    {
        /// <summary>
        /// Fails the test unless InitComm starts listening on the free port. Only after that does
        /// it create the Terminal with that port and Inner number, so the listener exists before
        /// the terminal side starts.
        /// </summary>
        private static Terminal Conectar(Func<int, bool> iniciar, int numero)
        {
            int porta = Terminal.PortaLivre();
            Assert.True(iniciar(porta));
            return new Terminal(porta, numero);
        }

        [Fact]
        public void TerminalQueSeIdentificaGeraConnectedComSeuNumero()
        {
            InnerInterface inner = new InnerInterface();
            int conectado = 0;
            // The handler runs outside the test thread, so the test waits on the value instead of
            // asserting it at once.
            inner.OnConnected += (s, e) => conectado = e.NumeroInner;
            try
            {
                using (Conectar(inner.InitComm, 7))
                {
                    Terminal.Esperar(() => conectado == 7);
                }
            }
            finally
            {
                // FinishComm sits in finally in every test, so a failed assertion still ends the
                // communication before the next test takes a port.
                inner.FinishComm();
            }
        }

        [Fact]
        public void SendDataBloqueanteDevolveVerdadeiroNoAckEFalsoNoNack()
        {
            BlockingInterface inner = new BlockingInterface();
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 2))
                {
                    // SendData blocks until the answer arrives, so the terminal plays its side in
                    // a Task. A frame to the terminal is [len_hi len_lo cmd data], and its length
                    // counts those three header bytes: 3 data bytes give 0,6. The Inner number 2
                    // does not appear in the frame.
                    Task resposta = Task.Run(() =>
                    {
                        Assert.Equal(new byte[] { 0, 6, 0x50, 1, 2, 3 }, terminal.LerQuadro());
                        terminal.Ack(0x50);
                        Assert.Equal(new byte[] { 0, 4, 0x51, 4 }, terminal.LerQuadro());
                        terminal.Nack(0x51);
                    });
                    byte[] pacote = { 1, 2, 3 };
                    // The blocking SendData returns true on Ack and false on Nack.
                    Assert.True(inner.SendData(2, 0x50, ref pacote));
                    pacote = new byte[] { 4 };
                    Assert.False(inner.SendData(2, 0x51, ref pacote));
                    resposta.Wait();
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void PacoteAcimaDe500BytesVaiEmBlocosGuiadosPeloLongAck()
        {
            BlockingInterface inner = new BlockingInterface();
            // 817 bytes is more than the 500 that fit in one frame.
            byte[] dados = Enumerable.Range(0, 817).Select(i => (byte)i).ToArray();
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 3))
                {
                    Task resposta = Task.Run(() =>
                    {
                        byte[] primeiro = terminal.LerQuadro();
                        // The first block has length 0x01FD = 509, which is 9 header bytes plus
                        // 500 data bytes. Its header carries 00, the byte 1, offset 0,0, total
                        // 0x0331 = 817 and the command. The next block comes only after the
                        // terminal's seven-byte long ACK [00 07 01 06 00 00 00].
                        Assert.Equal(new byte[] { 0x01, 0xFD, 0, 1, 0, 0, 0x03, 0x31, 0x52 }, primeiro.Take(9));
                        terminal.Enviar(0, 7, 1, 6, 0, 0, 0);
                        byte[] segundo = terminal.LerQuadro();
                        // The second block carries the other 317 bytes: 0x0146 = 326 = 9 + 317, at
                        // offset 0x01F4 = 500. Joined with the first block's data it must equal
                        // the packet, and only the final Ack makes SendData return true.
                        Assert.Equal(new byte[] { 0x01, 0x46, 0, 1, 0x01, 0xF4, 0x03, 0x31, 0x52 }, segundo.Take(9));
                        Assert.Equal(dados, primeiro.Skip(9).Concat(segundo.Skip(9)));
                        terminal.Ack(0x52);
                    });
                    Assert.True(inner.SendData(3, 0x52, ref dados));
                    resposta.Wait();
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void RespostaPartidaEntreLeiturasEMontadaAntesDeTratada()
        {
            BlockingInterface inner = new BlockingInterface();
            // A 29-byte online ticket: 7 header bytes (length 0,29, the byte 9, 0xE6, 00, type
            // 1,0) plus 22 ASCII characters.
            byte[] bilhete = new byte[] { 0, 29, 9, 0xE6, 0, 1, 0 }.Concat(Encoding.ASCII.GetBytes("0000000012345613122357")).ToArray();
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 10))
                {
                    Task resposta = Task.Run(() =>
                    {
                        terminal.LerQuadro();
                        // The five-byte ACK [06 06 00 50 00] is cut after its third byte, so the
                        // library must keep the partial bytes until the rest arrives before it
                        // treats the answer.
                        terminal.EnviarEmPartes(new byte[] { 6, 6, 0 }, new byte[] { 0x50, 0 });
                        terminal.LerQuadro();
                        // The long ACK for the 600-byte packet is also split, so the second block
                        // may only go out once all seven bytes are in.
                        terminal.EnviarEmPartes(new byte[] { 0, 7, 1, 6, 0 }, new byte[] { 0, 0 });
                        terminal.LerQuadro();
                        terminal.Ack(0x52);
                        terminal.LerQuadro();
                        // A whole ticket and the first three ACK bytes arrive in one write, the
                        // last two ACK bytes later. SendData for 0x51 still returns true, so the
                        // ticket must be separated from the answer that follows it.
                        terminal.EnviarEmPartes(bilhete.Concat(new byte[] { 6, 6, 0 }).ToArray(), new byte[] { 0x51, 0 });
                    });
                    byte[] pacote = { 1 };
                    Assert.True(inner.SendData(10, 0x50, ref pacote));
                    byte[] grande = new byte[600];
                    Assert.True(inner.SendData(10, 0x52, ref grande));
                    Assert.True(inner.SendData(10, 0x51, ref pacote));
                    resposta.Wait();
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void ReceiveDataEntregaDadosDeUmQuadroEDeVarios()
        {
            BlockingInterface inner = new BlockingInterface();
            // 808 bytes cannot come in one frame, so the terminal sends them in two.
            byte[] templates = Enumerable.Range(0, 808).Select(i => (byte)(i * 7)).ToArray();
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 4))
                {
                    Task resposta = Task.Run(() =>
                    {
                        // A ReceiveData request is [len_hi len_lo cmd size_hi size_lo], five bytes
                        // here asking for 2.
                        Assert.Equal(new byte[] { 0, 5, 0xD2, 0, 2 }, terminal.LerQuadro());
                        terminal.EnviarDados(0xD2, new byte[] { 5, 10 });
                        // The library answers every data frame it receives with the two bytes [06
                        // cmd].
                        Assert.Equal(new byte[] { 6, 0xD2 }, terminal.Ler(2));
                        // It asks for 0x0328 = 808 bytes. The terminal sends 500 and then 308,
                        // each acknowledged, and ReceiveData returns them joined in order.
                        Assert.Equal(new byte[] { 0, 5, 0xD4, 0x03, 0x28 }, terminal.LerQuadro());
                        terminal.EnviarDados(0xD4, templates.Take(500).ToArray());
                        Assert.Equal(new byte[] { 6, 0xD4 }, terminal.Ler(2));
                        terminal.EnviarDados(0xD4, templates.Skip(500).ToArray());
                        Assert.Equal(new byte[] { 6, 0xD4 }, terminal.Ler(2));
                    });
                    byte[] pacote = null;
                    Assert.True(inner.ReceiveData(4, 0xD2, ref pacote, 2));
                    Assert.Equal(new byte[] { 5, 10 }, pacote);
                    Assert.True(inner.ReceiveData(4, 0xD4, ref pacote, 808));
                    Assert.Equal(templates, pacote);
                    resposta.Wait();
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void BilhetesDeCadaTipoSaoEntreguesUmaVez()
        {
            BlockingInterface inner = new BlockingInterface();
            byte[] online = Encoding.ASCII.GetBytes("0000000012345613122357");
            byte[] livre = Encoding.ASCII.GetBytes("0012345613122357");
            byte[] brimeno = Encoding.ASCII.GetBytes("1234561312262357");
            byte[] pacote = null;
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 5))
                {
                    // The library acknowledges an online ticket [06 E6] by itself. Its 22
                    // characters then come from ReceiveData with 0xCF exactly once, and the second
                    // call gives false.
                    terminal.EnviarDados(0xE6, new byte[] { 1, 0 }.Concat(online).ToArray());
                    Assert.Equal(new byte[] { 6, 0xE6 }, terminal.Ler(2));
                    Terminal.Esperar(() => inner.ReceiveData(5, 0xCF, ref pacote, 22));
                    Assert.Equal(online, pacote);
                    Assert.False(inner.ReceiveData(5, 0xCF, ref pacote, 22));

                    // An offline free-standard ticket (type 0,1): its 16 characters come once from
                    // ReceiveDataNoResponse with 0xCC.
                    terminal.EnviarDados(0xE6, new byte[] { 0, 1 }.Concat(livre).ToArray());
                    Terminal.Esperar(() => inner.ReceiveDataNoResponse(5, 0xCC, ref pacote, 16));
                    Assert.Equal(livre, pacote);
                    Assert.False(inner.ReceiveDataNoResponse(5, 0xCC, ref pacote, 16));

                    // A Brimeno-standard ticket (type 0,0). The packet from ReceiveData with 0xCC
                    // starts with the six card digits followed by the last four characters of the
                    // ticket text, so the six characters between them are not among its first 10
                    // bytes.
                    terminal.EnviarDados(0xE6, new byte[] { 0, 0 }.Concat(brimeno).ToArray());
                    Terminal.Esperar(() => inner.ReceiveData(5, 0xCC, ref pacote, 16));
                    Assert.Equal(Encoding.ASCII.GetBytes("1234562357"), pacote.Take(10));
                    Assert.False(inner.ReceiveData(5, 0xCC, ref pacote, 16));
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void ComandoSemRespostaOuComRespostaPelaMetadeGeraTimeout()
        {
            InnerInterface inner = new InnerInterface();
            byte comando = 0;
            // SendData and ReceiveData of this event-driven interface return true at once, and the
            // outcome arrives only as an event. Each case therefore waits up to 15000 ms for
            // OnTimeout carrying its command.
            inner.OnTimeout += (s, e) => comando = e.Comando;
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 6))
                {
                    byte[] pacote = { 1 };
                    // The terminal reads the frame and never answers.
                    Assert.True(inner.SendData(6, 0x51, ref pacote));
                    terminal.LerQuadro();
                    Terminal.Esperar(() => comando == 0x51, 15000);

                    Assert.True(inner.SendData(6, 0x50, ref pacote));
                    terminal.LerQuadro();
                    // Only the first three of the five ACK bytes are sent, which must still end in
                    // a timeout.
                    terminal.Enviar(6, 6, 0);
                    Terminal.Esperar(() => comando == 0x50, 15000);

                    // This ReceiveData overload takes no packet. One data byte sent where two were
                    // asked for also ends in a timeout.
                    Assert.True(inner.ReceiveData(6, 0xD2, 2));
                    terminal.LerQuadro();
                    terminal.EnviarDados(0xD2, new byte[] { 5 });
                    Terminal.Esperar(() => comando == 0xD2, 15000);
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void VerificaRetornoDaAssincronaRelataAckENackEOutraInstanciaGuardaOsBilhetes()
        {
            AssincronaInterface inner = new AssincronaInterface();
            byte[] pacote = { 1 };
            byte[] retorno = null;
            bool valido = false;
            bool resultado = false;
            try
            {
                using (Terminal terminal = Conectar(inner.InitComm, 8))
                {
                    byte[] online = Encoding.ASCII.GetBytes("0000000012345613122357");
                    terminal.EnviarDados(0xE6, new byte[] { 1, 0 }.Concat(online).ToArray());
                    Assert.Equal(new byte[] { 6, 0xE6 }, terminal.Ler(2));
                    Assert.True(inner.SendData(8, 0x50, ref pacote));
                    terminal.LerQuadro();
                    terminal.Ack(0x50);
                    // VerificaRetorno is called again until it sets valido. Only then does its
                    // return value hold the answer: true here for Ack.
                    Terminal.Esperar(() => { resultado = inner.VerificaRetorno(8, 0x50, ref retorno, ref valido); return valido; });
                    Assert.True(resultado);

                    // SendData is called again until it returns true. After the Nack,
                    // VerificaRetorno returns false.
                    Terminal.Esperar(() => inner.SendData(8, 0x51, ref pacote));
                    terminal.LerQuadro();
                    terminal.Nack(0x51);
                    valido = false;
                    Terminal.Esperar(() => { resultado = inner.VerificaRetorno(8, 0x51, ref retorno, ref valido); return valido; });
                    Assert.False(resultado);

                    // A second instance is created and dropped. The ticket the first instance
                    // acknowledged must still come from its ReceiveData with 0xCF.
                    new AssincronaInterface();
                    Assert.True(inner.ReceiveData(8, 0xCF, ref retorno, 22));
                    Assert.Equal(online, retorno);
                }
            }
            finally
            {
                inner.FinishComm();
            }
        }

        [Fact]
        public void FinishCommGeraDisconnectedEFechaAConexao()
        {
            InnerInterface inner = new InnerInterface();
            int desconectado = 0;
            inner.OnDisconnected += (s, e) => desconectado = e.NumeroInner;
            using (Terminal terminal = Conectar(inner.InitComm, 9))
            {
                // OnDisconnected is checked right after FinishComm returns, without waiting, so it
                // has already fired by then. Ler(1) returning an empty array shows the connection
                // was closed.
                Assert.True(inner.FinishComm());
                Assert.Equal(9, desconectado);
                Assert.Empty(terminal.Ler(1));
            }
        }
    }
}
