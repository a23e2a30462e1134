/*
 * Frames outgoing commands for a terminal and appends the frames to BufferSaida in send order. A
 * payload that fits in TAMANHO_MAXIMO_DADOS goes out as one frame with the simple header. A larger
 * one is cut into blocks that each carry the block number, the byte offset and the total size.
 * PreparandoDadosRecepcao instead queues a short request frame that announces how many response
 * bytes are expected. The helpers at the end write every two-byte field high byte first.
 */
using System;
using System.Text;
using System.Net.Sockets;
using Brimeno.Inner.Constantes;
namespace Brimeno.Inner.Interface
{
    public class TratadorDeDados
    {
        /// <summary>
        /// Every builder appends to this queue, and the transmission error paths empty it, so a
        /// failed call leaves no partial set of blocks behind.
        /// </summary>
        private Collection bufferSaida = new Collection();

        public Collection BufferSaida
        {
            get
            {
                return bufferSaida;
            }
            set { bufferSaida = value; }
        }

        /// <summary>
        /// A null payload queues nothing. Any exception is logged and clears the whole queue,
        /// including frames from earlier calls, and is not passed to the caller.
        /// </summary>
        public void PreparandoDadosTransmissao(byte comando, byte[] pacote)
        {
            try
            {
                if (pacote != null)
                {
                    // Payloads up to TAMANHO_MAXIMO_DADOS bytes use the simple header; larger ones are
                    // split into numbered blocks.
                    if (!(pacote.Length > Constante.TAMANHO_MAXIMO_DADOS))
                    {
                        this.MontarPacoteCabecalhoSimples(comando, pacote);
                    }
                    else
                    {
                        this.MontaPacoteCabecalhoComposto(comando, pacote, 0x00);
                    }
                }
            }

            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                bufferSaida.Limpar();
            }
            
        }
        /// <summary>
        /// Frame layout: bytes 0-1 hold the header length, byte 2 the command, and bytes 3-4 the
        /// expected response size. TAMANHO_CABECALHO_RECEPCAO must be at least 5 for these writes
        /// to fit.
        /// </summary>
        public void PreparandoDadosRecepcao(byte comando, long tamanhoResposta)
        {            
            byte[] pacote = new byte[Constante.TAMANHO_CABECALHO_RECEPCAO];
            try
            {
            Array.Copy(MontarTamanhoPacoteDoisBytes(Constante.TAMANHO_CABECALHO_RECEPCAO), pacote, 2);
            pacote[2] = comando;
            Array.Copy(MontarTamanhoPacoteDoisBytes(tamanhoResposta), 0, pacote, 3, 2);
            bufferSaida.Adicionar(pacote);

            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
               
            }
            finally
            {
                pacote = null;
            }

        }
        /// <summary>
        /// Unlike the two-argument overload, a null payload fails here. Any failure clears the
        /// queue and is rethrown as a new Exception carrying only the message.
        /// </summary>
        public void PreparandoDadosTransmissao(byte comando, byte[] pacote, byte numeroPacote)
        {
            try
            {
                if (!(pacote.Length > Constante.TAMANHO_MAXIMO_DADOS))
                {
                    this.MontarPacoteCabecalhoSimples(comando, pacote);
                }
                else
                {
                    this.MontaPacoteCabecalhoComposto(comando, pacote, numeroPacote);
                }
            }
            catch (Exception ex)
            {
                bufferSaida.Limpar();
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Each block holds, in order: bytes 0-1 the block length including the header, byte 2
        /// zero, byte 3 numeroPacote + 1 (the same for all blocks of one call), bytes 4-7 the
        /// offset and total, byte 8 the command, then the data. Example with M =
        /// TAMANHO_MAXIMO_DADOS: a payload of 2.5 × M bytes gives three blocks at offsets 0, M and
        /// 2M, and the last one holds half a block.
        /// </summary>
        private void MontaPacoteCabecalhoComposto(byte comando, byte[] pacote, byte numeroPacote)
        {
            long tamanhoPacote = 0;
            long tamanhoTotalAEnviarBytes = pacote.Length;
            long contador = 0;
            do
            {
                // Full blocks of TAMANHO_MAXIMO_DADOS are taken until fewer bytes remain; the
                // remainder forms the last block.
                tamanhoPacote = (((pacote.Length - contador) > Constante.TAMANHO_MAXIMO_DADOS) ? Constante.TAMANHO_MAXIMO_DADOS : (tamanhoTotalAEnviarBytes - contador));
                int tamanhoIntPacoteAtual = Constante.TAMANHO_CABECALHO_COMPOSTO + (Int32)tamanhoPacote;
                byte[] innerPacote = new byte[tamanhoIntPacoteAtual];
                byte[] dadoBytes = this.MontarTamanhoPacoteDoisBytes(tamanhoIntPacoteAtual);                
                Array.Copy(dadoBytes, innerPacote, dadoBytes.Length);
                innerPacote[2] = 0x00;
                innerPacote[3] = ((byte)(numeroPacote + 1));
                // For command 136 the offset is written as a big-endian UInt16 and bytes 6 and 7
                // are zero, instead of the total size.
                if (comando == Constante.COMANDO_ENVIO_LISTA_INNER_ACESSO)
                {
                    byte[] dadoAuxiliar = MontarTamanhoPacoteDoisBytes136((UInt16)contador);
                    Array.Copy(dadoAuxiliar, 0x00, innerPacote, 0x04, dadoAuxiliar.Length);
                    innerPacote[6] = 0x00;
                    innerPacote[7] = 0x00;
                }
                else
                {
                    // The two-byte helper keeps only the low 16 bits of the offset and of the
                    // total.
                    dadoBytes = this.MontarTamanhoPacoteDoisBytes(contador);
                    Array.Copy(dadoBytes, 0x00, innerPacote, 0x04, dadoBytes.Length);
                    dadoBytes = this.MontarTamanhoPacoteDoisBytes(tamanhoTotalAEnviarBytes);
                    Array.Copy(dadoBytes, 0x00, innerPacote, 0x06, dadoBytes.Length);
                }
                innerPacote[8] = comando;
                Array.Copy(pacote, contador, innerPacote, Constante.TAMANHO_CABECALHO_COMPOSTO, tamanhoPacote);
                contador += tamanhoPacote;
                this.bufferSaida.Adicionar(innerPacote);
            }
            while (tamanhoTotalAEnviarBytes > contador);
        }

        /// <summary>
        /// The length field counts the header too: a 10-byte payload gives a frame of
        /// TAMANHO_CABECALHO_SIMPLES + 10 bytes. An empty payload yields a header-only frame.
        /// </summary>
        private void MontarPacoteCabecalhoSimples(byte comando, byte[] pacote)
        {
            int tamanhoDados = Constante.TAMANHO_CABECALHO_SIMPLES + pacote.Length;
            byte[] innerPacote = new byte[tamanhoDados];
            byte[] dadoBytes = this.MontarTamanhoPacoteDoisBytes(tamanhoDados);
            Array.Copy(dadoBytes, innerPacote, dadoBytes.Length);
            innerPacote[2] = comando;
            if (pacote.Length > 0)
            {
                Array.Copy(pacote, 0, innerPacote, Constante.TAMANHO_CABECALHO_SIMPLES, tamanhoDados - Constante.TAMANHO_CABECALHO_SIMPLES);
            }
            this.bufferSaida.Adicionar(innerPacote);
        }
        /// <summary>
        /// Puts the low byte at index 1. The second byte, after division by
        /// BASE_CALCULO_TAMANHO_PACOTE, goes at index 0, and higher bits are dropped.
        /// </summary>
        private byte[] MontarTamanhoPacoteDoisBytes(long tamanho)
        {
            byte[] tamanhoBytes = new byte[2];
            try
            {
                tamanhoBytes[1] = (byte)(tamanho & 0xff);  
                tamanho = (tamanho & 0xff00) / Constante.BASE_CALCULO_TAMANHO_PACOTE;  
                tamanhoBytes[0] = tamanho >= 0 ? (byte)tamanho : (byte)(tamanho + 256);
                return tamanhoBytes;
            }
            finally
            {
                tamanhoBytes = null;
            }
        }
        
        /// <summary>
        /// Reversing BitConverter's output puts the high byte first on a little-endian machine.
        /// </summary>
        private byte[] MontarTamanhoPacoteDoisBytes136(UInt16 tamanho)
        {
            byte[] tamanhoBytes = new byte[2];
            try
            {
                tamanhoBytes = BitConverter.GetBytes(tamanho);
                Array.Reverse(tamanhoBytes);
                return tamanhoBytes;
            }
            finally
            {
                tamanhoBytes = null;
            }
        }
    }
}
