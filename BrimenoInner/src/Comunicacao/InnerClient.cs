/*
 * Drives one TCP link to an Inner reader and keeps its entry in the shared
 * Equipamento.getInstanceInners() registry, keyed by numeroInner. That entry's Estado gates
 * sending: SendData (commands up to 199) and ReceiveData (above 199) send only from Pronto, then
 * switch to Transmissao or Recepcao and arm a one-second timer that counts countTimeout down. An
 * asynchronous receive loop appends bytes to pacotesJaLidos, and LerPacote cuts them into frames
 * by reply type, passes each to the entry's state and drops it from the buffer. One mutex
 * serializes the send methods, the timer and the receive callback; SendResponse runs outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Timers;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Interface;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Estados;
using System.Windows.Forms;
using System.Threading;

namespace Brimeno.Inner.Comunicacao
{
    public class InnerClient
    {
        /// <summary>
        /// True from construction until ParaComunicacao finds the socket closed or Desconectar is
        /// called. While false, EsperandoDados posts no read and RecebimentoCompleto only releases
        /// the mutex, so the receive loop ends.
        /// </summary>
        bool statusConexao;
        /// <summary>
        /// Estado da conexao TCP.
        /// </summary>
        public bool StatusConexao
        {
            get { return statusConexao; }
            set { statusConexao = value; }
        }

        /// <summary>
        /// Ticks every 1000 ms once a send method enables it, and each tick runs the timeout
        /// countdown and then the offline check.
        /// </summary>
        System.Timers.Timer timerConexao;
        //TRATADOR DE DADOS
        Mutex mutex = new Mutex();
        Interface.TratadorDeDados pacoteDados;
        /// <summary>
        /// preparar pacotes para enviar
        /// </summary>
        public Interface.TratadorDeDados PacoteDados
        {
            get { return pacoteDados; }
            set { pacoteDados = value; }
        }

        /// <summary>
        /// One state object reused by every BeginReceive; EsperandoDados gives it a fresh 1024-byte
        /// buffer on each call.
        /// </summary>
        PacoteTCPCliente pacoteCliente = new PacoteTCPCliente();
        TcpClient cliente;
        /// <summary>
        /// Cliente TCP
        /// </summary>
        public TcpClient Cliente
        {
            get { return cliente; }
            set { cliente = value; }
        }

        long tamanhoBytesEnviados;
        /// <summary>
        /// Quantidade de Bytes que foram enviados
        /// </summary>
        public long TamanhoBytesEnviados
        {
            get { return tamanhoBytesEnviados; }
            set { tamanhoBytesEnviados = value; }
        }

        long tamanhoBytesAReceber;
        /// <summary>
        /// Quantidade de Bytes que precisa receber
        /// </summary>
        public long TamanhoBytesAReceber
        {
            get { return tamanhoBytesAReceber; }
            set { tamanhoBytesAReceber = value; }
        }


        byte[] bytesResposta;
        /// <summary>
        /// Pacote de Retorno
        /// </summary>
        public byte[] BytesResposta
        {
            get { return bytesResposta; }
            set { bytesResposta = value; }
        }


        /// <summary>
        /// Set by the send methods. Transmissao compares it with byte 3 of each reply, and a
        /// timeout reports it.
        /// </summary>
        byte comandoEsperado;
        /// <summary>
        /// Comando que foi enviado para ser processado na Leitora
        /// </summary>
        public byte ComandoEsperado
        {
            get { return comandoEsperado; }
            set { comandoEsperado = value; }
        }

        /// <summary>
        /// Timer ticks (seconds) left before a pending command times out, where -1 means nothing is
        /// awaited. Example: a TimeoutDelay of 3 and 100 bytes give 3 + 100 × 0.02 = 5, so the
        /// count goes 4, 3, 2, 1, 0 and the fifth tick raises the timeout.
        /// </summary>
        long countTimeout;

        public long CountTimeout
        {
            get { return countTimeout; }
            set { countTimeout = value; }
        }
        /// <summary>
        /// Starts as INNER_INVALIDO (-1) and is the key used for most registry lookups in this
        /// class.
        /// </summary>
        int numeroInner;
        /// <summary>
        /// Número que identifica a leitora na comunicação Inner Net
        /// </summary>
        public int NumeroInner
        {
            get { return numeroInner; }
            set { numeroInner = value; }
        }


        /// <summary>
        /// Log observers, each called by NotificarObserver when logging is on.
        /// </summary>
        List<IObservarLog> geradorDeLogs = new List<IObservarLog>();
        /// <summary>
        /// Bytes received but not yet cut into frames. Frames are parsed from its front and removed
        /// once processed, and a timeout empties it.
        /// </summary>
        byte[] pacotesJaLidos = new byte[0];

        /// <summary>
        /// construtor utilizado pelo inner host.
        /// </summary>
        public InnerClient()
        {
            statusConexao = true;
            pacoteDados = new Interface.TratadorDeDados();
            // Until a number is assigned, the Criado entry registered below sits under key -1.
            // Every instance built before getting a number writes to that same key, each replacing
            // the last.
            numeroInner = Constantes.Constante.INNER_INVALIDO;
            countTimeout = Constantes.Constante.INNER_INVALIDO;
            InnerClientConexao con = new InnerClientConexao();
            con.Estado = Criado.getInstace();
            AdicionarInnerConectado(con);

            // System.Timers.Timer is created with Enabled false, so nothing ticks until SendData
            // or ReceiveData turns it on.
            timerConexao = new System.Timers.Timer(1000);
            timerConexao.AutoReset = true;
            timerConexao.Elapsed += new ElapsedEventHandler(timerConexao_Elapsed);
        }


        /// <summary>
        /// Adds or overwrites the registry entry for the current numeroInner while holding a lock
        /// on the dictionary object. A KeyNotFoundException is ignored and any other error is
        /// logged.
        /// </summary>
        private void AdicionarInnerConectado(InnerClientConexao innerAtual)
        {
            try
            {
                lock (Equipamento.getInstanceInners())
                {
                    //caso o mesmo inner fazer uma nova conexão, o inner atual será sobreposto pelo novo.
                    if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                    {
                        Equipamento.getInstanceInners()[numeroInner] = innerAtual;
                    }
                    else
                    {
                        Equipamento.getInstanceInners().Add(numeroInner, innerAtual);
                    }
                }
            }
            catch (KeyNotFoundException) { }
            catch (Exception x) { Utils.GravarErros(x); }
        }
        /// <summary>
        /// Construtor utilizado pelo nó Inner.
        /// </summary>
        /// <param name="pCliente"></param>
        public InnerClient(TcpClient pCliente)
        {
            statusConexao = true;
            cliente = pCliente;
            pacoteDados = new Interface.TratadorDeDados();
            numeroInner = Constantes.Constante.INNER_INVALIDO;
            countTimeout = Constantes.Constante.INNER_INVALIDO;
            InnerClientConexao con = new InnerClientConexao();
            con.Estado = Criado.getInstace();
            AdicionarInnerConectado(con);

            timerConexao = new System.Timers.Timer(1000);
            timerConexao.AutoReset = true;
            timerConexao.Elapsed += new ElapsedEventHandler(timerConexao_Elapsed);
        }

        private void timerConexao_Elapsed(object o, ElapsedEventArgs e)
        {
            // The same mutex as the receive callback, which also changes the input buffer and state.
            mutex.WaitOne();
            try
            {
                VerificarOcorrenciaTimeout();
                VerificarInnerOffLine();
            }
            catch (Exception x) { Utils.GravarErros(x); }
            finally { mutex.ReleaseMutex(); }
        }

        /// <summary>
        /// Raises Disconnected once per tick for as long as the timer runs and the registered
        /// socket stays disconnected.
        /// </summary>
        private void VerificarInnerOffLine()
        {
            if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                if (Equipamento.getInstanceInners()[numeroInner].Cliente != null)
                {
                    if (!Equipamento.getInstanceInners()[numeroInner].Cliente.Connected)
                    {
                        Equipamento.getInstanceInnerInterface().RaiseDisconnected(numeroInner);
                    }
                }
            }
        }

        /// <summary>
        /// Counts down only while a reply is awaited (countTimeout above -1). The timeout fires
        /// when the count reaches zero, or at once if the entry is still in Criado. It then empties
        /// the output buffer of the entry's InnerAtual, returns the entry to Pronto, reports
        /// comandoEsperado, discards partial input and sets the count to -1. The timer keeps
        /// ticking until the next receive callback disables it.
        /// </summary>
        private void VerificarOcorrenciaTimeout()
        {
            if (countTimeout > -1 && Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                countTimeout--;
                if ((countTimeout <= 0) || Equipamento.getInstanceInners()[numeroInner].Estado.GetType() == typeof(Criado))
                {
                    Equipamento.getInstanceInners()[numeroInner].InnerAtual.pacoteDados.BufferSaida.Limpar();
                    Equipamento.getInstanceInners()[numeroInner].Estado = Pronto.getInstance();
                    Equipamento.getInstanceInnerInterface().RaiseTimeout(numeroInner, comandoEsperado);
                    pacotesJaLidos = new byte[0];
                    countTimeout = -1;
                }
            }
        }


        /// <summary>
        /// Trims the callback buffer to the bytes actually read and appends them to pacotesJaLidos.
        /// Array.Resize builds a new array, so the callback buffer is left as it was. Example: 12
        /// bytes read with 3 already held give a 12-byte return and a 15-byte input buffer, with
        /// the new bytes at positions 3 to 14.
        /// </summary>
        private byte[] AdicionarDadosRecebidos(byte[] pacotessRecebidos, int quantidadeBytesLidos)
        {
            Array.Resize(ref pacotessRecebidos, quantidadeBytesLidos);
            Array.Resize(ref pacotesJaLidos, pacotesJaLidos.Length + quantidadeBytesLidos);
            Array.Copy(pacotessRecebidos, 0, pacotesJaLidos, pacotesJaLidos.Length - quantidadeBytesLidos, quantidadeBytesLidos);
            return pacotessRecebidos;
        }

        /// <summary>
        /// The entry's state first gets the frame as a possible ticket, and only when
        /// VerificaBilhete returns false does its ProcessarPacote treat the frame as a reply. If
        /// there is no registry entry for numeroInner, the socket is closed.
        /// </summary>
        private void ProcessarPacote(byte[] pacotesRecebidos, TipoRespostaAbstract tipoRecebido)
        {
            try
            {
                if (!Equipamento.getInstanceInners()[numeroInner].Estado.VerificaBilhete(pacotesRecebidos, this))
                {
                    InnerClient inner= this;
                    Equipamento.getInstanceInners()[numeroInner].Estado.ProcessarPacote(pacotesRecebidos, ref inner, tipoRecebido);
                }
            }
            catch (KeyNotFoundException)
            {
                FinalizarComunicacao();
            }
        }

        /// <summary>
        /// Closes the underlying socket without waiting for queued data, and any exception is
        /// ignored.
        /// </summary>
        private void FinalizarComunicacao()
        {
            try
            {
                cliente.Client.Close(0);
            }
            catch { }
        }

        /// <summary>
        /// remove os pacotes processados do buffer da entrada.
        /// </summary>
        /// <param name="pacotesRecebidos"></param>
        private void RemoverDadosProcessados(byte[] pacotesRecebidos)
        {
            // Drops the first pacotesRecebidos.Length bytes by reversing, truncating and reversing
            // back. Example: A B C D E minus 2 gives E D C B A, then E D C, then C D E. If the
            // frame is longer than the buffer, nothing is removed.
            if (pacotesJaLidos.Length - pacotesRecebidos.Length >= 0)
            {
                Array.Reverse(pacotesJaLidos);
                Array.Resize(ref pacotesJaLidos, pacotesJaLidos.Length - pacotesRecebidos.Length);
                Array.Reverse(pacotesJaLidos);
            }
        }



        /// <summary>
        /// Verificar o que realmente foi recebido.
        /// </summary>
        /// <param name="pacote"></param>
        /// <returns></returns>
        private TipoRespostaAbstract VerificarTipodeDados(byte[] pacote)
        {
            try
            {
                // Only the first three bytes decide, plus byte 3 for a long ACK. 6 6 0 is an ACK,
                // 21 21 0 is a NACK, and 0 7 1 with 6 at position 3 is a long ACK; anything else
                // is data. A buffer too short to index reaches the catch and is also treated as
                // data.
                if (pacote[0] == Constante.COMANDO_ACK && pacote[1] == Constante.COMANDO_ACK && pacote[2] == 0)
                {
                    return TipoAck.getInstance();
                }
                else if (pacote[0] == Constante.COMANDO_NACK && pacote[1] == Constante.COMANDO_NACK && pacote[2] == 0)
                {
                    return TipoNack.getInstance();
                }
                else if (pacote[0] == 0 && pacote[1] == Constante.TAMANHO_LONG_ACK && pacote[2] == 1 && pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_ACK)
                {
                    return TipoLongAck.getInstance();
                }
                else
                {
                    return TipoDados.getInstance();
                }
            }
            catch
            {
                return TipoDados.getInstance();
            }
        }


        /// <summary>
        /// envia a requisição do comando 216 para recuperar informações do Inner e classificar os inner host como Inner Net e Inner Access.
        /// </summary>
        /// <returns></returns>
        public bool EnviaRequisicaoIdentificacao()
        {
            try
            {
                // Command 216 with a 23-byte (0x17) expected reply goes into the output buffer as
                // item 0, which the finally removes whether or not the send works.
                pacoteDados.PreparandoDadosRecepcao(Constante.COMANDO_IDENTIFICACAO, Constante.TAMANHO_COMANDO_IDENTIFICACAO);
                //gera o log de envio.
                this.NotificarObserver(pacoteDados.BufferSaida.Item(0), Constante.Envio, DateTime.Now);



                // The connection is registered in AguardandoDefinicao under the current
                // numeroInner before anything is sent. Nagle's algorithm is turned off so the
                // small command leaves at once.
                InnerClientConexao con = new InnerClientConexao();
                con.Cliente = this.Cliente;
                con.Estado = AguardandoDefinicao.getInstance();
                con.Cliente.Client.NoDelay = true;
                AdicionarInnerConectado(con);

                // The read is posted before Send, so a fast reply already finds a pending receive.
                EsperandoDados();

                return (Cliente.Client.Send(pacoteDados.BufferSaida.Item(0)) > 0);
            }
            catch (SocketException)
            {
                // A socket error returns the entry to Pronto and then checks whether the link is
                // down.
                TratarFalhaDeConexao();
                return false;
            }
            catch (Exception x)
            {
                Utils.GravarErros(x);
                return false;
            }
            finally
            {
                pacoteDados.BufferSaida.Remover(0);
            }
        }

        /// <summary>
        /// Função que relaciona o Inner ao ConnectedClients do nó Inner.
        /// </summary>
        /// <param name="numeroInner"></param>
        /// <returns></returns>
        public bool AdicionarCliente(int numeroInner)
        {
            // Links this client to a reader number only when that number is not yet registered and
            // a socket exists; an existing entry is left untouched. The result is true in every
            // case. This is the only place here that sets InnerAtual, which the timeout path uses
            // to clear the output buffer.
            if (!Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                if (cliente != null)
                {
                    InnerClientConexao innerTemp = new InnerClientConexao();
                    innerTemp.Cliente = this.cliente;
                    innerTemp.InnerAtual = this;
                    Equipamento.getInstanceInners().Add(numeroInner, innerTemp);
                }
            }

            return true;
        }

        /// <summary>
        /// prepara os comandos para serem  enviados para o Inner Access
        /// </summary>
        /// <param name="numeroInner"></param>
        /// <param name="comando"></param>
        /// <param name="pacote"></param>
        /// <returns></returns>
        public bool SendData(int numeroInner, byte comando, byte[] pacote)
        {
            try
            {
                // Sends only when the registered socket is connected, the state is Pronto (no
                // other command in flight) and the command is at most 199. A missing registry
                // entry throws KeyNotFoundException, which the catch handles as a connection
                // failure.
                mutex.WaitOne();
                //verifica se está conectado e pronto para o envio dos pacotes

                if (Equipamento.getInstanceInners()[this.numeroInner].Cliente.Connected && Equipamento.getInstanceInners()[this.numeroInner].Estado.GetType() == typeof(Estados.Pronto) && comando <= Constante.ULTIMO_COMANDO_DE_TRANSMISSAO)
                {
                    pacoteDados.PreparandoDadosTransmissao(comando, pacote);
                    // If preparation produced no frame, false is returned without logging a
                    // failure.
                    if (pacoteDados.BufferSaida.Count() > 0)
                    {
                        comandoEsperado = comando;
                        //gera o log de envio.
                        this.NotificarObserver(pacoteDados.BufferSaida.Item(0), Constante.Envio, DateTime.Now);

                        // The state changes before Send so that Transmissao matches the reply. The
                        // mutex holds the receive callback off until this method ends.
                        Equipamento.getInstanceInners()[this.numeroInner].Estado = Estados.Transmissao.getInstance();

                        // Null data counts as zero bytes, so only TimeoutDelay sets the timeout.
                        tamanhoBytesEnviados = (pacote == null ? 0 : pacote.Length);
                        countTimeout = (long)(Equipamento.getInstanceInnerInterface().TimeoutDelay + tamanhoBytesEnviados * Constante.TEMPO_DE_UM_BYTE);

                        timerConexao.Enabled = true;

                        return Equipamento.getInstanceInners()[this.numeroInner].Cliente.Client.Send(pacoteDados.BufferSaida.Item(0)) > 0;
                    }
                }
                else
                {
                    // A rejected send logs an FS record unless the link turns out to be down.
                    TratarFalha(comando, pacote.Length, Constante.FALHA_SEND);
                }
                return false;


            }
            catch (Exception x)
            {
                pacoteDados.BufferSaida.Remover(0);
                TratarFalhaDeConexao();
                Utils.GravarErros(x);
                return false;
            }
            finally
            {
                // Item 0 is the frame just prepared, and removing it keeps the output buffer empty
                // for the next command.
                pacoteDados.BufferSaida.Remover(0);
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// prepara os comandos para so seres enviado ao Inner  Net em resposta a bilhetes,ou Inner Access em resposta a bilhetes dos leitores.
        /// </summary>
        /// <param name="numeroInner"></param>
        /// <param name="comando"></param>
        /// <param name="dado"></param>
        /// <returns></returns>
        public bool SendResponse(int numeroInner, byte comando, byte dado)
        {
            // Builds a two-byte reply: the data byte, then the command byte, so an ACK for command
            // 230 is 6, 230. It bypasses the mutex, the state and the timeout.
            byte[] pacoteResposta = new byte[2];
            try
            {
                pacoteResposta[0] = dado;
                pacoteResposta[1] = comando;

                // The registry's socket is preferred and this instance's own socket is the
                // fallback. When neither is connected, the disconnect check runs.
                if (Equipamento.getInstanceInners().ContainsKey(this.numeroInner) && Equipamento.getInstanceInners()[this.numeroInner].Cliente.Connected)
                {
                    //gera o log de envio.
                    this.NotificarObserver(pacoteResposta, Constante.Envio, DateTime.Now);
                    return Equipamento.getInstanceInners()[this.numeroInner].Cliente.Client.Send(pacoteResposta) > 0;
                }
                else if (cliente.Client.Connected)
                {
                    //gera o log de envio.
                    this.NotificarObserver(pacoteResposta, Constante.Envio, DateTime.Now);
                    return cliente.Client.Send(pacoteResposta) > 0;
                }
                else
                {
                    ParaComunicacao();
                    return false;
                }

            }
            catch
            {
                return false;
            }
            finally
            {
                pacoteResposta = null;
            }
        }

        /// <summary>
        /// prepara os comandos que possuem pacotes divididos em mais de um comando para  enviado para o Inner Access
        /// </summary>
        /// <param name="numeroInner"></param>
        /// <param name="comando"></param>
        /// <param name="pacote"></param>
        /// <param name="numeroPacote"></param>
        /// <returns></returns>
        public bool SendData(int numeroInner, byte comando, byte[] pacote, byte numeroPacote)
        {

            try
            {
                // Same checks as the single-part SendData, plus a ContainsKey test on the
                // numeroInner argument.
                mutex.WaitOne();
                //verifica o estado da conexão.
                if (Equipamento.getInstanceInners().ContainsKey(numeroInner) && Equipamento.getInstanceInners()[this.numeroInner].Cliente.Connected && Equipamento.getInstanceInners()[this.numeroInner].Estado.GetType() == typeof(Estados.Pronto) && comando <= Constante.ULTIMO_COMANDO_DE_TRANSMISSAO)
                {
                    // The data passes through Utils.VerificaPacote before framing, and the length
                    // after that call sets the timeout. numeroPacote is handed to the preparer
                    // with it.
                    pacote = Utils.VerificaPacote(pacote);

                    pacoteDados.PreparandoDadosTransmissao(comando, pacote, numeroPacote);
                    comandoEsperado = comando;

                    //gera o log de envio.
                    this.NotificarObserver(pacoteDados.BufferSaida.Item(0), Constante.Envio, DateTime.Now);

                    Equipamento.getInstanceInners()[this.numeroInner].Estado = Estados.Transmissao.getInstance();


                    tamanhoBytesEnviados = pacote.Length;
                    countTimeout = (long)(Equipamento.getInstanceInnerInterface().TimeoutDelay + tamanhoBytesEnviados * Constante.TEMPO_DE_UM_BYTE);

                    timerConexao.Enabled = true;
                    return Equipamento.getInstanceInners()[this.numeroInner].Cliente.Client.Send(pacoteDados.BufferSaida.Item(0)) > 0;
                }
                else
                {
                    TratarFalha(comando, pacote.Length, Constante.FALHA_SEND);
                    return false;
                }


            }
            catch
            {
                // Any failure, including KeyNotFoundException, is treated as a connection failure.
                TratarFalhaDeConexao();
                return false;
            }
            finally
            {
                pacoteDados.BufferSaida.Remover(0);
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Logs a five-byte record for a rejected send or receive, unless ParaComunicacao found the
        /// link down. Byte 0 is the command and bytes 1 to 4 the length from BitConverter in
        /// machine byte order. On a little-endian machine, command 110 with 300 bytes gives 110,
        /// 44, 1, 0, 0.
        /// </summary>
        private void TratarFalha(byte comando, int tamanhoPacote, string falha)
        {
            try
            {
                if (!ParaComunicacao())
                {
                    byte[] temp = new byte[5];
                    Array.Copy(BitConverter.GetBytes(tamanhoPacote), 0, temp, 1, 4);
                    temp[0] = comando;
                    this.NotificarObserver(temp, falha, DateTime.Now);
                }
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// Returns true when the registered socket is no longer connected, after clearing
        /// statusConexao (which ends the receive loop) and raising Disconnected. A
        /// KeyNotFoundException also returns true, without the event. Any other error returns
        /// false.
        /// </summary>
        private bool ParaComunicacao()
        {
            try
            {
                if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                {
                    if (Equipamento.getInstanceInners()[numeroInner].Cliente != null)
                    {
                        if (!Equipamento.getInstanceInners()[numeroInner].Cliente.Connected)
                        {
                            statusConexao = false;
                            Equipamento.getInstanceInnerInterface().RaiseDisconnected(numeroInner);
                            return true;
                        }

                    }
                }
                return false;
            }
            catch (KeyNotFoundException) { return true; }
            catch (Exception) { return false; }
        }

        public bool ReceiveData(int numeroInner, byte comando, int tamanhoResposta)
        {
            try
            {
                mutex.WaitOne();
                // Commands above 199 ask the reader for data. tamanhoResposta is the expected
                // reply length, and bytesResposta is resized to it before sending.
                tamanhoBytesAReceber = tamanhoResposta;
                //verifica se está conectado e se está no estado correto para enviar os comandos.
                if (Equipamento.getInstanceInners()[this.numeroInner].Cliente.Connected && Equipamento.getInstanceInners()[this.numeroInner].Estado.GetType() == typeof(Estados.Pronto) && comando > Constante.ULTIMO_COMANDO_DE_TRANSMISSAO)
                {
                    pacoteDados.PreparandoDadosRecepcao(comando, tamanhoBytesAReceber);
                    comandoEsperado = comando;
                    tamanhoBytesAReceber = tamanhoResposta;
                    Array.Resize(ref bytesResposta, tamanhoResposta);
                    //gera o log de envio.
                    this.NotificarObserver(pacoteDados.BufferSaida.Item(0), Constante.Envio, DateTime.Now);

                    Equipamento.getInstanceInners()[this.numeroInner].Estado = Estados.Recepcao.getInstance();
                    // The timeout is sized by the expected reply, so 250 bytes add 5 ticks to
                    // TimeoutDelay.
                    countTimeout = (long)(Equipamento.getInstanceInnerInterface().TimeoutDelay + tamanhoResposta * Constante.TEMPO_DE_UM_BYTE);

                    timerConexao.Enabled = true;

                    return Equipamento.getInstanceInners()[this.numeroInner].Cliente.Client.Send(pacoteDados.BufferSaida.Item(0)) > 0;
                }
                else
                {
                    // A rejected request logs an FR record carrying the expected reply length.
                    TratarFalha(comando, tamanhoResposta, Constante.FALHA_RECEIVE);
                    return false;
                }


            }
            catch
            {
                TratarFalhaDeConexao();
                return false;
            }
            finally
            {
                pacoteDados.BufferSaida.Remover(0);
                mutex.ReleaseMutex();
            }
        }



        /// <summary>
        /// inicia a espera pelos bytes que o Inner enviar
        /// </summary>
        private void EsperandoDados()
        {
            try
            {
                // Once statusConexao is false no read is posted, which ends the loop started here
                // and continued by RecebimentoCompleto.
                if (statusConexao)
                {
                    AsyncCallback callback = RecebimentoCompleto;
                    this.pacoteCliente.socketCliente = cliente;
                    // Each read gets a fresh 1024-byte buffer.
                    pacoteCliente.Pacotes = new byte[1024];
                    cliente.Client.BeginReceive(pacoteCliente.Pacotes, 0, pacoteCliente.Pacotes.Length, SocketFlags.None, callback, pacoteCliente);
                }
            }
            catch (ObjectDisposedException)
            {
                TratarFalhaDeConexao();
            }
            catch (SocketException)
            {
                TratarFalhaDeConexao();
            }
            catch (Exception x)
            {
                Utils.GravarErros(x);
            }
        }

        /// <summary>
        /// Returns the entry to Pronto so later sends aren't blocked by a command that will get no
        /// answer, then checks whether the socket is down.
        /// </summary>
        private void TratarFalhaDeConexao()
        {
            PassarParaEstadoPronto();
            ParaComunicacao();
        }

        private void PassarParaEstadoPronto()
        {
            // Skipped while no reader number is assigned (INNER_INVALIDO is -1).
            if (numeroInner >= 0)
            {
                if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                {
                    Equipamento.getInstanceInners()[numeroInner].Estado = Pronto.getInstance();
                }
            }
        }

        /// <summary>
        /// chamada para processar os dados recebidos.
        /// </summary>
        /// <param name="resultado"></param>
        private void RecebimentoCompleto(IAsyncResult resultado)
        {
            // The mutex keeps parsing and state changes apart from the timer and the send methods.
            mutex.WaitOne();
            if (statusConexao)
            {
                byte[] pacotessRecebidos = new byte[0];
                int quantidadeBytesLidos = 0;
                try
                {

                    PacoteTCPCliente state = (PacoteTCPCliente)resultado.AsyncState;
                    // EndReceive returns the number of bytes read, and zero means the peer closed
                    // its side.
                    quantidadeBytesLidos = state.socketCliente.Client.EndReceive(resultado);

                    //enquanto não ler os bytes sem processar o inner, não responde com o responseacknowledge.
                    if (quantidadeBytesLidos > 0)
                    {

                        //dá um tempo para o inner processar os pacotes
                        Application.DoEvents();
                        Thread.Sleep(5);

                        pacotessRecebidos = state.Pacotes;

                        // From here the new bytes are part of pacotesJaLidos, and LerPacote parses
                        // that buffer.
                        pacotessRecebidos = AdicionarDadosRecebidos(pacotessRecebidos, quantidadeBytesLidos);

                        // Fewer than 5 bytes held are only stored. Parsing waits for more data
                        // and looks at the whole accumulated buffer.
                        if (pacotesJaLidos.Length >= 5)
                        {
                            LerPacote(pacotessRecebidos);
                        }
                        // The next read is posted only after parsing returns, so an exception in
                        // LerPacote leaves no read pending.
                        EsperandoDados();
                    }
                    else//significa que foi enviado um fin ACK.
                    {
                        // No read is posted after a FIN, so the loop ends here.
                        TratarFinAck();

                    }
                }
                catch (ObjectDisposedException)
                {
                    // The reader number is added to the shared socket-error list after the entry
                    // returns to Pronto.
                    TratarFalhaDeConexao();
                    Equipamento.getInstaceErrosSocket().Add(this.numeroInner);
                }
                catch (SocketException)
                {
                    TratarFalhaDeConexao();

                    Equipamento.getInstaceErrosSocket().Add(this.numeroInner);
                }
                catch (Exception x)
                {
                    Utils.GravarErros(x);
                }
                finally
                {
                    pacotessRecebidos = null;
                    mutex.ReleaseMutex();
                    // The timer keeps running while a reply is still awaited, so a reply that
                    // stops halfway still times out. The send methods enable it again.
                    timerConexao.Enabled = countTimeout > -1;
                }
            }
            else
            {
                // With statusConexao false the callback does nothing, ending the loop.
                mutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Trata um fin ACK enviado pelo Inner
        /// </summary>
        private void TratarFinAck()
        {
            // Logs an empty record tagged FINACK and raises Disconnected. statusConexao and the
            // socket are left as they are.
            try
            {
                //gera o log de envio.
                this.NotificarObserver(new byte[0], Constante.FINACK, DateTime.Now);
                Equipamento.getInstanceInnerInterface().RaiseDisconnected(numeroInner);
            }
            catch (KeyNotFoundException) { }
            catch (Exception x) { Utils.GravarErros(x); }
        }

        /// <summary>
        /// método para cancelar o recebimento de bytes do Inner.
        /// </summary>
        public void Desconectar()
        {
            try
            {
                // Only clears the flag and leaves the socket open. The pending read still
                // completes, and its callback then stops the loop.
                statusConexao = false;
            }
            catch (ObjectDisposedException) {  }
            catch (SocketException) {  }
            catch (Exception x) { Utils.GravarErros(x); }
        }



        /// <summary>
        /// Função principal de processamento dos pacotes recebidos do Inner.
        /// </summary>
        /// <param name="pacote"></param>
        private void LerPacote(Object pacote)
        {
            // Each pass classifies the front of pacotesJaLidos, and that reply type cuts one
            // frame, possibly changing the buffer through ref. The frame is then logged, handed to
            // the state and removed. The loop stops when no frame can be cut, leaving incomplete
            // bytes for the next read, or when the buffer is empty.
            byte[] pacotesRecebidos = ((byte[])pacote);
            TipoRespostaAbstract tipoRecebido;
            bool fazerLoop = true;
            do
            {
                tipoRecebido = VerificarTipodeDados(pacotesJaLidos);
                
                pacotesRecebidos = tipoRecebido.TratarPacoteRecebido(ref pacotesJaLidos, this);
                    

                if (pacotesRecebidos.Length > 0)
                {
                    //gera o log de recebimento.
                    this.NotificarObserver(pacotesRecebidos, Constante.RECEBIMENTO, DateTime.Now);

                    ProcessarPacote(pacotesRecebidos, tipoRecebido);

                    RemoverDadosProcessados(pacotesRecebidos);
                }
                else
                {
                    fazerLoop = false;
                }
                fazerLoop = (fazerLoop && pacotesJaLidos.Length > 0);

            } while (fazerLoop);
        }



        /// <summary>
        /// anexa os Logs a lista de observers.
        /// </summary>
        /// <param name="conteudoLog"></param>
        public void AnexarObserver(IObservarLog conteudoLog)
        {
            // An observer added twice is called twice.
            this.geradorDeLogs.Add(conteudoLog);
        }

        /// <summary>
        /// remove os logs da lista de observers.
        /// </summary>
        /// <param name="conteudoLog"></param>
        public void RemoverObserver(IObservarLog conteudoLog)
        {
            // List.Remove drops only the first matching registration.
            this.geradorDeLogs.Remove(conteudoLog);
        }

        /// <summary>
        /// Notifica cada um dos logs que existem na lista.
        /// </summary>
        /// <param name="pacote"></param>
        public void NotificarObserver(byte[] pacote, string tipo, DateTime data)
        {
            // When the configuration turns logging off, no observer is called. Otherwise each gets
            // the bytes, the tag (E, R, FINACK, FS or FR), the reader number and the time.
            if (Equipamento.getInstanceConfiguracao().IsGravarLog)
            {
                foreach (IObservarLog conteudo in this.geradorDeLogs)
                {
                    conteudo.Gravar(pacote, tipo, this.numeroInner, data);
                }
            }
        }


    }
}
