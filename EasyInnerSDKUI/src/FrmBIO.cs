using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Brimeno.Inner.Constantes;
using EasyInnerSDK.DAO;
using EasyInnerSDK.Entity;
using EasyInnerSDK.UI;
using ExemploOnline.Entity;
using NITGEN.SDK.NBioBSP;
using Type = NITGEN.SDK.NBioBSP.NBioAPI.Type;

namespace EasyInnerSDK.UI
{
  public partial class FrmBIO : Form
  {
    // Usage
    // 1. Initialize
    public NBioAPI m_NBioAPI;
    public short m_OpenedDeviceID;
    
    // Capture
    public Type.HFIR m_hNewFIR;
    public Type.FIR m_biFIR;
    public Type.FIR_TEXTENCODE m_textFIR;
    public Type.DEVICE_INFO_EX[] m_DeviceInfoEx;


    //Window Option
    public Type.WINDOW_OPTION m_WinOption;

    //Controlador
    private FrmBIOController BioController;
    private byte[] Template;

    private byte[] _templateLeitor;

    //Variáveis para manipulação


    public byte[] TemplateLeitor
    {
      get { return _templateLeitor; }
      set { _templateLeitor = value; }
    }

    /// <summary>
    /// Static flag shared by every FrmBIO. It is true from the constructor until FormClosed, so
    /// only one form is built and shown at a time.
    /// </summary>
    private static bool aberto = false;

    private static FrmBIO _uiMainBIO;

    public static FrmBIO UiMainBIO
    {
      get { return _uiMainBIO; }
      set { _uiMainBIO = value; }
    }

    private int _timeout;

    public int Timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }

    private bool _ativa;

    public bool Ativa
    {
      get { return _ativa; }
      set { _ativa = value; }
    }

    private List<Inner> _lstInners = new List<Inner>();

    public List<Inner> LstInners
    {
      get { return _lstInners; }
      set { _lstInners = value; }
    }

    private bool _fechouMaquina;

    public bool FechouMaquina
    {
      get { return _fechouMaquina; }
      set { _fechouMaquina = value; }
    }

    private List<UsuarioBio> Templates;
    private static Form FPai;

    public FrmBIO(Form pai)
    {
      // Inicializa componentes
      if (aberto == false)
      {
        InitializeComponent();
        FPai = pai;
        InicializaCombos();
        // Inicializa Array do Template
        Template = new byte[844];
        TemplateLeitor = new byte[404];
        // Inicializa NBioBSP
        m_NBioAPI = new NBioAPI();
        // Inicializa Dispositivo
        m_OpenedDeviceID = 0;
        // Inicializa Variáveis
        m_hNewFIR = null;
        // GetInstance reads FPai.ActiveMdiChild, which finds this form only because it is an MDI
        // child of pai.
        this.MdiParent = pai;
        aberto = true;
        // Set before Show, because Show raises Load, which creates the controller. By then the
        // static field already points at this form.
        FrmBIOController.frmBiometrico = this;
        Show();
      }
      else
      {
        // A second form built while one is open is disposed without InitializeComponent. The open
        // form stays as it is.
        Dispose();
      }
    }

    /// <summary>
    /// The first call casts the active MDI child of FPai to FrmBIO and caches it in the static
    /// field. Later calls return the cached form until it closes.
    /// </summary>
    public static FrmBIO GetInstance()
    {
      if (UiMainBIO == null)
      {
        UiMainBIO = (FrmBIO)FPai.ActiveMdiChild;
      }
      return UiMainBIO;
    }


    //Inicializa os componentes do form
    private void MainBIO_Load(object sender, EventArgs e)
    {
      InitializeComponent();
    }

    //Obtém a instância do form
    private void MainBIO_Shown(object sender, EventArgs e)
    {
      GetInstance();
    }

    private void InicializaCombos()
    {
      cboTipoConexao.Items.Add("Serial");
      cboTipoConexao.Items.Add("TCP/IP porta variável");
      cboTipoConexao.Items.Add("TCP/IP porta fixa");
      // Index 2 is "TCP/IP porta fixa". Setting it raises SelectedIndexChanged, which sets
      // txtPorta to 3570. The item order must match the handler, which treats index 0 as Serial.
      cboTipoConexao.SelectedIndex = 2;

      cboTipoConexaoOnline.Items.Add("Serial");
      cboTipoConexaoOnline.Items.Add("TCP/IP porta variável");
      cboTipoConexaoOnline.Items.Add("TCP/IP porta fixa");
      cboTipoConexaoOnline.SelectedIndex = 2;

      cboPadraoCartao.Items.Add("Brimeno");
      cboPadraoCartao.Items.Add("Livre");
      cboPadraoCartao.SelectedIndex = 1;
      cboPadraoCartaoOnline.Items.Add("Brimeno");
      cboPadraoCartaoOnline.Items.Add("Livre");
      cboPadraoCartaoOnline.SelectedIndex = 1;
      cboTipoLeitor.Items.Add("Código de Barras");
      cboTipoLeitor.Items.Add("Magnético");
      cboTipoLeitor.Items.Add("Prox. Abatrack/Smart Card");
      cboTipoLeitor.Items.Add("Prox. Wiegand/Smart Card");
      cboTipoLeitor.Items.Add("Prox. Smart Card Serial");
      cboTipoLeitor.Items.Add("Código de barras serial");
      cboTipoLeitor.Items.Add("Prox. Wiegand FC Sem Zero");
      cboTipoLeitor.SelectedIndex = 0;
    }

    /// <summary>
    /// Same signature as AtualizarLabelQualidadeImagem, so that method can be wrapped in this
    /// delegate.
    /// </summary>
    public delegate void AtualizarLblQualidadeImagem(int Quality);

    public void AtualizarLabelQualidadeImagem(int Quality)
    {
      lblValorQualidadeImagem.Text = Quality.ToString();
    }

    //Responsável por procurar o Instance do dispositivo que será usado
    private void ProcurarHamster()
    {
      uint count;
      short[] instance;
      m_NBioAPI.EnumerateDevice(out count, out instance, out m_DeviceInfoEx);

      for (int i = 0; i < count; i++)
      {
        // "D2" pads the instance to two digits, so a device named Hamster with instance 1 is
        // listed as "Hamster (ID:01)".
        cboDispositivos.Items.Add(m_DeviceInfoEx[i].Name + " (ID:" + m_DeviceInfoEx[i].Instance.ToString("D2") + ")");
      }
    }

    //Evento disparado ao se clicar no Botao 'Configurar Inner'
    private void cmdCfgInner_Click(object sender, EventArgs e)
    {
      FrmBIOController.ConfigurarInner();
    }

    //Evento disparado ao se clicar no botão 'Cadastrar Usuário'
    private void btnAdicionarUsuarioAMemoria_Click(object sender, EventArgs e)
    {
      BioController.AdicionarUsuarioAMemoria();
    }

    private void btnRemoverUsuarioDaMemoria_Click(object sender, EventArgs e)
    {
      // The light flag and board version are read only after Conectar succeeds, and both are
      // passed to the delete.
      if (FrmBIOController.Conectar())
      {
        var light = BioController.BioLight();
        var placaVersao = FrmBIOController.CapturaVersaoPlaca();
        BioController.ExcluirUsuarioPlacaFim(txtNumUsuario.Text, light, placaVersao);
      }
      else
      {
        MessageBox.Show("Erro ao conecatr");
      }
    }

    //Evento disparado ao se clicar no botão 'Quantidade Usuários BIO'
    private void cmdQuantidadeUsrBio_Click(object sender, EventArgs e)
    {
      FrmBIOController.ReceberQtdUsuariosBIO();
    }

    private void cmdConfInnerBio_Click_1(object sender, EventArgs e)
    {
    }

    //Evento disparado ao se clicar no botão 'Receber Usuários Bio'
    private void cmdReceberUsuariosBIO_Click(object sender, EventArgs e)
    {
      FrmBIOController.ReceberUsuariosBIO();
    }

    private void btnReceberTemplateDeUsuarios_Click(object sender, EventArgs e)
    {
      BioController.GravarBase();
    }

    private void btnRemoverInnerLista_Click(object sender, EventArgs e)
    {
      FrmBIOController.RemoverInnerLista(this);
    }

    private void cmdReceberVersao_Click(object sender, EventArgs e)
    {
      BioController.ReceberVersaoBIO();
    }

    //Evento disparado ao se clicar no botão 'Enviar Lista Usuários Sem Digital'
    private void btnEnviarListaSemDigital_Click(object sender, EventArgs e)
    {
      FrmBIOController.EnviarListaUsuariosSemDigitail();
    }

    private void FrmBIO_Load(object sender, EventArgs e)
    {
      // recebo a versão do SDK nBioBSP
      try
      {
        BioController = new FrmBIOController();

        var version = new NITGEN.SDK.NBioBSP.NBioAPI.Type.VERSION();
        m_NBioAPI.GetVersion(out version);
        uint count;
        short[] instance;
        m_NBioAPI.EnumerateDevice(out count, out instance, out m_DeviceInfoEx);

        for (int i = 0; i < count; i++)
        {
          cboDispositivos.Items.Add(m_DeviceInfoEx[i].Name + " (ID:" + m_DeviceInfoEx[i].Instance.ToString("D2") + ")");
        }

        // Nothing is selected, so btnIniciar stays disabled until the user picks a device.
        cboDispositivos.SelectedIndex = -1;
      }
      // ocorre se não existir o nBioBSP.dll
      catch (Exception Ex)
      {
        Console.WriteLine(Ex.Message);
      }


      //Configurações
      CarregaTemplates();
      CarregaUsuariosSD();
    }

    //Auto alteração combo tipo de conexão
    private void cboTipoConexao_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 is "Serial", as added first in InicializaCombos, and every other index is a TCP/IP
      // mode. Both port values fall inside txtPorta's range of 1 to 9999.
      if (cboTipoConexao.SelectedIndex == 0)
      {//Se for serial a porta passa a ser 1
        txtPorta.Value = 1;
      }
      else
      {//Se for TCP/IP será 3570
        txtPorta.Value = Constante.PORTA_PADRAO;
      }
    }

    //Auto alteração combo tipo de conexao Online
    private void cboTipoConexaoOnline_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cboTipoConexaoOnline.SelectedIndex == 0)
      {//Se for serial a porta passa a ser 1
        txtPortaOnline.Value = 1;
      }
      else
      {//Se for TCP/IP será 3570
        txtPortaOnline.Value = Constante.PORTA_PADRAO;
      }
    }


    //Carrega as Templates no datagridview
    public void CarregaTemplates()
    {
      try
      {
        dgvTemplates.ColumnCount = 3;
        dgvTemplates.Columns[0].Name = "Usuários";
        dgvTemplates.Columns[1].Name = "Template01";
        dgvTemplates.Columns[2].Name = "Template02";
        DAOUsuariosBio dao = new DAOUsuariosBio();
        Templates = dao.ConsultarUsuariosBio();

        // While AllowUserToAddRows is true, the default, RowCount counts the row for new records
        // too, so 0 templates give 1 row and 5 templates give 6.
        dgvTemplates.RowCount = Templates.Count + 1;
        for (int i = 0; i < Templates.Count; i++)
        {
          dgvTemplates[0, i].Value = Templates[i].Usuario;
          dgvTemplates[1, i].Value = Templates[i].TemplateA;
          dgvTemplates[2, i].Value = Templates[i].TemplateB;
        }

      }
      catch (Exception ex)
      {
        MessageBox.Show("Erro:" + ex.Message);
      }
    }

    //Carrega usuários SD datagridview
    public void CarregaUsuariosSD()
    {
      try
      {
        dgvUsuariosSD.ColumnCount = 1;
        dgvUsuariosSD.Columns[0].Name = "Usuários";
        DAOUsuariosBio dao = new DAOUsuariosBio();
        List<UsuarioSemDigital> usuarios = dao.ConsultarUsuariosSD();

        dgvUsuariosSD.RowCount = usuarios.Count + 1;
        if (usuarios.Count == 0)
        {
          MessageBox.Show("Não há usuários sem digital!");
          return;
        }

        for (int i = 0; i < usuarios.Count; i++)
        {
          dgvUsuariosSD[0, i].Value = usuarios[i].Usuario;
        }

      }
      catch (Exception ex)
      {
        // Failures are only written to the console, and no message box is shown.
        Console.WriteLine(ex.Message);
      }
    }

    private void cboDispositivos_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cboDispositivos.SelectedIndex >= 0)
        btnIniciar.Enabled = true;
      else
        btnIniciar.Enabled = false;
    }

    private void cmdReceberModelo_Click(object sender, EventArgs e)
    {
      BioController.ReceberModeloBio();
    }

    private void FrmBIO_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Lets a new FrmBIO initialize after this one closes, and GetInstance find it.
      aberto = false;
      UiMainBIO = null;
    }

    private void cboDispositivos_Click(object sender, EventArgs e)
    {
      if (cboDispositivos.Items.Count == 0)
      {
        MessageBox.Show(
          "Hamster não foi conectado ou o driver não foi instalado, para maiores detalhes acesse o arquivo \n leiame contido na instalação do SDK (Menu Iniciar/Programas/SDK EasyInner/Manuais)");
      }
    }

    private void btnEnviarSel_Click(object sender, EventArgs e)
    {
      BioController.EnviarSelecionado();
    }

    private void btnEnviarTodos_Click(object sender, EventArgs e)
    {
      BioController.EnviarTodos();
    }

    private void btnExcluir_Click(object sender, EventArgs e)
    {
      BioController.ExcluirSelecionados();
    }

    private void btnSolicitarDigital_Click(object sender, EventArgs e)
    {
      lstManutencao.Items.Add("Conectando ao Inner...");
      FrmBIOController.SolicitarTemplateLeitorInner();
    }

    private void btnApagarCartao_Click(object sender, EventArgs e)
    {
      BioController.ExcluirUsuario();

    }

    private void btnIniciar_Click(object sender, EventArgs e)
    {

      // The warning shows only when devices are listed but none is chosen. An empty list is
      // enumerated again and its first entry, if any, selected before the device is opened.
      if (cboDispositivos.SelectedIndex == -1 && cboDispositivos.Items.Count > 0)
      {
        MessageBox.Show("Não foi selecionado nenhum dispositivo");

      }
      else
      {
        if (cboDispositivos.Items.Count == 0)
        {
          // ProcurarHamster appends to the list without clearing it, so it is only called while
          // the list is empty.
          ProcurarHamster();
          if (cboDispositivos.Items.Count > 0)
            cboDispositivos.SelectedIndex = 0;
        }

        BioController.AbrirDispositivo();
      }

    }

    private void btnCapturar_Click(object sender, EventArgs e)
    {
      BioController.CapturaTemplate();
    }

    private void btnConfAjustesBio_Click(object sender, EventArgs e)
    {
      BioController.ConfigurarAjustesBio();
    }
  }
}
