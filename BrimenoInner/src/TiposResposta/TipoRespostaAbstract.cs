/*
 * Reply kinds: TratarPacoteRecebido cuts one frame from the input buffer, and Processar acts on
 * it.
 */
using Brimeno.Inner.Comunicacao;

namespace Brimeno.Inner.TiposResposta
{
    public abstract class TipoRespostaAbstract
    {
        public abstract byte[] TratarPacoteRecebido(ref byte[] pacote, InnerClient innerCliente);

        public abstract bool Processar(byte[] pacote, ref InnerClient innerAtual);
    }
}
