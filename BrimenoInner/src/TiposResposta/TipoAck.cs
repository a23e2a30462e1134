/*
 * Handles short ACK replies. TratarPacoteRecebido cuts a 5-byte frame from the receive buffer.
 * Processar reports it as an Ack event, ends the pending timeout and drops any frames still queued
 * for sending. EventoAck is a plain pairing of terminal number and command.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Interface;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.TiposResposta
{
    public class TipoAck : TipoRespostaAbstract
    {
        private static TipoAck ack;
        public static TipoAck getInstance()
        {
            if (ack == null)
                ack = new TipoAck();
            return ack;
        }
        public override bool Processar(byte[] pacote, ref InnerClient innerAtual)
        {
            
            Equipamento.getInstanceInnerInterface().RaiseAck(innerAtual.NumeroInner, pacote[Constante.POSICAO_COMANDO_INNER]);
            // Clearing the output queue discards blocks not yet sent once the terminal
            // acknowledges; -1 stops the timeout countdown.
            innerAtual.PacoteDados.BufferSaida.Limpar();
            innerAtual.CountTimeout = -1;
            return true;
        }

        public override byte[] TratarPacoteRecebido(ref byte[] pacote, InnerClient innerCliente)
        {
            int tamanhoPacote = 5;
            // Fewer than 5 bytes received give an empty array: the packet is not complete yet.
            if (pacote.Length < tamanhoPacote)
                return new byte[0];
            byte[] respostaPacote = new byte[tamanhoPacote];
            // Bytes after the first five are not included in the result.
            Array.Copy(pacote, 0, respostaPacote, 0, tamanhoPacote);
            return respostaPacote;
        }
    }

    public class EventoAck
    {
        int numeroInner;
        byte comandoAck;

        public int NumeroInner
        {
            get { return numeroInner; }
            set { numeroInner = value; }
        }
        public byte comando
        {
            get { return comandoAck; }
            set { comandoAck = value; }
        }
    }
}
