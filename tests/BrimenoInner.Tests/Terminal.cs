/*
 * Plays an Inner terminal over a loopback TCP connection to the server under test. The constructor
 * runs the identification handshake and returns only once Equipamento's static table holds the
 * terminal's number, so a test can address it right away. Reads rebuild whole frames from the
 * length prefix, and data frames go out with the address byte set to the number minus one. Tests
 * run one at a time, since that table and the singletons are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Brimeno.Inner.Comunicacao;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrimenoInner.Tests
{
    /// <summary>
    /// The test's side of the wire: an Inner terminal on a loopback socket, by the design's format.
    /// </summary>
    public sealed class Terminal : IDisposable
    {
        private readonly TcpClient cliente;
        private readonly NetworkStream rede;
        public readonly int Numero;

        public Terminal(int porta, int numero)
        {
            Numero = numero;
            cliente = new TcpClient("127.0.0.1", porta);
            rede = cliente.GetStream();
            // Blocking reads fail after 15 s instead of hanging the run.
            rede.ReadTimeout = 15000;
            // The server opens by asking for 0x17 = 23 bytes, which the next lines supply with the
            // address in the first byte.
            Assert.Equal(new byte[] { 0, 5, 0xD8, 0, 0x17 }, LerQuadro());
            byte[] identificacao = new byte[23];
            identificacao[0] = (byte)(numero - 1);
            EnviarDados(0xD8, identificacao);
            // The server answers with 6 followed by the command.
            Assert.Equal(new byte[] { 6, 0xD8 }, Ler(2));
            // Poll until the server has put the number in its table.
            Esperar(() => Equipamento.getInstanceInners().ContainsKey(numero));
        }

        public static int PortaLivre()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped so the server
            // can bind it.
            TcpListener ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            int porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        public static void Esperar(Func<bool> condicao, int milissegundos = 10000)
        {
            Stopwatch relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                // The assert fails the test once the deadline passes; otherwise the condition is
                // checked every 20 ms.
                Assert.True(relogio.ElapsedMilliseconds < milissegundos, "condição não atingida a tempo");
                Thread.Sleep(20);
            }
        }

        public byte[] Ler(int tamanho)
        {
            byte[] dados = new byte[tamanho];
            for (int lidos = 0; lidos < tamanho;)
            {
                int n = rede.Read(dados, lidos, tamanho - lidos);
                // Read returns 0 when the peer has closed, and then the bytes read so far come
                // back, shorter than asked.
                if (n <= 0)
                    return dados.Take(lidos).ToArray();
                lidos += n;
            }
            return dados;
        }

        public byte[] LerQuadro()
        {
            byte[] cabecalho = Ler(2);
            // The big-endian length includes its own two bytes, so [0, 5, …] reads 3 more.
            return cabecalho.Concat(Ler(cabecalho[0] * 256 + cabecalho[1] - 2)).ToArray();
        }

        public void Enviar(params byte[] pacote)
        {
            rede.Write(pacote, 0, pacote.Length);
        }

        /// <summary>Each part in a write of its own, 100 ms apart, as a reply split across reads.</summary>
        public void EnviarEmPartes(params byte[][] partes)
        {
            // Turning off Nagle's algorithm keeps small writes from being merged, so each part
            // leaves as its own segment.
            cliente.NoDelay = true;
            foreach (byte[] parte in partes)
            {
                Enviar(parte);
                Thread.Sleep(100);
            }
        }

        /// <summary>Data frame [len_hi len_lo addr cmd 00 payload].</summary>
        public void EnviarDados(byte comando, byte[] dados, byte zero = 0)
        {
            int tamanho = 5 + dados.Length;
            // Length 5 counts the two length bytes, the address, the command and the zero byte, so
            // 23 bytes of data give 28.
            Enviar(new byte[] { (byte)(tamanho >> 8), (byte)tamanho, (byte)(Numero - 1), comando, zero }.Concat(dados).ToArray());
        }

        public void Ack(byte comando)
        {
            // The frame doubles the ASCII ACK byte (6) and sends 0 as the address; Nack does the
            // same with NAK (0x15).
            Enviar(6, 6, 0, comando, 0);
        }

        public void Nack(byte comando)
        {
            Enviar(0x15, 0x15, 0, comando, 0);
        }

        public void Dispose()
        {
            cliente.Close();
        }
    }
}
