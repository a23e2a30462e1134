namespace Brimeno.Inner.Interface
{
    /// <summary>
    /// Holds one reply from an Inner: who answered, to which command, the raw bytes and the reply
    /// kind.
    /// </summary>
    public class RespostaInner
    {
        /// <summary>
        /// The kind of reply an Inner gave to a request: acknowledgement, refusal, no answer in
        /// time, or a data packet.
        /// </summary>
        public enum Respostas
        {
            ACK,
            NACK,
            Timeout,
            Data
        }

        long numeroInner;
        /// <summary>
        /// Número do Inner que respondeu.
        /// </summary>
        public long NumeroInner
        {
            get { return numeroInner; }
            set { numeroInner = value; }
        }

        byte comando;
        /// <summary>
        /// Comando do Inner que respondeu.
        /// </summary>
        public byte Comando
        {
            get { return comando; }
            set { comando = value; }
        }

        /// <summary>
        /// Bytes que o Inner respondeu.
        /// </summary>
        byte[] pacote;
        /// <summary>
        /// Bytes que o Inner respondeu.
        /// </summary>
        public byte[] Pacote
        {
            get { return pacote; }
            set { pacote = value; }
        }

        Respostas resposta;
        /// <summary>
        /// Resposta do Inner (ACK,NACK, TimeOut ou Data).
        /// </summary>
        public Respostas Resposta
        {
            get { return resposta; }
            set { resposta = value; }
        }
    }
}
