using System;
using System.Text;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Interface;

namespace ExemploInner
{
    /// <summary>
    /// Exemplo da biblioteca: escuta na porta da linha de comando (3570 sem ela) com InnerInterface,
    /// imprime cada evento, responde cada bilhete offline com SendResponse e termina com FinishComm
    /// ao Enter.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : Constante.PORTA_PADRAO;
            InnerInterface inner = new InnerInterface();
            inner.OnConnected += (s, e) => Console.WriteLine("Connected: Inner " + e.NumeroInner);
            inner.OnDisconnected += (s, e) => Console.WriteLine("Disconnected: Inner " + e.NumeroInner);
            inner.OnAck += (s, e) => Console.WriteLine("Ack: Inner " + e.NumeroInner + ", comando " + e.Comando);
            inner.OnNack += (s, e) => Console.WriteLine("Nack: Inner " + e.NumeroInner + ", comando " + e.Comando);
            inner.OnData += (s, e) => Console.WriteLine("Data: Inner " + e.NumeroInner + ", comando " + e.Comando + ": " + BitConverter.ToString(e.Pacote));
            inner.OnTimeout += (s, e) => Console.WriteLine("Timeout: Inner " + e.NumeroInner + ", comando " + e.Comando);
            inner.OnTicket += (s, e) =>
            {
                // Online tickets carry 22 bytes and are acknowledged by the library itself.
                bool offline = e.Pacote.Length != Constante.BILHETE_ONLINE_TAMANHO_TOTAL;
                Console.WriteLine("Ticket " + (offline ? "offline" : "online") + ": Inner " + e.NumeroInner + ": " + BitConverter.ToString(e.Pacote) + " \"" + Encoding.ASCII.GetString(e.Pacote) + "\"");
                if (offline)
                    inner.SendResponse(e.NumeroInner, Constante.COMANDO_ACK);
            };
            Console.WriteLine(inner.InitComm(porta) ? "Escutando na porta " + porta + "; Enter termina" : "Porta " + porta + " indisponível");
            Console.ReadLine();
            inner.FinishComm();
            Console.WriteLine("FinishComm");
        }
    }
}
