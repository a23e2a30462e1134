/*
 * Contract for connection states: InnerClient passes each received frame to VerificaBilhete first,
 * and to ProcessarPacote only when that returns false.
 */
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Estados
{
    public abstract class EstadoClienteAbstract
    {
        public abstract bool ProcessarPacote(byte[] pacote, ref InnerClient innerCliente, TipoRespostaAbstract tipoResposta);

        public abstract bool VerificaBilhete(byte[] pacote, InnerClient innerCliente);
    }
}
