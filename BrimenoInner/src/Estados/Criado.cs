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

            if (pacote != null && pacote.Length > 3 && pacote[3] == 230)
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
