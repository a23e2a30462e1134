/*
 * Public COM-visible facade: it starts and stops the TCP server, forwards send and receive calls
 * to the static InnerListener, and raises events to the host. Each Raise method first tries the
 * .NET EventHandler event and uses the private ref-parameter delegate event only when nobody has
 * subscribed to the first one. Data and tickets also go to a Java delegate with the packet as
 * text. The constructor registers the instance in Equipamento, so the communication code raises
 * events on the instance created last. Exceptions thrown by handlers are logged and not passed
 * back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Estados;


namespace Brimeno.Inner.Interface
{
    //Inicio Eventos
    [ComSourceInterfaces(typeof(IEventos))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true) ]
    public class InnerInterface : IInner
    {
        /// <summary>
        /// Subscribing to an On event silences the matching delegate event, because each Raise
        /// method reaches the delegate only in its else branch; the Java delegates fire regardless.
        /// </summary>
        public event EventHandler<Connected> OnConnected;
        public event EventHandler<Disconnected> OnDisconnected;
        public event EventHandler<Ack> OnAck;
        public event EventHandler<Nack> OnNack;
        public event EventHandler<Data> OnData;
        public event EventHandler<TimeoutInner> OnTimeout;
        public event EventHandler<Ticket> OnTicket;

        public delegate void DelAck([In] ref int numeroInner, [In] ref byte comando);
        public delegate void DelConnected([In] ref int numeroInner);
        public delegate void DelData([In] ref int numeroInner, [In] ref byte comando, [In] ref byte[] pacote);
        public delegate void DelDataJava([In] ref int numeroInner, [In] ref byte comando, [In] ref string pacote);
        public delegate void DelDisconnected([In] ref int numeroInner);
        public delegate void DelNack([In] ref int numeroInner, [In] ref byte comando);
        /// <summary>
        /// Only the ticket delegates mark their arguments In and Out, so a handler can change
        /// enviaAck and see it passed back.
        /// </summary>
        public delegate void DelTicket([In, Out] ref int numeroInner, [In, Out] ref byte[] pacote, [In, Out] ref bool enviaAck);
        public delegate void DelTicketJava([In, Out] ref int numeroInner, [In, Out] ref string pacote, [In, Out] ref bool enviaAck);
        public delegate void DelTimeout([In] ref int numeroInner, [In] ref byte comando);

        private event DelAck Ack;
        private event DelConnected Connected;
        private event DelData Data;
        private event DelDisconnected Disconnected;
        private event DelNack Nack;
        private event DelTicket Ticket;
        private event DelTicketJava TicketJava;
        private event DelTimeout Timeout;
        private event DelDataJava DataJava;
        //Fim Eventos

        public static InnerListener Servidor { get; set; }
        public int TimeoutDelay { get; set; }

        public void RaiseAck(int numeroInner, byte comando)
        {
            try
            {
                if (OnAck != null)
                {
                    Ack ack = new Ack(numeroInner, comando);
                    OnAck(this, ack);
                }
                else
                {
                    // Ack, Nack and Timeout have no Java delegate; only data and tickets do.
                    if (Ack != null)
                    {
                        Ack(ref numeroInner, ref comando);
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        public void RaiseNack(int numeroInner, byte comando)
        {
            try
            {
                if (OnNack != null)
                {
                    Nack nack = new Nack(numeroInner, comando);
                    OnNack(this, nack);
                }
                else
                {
                    if (Nack != null)
                    {
                        Nack(ref numeroInner, ref comando);
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        public void RaiseConnected(int numeroInner, System.Net.Sockets.Socket cliente)
        {
            try
            {
                // Events are raised only when IdentificarCliente returns true; an exception there
                // is logged and no event is raised.
                if (Servidor.IdentificarCliente(numeroInner))
                {
                    if (OnConnected != null)
                    {
                        Connected connected = new Connected(numeroInner, cliente);
                        OnConnected(this, connected);
                    }
                    else
                    {
                        if (Connected != null)
                        {
                            Connected(ref numeroInner);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        public void RaiseData(int numeroInner, byte comando, byte[] pacote)
        {
            try
            {
                //visao ole, mapeia pacote em String para receber em JAVA
                if (DataJava != null)
                {
                    // With a null packet the Java handler gets an empty string; otherwise
                    // BitConverter.ToString gives hyphen-separated hex pairs, for example {0x01,
                    // 0xAB} becomes "01-AB".
                    string pacoteMapeado = "";
                    if(pacote != null)
                    {
                        pacoteMapeado = BitConverter.ToString(pacote);
                    }
                    DataJava(ref numeroInner, ref comando, ref pacoteMapeado);
                }

                //visao .net
                if (OnData != null)
                {
                    Data data = new Data(numeroInner, comando, pacote);
                    OnData(this, data);
                }
                else
                {
                    if (Data != null)
                    {
                        Data(ref numeroInner, ref comando, ref pacote);
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        public void RaiseDisconnected(int numerInner)
        {
            try
            {
                // Cleanup runs before the INNER_INVALIDO check, so an entry under that number is
                // still removed, but the host is told only about valid numbers.
                RemoverConexoes(numerInner);

                if (numerInner != Constante.INNER_INVALIDO)
                {
                    if (OnDisconnected != null)
                    {
                        Disconnected desconectado = new Disconnected(numerInner);
                        OnDisconnected(this, desconectado);
                    }
                    else
                    {
                        if (Disconnected != null)
                        {
                            Disconnected(ref numerInner);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        /// <summary>
        /// Closes the socket at once (timeout 0), calls Desconectar, clears InnerAtual and removes
        /// the entry; an entry whose InnerAtual is already null stays in the table.
        /// </summary>
        private static void RemoverConexoes(int numeroInner)
        {
            if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
            {
                if (Equipamento.getInstanceInners()[numeroInner].InnerAtual != null)
                {
                    Equipamento.getInstanceInners()[numeroInner].InnerAtual.Cliente.Client.Close(0);
                    Equipamento.getInstanceInners()[numeroInner].InnerAtual.Desconectar();
                    Equipamento.getInstanceInners()[numeroInner].InnerAtual = null;
                    Equipamento.getInstanceInners().Remove(numeroInner);
                }
            }
        }

        public void RaiseTimeout(int numeroInner, byte comando)
        {
            try
            {
                if (OnTimeout != null)
                {
                    TimeoutInner timeout = new TimeoutInner(numeroInner, comando);
                    OnTimeout(this, timeout);
                }
                else
                {
                    if (Timeout != null)
                    {
                        Timeout(ref numeroInner, ref comando);
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        /// <summary>
        /// respondeuAck is passed by ref: a change made by a delegate handler reaches the caller,
        /// while the OnTicket path copies the value into the Ticket object and does not write
        /// anything back here.
        /// </summary>
        public void RaiseTicket(int numeroInner, byte[] pacote, ref bool respondeuAck)
        {
            try
            {
             
                //visao ole, mapeia pacote em String para receber em JAVA
                if (TicketJava != null)
                {
                    // With a null packet, ToString throws; the exception is logged, and none of
                    // the handlers runs.
                    string pacoteMapeado = BitConverter.ToString(pacote);
                    TicketJava(ref numeroInner, ref pacoteMapeado, ref respondeuAck);
                }

                //visao .net
                if (OnTicket != null)
                {
                    Ticket ticket = new Ticket(numeroInner, pacote, respondeuAck);
                    OnTicket(this, ticket);
                }
                else
                {
                    if (Ticket != null)
                    {
                        Ticket(ref numeroInner, ref pacote, ref respondeuAck);
                    }
                }
            }
            catch (COMException e)
            {
                Utils.GravarErros(e);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
        }

        /// <summary>
        /// Stores a new InnerListener in the static Servidor, so building a second InnerInterface
        /// replaces the listener for all instances; TimeoutDelay is copied once from the freshly
        /// read configuration.
        /// </summary>
        public InnerInterface():base()
        {
            Servidor = new InnerListener();
            this.TimeoutDelay = Equipamento.getInstanceConfiguracao().TimeoutCount;

            //Disponibiliza para o C#
            Equipamento.setInstanceInnerInterface(this);
        }

        ~InnerInterface()
        {
        }

        public bool InitComm(int porta)
        {
            return Servidor.IniciarComunicacao(porta);
        }

        public bool InitComm()
        {
            return Servidor.IniciarComunicacao(Constante.PORTA_PADRAO);
        }

        public bool FinishComm()
        {
            return Servidor.FinalizarComunicacao();
        }

        /// <summary>
        /// pacote is taken by ref to fit the COM signature; the same array is passed on and never
        /// reassigned.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, ref byte[] pacote, byte numeroPacote)
        {
            return Servidor.SendData(numeroInner, comando, pacote, numeroPacote);
        }

        public bool SendData(int numeroInner, byte comando, ref byte[] pacote)
        {
            return Servidor.SendData(numeroInner, comando, pacote);
        }

        /// <summary>
        /// Always answers with the ticket command, with resposta as the single data byte, so this
        /// only responds to tickets.
        /// </summary>
        public bool SendResponse(int numeroInner, byte resposta)
        {
            return Servidor.SendResponse(numeroInner, Constante.COMANDO_TICKET, resposta);
        }

        public bool ReceiveData(int numeroInner, byte comando, int tamanhoResposta)
        {

            return Servidor.ReceiveData(numeroInner, comando, tamanhoResposta);
        }

        /// <summary>
        /// Asks the Inner for the data as ReceiveData does; the data comes back through OnData.
        /// </summary>
        public bool ReceiveDataNoResponse(int numeroInner, byte comando, ref byte[] pacote, int tamanhoResposta)
        {
            return Servidor.ReceiveData(numeroInner, comando, tamanhoResposta);
        }
    }
}
