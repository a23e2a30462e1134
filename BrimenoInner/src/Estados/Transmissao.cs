/*
 * Connection state used while a sent command awaits its answer. InnerClient gets one shared
 * instance from getInstance and calls VerificaBilhete, then ProcessarPacote, for each frame. A
 * matched reply whose handler succeeds moves the registry entry back to Pronto.
 */
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.TiposResposta;
using Brimeno.Inner.Bilhetes;
using System;
using System.Collections.Generic;
using System.Timers;

namespace Brimeno.Inner.Estados
{
    public class Transmissao : EstadoClienteAbstract
    {
        static Transmissao transmitindodados;
        public static Transmissao getInstance()
        {
            if (transmitindodados == null)
            {
                transmitindodados = new Transmissao();
            }
            return transmitindodados;
        }

        public override bool VerificaBilhete(byte[] pacote, InnerClient innerCliente)
        {
            try
            {
                // Frames with command 230 at byte 3 count as tickets, so ProcessarPacote never
                // sees them. A frame shorter than four bytes is logged and returns false.
                if (pacote[Constante.POSICAO_COMANDO_INNER] == Constante.COMANDO_TICKET)
                {
                    return true;
                }

                return false;

            }
            catch (Exception x) { Utils.GravarErros(x); return false; }
        }


        public override bool ProcessarPacote(byte[] pacote, ref InnerClient innerAtual, TipoRespostaAbstract tipoResposta)
        {
            try
            {
                // Accepts a frame whose byte 3 equals the command sent, or any long ACK. Other
                // frames return false and the state stays Transmissao.
                if ((pacote[Constante.POSICAO_COMANDO_INNER] == innerAtual.ComandoEsperado) || (tipoResposta.GetType() == typeof(TipoLongAck)))
                {
                    //Processar o pacote.
                    if (tipoResposta.Processar(pacote, ref innerAtual))
                    {
                        //Muda o estado do Inner
                        Equipamento.getInstanceInners()[innerAtual.NumeroInner].Estado = Estados.Pronto.getInstance();
                    }

                    return true;
                }
            }
            catch (KeyNotFoundException ) { }
            catch (Exception x) { Utils.GravarErros(x); }
            return false;

        }
    }
}
