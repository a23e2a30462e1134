/*
 * Groups one terminal's TCP connection, its current protocol state object and its InnerClient in a
 * mutable record with plain get/set properties and no logic of its own.
 */
using System.Net.Sockets;
using Brimeno.Inner.Estados;
using Brimeno.Inner.Bilhetes;
using Brimeno.Inner.TiposResposta;

namespace Brimeno.Inner.Comunicacao
{
    public class InnerClientConexao
    {
        private TcpClient cliente;
        private EstadoClienteAbstract estado;
        private InnerClient innerAtual;
        public TcpClient Cliente
        {
            get { return cliente; }
            set { cliente = value; }
        }
        
        public EstadoClienteAbstract Estado
        {
            get { return estado; }
            set { estado = value; }
        }
        
        public InnerClient InnerAtual
        {
            get { return innerAtual; }
            set { innerAtual = value; }
        }
    }
}
