/*
 * Initial state of a client: it recognises ticket packets by their command byte, but
 * ProcessarPacote accepts nothing and always returns false. One instance is shared by all clients.
 */
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.TiposResposta;

namespace Brimeno.Inner.Estados
{
    public class Criado : EstadoClienteAbstract
    {
        private static Criado criado = null;

        public static Criado getInstace()
        {
            if (criado == null)
            {
                criado = new Criado();
            }

            return criado;
        }

        public override bool VerificaBilhete(byte[] pacote, InnerClient innerCliente)
        {

            // The length check keeps the command index inside the array, so null or short packets
            // return false.
            if (pacote != null && pacote.Length > Constante.POSICAO_COMANDO_INNER && pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_TICKET)
            {
                return true;
            }

            return false;
        }

        public override bool ProcessarPacote(byte[] pacote, ref InnerClient innerCliente, TipoRespostaAbstract tipoResposta)
        {
            return false;
        }
    }
}
