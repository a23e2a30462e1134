/*
 * Receiving state for a multi-frame response. Frames with the awaited command are acknowledged and
 * appended to innerAtual.BytesResposta until the announced size is reached, then delivered as one
 * Data event. Tickets are only detected here, and other response kinds go to their own Processar.
 */
using System;
using Brimeno.Inner.Comunicacao;
using System.Net.Sockets;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.Estados
{
    public class Recepcao : EstadoClienteAbstract
    {
        private static Recepcao recebendodados;
        public static Recepcao getInstance()
        {
            if (recebendodados == null)
                recebendodados = new Recepcao();
            return recebendodados;
        }

        public override bool VerificaBilhete(byte[] pacote, InnerClient innerCliente)
        {
            try
            {
                // Only COMANDO_TICKET is reported as a punch record in this state; it is flagged but
                // not processed here.
                if (pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_TICKET)                
                    return true;                
                else
                   return false;
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return false;
            }
        }
        /// <summary>
        /// Recepção
        /// </summary>
        public override bool ProcessarPacote(byte[] pacote, ref InnerClient innerAtual, TipoRespostaAbstract tipoResposta)
        {
            if (tipoResposta.GetType() == typeof(TipoDados))
            {
                // A frame with another command is neither acknowledged nor stored, and false is
                // returned.
                if (pacote[Constante.POSICAO_COMANDO_INNER] == innerAtual.ComandoEsperado)
                {
                    innerAtual.SendResponse(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], Constante.COMANDO_ACK);
                    // Write offset = buffer length minus the bytes still expected. Example: a
                    // 1000-byte buffer with 1000 expected starts at 0. A 600-byte payload is
                    // copied and 400 remain. The next 600-byte payload is written at 600, only 400
                    // bytes are copied, and the count drops to -200, which completes the response.
                    long bytesRecebidos = (innerAtual.BytesResposta.Length) - innerAtual.TamanhoBytesAReceber;
                    long tamanhoPacoteAtual = pacote.Length - Constante.TAMANHO_CABECALHO_RECEPCAO;
                    Array.Copy(pacote, Constante.TAMANHO_CABECALHO_RECEPCAO, innerAtual.BytesResposta, bytesRecebidos, innerAtual.TamanhoBytesAReceber > tamanhoPacoteAtual ? tamanhoPacoteAtual : innerAtual.TamanhoBytesAReceber);
                    innerAtual.TamanhoBytesAReceber = innerAtual.TamanhoBytesAReceber - (tamanhoPacoteAtual);
                    // Once all expected bytes have arrived, the timeout stops, the whole buffer is
                    // raised as one Data event and the terminal returns to Pronto.
                    if (innerAtual.TamanhoBytesAReceber <= 0)
                    {
                        innerAtual.CountTimeout = -1;
                        Equipamento.getInstanceInnerInterface().RaiseData(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER], innerAtual.BytesResposta);
                        innerAtual.BytesResposta = new byte[0];
                        // The state is switched on the terminal's entry in
                        // Equipamento.getInstanceInners(), so the next frame for this terminal is
                        // handled by Pronto.
                        Equipamento.getInstanceInners()[innerAtual.NumeroInner].Estado = Pronto.getInstance();
                    }
                    return true;
                }
                else
                    return false;
            }
            else
            {
                tipoResposta.Processar(pacote, ref innerAtual);
                return false;
            }
        }
    }
}
