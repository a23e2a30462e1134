namespace EasyInnerSDK.UI
{
  partial class FrmBIO
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBIO));
      this.tcInnerBIO = new System.Windows.Forms.TabControl();
      this.tbpConfigurações = new System.Windows.Forms.TabPage();
      this.lstInformacoes = new System.Windows.Forms.ListBox();
      this.gbDadosComuns = new System.Windows.Forms.GroupBox();
      this.cmdReceberModelo = new System.Windows.Forms.Button();
      this.cmdReceberVersao = new System.Windows.Forms.Button();
      this.txtPorta = new System.Windows.Forms.NumericUpDown();
      this.txtNumInner = new System.Windows.Forms.NumericUpDown();
      this.lblNumInner = new System.Windows.Forms.Label();
      this.lblPorta = new System.Windows.Forms.Label();
      this.gpbConfiguracaoInner = new System.Windows.Forms.GroupBox();
      this.gpbAjustesBio = new System.Windows.Forms.GroupBox();
      this.updNivelLFD = new System.Windows.Forms.NumericUpDown();
      this.lblNivelLFD = new System.Windows.Forms.Label();
      this.updTimeoutIdent = new System.Windows.Forms.NumericUpDown();
      this.lblTimeoutIdentificacao = new System.Windows.Forms.Label();
      this.btnConfAjustesBio = new System.Windows.Forms.Button();
      this.lblBiometria = new System.Windows.Forms.Label();
      this.chkHabIdentificacao = new System.Windows.Forms.CheckBox();
      this.chkHabVerificacao = new System.Windows.Forms.CheckBox();
      this.cboTipoLeitor = new System.Windows.Forms.ComboBox();
      this.lblTipoLeitor = new System.Windows.Forms.Label();
      this.txtQtdeDigitos = new System.Windows.Forms.NumericUpDown();
      this.cmdCfgInner = new System.Windows.Forms.Button();
      this.cboPadraoCartao = new System.Windows.Forms.ComboBox();
      this.cboTipoConexao = new System.Windows.Forms.ComboBox();
      this.lblNumDigitos = new System.Windows.Forms.Label();
      this.lblPadraoCartao = new System.Windows.Forms.Label();
      this.lblTipoConexao = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.tbpManutUsuarios = new System.Windows.Forms.TabPage();
      this.lstManutencao = new System.Windows.Forms.ListBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.dgvUsuariosSD = new System.Windows.Forms.DataGridView();
      this.cmdEnviarLista = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnSolicitarDigital = new System.Windows.Forms.Button();
      this.txtNumUsuario = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.btnCadastrar = new System.Windows.Forms.Button();
      this.gbComandosResposta = new System.Windows.Forms.GroupBox();
      this.btnExcluir = new System.Windows.Forms.Button();
      this.prbTempoRest = new System.Windows.Forms.ProgressBar();
      this.lstUsuarios = new System.Windows.Forms.ListBox();
      this.lblTotalBIO = new System.Windows.Forms.TextBox();
      this.cmdGravarBase = new System.Windows.Forms.Button();
      this.cmdReceberQtdeUsuarios = new System.Windows.Forms.Button();
      this.cmdReceberTodosUsuarios = new System.Windows.Forms.Button();
      this.gbComandosDeEnvio = new System.Windows.Forms.GroupBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.rdbDigital2 = new System.Windows.Forms.RadioButton();
      this.rdbDigital1 = new System.Windows.Forms.RadioButton();
      this.btnEnviarTodos = new System.Windows.Forms.Button();
      this.dgvTemplates = new System.Windows.Forms.DataGridView();
      this.btnApagarCartao = new System.Windows.Forms.Button();
      this.btnEnviarSel = new System.Windows.Forms.Button();
      this.tpgHamster = new System.Windows.Forms.TabPage();
      this.lblValorQualidadeImagem = new System.Windows.Forms.Label();
      this.gpbImagemDigital = new System.Windows.Forms.GroupBox();
      this.pcbImagemDigital = new System.Windows.Forms.PictureBox();
      this.lblQualidadeImagem = new System.Windows.Forms.Label();
      this.lblQualidadeDigital = new System.Windows.Forms.Label();
      this.lblValorQualidadeDigital = new System.Windows.Forms.Label();
      this.gpbHamster = new System.Windows.Forms.GroupBox();
      this.lblStatusCaptura = new System.Windows.Forms.Label();
      this.chkEnviarInner = new System.Windows.Forms.CheckBox();
      this.gpbConfiguracoes = new System.Windows.Forms.GroupBox();
      this.lblValorDigital = new System.Windows.Forms.Label();
      this.lblMinimoDigital = new System.Windows.Forms.Label();
      this.tcbQualidadeDigital = new System.Windows.Forms.TrackBar();
      this.lblValorVerify = new System.Windows.Forms.Label();
      this.tcbVerify = new System.Windows.Forms.TrackBar();
      this.lblVerify = new System.Windows.Forms.Label();
      this.chkImagem = new System.Windows.Forms.CheckBox();
      this.gbHamster = new System.Windows.Forms.GroupBox();
      this.btnCapturar = new System.Windows.Forms.Button();
      this.label17 = new System.Windows.Forms.Label();
      this.txtCartao = new System.Windows.Forms.TextBox();
      this.btnIniciar = new System.Windows.Forms.Button();
      this.cboDispositivos = new System.Windows.Forms.ComboBox();
      this.label16 = new System.Windows.Forms.Label();
      this.ofgBase = new System.Windows.Forms.OpenFileDialog();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblEmExec1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblDados = new System.Windows.Forms.ToolStripStatusLabel();
      this.gbInners = new System.Windows.Forms.GroupBox();
      this.ckbCatraca = new System.Windows.Forms.CheckBox();
      this.udQtdDigitosCartao = new System.Windows.Forms.NumericUpDown();
      this.udNumeroInner = new System.Windows.Forms.NumericUpDown();
      this.btnRemoverInnerLista = new System.Windows.Forms.Button();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.btnAdicionarUsuarioInnerOnline = new System.Windows.Forms.Button();
      this.ckbBIO = new System.Windows.Forms.CheckBox();
      this.gbCadastrados = new System.Windows.Forms.GroupBox();
      this.lstInnersCadastrados = new System.Windows.Forms.ListBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.label10 = new System.Windows.Forms.Label();
      this.cboTipoConexaoOnline = new System.Windows.Forms.ComboBox();
      this.txtPortaOnline = new System.Windows.Forms.NumericUpDown();
      this.cboPadraoCartaoOnline = new System.Windows.Forms.ComboBox();
      this.btnPararMaquina = new System.Windows.Forms.Button();
      this.btnIniciarMaquina = new System.Windows.Forms.Button();
      this.label11 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.gbMonitoracao = new System.Windows.Forms.GroupBox();
      this.lstBilhetes = new System.Windows.Forms.ListBox();
      this.lblStatus = new System.Windows.Forms.Label();
      this.tcInnerBIO.SuspendLayout();
      this.tbpConfigurações.SuspendLayout();
      this.gbDadosComuns.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtPorta)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNumInner)).BeginInit();
      this.gpbConfiguracaoInner.SuspendLayout();
      this.gpbAjustesBio.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updNivelLFD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updTimeoutIdent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtQtdeDigitos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.tbpManutUsuarios.SuspendLayout();
      this.groupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvUsuariosSD)).BeginInit();
      this.groupBox2.SuspendLayout();
      this.gbComandosResposta.SuspendLayout();
      this.gbComandosDeEnvio.SuspendLayout();
      this.groupBox5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).BeginInit();
      this.tpgHamster.SuspendLayout();
      this.gpbImagemDigital.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcbImagemDigital)).BeginInit();
      this.gpbHamster.SuspendLayout();
      this.gpbConfiguracoes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tcbQualidadeDigital)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tcbVerify)).BeginInit();
      this.gbHamster.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udQtdDigitosCartao)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udNumeroInner)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortaOnline)).BeginInit();
      this.SuspendLayout();
      // 
      // tcInnerBIO
      // 
      this.tcInnerBIO.Controls.Add(this.tbpConfigurações);
      this.tcInnerBIO.Controls.Add(this.tbpManutUsuarios);
      this.tcInnerBIO.Controls.Add(this.tpgHamster);
      this.tcInnerBIO.Location = new System.Drawing.Point(2, 0);
      this.tcInnerBIO.Name = "tcInnerBIO";
      this.tcInnerBIO.SelectedIndex = 0;
      this.tcInnerBIO.Size = new System.Drawing.Size(803, 472);
      this.tcInnerBIO.TabIndex = 23;
      // 
      // tbpConfigurações
      // 
      this.tbpConfigurações.Controls.Add(this.lstInformacoes);
      this.tbpConfigurações.Controls.Add(this.gbDadosComuns);
      this.tbpConfigurações.Controls.Add(this.gpbConfiguracaoInner);
      this.tbpConfigurações.Controls.Add(this.pictureBox1);
      this.tbpConfigurações.Location = new System.Drawing.Point(4, 22);
      this.tbpConfigurações.Name = "tbpConfigurações";
      this.tbpConfigurações.Padding = new System.Windows.Forms.Padding(3);
      this.tbpConfigurações.Size = new System.Drawing.Size(795, 446);
      this.tbpConfigurações.TabIndex = 0;
      this.tbpConfigurações.Text = "Configurações BIO";
      this.tbpConfigurações.UseVisualStyleBackColor = true;
      // 
      // lstInformacoes
      // 
      this.lstInformacoes.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.lstInformacoes.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lstInformacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lstInformacoes.ForeColor = System.Drawing.SystemColors.Desktop;
      this.lstInformacoes.FormattingEnabled = true;
      this.lstInformacoes.ItemHeight = 16;
      this.lstInformacoes.Location = new System.Drawing.Point(284, 37);
      this.lstInformacoes.Name = "lstInformacoes";
      this.lstInformacoes.Size = new System.Drawing.Size(330, 48);
      this.lstInformacoes.TabIndex = 27;
      // 
      // gbDadosComuns
      // 
      this.gbDadosComuns.Controls.Add(this.cmdReceberModelo);
      this.gbDadosComuns.Controls.Add(this.cmdReceberVersao);
      this.gbDadosComuns.Controls.Add(this.txtPorta);
      this.gbDadosComuns.Controls.Add(this.txtNumInner);
      this.gbDadosComuns.Controls.Add(this.lblNumInner);
      this.gbDadosComuns.Controls.Add(this.lblPorta);
      this.gbDadosComuns.Location = new System.Drawing.Point(284, 101);
      this.gbDadosComuns.Name = "gbDadosComuns";
      this.gbDadosComuns.Size = new System.Drawing.Size(436, 72);
      this.gbDadosComuns.TabIndex = 23;
      this.gbDadosComuns.TabStop = false;
      this.gbDadosComuns.Text = "Inner";
      // 
      // cmdReceberModelo
      // 
      this.cmdReceberModelo.Location = new System.Drawing.Point(267, 14);
      this.cmdReceberModelo.Name = "cmdReceberModelo";
      this.cmdReceberModelo.Size = new System.Drawing.Size(160, 24);
      this.cmdReceberModelo.TabIndex = 26;
      this.cmdReceberModelo.Text = "Receber modelo bio";
      this.cmdReceberModelo.Click += new System.EventHandler(this.cmdReceberModelo_Click);
      // 
      // cmdReceberVersao
      // 
      this.cmdReceberVersao.Location = new System.Drawing.Point(267, 43);
      this.cmdReceberVersao.Name = "cmdReceberVersao";
      this.cmdReceberVersao.Size = new System.Drawing.Size(160, 24);
      this.cmdReceberVersao.TabIndex = 25;
      this.cmdReceberVersao.Text = "Receber versão bio";
      this.cmdReceberVersao.Click += new System.EventHandler(this.cmdReceberVersao_Click);
      // 
      // txtPorta
      // 
      this.txtPorta.Location = new System.Drawing.Point(127, 44);
      this.txtPorta.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      this.txtPorta.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.txtPorta.Name = "txtPorta";
      this.txtPorta.Size = new System.Drawing.Size(53, 20);
      this.txtPorta.TabIndex = 12;
      this.txtPorta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtPorta.Value = new decimal(new int[] { 3570, 0, 0, 0 });
      // 
      // txtNumInner
      // 
      this.txtNumInner.Location = new System.Drawing.Point(127, 18);
      this.txtNumInner.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
      this.txtNumInner.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.txtNumInner.Name = "txtNumInner";
      this.txtNumInner.Size = new System.Drawing.Size(53, 20);
      this.txtNumInner.TabIndex = 11;
      this.txtNumInner.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtNumInner.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // lblNumInner
      // 
      this.lblNumInner.Location = new System.Drawing.Point(15, 22);
      this.lblNumInner.Name = "lblNumInner";
      this.lblNumInner.Size = new System.Drawing.Size(106, 16);
      this.lblNumInner.TabIndex = 9;
      this.lblNumInner.Text = "Número do Inner:";
      // 
      // lblPorta
      // 
      this.lblPorta.Location = new System.Drawing.Point(15, 49);
      this.lblPorta.Name = "lblPorta";
      this.lblPorta.Size = new System.Drawing.Size(85, 17);
      this.lblPorta.TabIndex = 1;
      this.lblPorta.Text = "Porta:";
      // 
      // gpbConfiguracaoInner
      // 
      this.gpbConfiguracaoInner.Controls.Add(this.gpbAjustesBio);
      this.gpbConfiguracaoInner.Controls.Add(this.lblBiometria);
      this.gpbConfiguracaoInner.Controls.Add(this.chkHabIdentificacao);
      this.gpbConfiguracaoInner.Controls.Add(this.chkHabVerificacao);
      this.gpbConfiguracaoInner.Controls.Add(this.cboTipoLeitor);
      this.gpbConfiguracaoInner.Controls.Add(this.lblTipoLeitor);
      this.gpbConfiguracaoInner.Controls.Add(this.txtQtdeDigitos);
      this.gpbConfiguracaoInner.Controls.Add(this.cmdCfgInner);
      this.gpbConfiguracaoInner.Controls.Add(this.cboPadraoCartao);
      this.gpbConfiguracaoInner.Controls.Add(this.cboTipoConexao);
      this.gpbConfiguracaoInner.Controls.Add(this.lblNumDigitos);
      this.gpbConfiguracaoInner.Controls.Add(this.lblPadraoCartao);
      this.gpbConfiguracaoInner.Controls.Add(this.lblTipoConexao);
      this.gpbConfiguracaoInner.Location = new System.Drawing.Point(284, 179);
      this.gpbConfiguracaoInner.Name = "gpbConfiguracaoInner";
      this.gpbConfiguracaoInner.Size = new System.Drawing.Size(503, 225);
      this.gpbConfiguracaoInner.TabIndex = 18;
      this.gpbConfiguracaoInner.TabStop = false;
      this.gpbConfiguracaoInner.Text = "Configurações gerais:";
      // 
      // gpbAjustesBio
      // 
      this.gpbAjustesBio.Controls.Add(this.updNivelLFD);
      this.gpbAjustesBio.Controls.Add(this.lblNivelLFD);
      this.gpbAjustesBio.Controls.Add(this.updTimeoutIdent);
      this.gpbAjustesBio.Controls.Add(this.lblTimeoutIdentificacao);
      this.gpbAjustesBio.Controls.Add(this.btnConfAjustesBio);
      this.gpbAjustesBio.Location = new System.Drawing.Point(287, 19);
      this.gpbAjustesBio.Name = "gpbAjustesBio";
      this.gpbAjustesBio.Size = new System.Drawing.Size(206, 176);
      this.gpbAjustesBio.TabIndex = 30;
      this.gpbAjustesBio.TabStop = false;
      this.gpbAjustesBio.Text = "Conf Ajustes";
      // 
      // updNivelLFD
      // 
      this.updNivelLFD.Location = new System.Drawing.Point(118, 74);
      this.updNivelLFD.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
      this.updNivelLFD.Name = "updNivelLFD";
      this.updNivelLFD.Size = new System.Drawing.Size(53, 20);
      this.updNivelLFD.TabIndex = 29;
      this.updNivelLFD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblNivelLFD
      // 
      this.lblNivelLFD.AutoSize = true;
      this.lblNivelLFD.Location = new System.Drawing.Point(38, 76);
      this.lblNivelLFD.Name = "lblNivelLFD";
      this.lblNivelLFD.Size = new System.Drawing.Size(57, 13);
      this.lblNivelLFD.TabIndex = 28;
      this.lblNivelLFD.Text = "Nivel LFD:";
      // 
      // updTimeoutIdent
      // 
      this.updTimeoutIdent.Location = new System.Drawing.Point(118, 30);
      this.updTimeoutIdent.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.updTimeoutIdent.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.updTimeoutIdent.Name = "updTimeoutIdent";
      this.updTimeoutIdent.Size = new System.Drawing.Size(53, 20);
      this.updTimeoutIdent.TabIndex = 27;
      this.updTimeoutIdent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updTimeoutIdent.Value = new decimal(new int[] { 70, 0, 0, 0 });
      // 
      // lblTimeoutIdentificacao
      // 
      this.lblTimeoutIdentificacao.AutoSize = true;
      this.lblTimeoutIdentificacao.Location = new System.Drawing.Point(38, 32);
      this.lblTimeoutIdentificacao.Name = "lblTimeoutIdentificacao";
      this.lblTimeoutIdentificacao.Size = new System.Drawing.Size(74, 13);
      this.lblTimeoutIdentificacao.TabIndex = 26;
      this.lblTimeoutIdentificacao.Text = "Timeout ident:";
      // 
      // btnConfAjustesBio
      // 
      this.btnConfAjustesBio.Location = new System.Drawing.Point(41, 146);
      this.btnConfAjustesBio.Name = "btnConfAjustesBio";
      this.btnConfAjustesBio.Size = new System.Drawing.Size(130, 24);
      this.btnConfAjustesBio.TabIndex = 25;
      this.btnConfAjustesBio.Text = "Configurar ajustes";
      this.btnConfAjustesBio.Click += new System.EventHandler(this.btnConfAjustesBio_Click);
      // 
      // lblBiometria
      // 
      this.lblBiometria.AutoSize = true;
      this.lblBiometria.Location = new System.Drawing.Point(15, 132);
      this.lblBiometria.Name = "lblBiometria";
      this.lblBiometria.Size = new System.Drawing.Size(53, 13);
      this.lblBiometria.TabIndex = 24;
      this.lblBiometria.Text = "Biometria:";
      // 
      // chkHabIdentificacao
      // 
      this.chkHabIdentificacao.Checked = true;
      this.chkHabIdentificacao.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkHabIdentificacao.Location = new System.Drawing.Point(113, 151);
      this.chkHabIdentificacao.Name = "chkHabIdentificacao";
      this.chkHabIdentificacao.Size = new System.Drawing.Size(181, 16);
      this.chkHabIdentificacao.TabIndex = 22;
      this.chkHabIdentificacao.Text = "Habilitar identificação biométrica";
      // 
      // chkHabVerificacao
      // 
      this.chkHabVerificacao.Checked = true;
      this.chkHabVerificacao.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkHabVerificacao.Location = new System.Drawing.Point(113, 129);
      this.chkHabVerificacao.Name = "chkHabVerificacao";
      this.chkHabVerificacao.Size = new System.Drawing.Size(173, 16);
      this.chkHabVerificacao.TabIndex = 23;
      this.chkHabVerificacao.Text = "Habilitar verificação biométrica";
      // 
      // cboTipoLeitor
      // 
      this.cboTipoLeitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTipoLeitor.Location = new System.Drawing.Point(113, 76);
      this.cboTipoLeitor.Name = "cboTipoLeitor";
      this.cboTipoLeitor.Size = new System.Drawing.Size(165, 21);
      this.cboTipoLeitor.TabIndex = 11;
      // 
      // lblTipoLeitor
      // 
      this.lblTipoLeitor.Location = new System.Drawing.Point(14, 79);
      this.lblTipoLeitor.Name = "lblTipoLeitor";
      this.lblTipoLeitor.Size = new System.Drawing.Size(97, 16);
      this.lblTipoLeitor.TabIndex = 10;
      this.lblTipoLeitor.Text = "Tipo Leitor:";
      // 
      // txtQtdeDigitos
      // 
      this.txtQtdeDigitos.Location = new System.Drawing.Point(113, 26);
      this.txtQtdeDigitos.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
      this.txtQtdeDigitos.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
      this.txtQtdeDigitos.Name = "txtQtdeDigitos";
      this.txtQtdeDigitos.Size = new System.Drawing.Size(53, 20);
      this.txtQtdeDigitos.TabIndex = 9;
      this.txtQtdeDigitos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtQtdeDigitos.Value = new decimal(new int[] { 14, 0, 0, 0 });
      // 
      // cmdCfgInner
      // 
      this.cmdCfgInner.Location = new System.Drawing.Point(113, 173);
      this.cmdCfgInner.Name = "cmdCfgInner";
      this.cmdCfgInner.Size = new System.Drawing.Size(160, 24);
      this.cmdCfgInner.TabIndex = 8;
      this.cmdCfgInner.Text = "Configurar inner";
      this.cmdCfgInner.Click += new System.EventHandler(this.cmdCfgInner_Click);
      // 
      // cboPadraoCartao
      // 
      this.cboPadraoCartao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboPadraoCartao.Location = new System.Drawing.Point(113, 102);
      this.cboPadraoCartao.Name = "cboPadraoCartao";
      this.cboPadraoCartao.Size = new System.Drawing.Size(165, 21);
      this.cboPadraoCartao.TabIndex = 6;
      // 
      // cboTipoConexao
      // 
      this.cboTipoConexao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTipoConexao.Location = new System.Drawing.Point(113, 50);
      this.cboTipoConexao.Name = "cboTipoConexao";
      this.cboTipoConexao.Size = new System.Drawing.Size(165, 21);
      this.cboTipoConexao.TabIndex = 4;
      this.cboTipoConexao.SelectedIndexChanged += new System.EventHandler(this.cboTipoConexao_SelectedIndexChanged);
      // 
      // lblNumDigitos
      // 
      this.lblNumDigitos.AutoSize = true;
      this.lblNumDigitos.Location = new System.Drawing.Point(15, 28);
      this.lblNumDigitos.Name = "lblNumDigitos";
      this.lblNumDigitos.Size = new System.Drawing.Size(99, 13);
      this.lblNumDigitos.TabIndex = 3;
      this.lblNumDigitos.Text = "Número de Dígitos:";
      // 
      // lblPadraoCartao
      // 
      this.lblPadraoCartao.Location = new System.Drawing.Point(15, 106);
      this.lblPadraoCartao.Name = "lblPadraoCartao";
      this.lblPadraoCartao.Size = new System.Drawing.Size(97, 16);
      this.lblPadraoCartao.TabIndex = 2;
      this.lblPadraoCartao.Text = "Padrão Cartão:";
      // 
      // lblTipoConexao
      // 
      this.lblTipoConexao.Location = new System.Drawing.Point(14, 55);
      this.lblTipoConexao.Name = "lblTipoConexao";
      this.lblTipoConexao.Size = new System.Drawing.Size(82, 16);
      this.lblTipoConexao.TabIndex = 0;
      this.lblTipoConexao.Text = "Tipo Conexão:";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::EasyInnerSDK.Properties.Resources.InnerBio;
      this.pictureBox1.Location = new System.Drawing.Point(6, 37);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(272, 278);
      this.pictureBox1.TabIndex = 24;
      this.pictureBox1.TabStop = false;
      // 
      // tbpManutUsuarios
      // 
      this.tbpManutUsuarios.Controls.Add(this.lstManutencao);
      this.tbpManutUsuarios.Controls.Add(this.groupBox3);
      this.tbpManutUsuarios.Controls.Add(this.groupBox2);
      this.tbpManutUsuarios.Controls.Add(this.gbComandosResposta);
      this.tbpManutUsuarios.Controls.Add(this.gbComandosDeEnvio);
      this.tbpManutUsuarios.Location = new System.Drawing.Point(4, 22);
      this.tbpManutUsuarios.Name = "tbpManutUsuarios";
      this.tbpManutUsuarios.Padding = new System.Windows.Forms.Padding(3);
      this.tbpManutUsuarios.Size = new System.Drawing.Size(795, 446);
      this.tbpManutUsuarios.TabIndex = 1;
      this.tbpManutUsuarios.Text = "Manutenção Usuários BIO";
      this.tbpManutUsuarios.UseVisualStyleBackColor = true;
      // 
      // lstManutencao
      // 
      this.lstManutencao.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.lstManutencao.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lstManutencao.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lstManutencao.ForeColor = System.Drawing.SystemColors.Desktop;
      this.lstManutencao.FormattingEnabled = true;
      this.lstManutencao.ItemHeight = 15;
      this.lstManutencao.Location = new System.Drawing.Point(14, 13);
      this.lstManutencao.Name = "lstManutencao";
      this.lstManutencao.Size = new System.Drawing.Size(295, 60);
      this.lstManutencao.TabIndex = 33;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.dgvUsuariosSD);
      this.groupBox3.Controls.Add(this.cmdEnviarLista);
      this.groupBox3.Location = new System.Drawing.Point(14, 197);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(295, 246);
      this.groupBox3.TabIndex = 32;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Usuários Sem Digital";
      // 
      // dgvUsuariosSD
      // 
      this.dgvUsuariosSD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvUsuariosSD.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.dgvUsuariosSD.Location = new System.Drawing.Point(27, 19);
      this.dgvUsuariosSD.MultiSelect = false;
      this.dgvUsuariosSD.Name = "dgvUsuariosSD";
      this.dgvUsuariosSD.RowHeadersWidth = 10;
      this.dgvUsuariosSD.RowTemplate.ReadOnly = true;
      this.dgvUsuariosSD.Size = new System.Drawing.Size(234, 190);
      this.dgvUsuariosSD.TabIndex = 32;
      // 
      // cmdEnviarLista
      // 
      this.cmdEnviarLista.Location = new System.Drawing.Point(6, 215);
      this.cmdEnviarLista.Name = "cmdEnviarLista";
      this.cmdEnviarLista.Size = new System.Drawing.Size(283, 23);
      this.cmdEnviarLista.TabIndex = 31;
      this.cmdEnviarLista.Text = "Enviar Lista Usuários sem Digital";
      this.cmdEnviarLista.UseVisualStyleBackColor = true;
      this.cmdEnviarLista.Click += new System.EventHandler(this.btnEnviarListaSemDigital_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.btnSolicitarDigital);
      this.groupBox2.Controls.Add(this.txtNumUsuario);
      this.groupBox2.Controls.Add(this.label6);
      this.groupBox2.Controls.Add(this.btnCadastrar);
      this.groupBox2.Location = new System.Drawing.Point(16, 83);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(293, 108);
      this.groupBox2.TabIndex = 28;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Manutenção da Lista em Memória";
      // 
      // btnSolicitarDigital
      // 
      this.btnSolicitarDigital.Location = new System.Drawing.Point(6, 74);
      this.btnSolicitarDigital.Name = "btnSolicitarDigital";
      this.btnSolicitarDigital.Size = new System.Drawing.Size(280, 24);
      this.btnSolicitarDigital.TabIndex = 17;
      this.btnSolicitarDigital.Text = "Solicitar Digital pelo leitor Biométrico Inner";
      this.btnSolicitarDigital.UseVisualStyleBackColor = true;
      this.btnSolicitarDigital.Click += new System.EventHandler(this.btnSolicitarDigital_Click);
      // 
      // txtNumUsuario
      // 
      this.txtNumUsuario.Location = new System.Drawing.Point(98, 17);
      this.txtNumUsuario.Name = "txtNumUsuario";
      this.txtNumUsuario.Size = new System.Drawing.Size(189, 20);
      this.txtNumUsuario.TabIndex = 16;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(6, 20);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(86, 13);
      this.label6.TabIndex = 15;
      this.label6.Text = "Numero Usuário:";
      // 
      // btnCadastrar
      // 
      this.btnCadastrar.Location = new System.Drawing.Point(6, 44);
      this.btnCadastrar.Name = "btnCadastrar";
      this.btnCadastrar.Size = new System.Drawing.Size(280, 24);
      this.btnCadastrar.TabIndex = 13;
      this.btnCadastrar.Text = "Cadastrar Usuário pelo Leitor Biométrico Inner";
      this.btnCadastrar.Click += new System.EventHandler(this.btnAdicionarUsuarioAMemoria_Click);
      // 
      // gbComandosResposta
      // 
      this.gbComandosResposta.Controls.Add(this.btnExcluir);
      this.gbComandosResposta.Controls.Add(this.prbTempoRest);
      this.gbComandosResposta.Controls.Add(this.lstUsuarios);
      this.gbComandosResposta.Controls.Add(this.lblTotalBIO);
      this.gbComandosResposta.Controls.Add(this.cmdGravarBase);
      this.gbComandosResposta.Controls.Add(this.cmdReceberQtdeUsuarios);
      this.gbComandosResposta.Controls.Add(this.cmdReceberTodosUsuarios);
      this.gbComandosResposta.Location = new System.Drawing.Point(315, 16);
      this.gbComandosResposta.Name = "gbComandosResposta";
      this.gbComandosResposta.Size = new System.Drawing.Size(228, 427);
      this.gbComandosResposta.TabIndex = 25;
      this.gbComandosResposta.TabStop = false;
      this.gbComandosResposta.Text = "Usuários no Inner (Placa FIM) :";
      // 
      // btnExcluir
      // 
      this.btnExcluir.Location = new System.Drawing.Point(12, 280);
      this.btnExcluir.Name = "btnExcluir";
      this.btnExcluir.Size = new System.Drawing.Size(204, 24);
      this.btnExcluir.TabIndex = 26;
      this.btnExcluir.Text = "Excluir Selecionados";
      this.btnExcluir.UseVisualStyleBackColor = true;
      this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
      // 
      // prbTempoRest
      // 
      this.prbTempoRest.Location = new System.Drawing.Point(14, 401);
      this.prbTempoRest.Name = "prbTempoRest";
      this.prbTempoRest.Size = new System.Drawing.Size(201, 19);
      this.prbTempoRest.TabIndex = 25;
      // 
      // lstUsuarios
      // 
      this.lstUsuarios.FormattingEnabled = true;
      this.lstUsuarios.Location = new System.Drawing.Point(14, 23);
      this.lstUsuarios.Name = "lstUsuarios";
      this.lstUsuarios.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lstUsuarios.Size = new System.Drawing.Size(201, 251);
      this.lstUsuarios.TabIndex = 24;
      // 
      // lblTotalBIO
      // 
      this.lblTotalBIO.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lblTotalBIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTotalBIO.ForeColor = System.Drawing.Color.Red;
      this.lblTotalBIO.Location = new System.Drawing.Point(14, 401);
      this.lblTotalBIO.Name = "lblTotalBIO";
      this.lblTotalBIO.Size = new System.Drawing.Size(201, 13);
      this.lblTotalBIO.TabIndex = 23;
      this.lblTotalBIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // cmdGravarBase
      // 
      this.cmdGravarBase.Location = new System.Drawing.Point(12, 371);
      this.cmdGravarBase.Name = "cmdGravarBase";
      this.cmdGravarBase.Size = new System.Drawing.Size(204, 24);
      this.cmdGravarBase.TabIndex = 12;
      this.cmdGravarBase.Text = "Gravar na Base";
      this.cmdGravarBase.Click += new System.EventHandler(this.btnReceberTemplateDeUsuarios_Click);
      // 
      // cmdReceberQtdeUsuarios
      // 
      this.cmdReceberQtdeUsuarios.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdReceberQtdeUsuarios.Location = new System.Drawing.Point(12, 311);
      this.cmdReceberQtdeUsuarios.Name = "cmdReceberQtdeUsuarios";
      this.cmdReceberQtdeUsuarios.Size = new System.Drawing.Size(204, 24);
      this.cmdReceberQtdeUsuarios.TabIndex = 10;
      this.cmdReceberQtdeUsuarios.Text = "Receber Quantidade Usuários Bio";
      this.cmdReceberQtdeUsuarios.Click += new System.EventHandler(this.cmdQuantidadeUsrBio_Click);
      // 
      // cmdReceberTodosUsuarios
      // 
      this.cmdReceberTodosUsuarios.Location = new System.Drawing.Point(12, 341);
      this.cmdReceberTodosUsuarios.Name = "cmdReceberTodosUsuarios";
      this.cmdReceberTodosUsuarios.Size = new System.Drawing.Size(204, 24);
      this.cmdReceberTodosUsuarios.TabIndex = 11;
      this.cmdReceberTodosUsuarios.Text = "Receber Todos os Usuários";
      this.cmdReceberTodosUsuarios.Click += new System.EventHandler(this.cmdReceberUsuariosBIO_Click);
      // 
      // gbComandosDeEnvio
      // 
      this.gbComandosDeEnvio.Controls.Add(this.groupBox5);
      this.gbComandosDeEnvio.Controls.Add(this.btnEnviarTodos);
      this.gbComandosDeEnvio.Controls.Add(this.dgvTemplates);
      this.gbComandosDeEnvio.Controls.Add(this.btnApagarCartao);
      this.gbComandosDeEnvio.Controls.Add(this.btnEnviarSel);
      this.gbComandosDeEnvio.Location = new System.Drawing.Point(560, 16);
      this.gbComandosDeEnvio.Name = "gbComandosDeEnvio";
      this.gbComandosDeEnvio.Size = new System.Drawing.Size(228, 424);
      this.gbComandosDeEnvio.TabIndex = 24;
      this.gbComandosDeEnvio.TabStop = false;
      this.gbComandosDeEnvio.Text = "Usuários na Base:";
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.rdbDigital2);
      this.groupBox5.Controls.Add(this.rdbDigital1);
      this.groupBox5.Location = new System.Drawing.Point(12, 372);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(209, 44);
      this.groupBox5.TabIndex = 30;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Inner Versão >5.xx";
      // 
      // rdbDigital2
      // 
      this.rdbDigital2.AutoSize = true;
      this.rdbDigital2.Checked = true;
      this.rdbDigital2.Location = new System.Drawing.Point(140, 21);
      this.rdbDigital2.Name = "rdbDigital2";
      this.rdbDigital2.Size = new System.Drawing.Size(63, 17);
      this.rdbDigital2.TabIndex = 1;
      this.rdbDigital2.TabStop = true;
      this.rdbDigital2.Text = "2 Digital";
      this.rdbDigital2.UseVisualStyleBackColor = true;
      // 
      // rdbDigital1
      // 
      this.rdbDigital1.AutoSize = true;
      this.rdbDigital1.Location = new System.Drawing.Point(13, 21);
      this.rdbDigital1.Name = "rdbDigital1";
      this.rdbDigital1.Size = new System.Drawing.Size(63, 17);
      this.rdbDigital1.TabIndex = 0;
      this.rdbDigital1.Text = "1 Digital";
      this.rdbDigital1.UseVisualStyleBackColor = true;
      // 
      // btnEnviarTodos
      // 
      this.btnEnviarTodos.Location = new System.Drawing.Point(121, 347);
      this.btnEnviarTodos.Name = "btnEnviarTodos";
      this.btnEnviarTodos.Size = new System.Drawing.Size(100, 24);
      this.btnEnviarTodos.TabIndex = 29;
      this.btnEnviarTodos.Text = "Enviar Todos";
      this.btnEnviarTodos.Click += new System.EventHandler(this.btnEnviarTodos_Click);
      // 
      // dgvTemplates
      // 
      this.dgvTemplates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvTemplates.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.dgvTemplates.Location = new System.Drawing.Point(8, 19);
      this.dgvTemplates.MultiSelect = false;
      this.dgvTemplates.Name = "dgvTemplates";
      this.dgvTemplates.RowHeadersWidth = 10;
      this.dgvTemplates.RowTemplate.ReadOnly = true;
      this.dgvTemplates.Size = new System.Drawing.Size(213, 295);
      this.dgvTemplates.TabIndex = 28;
      // 
      // btnApagarCartao
      // 
      this.btnApagarCartao.Location = new System.Drawing.Point(9, 320);
      this.btnApagarCartao.Name = "btnApagarCartao";
      this.btnApagarCartao.Size = new System.Drawing.Size(213, 24);
      this.btnApagarCartao.TabIndex = 13;
      this.btnApagarCartao.Text = "Apagar Cartão";
      this.btnApagarCartao.Click += new System.EventHandler(this.btnApagarCartao_Click);
      // 
      // btnEnviarSel
      // 
      this.btnEnviarSel.Location = new System.Drawing.Point(9, 347);
      this.btnEnviarSel.Name = "btnEnviarSel";
      this.btnEnviarSel.Size = new System.Drawing.Size(110, 24);
      this.btnEnviarSel.TabIndex = 14;
      this.btnEnviarSel.Text = "Enviar Selecionado";
      this.btnEnviarSel.Click += new System.EventHandler(this.btnEnviarSel_Click);
      // 
      // tpgHamster
      // 
      this.tpgHamster.Controls.Add(this.lblValorQualidadeImagem);
      this.tpgHamster.Controls.Add(this.gpbImagemDigital);
      this.tpgHamster.Controls.Add(this.lblQualidadeImagem);
      this.tpgHamster.Controls.Add(this.lblQualidadeDigital);
      this.tpgHamster.Controls.Add(this.lblValorQualidadeDigital);
      this.tpgHamster.Controls.Add(this.gpbHamster);
      this.tpgHamster.Location = new System.Drawing.Point(4, 22);
      this.tpgHamster.Name = "tpgHamster";
      this.tpgHamster.Padding = new System.Windows.Forms.Padding(3);
      this.tpgHamster.Size = new System.Drawing.Size(795, 446);
      this.tpgHamster.TabIndex = 2;
      this.tpgHamster.Text = "Hasmter";
      this.tpgHamster.UseVisualStyleBackColor = true;
      // 
      // lblValorQualidadeImagem
      // 
      this.lblValorQualidadeImagem.AutoSize = true;
      this.lblValorQualidadeImagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblValorQualidadeImagem.Location = new System.Drawing.Point(424, 226);
      this.lblValorQualidadeImagem.Name = "lblValorQualidadeImagem";
      this.lblValorQualidadeImagem.Size = new System.Drawing.Size(16, 18);
      this.lblValorQualidadeImagem.TabIndex = 53;
      this.lblValorQualidadeImagem.Text = "0";
      // 
      // gpbImagemDigital
      // 
      this.gpbImagemDigital.Controls.Add(this.pcbImagemDigital);
      this.gpbImagemDigital.Location = new System.Drawing.Point(253, 6);
      this.gpbImagemDigital.Name = "gpbImagemDigital";
      this.gpbImagemDigital.Size = new System.Drawing.Size(200, 192);
      this.gpbImagemDigital.TabIndex = 50;
      this.gpbImagemDigital.TabStop = false;
      this.gpbImagemDigital.Text = "Imagem";
      // 
      // pcbImagemDigital
      // 
      this.pcbImagemDigital.Location = new System.Drawing.Point(32, 23);
      this.pcbImagemDigital.Name = "pcbImagemDigital";
      this.pcbImagemDigital.Size = new System.Drawing.Size(136, 153);
      this.pcbImagemDigital.TabIndex = 39;
      this.pcbImagemDigital.TabStop = false;
      // 
      // lblQualidadeImagem
      // 
      this.lblQualidadeImagem.AutoSize = true;
      this.lblQualidadeImagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblQualidadeImagem.Location = new System.Drawing.Point(264, 225);
      this.lblQualidadeImagem.Name = "lblQualidadeImagem";
      this.lblQualidadeImagem.Size = new System.Drawing.Size(155, 18);
      this.lblQualidadeImagem.TabIndex = 52;
      this.lblQualidadeImagem.Text = "Qualidade da Imagem:";
      // 
      // lblQualidadeDigital
      // 
      this.lblQualidadeDigital.AutoSize = true;
      this.lblQualidadeDigital.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblQualidadeDigital.Location = new System.Drawing.Point(264, 201);
      this.lblQualidadeDigital.Name = "lblQualidadeDigital";
      this.lblQualidadeDigital.Size = new System.Drawing.Size(142, 18);
      this.lblQualidadeDigital.TabIndex = 49;
      this.lblQualidadeDigital.Text = "Qualidade da Digital:";
      // 
      // lblValorQualidadeDigital
      // 
      this.lblValorQualidadeDigital.AutoSize = true;
      this.lblValorQualidadeDigital.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblValorQualidadeDigital.Location = new System.Drawing.Point(424, 202);
      this.lblValorQualidadeDigital.Name = "lblValorQualidadeDigital";
      this.lblValorQualidadeDigital.Size = new System.Drawing.Size(16, 18);
      this.lblValorQualidadeDigital.TabIndex = 51;
      this.lblValorQualidadeDigital.Text = "0";
      // 
      // gpbHamster
      // 
      this.gpbHamster.Controls.Add(this.lblStatusCaptura);
      this.gpbHamster.Controls.Add(this.chkEnviarInner);
      this.gpbHamster.Controls.Add(this.gpbConfiguracoes);
      this.gpbHamster.Controls.Add(this.gbHamster);
      this.gpbHamster.Location = new System.Drawing.Point(6, 6);
      this.gpbHamster.Name = "gpbHamster";
      this.gpbHamster.Size = new System.Drawing.Size(241, 434);
      this.gpbHamster.TabIndex = 0;
      this.gpbHamster.TabStop = false;
      this.gpbHamster.Text = "Hamster";
      // 
      // lblStatusCaptura
      // 
      this.lblStatusCaptura.AutoSize = true;
      this.lblStatusCaptura.Location = new System.Drawing.Point(3, 26);
      this.lblStatusCaptura.Name = "lblStatusCaptura";
      this.lblStatusCaptura.Size = new System.Drawing.Size(37, 13);
      this.lblStatusCaptura.TabIndex = 48;
      this.lblStatusCaptura.Text = "Status";
      // 
      // chkEnviarInner
      // 
      this.chkEnviarInner.AutoSize = true;
      this.chkEnviarInner.Location = new System.Drawing.Point(15, 188);
      this.chkEnviarInner.Name = "chkEnviarInner";
      this.chkEnviarInner.Size = new System.Drawing.Size(130, 17);
      this.chkEnviarInner.TabIndex = 47;
      this.chkEnviarInner.Text = "Enviar Template Inner";
      this.chkEnviarInner.UseVisualStyleBackColor = true;
      // 
      // gpbConfiguracoes
      // 
      this.gpbConfiguracoes.Controls.Add(this.lblValorDigital);
      this.gpbConfiguracoes.Controls.Add(this.lblMinimoDigital);
      this.gpbConfiguracoes.Controls.Add(this.tcbQualidadeDigital);
      this.gpbConfiguracoes.Controls.Add(this.lblValorVerify);
      this.gpbConfiguracoes.Controls.Add(this.tcbVerify);
      this.gpbConfiguracoes.Controls.Add(this.lblVerify);
      this.gpbConfiguracoes.Controls.Add(this.chkImagem);
      this.gpbConfiguracoes.Location = new System.Drawing.Point(14, 209);
      this.gpbConfiguracoes.Name = "gpbConfiguracoes";
      this.gpbConfiguracoes.Size = new System.Drawing.Size(213, 217);
      this.gpbConfiguracoes.TabIndex = 46;
      this.gpbConfiguracoes.TabStop = false;
      this.gpbConfiguracoes.Text = "Configurações";
      // 
      // lblValorDigital
      // 
      this.lblValorDigital.AutoSize = true;
      this.lblValorDigital.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblValorDigital.Location = new System.Drawing.Point(187, 161);
      this.lblValorDigital.Name = "lblValorDigital";
      this.lblValorDigital.Size = new System.Drawing.Size(16, 18);
      this.lblValorDigital.TabIndex = 48;
      this.lblValorDigital.Text = "3";
      // 
      // lblMinimoDigital
      // 
      this.lblMinimoDigital.AutoSize = true;
      this.lblMinimoDigital.Location = new System.Drawing.Point(7, 137);
      this.lblMinimoDigital.Name = "lblMinimoDigital";
      this.lblMinimoDigital.Size = new System.Drawing.Size(108, 13);
      this.lblMinimoDigital.TabIndex = 47;
      this.lblMinimoDigital.Text = "Valor minimo digital: 3";
      // 
      // tcbQualidadeDigital
      // 
      this.tcbQualidadeDigital.Location = new System.Drawing.Point(9, 161);
      this.tcbQualidadeDigital.Maximum = 5;
      this.tcbQualidadeDigital.Name = "tcbQualidadeDigital";
      this.tcbQualidadeDigital.Size = new System.Drawing.Size(165, 45);
      this.tcbQualidadeDigital.TabIndex = 46;
      this.tcbQualidadeDigital.Value = 3;
      // 
      // lblValorVerify
      // 
      this.lblValorVerify.AutoSize = true;
      this.lblValorVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblValorVerify.Location = new System.Drawing.Point(179, 74);
      this.lblValorVerify.Name = "lblValorVerify";
      this.lblValorVerify.Size = new System.Drawing.Size(24, 18);
      this.lblValorVerify.TabIndex = 45;
      this.lblValorVerify.Text = "85";
      // 
      // tcbVerify
      // 
      this.tcbVerify.Location = new System.Drawing.Point(7, 74);
      this.tcbVerify.Maximum = 100;
      this.tcbVerify.Name = "tcbVerify";
      this.tcbVerify.Size = new System.Drawing.Size(165, 45);
      this.tcbVerify.TabIndex = 8;
      this.tcbVerify.Value = 85;
      // 
      // lblVerify
      // 
      this.lblVerify.AutoSize = true;
      this.lblVerify.Location = new System.Drawing.Point(6, 47);
      this.lblVerify.Name = "lblVerify";
      this.lblVerify.Size = new System.Drawing.Size(123, 13);
      this.lblVerify.TabIndex = 6;
      this.lblVerify.Text = "Valor minimo imagem: 85";
      // 
      // chkImagem
      // 
      this.chkImagem.AutoSize = true;
      this.chkImagem.Location = new System.Drawing.Point(9, 22);
      this.chkImagem.Name = "chkImagem";
      this.chkImagem.Size = new System.Drawing.Size(63, 17);
      this.chkImagem.TabIndex = 4;
      this.chkImagem.Text = "Imagem";
      this.chkImagem.UseVisualStyleBackColor = true;
      // 
      // gbHamster
      // 
      this.gbHamster.Controls.Add(this.btnCapturar);
      this.gbHamster.Controls.Add(this.label17);
      this.gbHamster.Controls.Add(this.txtCartao);
      this.gbHamster.Controls.Add(this.btnIniciar);
      this.gbHamster.Controls.Add(this.cboDispositivos);
      this.gbHamster.Controls.Add(this.label16);
      this.gbHamster.Location = new System.Drawing.Point(6, 65);
      this.gbHamster.Name = "gbHamster";
      this.gbHamster.Size = new System.Drawing.Size(228, 113);
      this.gbHamster.TabIndex = 35;
      this.gbHamster.TabStop = false;
      this.gbHamster.Text = "Cadastrar Template via Hamster";
      // 
      // btnCapturar
      // 
      this.btnCapturar.Enabled = false;
      this.btnCapturar.Location = new System.Drawing.Point(151, 72);
      this.btnCapturar.Name = "btnCapturar";
      this.btnCapturar.Size = new System.Drawing.Size(68, 24);
      this.btnCapturar.TabIndex = 33;
      this.btnCapturar.Text = "Capturar";
      this.btnCapturar.Click += new System.EventHandler(this.btnCapturar_Click);
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(3, 60);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(82, 16);
      this.label17.TabIndex = 32;
      this.label17.Text = "Cartão";
      // 
      // txtCartao
      // 
      this.txtCartao.Location = new System.Drawing.Point(6, 76);
      this.txtCartao.Name = "txtCartao";
      this.txtCartao.Size = new System.Drawing.Size(139, 20);
      this.txtCartao.TabIndex = 31;
      // 
      // btnIniciar
      // 
      this.btnIniciar.Enabled = false;
      this.btnIniciar.Location = new System.Drawing.Point(151, 36);
      this.btnIniciar.Name = "btnIniciar";
      this.btnIniciar.Size = new System.Drawing.Size(68, 24);
      this.btnIniciar.TabIndex = 30;
      this.btnIniciar.Text = "Iniciar";
      this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
      // 
      // cboDispositivos
      // 
      this.cboDispositivos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDispositivos.Location = new System.Drawing.Point(6, 36);
      this.cboDispositivos.Name = "cboDispositivos";
      this.cboDispositivos.Size = new System.Drawing.Size(139, 21);
      this.cboDispositivos.TabIndex = 29;
      this.cboDispositivos.SelectedIndexChanged += new System.EventHandler(this.cboDispositivos_SelectedIndexChanged);
      this.cboDispositivos.Click += new System.EventHandler(this.cboDispositivos_Click);
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(3, 22);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(82, 16);
      this.label16.TabIndex = 28;
      this.label16.Text = "Dispositivo";
      // 
      // ofgBase
      // 
      this.ofgBase.FileName = "*.mdb";
      this.ofgBase.Filter = "Base de Dados|*.mdb";
      this.ofgBase.FilterIndex = 1;
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblEmExec1,
            this.lblDados});
      this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.statusStrip1.Location = new System.Drawing.Point(0, 472);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(805, 22);
      this.statusStrip1.SizingGrip = false;
      this.statusStrip1.TabIndex = 34;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // lblEmExec1
      // 
      this.lblEmExec1.Name = "lblEmExec1";
      this.lblEmExec1.Size = new System.Drawing.Size(10, 17);
      this.lblEmExec1.Text = " ";
      // 
      // lblDados
      // 
      this.lblDados.Name = "lblDados";
      this.lblDados.Size = new System.Drawing.Size(0, 17);
      // 
      // gbInners
      // 
      this.gbInners.Location = new System.Drawing.Point(15, 19);
      this.gbInners.Name = "gbInners";
      this.gbInners.Size = new System.Drawing.Size(211, 156);
      this.gbInners.TabIndex = 19;
      this.gbInners.TabStop = false;
      // 
      // ckbCatraca
      // 
      this.ckbCatraca.AutoSize = true;
      this.ckbCatraca.Location = new System.Drawing.Point(107, 77);
      this.ckbCatraca.Name = "ckbCatraca";
      this.ckbCatraca.Size = new System.Drawing.Size(63, 17);
      this.ckbCatraca.TabIndex = 8;
      this.ckbCatraca.Text = "Catraca";
      this.ckbCatraca.UseVisualStyleBackColor = true;
      // 
      // udQtdDigitosCartao
      // 
      this.udQtdDigitosCartao.Location = new System.Drawing.Point(98, 48);
      this.udQtdDigitosCartao.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
      this.udQtdDigitosCartao.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.udQtdDigitosCartao.Name = "udQtdDigitosCartao";
      this.udQtdDigitosCartao.Size = new System.Drawing.Size(106, 20);
      this.udQtdDigitosCartao.TabIndex = 5;
      this.udQtdDigitosCartao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.udQtdDigitosCartao.Value = new decimal(new int[] { 10, 0, 0, 0 });
      // 
      // udNumeroInner
      // 
      this.udNumeroInner.Location = new System.Drawing.Point(98, 22);
      this.udNumeroInner.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
      this.udNumeroInner.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.udNumeroInner.Name = "udNumeroInner";
      this.udNumeroInner.Size = new System.Drawing.Size(106, 20);
      this.udNumeroInner.TabIndex = 5;
      this.udNumeroInner.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.udNumeroInner.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // btnRemoverInnerLista
      // 
      this.btnRemoverInnerLista.Location = new System.Drawing.Point(6, 128);
      this.btnRemoverInnerLista.Name = "btnRemoverInnerLista";
      this.btnRemoverInnerLista.Size = new System.Drawing.Size(197, 23);
      this.btnRemoverInnerLista.TabIndex = 4;
      this.btnRemoverInnerLista.Text = "Remover da Lista em Memória";
      this.btnRemoverInnerLista.UseVisualStyleBackColor = true;
      this.btnRemoverInnerLista.Click += new System.EventHandler(this.btnRemoverInnerLista_Click);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(6, 53);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(79, 13);
      this.label8.TabIndex = 4;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(6, 27);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(47, 13);
      this.label7.TabIndex = 4;
      // 
      // btnAdicionarUsuarioInnerOnline
      // 
      this.btnAdicionarUsuarioInnerOnline.Location = new System.Drawing.Point(0, 0);
      this.btnAdicionarUsuarioInnerOnline.Name = "btnAdicionarUsuarioInnerOnline";
      this.btnAdicionarUsuarioInnerOnline.Size = new System.Drawing.Size(75, 23);
      this.btnAdicionarUsuarioInnerOnline.TabIndex = 0;
      // 
      // ckbBIO
      // 
      this.ckbBIO.AutoSize = true;
      this.ckbBIO.Checked = true;
      this.ckbBIO.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckbBIO.Location = new System.Drawing.Point(16, 76);
      this.ckbBIO.Name = "ckbBIO";
      this.ckbBIO.Size = new System.Drawing.Size(41, 17);
      this.ckbBIO.TabIndex = 21;
      this.ckbBIO.Text = "Bio";
      this.ckbBIO.UseVisualStyleBackColor = true;
      // 
      // gbCadastrados
      // 
      this.gbCadastrados.Location = new System.Drawing.Point(232, 19);
      this.gbCadastrados.Name = "gbCadastrados";
      this.gbCadastrados.Size = new System.Drawing.Size(251, 156);
      this.gbCadastrados.TabIndex = 4;
      this.gbCadastrados.TabStop = false;
      // 
      // lstInnersCadastrados
      // 
      this.lstInnersCadastrados.FormattingEnabled = true;
      this.lstInnersCadastrados.Location = new System.Drawing.Point(6, 19);
      this.lstInnersCadastrados.Name = "lstInnersCadastrados";
      this.lstInnersCadastrados.Size = new System.Drawing.Size(239, 121);
      this.lstInnersCadastrados.TabIndex = 5;
      // 
      // groupBox4
      // 
      this.groupBox4.Location = new System.Drawing.Point(489, 19);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(284, 156);
      this.groupBox4.TabIndex = 20;
      this.groupBox4.TabStop = false;
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(6, 77);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(43, 17);
      this.label10.TabIndex = 14;
      // 
      // cboTipoConexaoOnline
      // 
      this.cboTipoConexaoOnline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTipoConexaoOnline.Location = new System.Drawing.Point(113, 22);
      this.cboTipoConexaoOnline.Name = "cboTipoConexaoOnline";
      this.cboTipoConexaoOnline.Size = new System.Drawing.Size(165, 21);
      this.cboTipoConexaoOnline.TabIndex = 16;
      this.cboTipoConexaoOnline.SelectedIndexChanged += new System.EventHandler(this.cboTipoConexaoOnline_SelectedIndexChanged);
      // 
      // txtPortaOnline
      // 
      this.txtPortaOnline.Location = new System.Drawing.Point(113, 73);
      this.txtPortaOnline.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      this.txtPortaOnline.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.txtPortaOnline.Name = "txtPortaOnline";
      this.txtPortaOnline.Size = new System.Drawing.Size(53, 20);
      this.txtPortaOnline.TabIndex = 18;
      this.txtPortaOnline.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtPortaOnline.Value = new decimal(new int[] { 3570, 0, 0, 0 });
      // 
      // cboPadraoCartaoOnline
      // 
      this.cboPadraoCartaoOnline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboPadraoCartaoOnline.Location = new System.Drawing.Point(113, 48);
      this.cboPadraoCartaoOnline.Name = "cboPadraoCartaoOnline";
      this.cboPadraoCartaoOnline.Size = new System.Drawing.Size(165, 21);
      this.cboPadraoCartaoOnline.TabIndex = 17;
      // 
      // btnPararMaquina
      // 
      this.btnPararMaquina.Location = new System.Drawing.Point(0, 0);
      this.btnPararMaquina.Name = "btnPararMaquina";
      this.btnPararMaquina.Size = new System.Drawing.Size(75, 23);
      this.btnPararMaquina.TabIndex = 0;
      // 
      // btnIniciarMaquina
      // 
      this.btnIniciarMaquina.Location = new System.Drawing.Point(0, 0);
      this.btnIniciarMaquina.Name = "btnIniciarMaquina";
      this.btnIniciarMaquina.Size = new System.Drawing.Size(75, 23);
      this.btnIniciarMaquina.TabIndex = 0;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(6, 27);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(75, 18);
      this.label11.TabIndex = 13;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(6, 53);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(94, 16);
      this.label9.TabIndex = 15;
      // 
      // gbMonitoracao
      // 
      this.gbMonitoracao.Location = new System.Drawing.Point(15, 181);
      this.gbMonitoracao.Name = "gbMonitoracao";
      this.gbMonitoracao.Size = new System.Drawing.Size(751, 204);
      this.gbMonitoracao.TabIndex = 5;
      this.gbMonitoracao.TabStop = false;
      // 
      // lstBilhetes
      // 
      this.lstBilhetes.FormattingEnabled = true;
      this.lstBilhetes.Location = new System.Drawing.Point(16, 19);
      this.lstBilhetes.Name = "lstBilhetes";
      this.lstBilhetes.Size = new System.Drawing.Size(728, 121);
      this.lstBilhetes.TabIndex = 0;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.lblStatus.Location = new System.Drawing.Point(13, 143);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(19, 13);
      this.lblStatus.TabIndex = 1;
      this.lblStatus.Text = "teste";
      // 
      // FrmBIO
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(805, 494);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.tcInnerBIO);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmBIO";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "BIO";
      this.Load += new System.EventHandler(this.FrmBIO_Load);
      this.Shown += new System.EventHandler(this.MainBIO_Shown);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBIO_FormClosed);
      this.tcInnerBIO.ResumeLayout(false);
      this.tbpConfigurações.ResumeLayout(false);
      this.gbDadosComuns.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtPorta)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNumInner)).EndInit();
      this.gpbConfiguracaoInner.ResumeLayout(false);
      this.gpbConfiguracaoInner.PerformLayout();
      this.gpbAjustesBio.ResumeLayout(false);
      this.gpbAjustesBio.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updNivelLFD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updTimeoutIdent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtQtdeDigitos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.tbpManutUsuarios.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvUsuariosSD)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.gbComandosResposta.ResumeLayout(false);
      this.gbComandosResposta.PerformLayout();
      this.gbComandosDeEnvio.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).EndInit();
      this.tpgHamster.ResumeLayout(false);
      this.tpgHamster.PerformLayout();
      this.gpbImagemDigital.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pcbImagemDigital)).EndInit();
      this.gpbHamster.ResumeLayout(false);
      this.gpbHamster.PerformLayout();
      this.gpbConfiguracoes.ResumeLayout(false);
      this.gpbConfiguracoes.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tcbQualidadeDigital)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tcbVerify)).EndInit();
      this.gbHamster.ResumeLayout(false);
      this.gbHamster.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udQtdDigitosCartao)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udNumeroInner)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPortaOnline)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TabControl tcInnerBIO;
    private System.Windows.Forms.TabPage tbpConfigurações;
    public System.Windows.Forms.GroupBox gbDadosComuns;
    public System.Windows.Forms.NumericUpDown txtPorta;
    public System.Windows.Forms.NumericUpDown txtNumInner;
    private System.Windows.Forms.Label lblNumInner;
    private System.Windows.Forms.Label lblPorta;
    private System.Windows.Forms.GroupBox gpbConfiguracaoInner;
    public System.Windows.Forms.NumericUpDown txtQtdeDigitos;
    private System.Windows.Forms.Button cmdCfgInner;
    public System.Windows.Forms.ComboBox cboPadraoCartao;
    public System.Windows.Forms.ComboBox cboTipoConexao;
    private System.Windows.Forms.Label lblNumDigitos;
    private System.Windows.Forms.Label lblPadraoCartao;
    private System.Windows.Forms.Label lblTipoConexao;
    private System.Windows.Forms.TabPage tbpManutUsuarios;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button btnCadastrar;
    private System.Windows.Forms.GroupBox gbComandosResposta;
    private System.Windows.Forms.Button cmdReceberQtdeUsuarios;
    private System.Windows.Forms.Button cmdReceberTodosUsuarios;
    private System.Windows.Forms.GroupBox gbComandosDeEnvio;
    private System.Windows.Forms.Button btnApagarCartao;
    private System.Windows.Forms.Button btnEnviarSel;
    private System.Windows.Forms.Button cmdGravarBase;
    public System.Windows.Forms.OpenFileDialog ofgBase;
    private System.Windows.Forms.Button cmdReceberVersao;
    private System.Windows.Forms.StatusStrip statusStrip1;
    public System.Windows.Forms.ToolStripStatusLabel lblEmExec1;
    private System.Windows.Forms.GroupBox groupBox3;
    public System.Windows.Forms.ToolStripStatusLabel lblDados;
    private System.Windows.Forms.Button cmdEnviarLista;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.GroupBox gbInners;
    public System.Windows.Forms.CheckBox ckbCatraca;
    public System.Windows.Forms.NumericUpDown udQtdDigitosCartao;
    public System.Windows.Forms.NumericUpDown udNumeroInner;
    public System.Windows.Forms.Button btnRemoverInnerLista;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label7;
    public System.Windows.Forms.Button btnAdicionarUsuarioInnerOnline;
    public System.Windows.Forms.CheckBox ckbBIO;
    private System.Windows.Forms.GroupBox gbCadastrados;
    public System.Windows.Forms.ListBox lstInnersCadastrados;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.Label label10;
    public System.Windows.Forms.ComboBox cboTipoConexaoOnline;
    public System.Windows.Forms.NumericUpDown txtPortaOnline;
    public System.Windows.Forms.ComboBox cboPadraoCartaoOnline;
    private System.Windows.Forms.Button btnPararMaquina;
    private System.Windows.Forms.Button btnIniciarMaquina;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.GroupBox gbMonitoracao;
    public System.Windows.Forms.ListBox lstBilhetes;
    public System.Windows.Forms.Label lblStatus;
    public System.Windows.Forms.ComboBox cboTipoLeitor;
    private System.Windows.Forms.Label lblTipoLeitor;
    public System.Windows.Forms.ListBox lstInformacoes;
    public System.Windows.Forms.TextBox lblTotalBIO;
    public System.Windows.Forms.ListBox lstManutencao;
    public System.Windows.Forms.ListBox lstUsuarios;
    public System.Windows.Forms.DataGridView dgvTemplates;
    private System.Windows.Forms.Button cmdReceberModelo;
    private System.Windows.Forms.Label lblBiometria;
    public System.Windows.Forms.CheckBox chkHabIdentificacao;
    public System.Windows.Forms.CheckBox chkHabVerificacao;
    public System.Windows.Forms.DataGridView dgvUsuariosSD;
    public System.Windows.Forms.ProgressBar prbTempoRest;
    private System.Windows.Forms.Button btnEnviarTodos;
    public System.Windows.Forms.TextBox txtNumUsuario;
    private System.Windows.Forms.GroupBox groupBox5;
    public System.Windows.Forms.RadioButton rdbDigital2;
    public System.Windows.Forms.RadioButton rdbDigital1;
    private System.Windows.Forms.Button btnExcluir;
    private System.Windows.Forms.Button btnSolicitarDigital;
    private System.Windows.Forms.TabPage tpgHamster;
    private System.Windows.Forms.GroupBox gpbHamster;
    private System.Windows.Forms.GroupBox gbHamster;
    public System.Windows.Forms.Button btnCapturar;
    private System.Windows.Forms.Label label17;
    public System.Windows.Forms.TextBox txtCartao;
    public System.Windows.Forms.Button btnIniciar;
    public System.Windows.Forms.ComboBox cboDispositivos;
    private System.Windows.Forms.Label label16;
    public System.Windows.Forms.CheckBox chkEnviarInner;
    private System.Windows.Forms.GroupBox gpbConfiguracoes;
    public System.Windows.Forms.Label lblValorDigital;
    private System.Windows.Forms.Label lblMinimoDigital;
    public System.Windows.Forms.TrackBar tcbQualidadeDigital;
    public System.Windows.Forms.Label lblValorVerify;
    public System.Windows.Forms.TrackBar tcbVerify;
    private System.Windows.Forms.Label lblVerify;
    public System.Windows.Forms.CheckBox chkImagem;
    public System.Windows.Forms.Label lblValorQualidadeImagem;
    private System.Windows.Forms.GroupBox gpbImagemDigital;
    public System.Windows.Forms.PictureBox pcbImagemDigital;
    private System.Windows.Forms.Label lblQualidadeImagem;
    private System.Windows.Forms.Label lblQualidadeDigital;
    public System.Windows.Forms.Label lblValorQualidadeDigital;
    public System.Windows.Forms.Label lblStatusCaptura;
    public System.Windows.Forms.NumericUpDown updTimeoutIdent;
    private System.Windows.Forms.Label lblTimeoutIdentificacao;
    private System.Windows.Forms.Button btnConfAjustesBio;
    public System.Windows.Forms.NumericUpDown updNivelLFD;
    private System.Windows.Forms.Label lblNivelLFD;
    private System.Windows.Forms.GroupBox gpbAjustesBio;
  }
}
