using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Estados;

namespace Brimeno.Inner.Bilhetes
{
    /// <summary>
    /// Parses offline punch records in the default layout into a 10-byte ticket.
    /// </summary>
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
                byte[] bilheteTratado = new byte[10];
                // Bytes 7 to 16 are copied first; positions 6 to 9 are then overwritten with bytes
                // 19 to 22.
                Array.Copy(pacote, 7, bilheteTratado, 0, 10);
                bilheteTratado[6] = pacote[19];
                bilheteTratado[7] = pacote[20];
                bilheteTratado[8] = pacote[21];
                bilheteTratado[9] = pacote[22];
                bool eventoRecebido = false;
                // The handler sets eventoRecebido; the terminal is acknowledged only when it does,
                // so an unhandled record stays pending on the device.
                Equipamento.getInstanceInnerInterface().RaiseTicket(Convert.ToInt32(innerAtual.NumeroInner), bilheteTratado, ref eventoRecebido);
                if (eventoRecebido)
                {
                    innerAtual.SendResponse(innerAtual.NumeroInner, pacote[3], 6);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A packet shorter than 23 bytes throws here and is reported as not handled.
                Utils.GravarErros(ex);
                return false;
            }
        }
    }
}
