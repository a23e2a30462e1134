/*
 * Event arguments for a timeout, carrying the device number and command byte; unlike Data, it
 * holds no packet.
 */
namespace Brimeno.Inner.Interface
{
    public class TimeoutInner : Evento
    {
        private byte comando;

        public byte Comando { get => comando; set => comando = value; }


        public TimeoutInner(int numeroInner, byte comando)
        {
            this.NumeroInner = numeroInner;
            this.Comando = comando;
        }
    }
}
