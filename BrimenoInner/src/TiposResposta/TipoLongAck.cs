/*
 * Handles long ACK replies, which drive block-by-block sending. Each one takes the next queued
 * frame from the output buffer, logs it through NotificarObserver and writes it to the terminal's
 * socket. It then resets the timeout and puts the terminal back into Transmissao.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Estados;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.TiposResposta
{
    public class TipoLongAck : TipoRespostaAbstract
    {
        private static TipoLongAck longAck;
        public static TipoLongAck getInstance()
        {
            if (longAck == null)
                longAck = new TipoLongAck();
            return longAck;
        }

        public override byte[] TratarPacoteRecebido(ref byte[] pacote, InnerClient innerCliente)
        {
            int tamanhoPacote = Constante.TAMANHO_LONG_ACK;
            // Fewer than TAMANHO_LONG_ACK bytes give an empty array; extra bytes are left out.
            if (pacote.Length < tamanhoPacote)
                return new byte[0];
            byte[] respostaPacote = new byte[tamanhoPacote];
            Array.Copy(pacote, 0, respostaPacote, 0, tamanhoPacote);
            return respostaPacote;
        }
        public override bool Processar(byte[] pacote, ref InnerClient innerAtual)
        {

            // With an empty output queue nothing is sent and the state is left unchanged.
            if (innerAtual.PacoteDados.BufferSaida.Count() > 0)
            {
                innerAtual.NotificarObserver(innerAtual.PacoteDados.BufferSaida.Item(0), Constante.Envio, DateTime.Now);
                Equipamento.getInstanceInners()[innerAtual.NumeroInner].Cliente.Client.Send(innerAtual.PacoteDados.BufferSaida.Item(0));
                // The frame is removed only after Send returns, so an exception leaves it at the
                // head of the queue.
                innerAtual.PacoteDados.BufferSaida.Remover(0);
                

                if(innerAtual.PacoteDados.BufferSaida.Count() > 0)
                {
                    // Between blocks the timeout is the base delay; after the last block it grows
                    // by TEMPO_DE_UM_BYTE per byte sent. Example: a 100 delay with 5000 bytes gives 200.
                    innerAtual.CountTimeout = Equipamento.getInstanceInnerInterface().TimeoutDelay;
                }
                else
                {
                    innerAtual.CountTimeout = Convert.ToInt64(Equipamento.getInstanceInnerInterface().TimeoutDelay + (innerAtual.TamanhoBytesEnviados * Constante.TEMPO_DE_UM_BYTE));
                }
          
                Equipamento.getInstanceInners()[innerAtual.NumeroInner].Estado = Transmissao.getInstance();
            }

            // Always false, whether or not a frame was sent.
            return false;
        }
    }
}
