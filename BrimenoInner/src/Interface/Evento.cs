using System;

namespace Brimeno.Inner.Interface
{
    /// <summary>
    /// Base event data for Inner events. It carries the Inner number and, when the event has one,
    /// the packet.
    /// </summary>
    public class Evento : EventArgs
    {
        int numerInner;
        /// <summary>
        /// Número que representa o Inner do evento.
        /// </summary>
        public int NumeroInner
        {
            get { return numerInner; }
            set { numerInner = value; }
        }

        byte[] pacote;
        /// <summary>
        /// Pacote de Retorno.
        /// </summary>
        public byte[] Pacote
        {
            get { return pacote; }
            set { pacote = value; }
        }

    }

    /// <summary>
    /// Raised when an Inner's TCP connection is found closed. It carries no packet.
    /// </summary>
    public class Disconnected : Evento
    {
        public Disconnected(int numeroInner)
        {

            this.NumeroInner = numeroInner;
        }
    }
}
