/*
 * Rebuilds an offline ticket record from a received terminal packet and passes it to the
 * application through the shared interface's RaiseTicket call. The terminal gets an ACK for the
 * packet's command only if the handler sets the ref flag, so an unclaimed ticket stays
 * unacknowledged. getInstance creates one shared instance on first use.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Estados;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Bilhetes
{
    public class BilheteOfflinePadraoBrimeno : BilhetesAbstract
    {
        private static BilheteOfflinePadraoBrimeno item;
        public static BilheteOfflinePadraoBrimeno getInstance()
        {
            if(item == null)
            {
                item = new BilheteOfflinePadraoBrimeno();
            }
            return item;
        }

        public override bool Verificar(byte[] pacote, InnerClient innerAtual)
        {
            try
            {
                byte[] bilheteTratado = new byte[Constante.POSICAO_FINAL_BILHETE_OFF_PADRAO_BRIMENO];
                Array.Copy(pacote, Constante.POSICAO_INICIAL_BILHETE, bilheteTratado, 0, Constante.POSICAO_FINAL_BILHETE_OFF_PADRAO_BRIMENO);
                // Bytes 6 to 9 of the record come from packet bytes 19 to 22 and overwrite what
                // the block copy put there.
                bilheteTratado[6] = pacote[19];
                bilheteTratado[7] = pacote[20];
                bilheteTratado[8] = pacote[21];
                bilheteTratado[9] = pacote[22];
                bool eventoRecebido = false;
                Equipamento.getInstanceInnerInterface().RaiseTicket(innerAtual.NumeroInner, bilheteTratado, ref eventoRecebido);
                if (eventoRecebido)
                {
                    innerAtual.SendResponse(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
                }
                // True means the event was raised, whether or not an ACK went out; false follows
                // only an exception.
                return true;
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
        }
    }
}
