/*
 * Extracts one data frame from the receive buffer, using the length in its first two bytes, after
 * checking that byte 2 matches the terminal. Processar does nothing; the states handle data
 * frames.
 */
using System;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;

namespace Brimeno.Inner.TiposResposta
{
    public class TipoDados : TipoRespostaAbstract
    {
        private static TipoDados dados;
        public static TipoDados getInstance()
        {
            if (dados == null)
                dados = new TipoDados();
            return dados;
        }
        public override byte[] TratarPacoteRecebido(ref byte[] pacote, InnerClient innerCliente)
        {
            byte[] respostaPorcessada = new byte[0];
            if (pacote.Length > 2 && ValidarNumeroInner(pacote, innerCliente))
            {
                // Length = byte 0 × BASE_CALCULO_TAMANHO_PACOTE + byte 1. A buffer shorter than
                // that yields an empty array, meaning the frame is not complete yet.
                int tamanhoPacote = pacote[1] + (pacote[0] * Constante.BASE_CALCULO_TAMANHO_PACOTE);

                if (tamanhoPacote <= pacote.Length)
                {
                    Array.Resize<byte>(ref respostaPorcessada, tamanhoPacote);
                    Array.Copy(pacote, 0, respostaPorcessada, 0, tamanhoPacote);
                }
            }
            return respostaPorcessada;
        }

        private bool ValidarNumeroInner(byte[] pacote, InnerClient innerCliente)
        {
            if (innerCliente.NumeroInner != Constante.INNER_INVALIDO)
            {
                // Byte 2 must equal the terminal number minus one, or its last two digits minus
                // one: terminal 105 accepts 104 or 4.
                if (pacote[2] != ((innerCliente.NumeroInner % 100) - 1) && pacote[2] != (innerCliente.NumeroInner - 1))
                    return false;
                else
                    return true;
            }
            else
                return true;
        }

        public override bool Processar(byte[] pacote, ref InnerClient innerAtual)
        {
            return true;
        }
    }
}
