/*
 * Event arguments for a badge read: the reader number and ticket bytes inherited from Evento, plus
 * the RespondeuAck flag set at construction.
 */
namespace Brimeno.Inner.Interface
{
    public class Ticket : Evento
    {
        bool respondeuAck;
        /// <summary>
        /// ACK Manual
        /// </summary>
        public bool RespondeuAck
        {
            get { return respondeuAck; }
            set { respondeuAck = value; }
        }

        public Ticket(int numeroInner, byte[] pacote, bool respondeuAck)
        {
            this.NumeroInner = numeroInner;
            this.Pacote = pacote;
            this.RespondeuAck = respondeuAck;
        }
    }
}
