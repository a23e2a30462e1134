// Stand-in for the Inner Bio terminal, not its firmware: a console program that connects to the PC
// program as a terminal would, identifies itself (command 216), keeps its bio users in memory and
// answers the bio commands of the design. A line "bilhete TT CARTAO" on its standard input sends a
// ticket of type TT (00, 01, 10, 11) for that card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Brimeno.Inner.Constantes;

namespace InnerSimulado
{
    public class Simulador
    {
        private const int TAMANHO_TEMPLATE = 404;

        private string host = "127.0.0.1";
        private int porta = Constante.PORTA_PADRAO;
        private int numero = 1;
        private bool light;
        private byte versaoMaior = 5;
        private byte versaoMenor = 10;
        private string arquivoDedo;

        private readonly Dictionary<ulong, byte[][]> usuarios = new Dictionary<ulong, byte[][]>();
        private ulong selecionado;
        private byte[] bloco;
        private NetworkStream rede;
        private readonly object trava = new object();

        public static void Main(string[] args)
        {
            Simulador simulador = new Simulador(args);
            new Thread(simulador.Executar) { IsBackground = true }.Start();
            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                simulador.Comando(linha);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        public Simulador(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string valor = args[i + 1];
                switch (args[i])
                {
                    case "--host": host = valor; break;
                    case "--porta": porta = int.Parse(valor); break;
                    case "--numero": numero = int.Parse(valor); break;
                    case "--modelo": light = valor.Equals("light", StringComparison.OrdinalIgnoreCase); break;
                    case "--versao":
                        string[] partes = valor.Split('.');
                        versaoMaior = byte.Parse(partes[0]);
                        versaoMenor = partes.Length > 1 ? byte.Parse(partes[1]) : (byte)0;
                        break;
                    case "--dedo": arquivoDedo = valor; break;
                    default: throw new ArgumentException("Opção desconhecida: " + args[i]);
                }
            }
            Console.WriteLine("Inner " + numero + " (" + (light ? "Light" : "FIM") + " " + versaoMaior + "." + versaoMenor.ToString("D2") + ") conectando a " + host + ":" + porta);
        }

        /// <summary>
        /// Connects, retrying every second until the program listens, and connects again when the
        /// connection drops. The users stay in memory across connections.
        /// </summary>
        public void Executar()
        {
            while (true)
            {
                try
                {
                    using (TcpClient cliente = new TcpClient())
                    {
                        cliente.Connect(host, porta);
                        Console.WriteLine("Conectado");
                        lock (trava) { rede = cliente.GetStream(); }
                        Atender(rede);
                    }
                    Console.WriteLine("Conexão encerrada pelo PC; reconectando");
                }
                catch (SocketException) { }
                catch (IOException)
                {
                    Console.WriteLine("Conexão perdida; reconectando");
                }
                lock (trava) { rede = null; }
                Thread.Sleep(1000);
            }
        }

        private void Atender(NetworkStream entrada)
        {
            byte[] cabecalho;
            while ((cabecalho = Ler(entrada, 2)) != null)
            {
                if (cabecalho[0] >= Constante.COMANDO_ACK)
                {
                    // Two-byte answer of the PC to a data frame or a ticket.
                    if (cabecalho[1] == Constante.COMANDO_TICKET)
                        Console.WriteLine("PC respondeu ao bilhete: " + cabecalho[0].ToString("X2") + " " + cabecalho[1].ToString("X2"));
                    continue;
                }
                byte[] resto = Ler(entrada, cabecalho[0] * 256 + cabecalho[1] - 2);
                if (resto == null)
                    return;
                if (resto[0] == 0)
                {
                    ReceberBloco(resto);
                }
                else if (resto[0] > Constante.ULTIMO_COMANDO_DE_TRANSMISSAO)
                {
                    Responder(resto[0], resto[1] * 256 + resto[2]);
                }
                else
                {
                    Tratar(resto[0], resto.Skip(1).ToArray());
                }
            }
        }

        private static byte[] Ler(NetworkStream entrada, int tamanho)
        {
            byte[] dados = new byte[tamanho];
            int lidos = 0;
            while (lidos < tamanho)
            {
                int n = entrada.Read(dados, lidos, tamanho - lidos);
                if (n <= 0)
                    return null;
                lidos += n;
            }
            return dados;
        }

        /// <summary>
        /// Block [00 seq off_hi off_lo tot_hi tot_lo cmd data]: every block but the last is answered
        /// with the long ACK, the last one as a whole command.
        /// </summary>
        private void ReceberBloco(byte[] resto)
        {
            int deslocamento = resto[2] * 256 + resto[3];
            int total = resto[4] * 256 + resto[5];
            int tamanho = resto.Length - 7;
            if (deslocamento == 0)
                bloco = new byte[total];
            Array.Copy(resto, 7, bloco, deslocamento, tamanho);
            if (deslocamento + tamanho < total)
                Enviar(new byte[] { 0, Constante.TAMANHO_LONG_ACK, 1, Constante.COMANDO_ACK, 0, 0, 0 });
            else
                Tratar(resto[6], bloco);
        }

        private bool UmaDigital
        {
            get { return light || versaoMaior < 5; }
        }

        private void Tratar(byte comando, byte[] dados)
        {
            bool aceito = true;
            string texto;
            switch (comando)
            {
                case Constante.COMANDO_CONFIGURAR_INNER:
                    texto = "configurar inner: conexão " + dados[0] + ", padrão " + dados[1] + ", dígitos " + dados[2] + ", leitor " + dados[3] + ", identificação " + dados[4] + ", verificação " + dados[5];
                    break;
                case Constante.COMANDO_AJUSTES_BIO:
                    texto = "ajustes bio: timeout " + dados[0] + ", LFD " + dados[1];
                    break;
                case Constante.COMANDO_INCLUIR_USUARIO_BIO:
                    int quantidade = dados[8];
                    aceito = (quantidade == 1 || (quantidade == 2 && !UmaDigital)) && dados.Length >= 9 + quantidade * TAMANHO_TEMPLATE;
                    if (aceito)
                    {
                        byte[][] templates = new byte[quantidade][];
                        for (int i = 0; i < quantidade; i++)
                            templates[i] = dados.Skip(9 + i * TAMANHO_TEMPLATE).Take(TAMANHO_TEMPLATE).ToArray();
                        usuarios[Id(dados)] = templates;
                    }
                    texto = "incluir usuário " + Id(dados) + " com " + quantidade + " template(s)";
                    break;
                case Constante.COMANDO_EXCLUIR_USUARIO_BIO:
                    aceito = usuarios.ContainsKey(Id(dados)) && dados[8] == (UmaDigital ? 1 : 2) && usuarios.Remove(Id(dados));
                    texto = "excluir usuário " + Id(dados) + " (" + dados[8] + " template(s))";
                    break;
                case Constante.COMANDO_CADASTRAR_USUARIO_BIO:
                    byte[] dedo = LerDedo();
                    aceito = dedo != null;
                    if (aceito)
                        usuarios[Id(dados)] = new[] { dedo };
                    texto = "cadastrar usuário " + Id(dados) + " pelo leitor" + (aceito ? "" : ": nenhum dedo lido");
                    break;
                case Constante.COMANDO_SELECIONAR_USUARIO_BIO:
                    aceito = usuarios.ContainsKey(Id(dados));
                    if (aceito)
                        selecionado = Id(dados);
                    texto = "selecionar usuário " + Id(dados);
                    break;
                case Constante.COMANDO_ENVIO_LISTA_SEM_DIGITAL:
                    texto = "lista sem digital: " + string.Join(", ", Enumerable.Range(0, dados.Length / 8).Select(i => Id(dados, i * 8)));
                    break;
                default:
                    aceito = false;
                    texto = "comando desconhecido";
                    break;
            }
            Console.WriteLine("Comando 0x" + comando.ToString("X2") + " " + texto + ": " + (aceito ? "ACK" : "NACK"));
            byte resposta = aceito ? Constante.COMANDO_ACK : Constante.COMANDO_NACK;
            Enviar(new byte[] { resposta, resposta, 0, comando, 0 });
        }

        private void Responder(byte comando, int tamanho)
        {
            byte[] dados;
            string texto;
            switch (comando)
            {
                case Constante.COMANDO_IDENTIFICACAO:
                    dados = new byte[tamanho];
                    dados[0] = (byte)(numero - 1);
                    texto = "identificação: Inner " + numero;
                    break;
                case Constante.COMANDO_QUANTIDADE_USUARIOS_BIO:
                    dados = new[] { (byte)(usuarios.Count >> 8), (byte)usuarios.Count };
                    texto = "quantidade de usuários: " + usuarios.Count;
                    break;
                case Constante.COMANDO_LISTA_USUARIOS_BIO:
                    dados = usuarios.Keys.SelectMany(id => BitConverter.GetBytes(id).Reverse()).ToArray();
                    texto = "lista de usuários: " + string.Join(", ", usuarios.Keys);
                    break;
                case Constante.COMANDO_VERSAO_BIO:
                    dados = new[] { versaoMaior, versaoMenor };
                    texto = "versão bio";
                    break;
                case Constante.COMANDO_MODELO_BIO:
                    dados = new[] { (byte)(light ? 1 : 0) };
                    texto = "modelo bio: " + (light ? "Light" : "FIM");
                    break;
                case Constante.COMANDO_TEMPLATE_USUARIO_BIO:
                    dados = new byte[2 * TAMANHO_TEMPLATE];
                    byte[][] templates;
                    if (usuarios.TryGetValue(selecionado, out templates))
                        for (int i = 0; i < templates.Length; i++)
                            templates[i].CopyTo(dados, i * TAMANHO_TEMPLATE);
                    texto = "templates do usuário " + selecionado;
                    break;
                case Constante.COMANDO_REQUISICAO_BIO:
                    dados = LerDedo();
                    texto = "requisição bio" + (dados == null ? ": nenhum dedo lido, sem resposta" : "");
                    break;
                default:
                    dados = null;
                    texto = "pedido desconhecido, sem resposta";
                    break;
            }
            Console.WriteLine("Comando 0x" + comando.ToString("X2") + " " + texto);
            if (dados != null)
                EnviarDados(comando, dados);
        }

        /// <summary>
        /// Data frames [len_hi len_lo addr cmd 00 payload] of at most 500 payload bytes.
        /// </summary>
        private void EnviarDados(byte comando, byte[] dados)
        {
            int enviado = 0;
            do
            {
                int tamanho = Math.Min(Constante.TAMANHO_MAXIMO_DADOS, dados.Length - enviado);
                Enviar(Quadro(comando, 0, dados.Skip(enviado).Take(tamanho).ToArray()));
                enviado += tamanho;
            } while (enviado < dados.Length);
        }

        private byte[] Quadro(byte comando, byte zero, byte[] dados)
        {
            int tamanho = Constante.TAMANHO_CABECALHO_RECEPCAO + dados.Length;
            return new byte[] { (byte)(tamanho >> 8), (byte)tamanho, (byte)(numero - 1), comando, zero }.Concat(dados).ToArray();
        }

        private void Enviar(byte[] pacote)
        {
            lock (trava)
            {
                if (rede != null)
                    rede.Write(pacote, 0, pacote.Length);
            }
        }

        /// <summary>
        /// "bilhete TT CARTAO": ticket [len_hi len_lo addr E6 00 t1 t2 data]; 22 data bytes online
        /// (10, 11), 16 offline (01 free standard, 00 Brimeno standard).
        /// </summary>
        public void Comando(string linha)
        {
            string[] partes = linha.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length != 3 || partes[0] != "bilhete" || !new[] { "00", "01", "10", "11" }.Contains(partes[1]))
            {
                Console.WriteLine("Uso: bilhete TT CARTAO (TT = 00, 01, 10 ou 11)");
                return;
            }
            bool online = partes[1][0] == '1';
            bool brimeno = partes[1] == "00";
            int largura = online ? 14 : (brimeno ? 6 : 8);
            string cartao = partes[2].PadLeft(largura, '0');
            string texto = cartao.Substring(cartao.Length - largura) + DateTime.Now.ToString(brimeno ? "ddMMyyHHmm" : "ddMMHHmm");
            byte[] dados = new[] { (byte)(partes[1][0] - '0'), (byte)(partes[1][1] - '0') }.Concat(texto.Select(c => (byte)c)).ToArray();
            Console.WriteLine("Bilhete " + partes[1] + " enviado: " + texto);
            Enviar(Quadro(Constante.COMANDO_TICKET, 0, dados));
        }

        private static ulong Id(byte[] dados, int inicio = 0)
        {
            ulong id = 0;
            for (int i = 0; i < 8; i++)
                id = (id << 8) | dados[inicio + i];
            return id;
        }

        /// <summary>
        /// A finger read from the finger file: 404 bytes sampled from its content; no file, no finger.
        /// </summary>
        private byte[] LerDedo()
        {
            if (arquivoDedo == null || !File.Exists(arquivoDedo))
                return null;
            byte[] conteudo = File.ReadAllBytes(arquivoDedo);
            if (conteudo.Length == 0)
                return null;
            byte[] template = new byte[TAMANHO_TEMPLATE];
            for (int i = 0; i < TAMANHO_TEMPLATE; i++)
                template[i] = conteudo[(long)i * conteudo.Length / TAMANHO_TEMPLATE];
            return template;
        }
    }
}
