/*
 * Event raised when a terminal rejects a command, carrying the terminal number and the rejected
 * command byte.
 */
namespace Brimeno.Inner.Interface
{
    public class Nack : Evento
    {
        private byte comando;
        public Nack(int numeroInner, byte comando)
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
