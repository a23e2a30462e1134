/*
 * Runs the TCP server for Inner devices. IniciarComunicacao binds a listener and starts a
 * background thread whose loop issues one asynchronous accept at a time. Each accepted socket is
 * wrapped in an InnerClient and sent an identification request. Send and receive calls look the
 * device up by number in the shared Equipamento table and hand the work to its current client.
 * FinalizarComunicacao notifies disconnections before PararServidor closes the socket that ends
 * the accept loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Interface;

namespace Brimeno.Inner.Comunicacao
{
    public class InnerListener
    {
        /// <summary>
        /// These fields are static, so every InnerListener instance shares one server, and a second
        /// IniciarComunicacao replaces the stored listener.
        /// </summary>
        private static TcpListener servidor;
        private static TcpClient cliente;
        private IAsyncResult resultado;
        private static bool isConectado;
        private AsyncCallback callback;

        /// <summary>
        /// Throws KeyNotFoundException when numeroInner is not in the table; RaiseConnected catches
        /// and logs it, so no Connected event is raised for that number.
        /// </summary>
        public bool IdentificarCliente(int numeroInner)
        {
            return Equipamento.getInstanceInners()[numeroInner].InnerAtual.AdicionarCliente(numeroInner);
        }

        public void IniciarListening(int porta)
        {

            try
            {

                // The loop runs until PararServidor clears isConectado; closing the socket
                // completes the pending accept, so WaitOne returns and the flag is checked again.
                while (isConectado)
                {
                    this.callback = new AsyncCallback(ThreadReceberConexoes);
                    this.resultado = servidor.BeginAcceptTcpClient(this.callback, servidor);
                    resultado.AsyncWaitHandle.WaitOne();
                    Application.DoEvents();
                }

            }
            catch (ObjectDisposedException e)
            {
                e.ToString();
            }
            catch (SocketException)
            {
                //Se for aqui o problema era exceção ao fechar o de proposito!
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool IniciarComunicacao(int porta)
        {
            try
            {

                // IPAddress.Any accepts connections on every local interface; if the port is
                // taken, Start throws SocketException, which becomes a false return below.
                servidor = new TcpListener(IPAddress.Any, porta);
                servidor.Server.NoDelay = true;
                servidor.Start();
                isConectado = true;
                // The accept loop runs on a background thread so it does not keep the process
                // alive, and the caller gets true straight away.
                ThreadStart ts = new ThreadStart(() => IniciarListening(porta));
                new Thread(ts) { IsBackground = true }.Start();

                return true;
            }
            catch (SocketException)
            {
                isConectado = false;
                return false;

            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                isConectado = false;
                return false;
            }
        }

        public void ThreadReceberConexoes(IAsyncResult conexao)
        {
            try
            {
                // The accept callback also runs when the listener is closed; this guard skips
                // EndAcceptTcpClient once servidor is null or no longer bound.
                if (servidor != null && servidor.Server != null && servidor.Server.IsBound)
                {
                    TcpListener listenerTemp = (TcpListener)conexao.AsyncState;
                    TcpClient cliente = listenerTemp.EndAcceptTcpClient(conexao);
                    InnerClient innerClienteTemp = new InnerClient(cliente);
                    innerClienteTemp.AnexarObserver(new ObservarLog());
                    // No device number is known yet, so only an identification request is sent;
                    // AguardandoDefinicao assigns the number and calls AdicionarCliente when the
                    // reply is processed.
                    innerClienteTemp.EnviaRequisicaoIdentificacao();
                }
            }
            catch (ObjectDisposedException e)
            {
                //Server e Client foram desligado (ignore essa exception)
                e.ToString();
            }
            catch (Exception e)
            {
                Utils.GravarErros(e); //Se for aqui o problema era exceção ao fechar o de proposito!
            }
        }

        public bool FinalizarComunicacao()
        {
            try
            {

                //Envia o comando de desconexão antes do servidor ser parado
                DispararDesconexao();
                PararServidor();
                return true;

            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }

        private static void DispararDesconexao()
        {
            // Keys are copied into aux first because RaiseDisconnected removes entries from this
            // same dictionary, and changing it during the foreach would throw.
            List<int> aux = new List<int>();

            foreach (KeyValuePair<int, InnerClientConexao> dic in Equipamento.getInstanceInners())
            {
                aux.Add(dic.Key);
                if (Equipamento.getInstanceInners()[dic.Key].InnerAtual != null)
                {
                    Equipamento.getInstanceInners()[dic.Key].InnerAtual.StatusConexao = false;
                }
            }

            foreach (int i in aux)
            {
                Equipamento.getInstanceInnerInterface().RaiseDisconnected(i);
            }

            // Clear also drops entries that RemoverConexoes left in place because their InnerAtual
            // was already null.
            Equipamento.getInstanceInners().Clear();
        }

        private void PararServidor()
        {
            try
            {

                if (servidor != null && servidor.Server != null && servidor.Server.Connected)
                {
                    servidor.Server.Shutdown(SocketShutdown.Both);
                }

            }
            catch (SocketException e)
            {
                e.ToString();

            }
            catch (InvalidOperationException e)
            {
                e.ToString();
            }
            finally
            {
                // The flag is cleared before Close so the accept loop stops once the pending
                // accept completes; Close(1) allows up to one second for queued data.
                isConectado = false;
                if (servidor != null)
                {
                    servidor.Server.Close(1);
                }

                // With servidor null, the guard in ThreadReceberConexoes fails, so a late accept
                // is ignored.
                servidor = null;
            }
        }

        /// <summary>
        /// Only this overload checks the key first; the others let an unknown number throw
        /// KeyNotFoundException and turn it into false.
        /// </summary>
        public bool SendData(int numeroInner, byte comando, byte[] pacote, byte numeroPacote)
        {
            try
            {
                if (Equipamento.getInstanceInners().ContainsKey(numeroInner))
                {
                    return Equipamento.getInstanceInners()[numeroInner].InnerAtual.SendData(numeroInner, comando, pacote, numeroPacote);
                }
                return false;
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }
        public bool SendData(int numeroInner, byte comando, byte[] pacote)
        {
            try
            {
                return Equipamento.getInstanceInners()[numeroInner].InnerAtual.SendData(numeroInner, comando, pacote);

            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }

        public bool SendResponse(int numeroInner, byte comando, byte dado)
        {
            try
            {
                return Equipamento.getInstanceInners()[numeroInner].InnerAtual.SendResponse(numeroInner, comando, dado);

            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }

        /// <summary>
        /// An unknown device returns false without logging, unlike the send methods.
        /// </summary>
        public bool ReceiveData(int numeroInner, byte comando, int tamanhoResposta)
        {
            try
            {
                return Equipamento.getInstanceInners()[numeroInner].InnerAtual.ReceiveData(numeroInner, comando, tamanhoResposta);

            }
            catch (KeyNotFoundException)
            {
                return false;
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
                return false;
            }
        }
    }
}
