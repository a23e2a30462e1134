/*
 * Handles a NACK frame from a device through a shared single instance. The received frame is first
 * cut to its first 5 bytes. Processar then raises the Nack event with the command byte, clears the
 * device's output buffer and sets CountTimeout to -1.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Interface;

namespace Brimeno.Inner.TiposResposta
{
    public class TipoNack : TipoRespostaAbstract
    {
        private static TipoNack nack;

        public static TipoNack getInstance()
        {
            if (nack == null)
            {
                nack = new TipoNack();
            }
            return nack;
        }

        public override byte[] TratarPacoteRecebido(ref byte[] pacote, InnerClient innerCliente)
        {
            // Keeps only the first 5 bytes of the frame.
            int tamanhoPacote = 5;
            // A frame shorter than 5 bytes yields an empty array instead of a partial copy.
            if (pacote.Length < tamanhoPacote)
                return new byte[0];
            byte[] pacoteTrimado = new byte[tamanhoPacote];
            Array.Copy(pacote, 0, pacoteTrimado, 0, tamanhoPacote);            
            return pacoteTrimado;
        }

        public override bool Processar(byte[] pacote, ref InnerClient innerAtual)
        {
            // The command byte is read from the frame at POSICAO_COMANDO_INNER and passed to the
            // Nack event.
            Equipamento.getInstanceInnerInterface().RaiseNack(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER]);
            innerAtual.PacoteDados.BufferSaida.Limpar();
            innerAtual.CountTimeout = -1;
            return true;
        }
    }
}
