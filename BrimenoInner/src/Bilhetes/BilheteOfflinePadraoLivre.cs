/*
 * Passes an Offline Padrão Livre ticket to the application. Verificar copies 16 bytes from
 * position 7 of the packet and raises them through RaiseTicket. If the handler sets respondeuAck,
 * it replies with an ACK for the packet's command byte. getInstance creates one shared handler on
 * first use and returns it afterwards.
 */
using Brimeno.Inner.Comunicacao;
using System;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Bilhetes
{
    public class BilheteOfflinePadraoLivre : BilhetesAbstract
    {
        static BilheteOfflinePadraoLivre item = null;
        public static BilheteOfflinePadraoLivre getInstance()
        {
            if (item == null)
            {
                item = new BilheteOfflinePadraoLivre();
            }
            return item;
        }

        public override bool Verificar(byte[] pacote, InnerClient innerAtual)
        {
            try
            {
                //Bilhete Offline Padrão Livre (16 bytes)
                //Bilhete Offline Padrão Brimeno (10 bytes)
                //Bilhete Online Padrão Brimeno (22 bytes)
                //Bilhete Online Padrão Livre (22 bytes)

                byte[] temp = new byte[Constante.POSICAO_FINAL_BILHETE_OFF_PADRAO_LIVRE];
                // A packet shorter than 23 bytes (7 + 16) makes Copy throw, and the catch below
                // logs the error and returns false.
                System.Array.Copy(pacote, Constante.POSICAO_INICIAL_BILHETE, temp, 0, Constante.POSICAO_FINAL_BILHETE_OFF_PADRAO_LIVRE);

                bool respondeuAck = false;
                Equipamento.getInstanceInnerInterface().RaiseTicket(innerAtual.NumeroInner, temp, ref respondeuAck);

                // Without the handler's acknowledgement no ACK is sent.
                if (respondeuAck)
                {
                    innerAtual.SendResponse(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
                }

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
