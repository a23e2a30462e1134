using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using System;

namespace Brimeno.Inner.Bilhetes
{
    public class BilheteOnline : BilhetesAbstract
    {
        static BilheteOnline item = null;
        public static BilheteOnline getInstance()
        {
            if (item == null)
            {
                item = new BilheteOnline();
            }
            return item;
        }

        /// <summary>
        /// Handles an online badge. Everything from POSICAO_INICIAL_BILHETE to the end of the
        /// packet is passed on, so the badge length follows the packet. A packet shorter than 7
        /// bytes throws, is logged, and returns false.
        /// </summary>
        public override bool Verificar(byte[] pacote, InnerClient innerAtual)
        {
            try
            {
                byte[] temp = new byte[pacote.Length - Constante.POSICAO_INICIAL_BILHETE];

                //Bilhete Offline Padrão Livre (16 bytes)
                //Bilhete Offline Padrão Brimeno (10 bytes)
                //Bilhete Online Padrão Brimeno (22 bytes)
                //Bilhete Online Padrão Livre (22 bytes)

                System.Array.Copy(pacote, Constante.POSICAO_INICIAL_BILHETE, temp, 0, pacote.Length - Constante.POSICAO_INICIAL_BILHETE);

                bool respondeuAck = false;

                // The acknowledgement for the command in byte 3 is sent before the application
                // sees the badge. Whatever the handler puts in respondeuAck is therefore not used
                // here.
                innerAtual.SendResponse(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
                Equipamento.getInstanceInnerInterface().RaiseTicket(innerAtual.NumeroInner, temp, ref respondeuAck);

                return true;
            }
            catch (Exception x)
            {
                Utils.GravarErros(x);
                return false;
            }
        }
    }
}
