/*
 * Event raised when a terminal acknowledges a command, carrying the terminal number and the
 * acknowledged command byte.
 */
namespace Brimeno.Inner.Interface
{
    public class Ack : Evento
    {
        private byte comando;
        public Ack(int numeroInner, byte comando)
        {
            this.NumeroInner = numeroInner;
            this.comando = comando;
        }

        public byte Comando
        {
            get { return comando; }
            set { comando = value; }
        }

    }
}
