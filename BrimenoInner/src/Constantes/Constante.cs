namespace Brimeno.Inner.Constantes
{
    public class Constante
    {
        /// <summary>
        /// Also used in InnerClient as the "timeout off" value of CountTimeout and as the table key
        /// of an Inner that has not yet identified itself.
        /// </summary>
        public static int INNER_INVALIDO = -1;
        /// <summary>
        /// Posição do comando dentro do pacote.
        /// </summary>
        public const int POSICAO_COMANDO_INNER = 3;
        /// <summary>
        /// Posição onde se inicia os primeiros bytes do bilhete dentro do pacote.
        /// </summary>
        public const int POSICAO_INICIAL_BILHETE = 7;
        /// <summary>
        /// Posição final do bilhete Offline Padrão Brimeno.
        /// </summary>
        public const int POSICAO_FINAL_BILHETE_OFF_PADRAO_BRIMENO = 10;
        /// <summary>
        /// Posição final do bilhete Offline Padrão Livre.
        /// </summary>
        public const int POSICAO_FINAL_BILHETE_OFF_PADRAO_LIVRE = 16;
        /// <summary>
        /// Informa que o bilhete é do tipo Offline Padrão Livre.
        /// </summary>
        public const int BILHETE_OFFLINE_PADRAO_LIVRE = 1;
        /// <summary>
        /// Informa que o bilhete é do tipo Offline Padrão Brimeno.
        /// </summary>
        public const int BILHETE_OFFLINE_PADRAO_BRIMENO = 0;      
        /// <summary>
        /// Informa que o bilhete é do tipo Online Padrão Brimeno.
        /// </summary>
        public const int BILHETE_ONLINE_PADRAO_BRIMENO = 10;
        /// <summary>
        /// Informa que o bilhete é do tipo Online Padrão Livre.
        /// </summary>
        public const int BILHETE_ONLINE_PADRAO_LIVRE = 11;
        /// <summary>
        /// Quantidade de bytes do Bilhete Offline.
        /// </summary>
        public const int BILHETE_OFFLINE_TAMANHO_TOTAL = 16;
        /// <summary>
        /// Quantidade de bytes do Bilhete Online.
        /// </summary>
        public const int BILHETE_ONLINE_TAMANHO_TOTAL = 22;
        /// <summary>
        /// Informa que o tipo do dados do bilhete é do tipo Numérico.
        /// </summary>
        public const int BILHETE_TIPO_DO_DADO = 5;
        /// <summary>
        /// Informa que o tipo do padrão de bits do  bilhete requisitado é Proximity.
        /// </summary>
        public const int BILHETE_PADRAO_CARTAO = 6;

        public const string TIPO_RESPOSTA_ACK = "660";

        public const string TIPO_RESPOSTA_NACK = "21210";

        public const string TIPO_RESPOSTA_LONG_ACK = "0716";

        /// <summary>
        /// Default TCP port for the Inner.
        /// </summary>
        public const int PORTA_PADRAO = 3570;

        public const int VETOR_VAZIO = 0;

        /// <summary>
        /// Multiplier for the high byte of a two-byte length: a high byte of 1 and a low byte of 4
        /// give 1 * 256 + 4 = 260.
        /// </summary>
        public const int BASE_CALCULO_TAMANHO_PACOTE = 256;

        /// <summary>
        /// Commands up to 199 are sends (SendData); commands above 199 expect data back
        /// (ReceiveData). Each method refuses the other range.
        /// </summary>
        public const byte ULTIMO_COMANDO_DE_TRANSMISSAO = 199;

        /// <summary>
        /// Seconds added to the timeout per byte. The timer ticks once a second, so sending 500
        /// bytes adds 10 ticks on top of TimeoutDelay.
        /// </summary>
        public const double TEMPO_DE_UM_BYTE = 0.02;

        /// <summary>
        /// Comando 0: Inválido
        /// </summary>
        public const byte COMANDO_INVALIDO = 0x0;
        /// <summary>
        /// Comando 6: Caractere de Ack (Confirmação)
        /// </summary>
        public const byte COMANDO_ACK = 0x6;
        /// <summary>
        /// Comando 21: Caractere de NAck (Negação)
        /// </summary>
        public const byte COMANDO_NACK = 0x15;
        /// <summary>
        /// Comando 80: Configura o Inner Bio (tipo de conexão, padrão do cartão, dígitos, tipo do leitor, identificação e verificação)
        /// </summary>
        public const byte COMANDO_CONFIGURAR_INNER = 0x50;
        /// <summary>
        /// Comando 81: Envia os ajustes da biometria (timeout de identificação e nível LFD)
        /// </summary>
        public const byte COMANDO_AJUSTES_BIO = 0x51;
        /// <summary>
        /// Comando 82: Inclui um usuário com um ou dois templates na placa biométrica
        /// </summary>
        public const byte COMANDO_INCLUIR_USUARIO_BIO = 0x52;
        /// <summary>
        /// Comando 83: Exclui um usuário da placa biométrica
        /// </summary>
        public const byte COMANDO_EXCLUIR_USUARIO_BIO = 0x53;
        /// <summary>
        /// Comando 84: Cadastra um usuário pelo leitor biométrico do Inner
        /// </summary>
        public const byte COMANDO_CADASTRAR_USUARIO_BIO = 0x54;
        /// <summary>
        /// Comando 85: Seleciona o usuário cujos templates serão recebidos
        /// </summary>
        public const byte COMANDO_SELECIONAR_USUARIO_BIO = 0x55;
        /// <summary>
        /// Comando 86: Envia a lista de usuários liberados sem digital
        /// </summary>
        public const byte COMANDO_ENVIO_LISTA_SEM_DIGITAL = 0x56;
        /// <summary>
        /// Comando 110: Para enviar a Lista de Acesso do Online Padrão Brimeno
        /// </summary>
        public const byte COMANDO_ENVIO_LISTA = 0x6e;
        /// <summary>
        /// Comando 111: Para enviar a Lista de Acesso com Horario do Online Padrão Brimeno
        /// </summary>
        public const byte COMANDO_ENVIO_LISTA_HORARIO = 0x6f;
        /// <summary>
        /// Comando 115: Para enviar a Lista de Acesso do Online Padrão SC
        /// </summary>
        public const byte COMANDO_ENVIO_LISTA_VARIAVEL = 0x73;
        /// <summary>
        /// Comando 136: Para enviar a Lista de Acesso do Inner Acesso
        /// </summary>
        public const byte COMANDO_ENVIO_LISTA_INNER_ACESSO = 0x88;
        /// <summary>
        /// Comando 204: Para receber os dados do Bilhete Offline
        /// </summary>
        public const byte COMANDO_RECEBER_BILHETE_OFFLINE = 0xcc;
        /// <summary>
        /// Comando 207: Para solicitar os dados do Bilhete Online
        /// </summary>
        public const byte COMANDO_RECEBER_DADOS_ONLINE = 0xcf;
        /// <summary>
        /// Comando 208: Para receber a quantidade de usuários da placa biométrica
        /// </summary>
        public const byte COMANDO_QUANTIDADE_USUARIOS_BIO = 0xd0;
        /// <summary>
        /// Comando 209: Para receber a lista de usuários da placa biométrica
        /// </summary>
        public const byte COMANDO_LISTA_USUARIOS_BIO = 0xd1;
        /// <summary>
        /// Comando 210: Para receber a versão da placa biométrica
        /// </summary>
        public const byte COMANDO_VERSAO_BIO = 0xd2;
        /// <summary>
        /// Comando 211: Para receber o modelo da placa biométrica (0 FIM, 1 Light)
        /// </summary>
        public const byte COMANDO_MODELO_BIO = 0xd3;
        /// <summary>
        /// Comando 212: Para receber os templates do usuário selecionado
        /// </summary>
        public const byte COMANDO_TEMPLATE_USUARIO_BIO = 0xd4;
        /// <summary>
        /// Comando 216: Requisição de Serial e Versão do Firmware
        /// </summary>
        public const byte COMANDO_IDENTIFICACAO = 0xd8;
        /// <summary>
        /// Tamanho do pacote de Identificação
        /// </summary>
        public const byte TAMANHO_COMANDO_IDENTIFICACAO = 0x17;
        /// <summary>
        /// Comando 220: Solicita ao leitor que prepare a leitura do bilhete Biométrico
        /// </summary>
        public const byte COMANDO_REQUISICAO_BIO = 0xdc;
        /// <summary>
        /// Comando 230: Informa que um bilhete foi processado pelo Inner
        /// </summary>
        public const byte COMANDO_TICKET = 0xe6;


        /// <summary>
        /// Quantidade de bytes do curto cabeçalho da resposta do Inner
        /// </summary>
        public const int TAMANHO_CABECALHO_RESPOSTA = 2;
        /// <summary>
        /// Quantidade de bytes do Cabeçalho simples do Pacote do Inner
        /// </summary>
        public const int TAMANHO_CABECALHO_SIMPLES = 3;
        /// <summary>
        /// Quantidade de bytes do Cabeçalho do Pacote do Inner
        /// </summary>
        public const int TAMANHO_CABECALHO_COMPOSTO = 9;
        /// <summary>
        /// Quantidade de bytes do Cabeçalho da Recepção protocolo Inner
        /// </summary>
        public const int TAMANHO_CABECALHO_RECEPCAO = 5;
        /// <summary>
        /// Quantidade de bytes do pacote de LongACK.
        /// </summary>
        public const int TAMANHO_LONG_ACK = 7;
        /// <summary>
        /// Tamanho máximo dos dados a ser enviado ao Inner, com base em futuras alterações.
        /// </summary>
        public const int TAMANHO_MAXIMO_DADOS = 500;
        /// <summary>
        /// Tamanho Máximo da Lista de detinos aceita pelo Inner Net
        /// </summary>
        public const int TAMANHO_MAXIMO_LISTA_INNER_NET = 45000;
        /// <summary>
        /// Tempo máximo (Em MiliSegundos) que o Inner pode deixar de receber ou transmitir algum dado.
        /// </summary>
        public const int TEMPO_MAXIMO_REQUISICAO_BIO = 3000;

        /// <summary>
        /// Marca de envio.
        /// </summary>
        public const string Envio = "E";
        /// <summary>
        /// Marca de recebimento.
        /// </summary>
        public const string RECEBIMENTO = "R";
        /// <summary>
        /// Marca de DisableDevice.
        /// </summary>
        public const string FINACK = "FINACK";
        /// <summary>
        /// Marca de falha do envio.
        /// </summary>
        public const string FALHA_SEND = "FS";
        /// <summary>
        /// Marca de falha do recebimento.
        /// </summary>
        public const string FALHA_RECEIVE = "FR";
    }
}
