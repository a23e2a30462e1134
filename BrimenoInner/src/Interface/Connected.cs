/*
 * Event raised when a terminal connects, carrying its terminal number and the connected Socket,
 * which is read-only afterwards.
 */
using System.Net.Sockets;


namespace Brimeno.Inner.Interface
{
    public class Connected : Evento
    {
        private Socket cliente;
        public Connected(int numeroInner, Socket cliente)
        {
            this.NumeroInner = numeroInner;
            this.cliente = cliente;
        }
        public Socket Cliente
        {
            get { return cliente; }
        }

    }
}
