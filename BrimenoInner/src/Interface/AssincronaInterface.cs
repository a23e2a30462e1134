/*
 * Wraps InnerInterface and turns its events into state that callers poll. Ack, Nack, Data and
 * Timeout events are queued in a static response list, which VerificaRetorno consumes per device
 * and command. Ticket events go into the device's CollectionClient in envelope: online tickets
 * into Dados, offline ones into Bilhetes. ReceiveData hands these out, and SendResponse
 * acknowledges and dequeues offline tickets. Connected creates a device's client queues.
 * Disconnected removes the device from Equipamento's device map and drops its pending responses,
 * so the send and check methods then treat it as unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Threading;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Estados;
using Brimeno.Inner.Constantes;
using System.Collections;


namespace Brimeno.Inner.Interface
{
    public class AssincronaInterface
    {
        /// <summary>
        /// Shared by every instance and always accessed under a lock on the list itself. The event
        /// handlers add entries, VerificaRetorno consumes them and a disconnect purges them.
        /// </summary>
        private static List<RespostaInner> listaResposta = new List<RespostaInner>();
        /// <summary>
        /// Created by the constructor, which then subscribes to its events through
        /// InicializarEventos.
        /// </summary>
        private InnerInterface innerInterface;
        /// <summary>
        /// Static and created by the first constructor, so every instance shares the client queues
        /// of the devices already connected.
        /// </summary>
        private static CollectionClients envelope;
        /// <summary>
        /// Set by the Connected handler; nothing in this class clears it.
        /// </summary>
        private bool conectado;
        public bool Conectado
        {
            get { return conectado; }
        }
        private EstadoClienteAbstract estadoAtual = Criado.getInstace();

        /// <summary>
        /// Only the first instance creates envelope; later instances reuse it.
        /// </summary>
        public AssincronaInterface()
        {
            if (envelope == null)
                envelope = new CollectionClients();
            innerInterface = new InnerInterface();
            InicializarEventos();
        }

        /// <summary>
        /// Unsubscribes from the wrapped interface when the object is collected.
        /// </summary>
        ~AssincronaInterface()
        {
            FinalizarEventos();
        }

        public bool InitComm(int porta)
        {
            return innerInterface.InitComm(porta);
        }

        public bool InitComm()
        {
            // Uses the default port, PORTA_PADRAO, when no port is given.
            return innerInterface.InitComm(Constante.PORTA_PADRAO);
        }

        public bool FinishComm()
        {
            try
            {
                return innerInterface.FinishComm();
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }

        /// <summary>
        /// The ref packet is first normalized by Utils.VerificaPacote, so the caller sees the
        /// normalized array. For a registered device, any socket-error mark is cleared before the
        /// send goes through that device's InnerAtual. An unknown device returns false and nothing
        /// is sent.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, ref byte[] pacote, byte numeroPacote)
        {

            pacote = Utils.VerificaPacote(pacote);

            if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                if (Equipamento.getInstaceErrosSocket().Contains(numeroInner))
                {
                    Equipamento.getInstaceErrosSocket().Remove(numeroInner);
                }
                return Equipamento.getInstanceInners()[numeroInner].InnerAtual.SendData(numeroInner, comando, pacote, numeroPacote);
            }
            return false;
        }

        /// <summary>
        /// Unlike the overload above, this one sends through innerInterface and does not pass the
        /// packet through VerificaPacote.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, ref byte[] pacote)
        {
            if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                return innerInterface.SendData(numeroInner, comando, ref pacote);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the device is registered, the response is sent and the device has
        /// a queued offline ticket; that head ticket is then removed. A successful send with an
        /// empty Bilhetes queue still returns false. Exceptions are logged and give false.
        /// </summary>
        public bool SendResponse(int numeroInner, byte resposta)
        {
            try
            {
                CollectionClient cliente = envelope.Item(numeroInner);

                if (Equipamento.getInstanceInners().ContainsKey(numeroInner) && innerInterface.SendResponse(numeroInner, resposta))
                {
                    if (cliente != null && cliente.Bilhetes.Count() > 0)
                    {
                        cliente.Bilhetes.Remover(0);
                        cliente = null;
                        return true;
                    }
                    cliente = null;
                    return false;
                }
                cliente = null;
                return false;
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }

        /// <summary>
        /// Online data: drops the head of Dados. Offline tickets: acknowledges and removes the head
        /// through SendResponse. Other commands are delegated. An unconnected device has a null
        /// client, so the Count call throws and the method logs the error and returns false.
        /// </summary>
        public bool ReceiveData(int numeroInner, byte comando, int tamanhoResposta)
        {
            byte[] pacote = new byte[0];
            CollectionClient cliente = envelope.Item(numeroInner);
            try
            {
                switch (comando)
                {
                    case Constante.COMANDO_RECEBER_DADOS_ONLINE:
                        if (cliente.Dados.Count() > 0)
                        {
                            cliente.Dados.Remover(0);
                            return true;
                        }
                        return false;
                    case Constante.COMANDO_RECEBER_BILHETE_OFFLINE:
                        if (cliente.Bilhetes.Count() > 0)
                        {
                            // COMANDO_ACK is sent as the acknowledgement, and SendResponse also removes
                            // the queued punch.
                            SendResponse(numeroInner, Constante.COMANDO_ACK);
                            return true;
                        }
                        return false;
                    default:
                        return innerInterface.ReceiveData(numeroInner, comando, tamanhoResposta);
                }
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
            finally
            {
                cliente = null;
            }
        }

        /// <summary>
        /// pacote is first replaced by a zeroed buffer of tamanhoResposta bytes. The online and
        /// offline branches swap in the queued packet. The default branch delegates without filling
        /// pacote, so the caller gets the zeroed buffer. A device with no client returns false.
        /// </summary>
        public bool ReceiveData(int numeroInner, byte comando, [In] ref byte[] pacote, int tamanhoResposta)
        {
            CollectionClient cliente;
            try
            {
                pacote = new byte[tamanhoResposta];

                cliente = envelope.Item(numeroInner);

                if (cliente != null)
                {
                    switch (comando)
                    {
                        case Constante.COMANDO_RECEBER_DADOS_ONLINE:
                            if (cliente.Dados.Count() > 0)
                            {
                                // Hands out the oldest online ticket and removes it from the
                                // queue.
                                pacote = cliente.Dados.Item(0);
                                cliente.Dados.Remover(0);
                                return true;
                            }
                            return false;
                        case Constante.COMANDO_RECEBER_BILHETE_OFFLINE:
                            if (cliente.Bilhetes.Count() > 0)
                            {
                                // Copies the oldest offline ticket out before acknowledging it.
                                // SendResponse removes it only if the send succeeds; otherwise it
                                // stays queued and is handed out again on the next call.
                                pacote = cliente.Bilhetes.Item(0);
                                SendResponse(numeroInner, Constante.COMANDO_ACK);
                                return true;
                            }
                            return false;
                        default:
                            return innerInterface.ReceiveData(numeroInner, comando, tamanhoResposta);
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
            finally
            {
                cliente = null;
            }
        }

        /// <summary>
        /// Consumes the oldest stored response for this device and command. An unknown device gives
        /// valido true and returns false. No match gives valido false and returns false. A match
        /// sets valido true, hands out its packet and removes it, returning true for ACK or Data
        /// and false for NACK or Timeout. Any exception gives valido false and returns false.
        /// </summary>
        public bool VerificaRetorno(int numeroInner, byte comando, ref byte[] pacote, ref bool valido)
        {

            IEnumerable<RespostaInner> retorno;

            try
            {
                if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                {
                    lock (listaResposta)
                    {
                        retorno = listaResposta.Where(a => a.Comando == comando && a.NumeroInner == numeroInner);

                        if (retorno.Count() > 0)
                        {
                            valido = true;
                            foreach (RespostaInner dados in retorno)
                            {
                                pacote = dados.Pacote;
                                if (dados.Resposta == RespostaInner.Respostas.ACK || dados.Resposta == RespostaInner.Respostas.Data)
                                {
                                    // Returning right after Remove means the Where enumeration is
                                    // never resumed after the list has changed.
                                    listaResposta.Remove(dados);
                                    return true;
                                }

                                listaResposta.Remove(dados);
                                return false;
                            }
                        }
                        else
                        {
                            valido = false;
                            return false;
                        }
                    }
                }
                else
                {
                    valido = true;
                    return false;
                }
            }
            catch
            {
                valido = false;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Registers a fresh CollectionClient for the device so that ticket events and ReceiveData
        /// can find its queues.
        /// </summary>
        private void innerInterface_Connected(Object sender, Connected e)
        {
            envelope.Adicionar(new CollectionClient(), e.NumeroInner);
            conectado = true;
        }

        /// <summary>
        /// Removing the device from Equipamento makes SendData and VerificaRetorno treat it as
        /// unknown. Its stored responses are purged so that a reconnect does not see stale answers.
        /// </summary>
        private void innerInterface_Disconnected(Object sender, Disconnected e)
        {
            if (Equipamento.getInstanceInners().ContainsKey(e.NumeroInner))
            {
                Equipamento.getInstanceInners().Remove(e.NumeroInner);
            }
            lock (listaResposta)
            {
                listaResposta.RemoveAll(a => a.NumeroInner == e.NumeroInner);
            }
        }

        /// <summary>
        /// Each of the four response handlers stores one entry tagged with its kind;
        /// VerificaRetorno treats ACK and Data as success and NACK and Timeout as failure.
        /// </summary>
        private void innerInterface_Ack(Object sender, Ack e)
        {
            lock (listaResposta)
            {
                listaResposta.Add(new RespostaInner() { Comando = e.Comando, Pacote = e.Pacote, NumeroInner = e.NumeroInner, Resposta = RespostaInner.Respostas.ACK });
            }
        }

        private void innerInterface_Nack(Object sender, Nack e)
        {
            lock (listaResposta)
            {
                listaResposta.Add(new RespostaInner() { Comando = e.Comando, Pacote = e.Pacote, NumeroInner = e.NumeroInner, Resposta = RespostaInner.Respostas.NACK });
            }
        }

        private void innerInterface_Data(Object sender, Data e)
        {
            lock (listaResposta)
            {
                listaResposta.Add(new RespostaInner() { Comando = e.Comando, Pacote = e.Pacote, NumeroInner = e.NumeroInner, Resposta = RespostaInner.Respostas.Data });
            }
        }

        private void innerInterface_Timeout(Object sender, TimeoutInner e)
        {
            lock (listaResposta)
            {
                listaResposta.Add(new RespostaInner() { Comando = e.Comando, Pacote = e.Pacote, NumeroInner = e.NumeroInner, Resposta = RespostaInner.Respostas.Timeout });
            }
        }

        /// <summary>
        /// Locks on this instance, not on listaResposta, and copies the packet so the queued bytes
        /// are independent of e.Pacote.
        /// </summary>
        private void innerInterface_Ticket(Object sender, Ticket e)
        {
            lock (this)
            {
                byte[] bilhete = new byte[e.Pacote.Length];
                Array.Copy(e.Pacote, 0, bilhete, 0, bilhete.Length);

                // A packet exactly BILHETE_ONLINE_TAMANHO_TOTAL bytes long is an online ticket;
                // every other length is treated as offline.
                if (e.Pacote.Length == Constante.BILHETE_ONLINE_TAMANHO_TOTAL)
                {
                    CollectionClient cliente = envelope.Item(e.NumeroInner);
                    cliente.Dados.Adicionar(bilhete);
                }
                else
                {
                    CollectionClient cliente = envelope.Item(e.NumeroInner);
                    // At most one offline ticket waits at a time; a ticket that arrives while
                    // another is pending is not queued.
                    if (cliente.Bilhetes.Count() == 0)
                    {
                        cliente.Bilhetes.Adicionar(bilhete);
                    }
                }
            }
        }

        /// <summary>
        /// The constructor already calls this; a second call would add each handler again, so every
        /// event would be handled twice.
        /// </summary>
        public void InicializarEventos()
        {
            innerInterface.OnConnected += new EventHandler<Connected>(innerInterface_Connected);
            innerInterface.OnDisconnected += new EventHandler<Disconnected>(innerInterface_Disconnected);
            innerInterface.OnAck += new EventHandler<Ack>(innerInterface_Ack);
            innerInterface.OnNack += new EventHandler<Nack>(innerInterface_Nack);
            innerInterface.OnData += new EventHandler<Data>(innerInterface_Data);
            innerInterface.OnTimeout += new EventHandler<TimeoutInner>(innerInterface_Timeout);
            innerInterface.OnTicket += new EventHandler<Ticket>(innerInterface_Ticket);
        }

        /// <summary>
        /// Removing a new delegate works because delegates compare equal by target and method; any
        /// exception during removal is ignored.
        /// </summary>
        private void FinalizarEventos()
        {
            try
            {
                innerInterface.OnConnected -= new EventHandler<Connected>(innerInterface_Connected);
                innerInterface.OnDisconnected -= new EventHandler<Disconnected>(innerInterface_Disconnected);
                innerInterface.OnAck -= new EventHandler<Ack>(innerInterface_Ack);
                innerInterface.OnNack -= new EventHandler<Nack>(innerInterface_Nack);
                innerInterface.OnData -= new EventHandler<Data>(innerInterface_Data);
                innerInterface.OnTimeout -= new EventHandler<TimeoutInner>(innerInterface_Timeout);
                innerInterface.OnTicket -= new EventHandler<Ticket>(innerInterface_Ticket);
            }
            catch
            {

            }
        }
    }
}
