/*
 * Turns the event-driven InnerInterface into blocking calls. SendData and ReceiveData record the
 * awaited terminal and command in shared fields, start the operation, then poll every 2 ms. The
 * wait ends when an Ack, Nack, Data, Timeout or Disconnected handler sets processoFinalizado, or
 * when a size-based countdown runs out. Tickets from OnTicket are queued per terminal in
 * colecaoDePacotes under mutex, and ReceiveData takes them out for the ticket commands. InitComm
 * must run before any terminal connects, since it creates the queue store the handlers use. Only
 * one wait can be outstanding, because its state lives in single fields.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Estados;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Interface
{
    [ClassInterface(ClassInterfaceType.None), ComVisibleAttribute(true)]    
    public class BlockingInterface : IBlockingInterface
    {
        private InnerInterface innerInterface;
        /// <summary>
        /// Static, so every instance shares the per-terminal queues; it is created on the first
        /// InitComm.
        /// </summary>
        private static CollectionClients colecaoDePacotes; 
        /// <summary>
        /// Serializes ticket queue access between innerInterface_Ticket and ReceiveDataNoResponse.
        /// </summary>
        private Mutex mutex = new Mutex(false);
        private byte comandoEsperado;
        private byte[] comandoDados;
        /// <summary>
        /// An event handler or a socket error sets this to stop the polling loop;
        /// resultadoProcessoFinalizado then tells whether the wait ended in success.
        /// </summary>
        private bool processoFinalizado;
        private bool resultadoProcessoFinalizado;
        private int numeroInnerAguardando;
    
        /// <summary>
        /// While this is still Criado, a disconnect does not end a wait.
        /// </summary>
        private EstadoClienteAbstract estadoAtual = Criado.getInstace();
        public BlockingInterface()
        {
            innerInterface = new InnerInterface();
            InicializarEventos();
        }

        /// <summary>
        /// Unsubscribes the handlers so the InnerInterface no longer calls into this instance.
        /// </summary>
        ~BlockingInterface()
        {
            FinalizarEventos();
        }

        public bool InitComm(int porta)
        {
            InicializarColecao();
            return innerInterface.InitComm(porta);
        }
                
        /// <summary>
        /// Uses the default port, PORTA_PADRAO.
        /// </summary>
        public bool InitComm()
        {
            InicializarColecao();           
            return innerInterface.InitComm(Constante.PORTA_PADRAO);                   
        }

        private static void InicializarColecao()
        {
            if (colecaoDePacotes == null)
                colecaoDePacotes = new CollectionClients();
        }

        public bool FinishComm()
        {
            try
            {
                return innerInterface.FinishComm();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clearing any earlier socket error for the terminal first keeps AguardandoResposta from
        /// ending at once. Returns whether the send succeeded, not whether an ACK came: a NACK or a
        /// timeout still gives true, and RaiseTimeout is called when the countdown ran out.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, ref byte[] pacote, byte numeroPacote)
        {            
            bool resultado = true;
            try
            {
                processoFinalizado = false;
                resultado = InnerExiste(numeroInner);
                
                if (resultado)
                {                    
                    if(Equipamento.getInstaceErrosSocket().Contains(numeroInner))
                    {
                        Equipamento.getInstaceErrosSocket().Remove(numeroInner);
                    }
                    pacote = Utils.VerificaPacote(pacote);
                    this.comandoEsperado = comando;
                    resultadoProcessoFinalizado = false;
                    // The wait is set up before the send, so a quick reply finds it.
                    estadoAtual = Transmissao.getInstance();
                    processoFinalizado = false;
                    this.numeroInnerAguardando = numeroInner;
                    // This overload sends through the terminal's own InnerClient and passes
                    // numeroPacote on, instead of going through innerInterface.
                    resultado = Equipamento.getInstanceInners()[numeroInner].InnerAtual.SendData(numeroInner, comando, pacote, numeroPacote);
                    if (resultado)
                    {
                        int tempoAguarda = AguardandoResposta(numeroInner, this.comandoEsperado, pacote.Length);
                        // A countdown of 1 or below means neither a handler nor a socket error
                        // ended the wait.
                        if (tempoAguarda <= 1)
                            Equipamento.getInstanceInnerInterface().RaiseTimeout(numeroInner, comando);
                        return resultado;
                    }
                }
                return resultado;
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
        }

        private bool InnerExiste(int numeroInner)
        {
            if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Each pass sleeps 2 ms, so the wait lasts at least about twice the countdown in
        /// milliseconds. Example: a countdown of 150 runs 149 passes, about 298 ms. A socket error
        /// recorded for the terminal ends the wait as a failure. The remaining count is returned.
        /// </summary>
        private int AguardandoResposta(int numeroInner, int comando, int tamanhoPacote)
        {
            int tempoAguarda = CalculoTempoAguardaResposta(comando, tamanhoPacote);            
            do
            {
                if (Equipamento.getInstaceErrosSocket().Contains(numeroInner))
                {
                    processoFinalizado = true;
                    resultadoProcessoFinalizado = false;
                }
                tempoAguarda--;
                Thread.Sleep(2);
               
            } while (!processoFinalizado && tempoAguarda > 1);
            return tempoAguarda;
        }

        /// <summary>
        /// Countdown = the configured TryCount plus the packet length. Variable list sends and
        /// biometric requests use fixed constants instead of the length. Example: TryCount 50 and a
        /// 100-byte packet give 150.
        /// </summary>
        private int CalculoTempoAguardaResposta(int comando, int tamanhoPacote)
        {
            if(comando ==  Constante.COMANDO_ENVIO_LISTA_VARIAVEL)
                tamanhoPacote = Constante.TAMANHO_MAXIMO_LISTA_INNER_NET;
            else if (comando == Constante.COMANDO_REQUISICAO_BIO)
                tamanhoPacote = Constante.TEMPO_MAXIMO_REQUISICAO_BIO;

            int tempoAguarda = Equipamento.getInstanceConfiguracao().TryCount + (tamanhoPacote);            
            return tempoAguarda;
        }

        /// <summary>
        /// Uses the same countdown as AguardandoResposta but makes no socket error check and
        /// returns nothing; the caller reads resultadoProcessoFinalizado.
        /// </summary>
        private void AguardandoRespostaDados(int numeroInner, int comando, int tamanhoPacote)
        {
            int tempoAguarda = CalculoTempoAguardaResposta(comando, tamanhoPacote);                        
            do
            {                
                Thread.Sleep(2);
                tempoAguarda--;
            } while (!processoFinalizado && tempoAguarda > 1);
        }


        /// <summary>
        /// Sends through innerInterface and returns resultadoProcessoFinalizado. It is true only if
        /// an ACK for this command from this terminal arrived before the countdown ended.
        /// Exceptions are not caught here.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, ref byte[] pacote)
        {
            bool resultado;
            processoFinalizado = false;
            resultado = InnerExiste(numeroInner);
            
            if (resultado)
            {
                resultadoProcessoFinalizado = false;
                processoFinalizado = false;
                pacote = Utils.VerificaPacote(pacote);
                this.comandoEsperado = comando;
                estadoAtual = Transmissao.getInstance();
                this.numeroInnerAguardando = numeroInner;
                resultado = innerInterface.SendData(numeroInner, comando, ref pacote);
                
                if (resultado)
                {
                    AguardandoResposta(numeroInner, comando, pacote.Length);
                    return resultadoProcessoFinalizado;
                }
            }
            return resultado;
        }        
               
        

        /// <summary>
        /// Envia uma resposta
        /// </summary>
        public bool SendResponse(int numeroInner, byte resposta)
        {
            try
            {                
                // Item creates an empty queue set when the terminal has none, so colecaoPacotes is
                // null only if the lookup threw.
                CollectionClient colecaoPacotes = colecaoDePacotes.Item(numeroInner);
                // After a successful send the oldest offline ticket is dropped. True means there
                // was one to drop; false covers a failed send or an empty queue.
                if(innerInterface.SendResponse(numeroInner, resposta))
                {
                    
                    if(colecaoPacotes != null)
                        if (colecaoPacotes.Bilhetes.Count() > 0)
                        {
                            colecaoPacotes.Bilhetes.Remover(0);
                            colecaoPacotes = null;
                            return true;
                        }else
                        {
                            colecaoPacotes = null;
                            return false;
                        }
                        
                    else
                    {
                        colecaoPacotes = null;
                        return false;
                    }

                }
                else
                {
                    colecaoPacotes = null;
                    return false;
                }
            }
            catch 
            {
                return false;                
            }
        }        
              

        /// <summary>
        /// Every command except the two ticket commands sends a receive request, switches to
        /// Recepcao and waits for innerInterface_Data to supply the bytes.
        /// </summary>
        public bool ReceiveData(int numeroInner, byte comando, ref byte[] pacote, int tamanhoResposta)
        {
            bool resultado = false;
            CollectionClient listaDePacotes;
            try
            {
                // comandoCopia becomes the next call's initial comandoDados: a zero-filled array
                // of this call's tamanhoResposta.
                byte[] comandoCopia = new byte[tamanhoResposta];
                pacote = new byte[tamanhoResposta];
                listaDePacotes = colecaoDePacotes.Item(numeroInner);
                resultado = InnerExiste(numeroInner);
                
                if (resultado)
                {
                    switch (comando)
                    {
                        case Constante.COMANDO_RECEBER_DADOS_ONLINE:
                        case Constante.COMANDO_RECEBER_BILHETE_OFFLINE:
                            // Here the result reflects only whether a queued ticket was taken, read
                            // under the mutex shared with ticket arrival.
                            resultado = ReceiveDataNoResponse(numeroInner, comando, ref pacote, tamanhoResposta);
                            break;
                        default:                            
                            comandoEsperado = comando;
                            resultadoProcessoFinalizado = false;
                            estadoAtual = Recepcao.getInstance();
                            processoFinalizado = false;
                            numeroInnerAguardando = numeroInner;
                            resultado = innerInterface.ReceiveData(numeroInner, comando, tamanhoResposta);
                            if (resultado)
                            {
                                AguardandoRespostaDados(numeroInner, comando, pacote.Length);
                                resultado = resultadoProcessoFinalizado;
                                pacote = new byte[tamanhoResposta];
                                // pacote gets whatever comandoDados holds: the Data event's bytes
                                // on success, otherwise the array left by the previous call, or
                                // null before any call.
                                pacote = comandoDados;
                                comandoDados = comandoCopia; 
                            }
                            break;
                    }
                }
                return resultado;
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
            finally
            {
                listaDePacotes = null;
                // Clearing the awaited command makes late Ack or Data events for it stop matching.
                comandoEsperado = 0x00;
            }

        }

        /// <summary>
        /// Takes the oldest online record from Dados, or the oldest offline ticket from Bilhetes,
        /// for the terminal. Any other command, a missing queue set or an exception gives false.
        /// </summary>
        public bool ReceiveDataNoResponse(int numeroInner, byte comando, ref byte[] pacote, int tamanhoResposta)
        {            
            try
            {
                mutex.WaitOne();
                CollectionClient listaDePacotes = colecaoDePacotes.Item(numeroInner);
                if (listaDePacotes != null)
                {
                    switch (comando)
                    {
                        case Constante.COMANDO_RECEBER_DADOS_ONLINE:
                            return VerificarBilheteOnline(ref pacote, listaDePacotes);
                        case Constante.COMANDO_RECEBER_BILHETE_OFFLINE:
                            return VerificarBilheteOffline(ref pacote, listaDePacotes, numeroInner);
                        default:
                            return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
        

        private bool VerificarBilheteOffline(ref byte[] pacote, CollectionClient listaDePacotes, int numeroInner)
        {
            // An empty queue still leaves pacote as a zero-filled buffer of
            // BILHETE_OFFLINE_TAMANHO_TOTAL bytes while false is returned.
            pacote = new byte[Constante.BILHETE_OFFLINE_TAMANHO_TOTAL];
            if (listaDePacotes.Bilhetes.Count() > 0)
            {
                pacote = new byte[Constante.BILHETE_OFFLINE_TAMANHO_TOTAL];
                Array.Copy(listaDePacotes.Bilhetes.Item(0), pacote, listaDePacotes.Bilhetes.Item(0).Length);
                listaDePacotes.Bilhetes.Remover(0);
                return true;
            }
            else
                return false;
        }

        private bool VerificarBilheteOnline(ref byte[] pacote, CollectionClient listaDePacotes)
        {
            if (listaDePacotes != null)
            {
                if (listaDePacotes.Dados.Count() > 0)
                {
                    // pacote ends up as the queued array itself, not a copy, and that array leaves
                    // the queue. An empty queue leaves pacote untouched.
                    pacote = new byte[Constante.BILHETE_ONLINE_TAMANHO_TOTAL];
                    pacote = listaDePacotes.Dados.Item(0);
                    listaDePacotes.Dados.Remover(0);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        private void innerInterface_Connected(object sender, Connected e)
        {            
            // Adicionar ignores terminals already present, so a reconnect keeps the existing
            // queues.
            colecaoDePacotes.Adicionar(new CollectionClient(), e.NumeroInner);
        }

        /// <summary>
        /// Drops the terminal from the shared registry. If a wait is pending on it outside the
        /// Criado state, that wait ends as a failure.
        /// </summary>
        private void innerInterface_Disconnected(object sender, Disconnected e)
        {
            if (Equipamento.getInstanceInners().ContainsKey(e.NumeroInner))
                Equipamento.getInstanceInners().Remove(e.NumeroInner);

            if (numeroInnerAguardando == e.NumeroInner && estadoAtual.GetType() != typeof(Criado))
            {

                processoFinalizado = true;
                resultadoProcessoFinalizado = false;
            }
               
        }

        /// <summary>
        /// Both terminal and command must match the pending wait; an ACK for anything else is
        /// ignored.
        /// </summary>
        private void innerInterface_Ack(object sender, Ack e)
        {
            if (numeroInnerAguardando == e.NumeroInner && e.Comando == comandoEsperado)
            {
                processoFinalizado = true;
                resultadoProcessoFinalizado = true;
            }
        }

        /// <summary>
        /// A NACK or a timeout for the pending command ends the wait as a failure.
        /// </summary>
        private void innerInterface_Nack(object sender, Nack e)
        {
            if (numeroInnerAguardando == e.NumeroInner && e.Comando == comandoEsperado)
            {   
                resultadoProcessoFinalizado = false;
                processoFinalizado = true;
            }
        }

        /// <summary>
        /// Data is captured only in the Recepcao state, so data events do not end a Transmissao
        /// wait.
        /// </summary>
        private void innerInterface_Data(object sender, Data e)
        {
            if (estadoAtual.GetType() == typeof(Recepcao))
            {
                if (numeroInnerAguardando == e.NumeroInner && e.Comando == comandoEsperado)
                {
                    comandoDados = e.Pacote;
                    resultadoProcessoFinalizado = true;
                    processoFinalizado = true;
                }
            }
        }

        private void innerInterface_Timeout(object sender, TimeoutInner e)
        {
            if (numeroInnerAguardando == e.NumeroInner && e.Comando == comandoEsperado)
            {   
                resultadoProcessoFinalizado = false;
                processoFinalizado = true;
            }
        }
        /// <summary>
        /// Frames of BILHETE_ONLINE_TAMANHO_TOTAL bytes are online records and are appended without
        /// limit. All others are offline tickets, kept only when the Bilhetes queue is empty, so at
        /// most one waits and later ones are dropped until it is taken.
        /// </summary>
        private void innerInterface_Ticket(object sender, Ticket e)
        {
            mutex.WaitOne();
            try
            {
                // The copy keeps the queued bytes independent of the event's array.
                byte[] pacote = new Byte[e.Pacote.Length];
                Array.Copy(e.Pacote, 0, pacote, 0, pacote.Length);
                if (e.Pacote.Length == Constante.BILHETE_ONLINE_TAMANHO_TOTAL)
                {
                    CollectionClient listaDePacotes = colecaoDePacotes.Item(e.NumeroInner);
                    listaDePacotes.Dados.Adicionar(pacote);
                }
                else
                {
                    CollectionClient lista = colecaoDePacotes.Item(e.NumeroInner);
                    if (lista.Bilhetes.Count() == 0)
                        lista.Bilhetes.Adicionar(pacote);
                }
            }            
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
            }
            finally
            {
                mutex.ReleaseMutex();
            }

        }

        /// <summary>
        /// Called from the constructor; a second call would subscribe each handler again.
        /// </summary>
        public void InicializarEventos()
        {
            this.innerInterface.OnConnected += new EventHandler<Connected>(innerInterface_Connected);
            this.innerInterface.OnDisconnected += new EventHandler<Disconnected>(innerInterface_Disconnected);
            this.innerInterface.OnAck += new EventHandler<Ack>(innerInterface_Ack);
            this.innerInterface.OnNack += new EventHandler<Nack>(innerInterface_Nack);
            this.innerInterface.OnData += new EventHandler<Data>(innerInterface_Data);
            this.innerInterface.OnTimeout += new EventHandler<TimeoutInner>(innerInterface_Timeout);
            this.innerInterface.OnTicket += new EventHandler<Ticket>(innerInterface_Ticket);

        }       

        /// <summary>
        /// Removing a fresh delegate works because delegate equality compares target and method.
        /// </summary>
        private void FinalizarEventos()
        {
            try
            {
                this.innerInterface.OnConnected -= new EventHandler<Connected>(innerInterface_Connected);
                this.innerInterface.OnDisconnected -= new EventHandler<Disconnected>(innerInterface_Disconnected);
                this.innerInterface.OnAck -= new EventHandler<Ack>(innerInterface_Ack);
                this.innerInterface.OnNack -= new EventHandler<Nack>(innerInterface_Nack);
                this.innerInterface.OnData -= new EventHandler<Data>(innerInterface_Data);
                this.innerInterface.OnTimeout -= new EventHandler<TimeoutInner>(innerInterface_Timeout);
                this.innerInterface.OnTicket -= new EventHandler<Ticket>(innerInterface_Ticket);
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
            }
        }
    }

}
