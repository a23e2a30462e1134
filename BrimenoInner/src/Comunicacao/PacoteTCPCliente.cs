/*
 * Holds a receive buffer, 4000 bytes by default, together with the socket it belongs to.
 */
using System.Net.Sockets;

namespace Brimeno.Inner.Comunicacao
{
    public class PacoteTCPCliente
    {
        private byte[] pacotes;
        private TcpClient cliente;

        public PacoteTCPCliente()
        {
            pacotes = new byte[4000];
        }

        /// <summary>
        /// Never yields null: a null field makes the getter return a new array that is not stored,
        /// and a null assignment is replaced by a new 4000-byte buffer.
        /// </summary>
        public byte[] Pacotes
        {
            get
            {
                if (pacotes != null)
                    return pacotes;
                else
                    return new byte[4000];
            }
            set
            {
                if (value != null)
                    pacotes = value;
                else
                    pacotes = new byte[4000];
            }
        }
        public TcpClient socketCliente
        {
            get { return cliente; }
            set { cliente = value; }
        }
    }
}
