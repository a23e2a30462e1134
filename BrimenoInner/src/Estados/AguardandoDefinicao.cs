/*
 * State of a client that is connected but not yet identified. It recognises ticket packets, and it
 * turns an identification reply into a device number, acknowledges it, registers the client and
 * switches its table entry to Pronto. One shared instance serves every client, so anything that
 * changes lives on the InnerClient or in the Equipamento table.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.TiposResposta;

namespace Brimeno.Inner.Estados
{
    public class AguardandoDefinicao : EstadoClienteAbstract
    {
        private static AguardandoDefinicao arguardando;

        public static AguardandoDefinicao getInstance()
        {
            if (arguardando == null)
            {
                arguardando = new AguardandoDefinicao();
            }

            return arguardando;
        }

        public override bool VerificaBilhete(byte[] pacote, InnerClient innerCliente)
        {

            if (pacote != null && pacote.Length > Constante.POSICAO_COMANDO_INNER && pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_TICKET)
            {
                return true;
            }

            return false;
        }

        public override bool ProcessarPacote(byte[] pacote, ref InnerClient innerCliente, TipoRespostaAbstract tipoResposta)
        {
            if ((tipoResposta.GetType() == typeof(TipoDados)) &&
                (pacote != null) && (pacote.Length > 27) &&
                (pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_IDENTIFICACAO))
            {
                // Bytes 26 and 27 form a big-endian value; that value times 100, plus byte 5 plus
                // one, gives the number. For example, bytes 0 and 3 with byte 5 equal to 0 give 3
                // × 100 + 1 = 301. The length check above keeps index 27 inside the array.
                innerCliente.NumeroInner = ((((pacote[26] * 256) + pacote[27]) * 100) + (pacote[5] + 1));
                innerCliente.SendResponse(innerCliente.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
                innerCliente.AdicionarCliente(innerCliente.NumeroInner);
                Equipamento.getInstanceInnerInterface().RaiseConnected(innerCliente.NumeroInner, innerCliente.Cliente.Client);
                
                Equipamento.getInstanceInners()[innerCliente.NumeroInner].Estado = Pronto.getInstance();

                return true;
            }
          
            return false;
        }
       
    }
}
