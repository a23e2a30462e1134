/*
 * Event arguments for RaiseData, carrying the device number, the command byte and the packet
 * bytes.
 */
namespace Brimeno.Inner.Interface
{
    public class Data : Evento
    {
        private byte comando;

        public byte Comando { get => comando; set => comando = value; }

        public Data(int numeroInner, byte comando, byte[] pacote)
        {
            this.NumeroInner = numeroInner;
            this.Comando = comando;
            this.Pacote = pacote;
        }
    }
}
