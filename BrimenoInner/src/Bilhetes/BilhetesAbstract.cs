/*
 * Base for the ticket handlers that pass a badge packet to the application.
 */
using Brimeno.Inner.Comunicacao;

namespace Brimeno.Inner.Bilhetes
{
    public abstract class BilhetesAbstract
    {
        public abstract bool Verificar(byte[] pacote, InnerClient innerAtual);
    }
}
