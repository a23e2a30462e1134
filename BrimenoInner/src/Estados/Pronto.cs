/*
 * Ready state of a terminal connection. Incoming data frames are passed to the application as one
 * Data event each and acknowledged. Tickets are routed to a handler chosen by their type, and
 * every other response kind is handed to its own Processar.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Estados
{
    public class Pronto : EstadoClienteAbstract
    {
        private static Pronto pronto;
        public static Pronto getInstance()
        {
            if (pronto == null)
                pronto = new Pronto();
            return pronto;
        }
        

        public override bool VerificaBilhete(byte[] pacote, InnerClient innerCliente)
        {
            try
            {
                if (pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_TICKET)
                {
                    // The key is the decimal text of bytes 5 and 6, joined and passed through
                    // Utils.Sonumeros and Utils.RetornaNumero. A failed lookup or a short packet
                    // ends in the catch and gives false.
                    int numeroBilhete = Utils.RetornaNumero(Utils.Sonumeros(pacote[5].ToString()) + Utils.Sonumeros(pacote[6].ToString()));
                    var bilhete = Utils.DicionarioTipoBilhete()[numeroBilhete];
                    return bilhete.Verificar(pacote, innerCliente);
                }
                else
                    return false;
            }
            catch(Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
        }


        public override bool ProcessarPacote(byte[] pacote, ref InnerClient innerAtual, TipoRespostaAbstract tipoResposta)
        {

            if (tipoResposta.GetType() == typeof(TipoDados))
            {
                // The reception header is stripped so the event carries payload only. The return
                // value says whether the ACK was sent.
                byte[] dadosPacote = new byte[pacote.Length - Constante.TAMANHO_CABECALHO_RECEPCAO];
                Array.Copy(pacote, Constante.TAMANHO_CABECALHO_RECEPCAO, dadosPacote, 0, dadosPacote.Length);
                Equipamento.getInstanceInnerInterface().RaiseData(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], dadosPacote);
                return innerAtual.SendResponse(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
            }
            else
            {
                tipoResposta.Processar(pacote, ref innerAtual);
                return false;
            }
        }
    }
}
