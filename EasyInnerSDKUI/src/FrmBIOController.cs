/*
 * Drives the biometric Inner and a local NBioAPI reader for the FrmBIO form, which it keeps in the
 * static frmBiometrico, through one BlockingInterface shared by all calls. Each job first connects
 * through Conectar or Preparar, which start listening once and wait for the Inner numbered in
 * txtNumInner. It then exchanges byte arrays through Enviar and Receber and writes the outcome to
 * a list box or a label. User numbers travel as 8-byte big-endian ids made by IdUsuario and read
 * back by LerId. Templates travel as 404-byte blocks and are kept as Base64 through
 * DAOUsuariosBio. Every save reloads the form's grid through CarregaTemplates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Constantes;
using Brimeno.Inner.Interface;
using EasyInnerSDK.DAO;
using EasyInnerSDK.Entity;
using NITGEN.SDK.NBioBSP;

namespace EasyInnerSDK.UI
{
  /// <summary>
  /// The jobs of FrmBIO: the Inner through the library's BlockingInterface, the reader through
  /// NBioAPI and the base through DAOUsuariosBio. Each job reports in its tab: lstInformacoes,
  /// lstManutencao or lblStatusCaptura.
  /// </summary>
  public class FrmBIOController
  {
    /// <summary>
    /// Size in bytes of one template in every exchange with the Inner; a user's answer or payload
    /// carries one or two such blocks back to back.
    /// </summary>
    private const int TAMANHO_TEMPLATE = 404;
    /// <summary>
    /// Number of 100 ms waits in Conectar, so it gives up after about 5 seconds.
    /// </summary>
    private const int ESPERA_CONEXAO = 50;

    public static FrmBIO frmBiometrico;

    private static BlockingInterface inner = new BlockingInterface();
    /// <summary>
    /// Becomes true only when InitComm succeeds, so a failed start is retried on the next Conectar
    /// while a successful one is never repeated.
    /// </summary>
    private static bool escutando;

    private static int NumeroInner
    {
      get { return (int)frmBiometrico.txtNumInner.Value; }
    }

    /// <summary>
    /// Listens on txtPorta at the first call, then waits a bounded time for the Inner numbered
    /// txtNumInner to identify itself.
    /// </summary>
    public static bool Conectar(ListBox saida = null)
    {
      if (!escutando)
      {
        escutando = inner.InitComm((int)frmBiometrico.txtPorta.Value);
      }
      // Polls the connection table and pumps window messages between sleeps so the form keeps
      // repainting during the wait; it stops as soon as the Inner appears.
      for (int i = 0; i < ESPERA_CONEXAO && !Conectado(); i++)
      {
        Application.DoEvents();
        Thread.Sleep(100);
      }
      // Without a list box the failure is silent and only the return value reports it, as in
      // CapturaTemplate.
      if (!Conectado() && saida != null)
      {
        saida.Items.Add("Inner " + NumeroInner + " não conectado na porta " + frmBiometrico.txtPorta.Value);
      }
      return Conectado();
    }

    private static bool Conectado()
    {
      InnerClientConexao conexao;
      // An Inner counts as connected only when the library's table has an entry for its number and
      // that entry has a state.
      return Equipamento.getInstanceInners().TryGetValue(NumeroInner, out conexao) && conexao.Estado != null;
    }

    private static bool Enviar(byte comando, byte[] dados)
    {
      return inner.SendData(NumeroInner, comando, ref dados);
    }

    private static byte[] Receber(byte comando, int tamanho)
    {
      byte[] dados = null;
      // A failed receive gives null rather than a partial array, so every caller tests for null
      // before indexing.
      return inner.ReceiveData(NumeroInner, comando, ref dados, tamanho) ? dados : null;
    }

    /// <summary>
    /// Reports falta in lstManutencao when the job lacks its input, else connects.
    /// </summary>
    private static bool Preparar(bool temEntrada, string falta)
    {
      if (!temEntrada)
      {
        frmBiometrico.lstManutencao.Items.Add(falta);
        return false;
      }
      return Conectar(frmBiometrico.lstManutencao);
    }

    private static void Informar(ListBox saida, bool sucesso, string textoSucesso, string textoFalha)
    {
      saida.Items.Add(sucesso ? textoSucesso : textoFalha);
    }

    /// <summary>
    /// The user id on the wire: the card number as an 8-byte big-endian integer; null when the
    /// text is not a number.
    /// </summary>
    private static byte[] IdUsuario(string usuario)
    {
      ulong id;
      // Surrounding spaces are trimmed away. A null or empty text, a sign, a non-digit or a value
      // past the ulong range all fail to parse and give null.
      if (!ulong.TryParse((usuario ?? "").Trim(), out id))
      {
        return null;
      }
      // Example: "1101" is 0x44D. On a little-endian host GetBytes gives 4D 04 00 00 00 00 00 00,
      // and the reverse turns it into 00 00 00 00 00 00 04 4D.
      byte[] dados = BitConverter.GetBytes(id);
      Array.Reverse(dados);
      return dados;
    }

    private static ulong LerId(byte[] dados, int inicio)
    {
      ulong id = 0;
      for (int i = 0; i < 8; i++)
      {
        // Inverse of IdUsuario: shifts in the eight bytes from inicio, most significant first, so
        // 00 00 00 00 00 00 04 4D reads back as 1101.
        id = (id << 8) | dados[inicio + i];
      }
      return id;
    }

    /// <summary>
    /// Base64 text of the template at inicio; null when it is all zeros (no template).
    /// </summary>
    private static string TextoTemplate(byte[] dados, int inicio)
    {
      // A block cut short at the end of the answer, fewer than 404 bytes, also yields null.
      byte[] template = dados.Skip(inicio).Take(TAMANHO_TEMPLATE).ToArray();
      return template.Length == TAMANHO_TEMPLATE && template.Any(b => b != 0) ? Convert.ToBase64String(template) : null;
    }

    public static void ConfigurarInner()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstInformacoes))
      {
        return;
      }
      // Six bytes in this fixed order: connection type, card standard, digit count, reader type,
      // identification flag, verification flag. The combo boxes are sent by index, so their item
      // order matters.
      byte[] dados =
      {
        (byte)frm.cboTipoConexao.SelectedIndex, (byte)frm.cboPadraoCartao.SelectedIndex, (byte)frm.txtQtdeDigitos.Value,
        (byte)frm.cboTipoLeitor.SelectedIndex, (byte)(frm.chkHabIdentificacao.Checked ? 1 : 0), (byte)(frm.chkHabVerificacao.Checked ? 1 : 0)
      };
      Informar(frm.lstInformacoes, Enviar(Constante.COMANDO_CONFIGURAR_INNER, dados), "Inner configurado", "Erro ao configurar o Inner");
    }

    public void ConfigurarAjustesBio()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstInformacoes))
      {
        return;
      }
      byte[] dados = { (byte)frm.updTimeoutIdent.Value, (byte)frm.updNivelLFD.Value };
      Informar(frm.lstInformacoes, Enviar(Constante.COMANDO_AJUSTES_BIO, dados), "Ajustes bio configurados", "Erro ao configurar os ajustes bio");
    }

    public void ReceberVersaoBIO()
    {
      if (!Conectar(frmBiometrico.lstInformacoes))
      {
        return;
      }
      byte[] versao = Receber(Constante.COMANDO_VERSAO_BIO, 2);
      // The second byte is padded to two digits: bytes 5 and 10 read "5.10", while 5 and 3 read
      // "5.03".
      Informar(frmBiometrico.lstInformacoes, versao != null, versao == null ? "" : "Versão bio: " + versao[0] + "." + versao[1].ToString("D2"), "Erro ao receber a versão bio");
    }

    public void ReceberModeloBio()
    {
      if (!Conectar(frmBiometrico.lstInformacoes))
      {
        return;
      }
      byte[] modelo = Receber(Constante.COMANDO_MODELO_BIO, 1);
      // Only the value 1 reads as Light; any other byte reads as FIM.
      Informar(frmBiometrico.lstInformacoes, modelo != null, modelo == null ? "" : "Modelo bio: " + (modelo[0] == 1 ? "Light" : "FIM"), "Erro ao receber o modelo bio");
    }

    /// <summary>
    /// The major version of the bio board; 0 when it does not answer.
    /// </summary>
    public static int CapturaVersaoPlaca()
    {
      // Does not connect; callers reach it only after Conectar or Preparar has succeeded.
      byte[] versao = Receber(Constante.COMANDO_VERSAO_BIO, 2);
      return versao == null ? 0 : versao[0];
    }

    public bool BioLight()
    {
      // Likewise assumes a connection, and a missing answer counts as not Light.
      byte[] modelo = Receber(Constante.COMANDO_MODELO_BIO, 1);
      return modelo != null && modelo[0] == 1;
    }

    /// <summary>
    /// The number of users on the Inner; -1 when it does not answer.
    /// </summary>
    private static int QuantidadeUsuarios()
    {
      byte[] quantidade = Receber(Constante.COMANDO_QUANTIDADE_USUARIOS_BIO, 2);
      // The count is two bytes, most significant first: 01 2C gives 1 * 256 + 44 = 300.
      return quantidade == null ? -1 : quantidade[0] * 256 + quantidade[1];
    }

    public static void ReceberQtdUsuariosBIO()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstManutencao))
      {
        return;
      }
      int quantidade = QuantidadeUsuarios();
      frm.lblTotalBIO.Text = quantidade < 0 ? "" : quantidade.ToString();
      Informar(frm.lstManutencao, quantidade >= 0, "Usuários no Inner: " + quantidade, "Erro ao receber a quantidade de usuários");
    }

    public static void ReceberUsuariosBIO()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstManutencao))
      {
        return;
      }
      // The list is cleared before asking, so a failed request leaves it empty.
      frm.lstUsuarios.Items.Clear();
      int quantidade = QuantidadeUsuarios();
      // For zero users no list is requested. Otherwise each user takes 8 bytes of the answer.
      byte[] ids = quantidade > 0 ? Receber(Constante.COMANDO_LISTA_USUARIOS_BIO, quantidade * 8) : new byte[0];
      if (quantidade < 0 || ids == null)
      {
        frm.lstManutencao.Items.Add("Erro ao receber os usuários do Inner");
        return;
      }
      // Maximum stays at least 1 for an empty Inner; after the loop, Value equals the number of
      // users.
      frm.prbTempoRest.Maximum = Math.Max(quantidade, 1);
      frm.prbTempoRest.Value = 0;
      for (int i = 0; i < quantidade; i++)
      {
        frm.lstUsuarios.Items.Add(LerId(ids, i * 8).ToString());
        frm.prbTempoRest.Value = i + 1;
      }
      frm.lstManutencao.Items.Add(quantidade + " usuário(s) recebido(s) do Inner");
    }

    /// <summary>
    /// For each user of lstUsuarios: selects it on the Inner, receives its templates and writes its
    /// row.
    /// </summary>
    public void GravarBase()
    {
      FrmBIO frm = frmBiometrico;
      // Preparar checks the list before connecting, so an empty list never touches the Inner.
      if (!Preparar(frm.lstUsuarios.Items.Count > 0, "Nenhum usuário na lista; receba os usuários do Inner"))
      {
        return;
      }
      DAOUsuariosBio dao = new DAOUsuariosBio();
      int gravados = 0;
      foreach (object item in frm.lstUsuarios.Items)
      {
        string usuario = item.ToString();
        // The user has to be selected before its templates are asked for. The answer holds
        // Template01 in its first 404 bytes and Template02 in the next 404. A user that fails is
        // reported and skipped while the rest go on.
        byte[] templates = Enviar(Constante.COMANDO_SELECIONAR_USUARIO_BIO, IdUsuario(usuario)) ? Receber(Constante.COMANDO_TEMPLATE_USUARIO_BIO, 2 * TAMANHO_TEMPLATE) : null;
        if (templates == null)
        {
          frm.lstManutencao.Items.Add("Erro ao receber os templates do usuário " + usuario);
          continue;
        }
        dao.GravarUsuarioBio(new UsuarioBio { Usuario = usuario, TemplateA = TextoTemplate(templates, 0), TemplateB = TextoTemplate(templates, TAMANHO_TEMPLATE) });
        gravados++;
      }
      frm.lstManutencao.Items.Add(gravados + " usuário(s) gravado(s) na base");
      // The grid reloads once, after every row has been written.
      frm.CarregaTemplates();
    }

    /// <summary>
    /// Deletes the user on the Inner, with the number of templates its board holds: 1 for Light
    /// or a version below 5, else 2.
    /// </summary>
    public bool ExcluirUsuarioPlacaFim(string usuario, bool light, int versaoPlaca)
    {
      byte[] id = IdUsuario(usuario);
      if (id == null)
      {
        frmBiometrico.lstManutencao.Items.Add("Número de usuário inválido: '" + usuario + "'");
        return false;
      }
      // Example: a FIM board at version 5 or later gets 2, while a Light board or a version 4
      // board gets 1.
      byte quantidade = (byte)(light || versaoPlaca < 5 ? 1 : 2);
      // Payload: the 8-byte id followed by the count byte, 9 bytes in all.
      bool excluido = Enviar(Constante.COMANDO_EXCLUIR_USUARIO_BIO, id.Concat(new[] { quantidade }).ToArray());
      Informar(frmBiometrico.lstManutencao, excluido, "Usuário " + usuario + " excluído do Inner", "Erro ao excluir o usuário " + usuario + " do Inner");
      return excluido;
    }

    public void ExcluirSelecionados()
    {
      FrmBIO frm = frmBiometrico;
      if (!Preparar(frm.lstUsuarios.SelectedItems.Count > 0, "Selecione os usuários a excluir"))
      {
        return;
      }
      // Model and version are read once for all selected users, after Preparar has connected.
      bool light = BioLight();
      int versao = CapturaVersaoPlaca();
      // The selected items are copied first so that removing from Items does not change the
      // collection the loop walks. Only users the Inner confirmed deleted leave the list.
      foreach (object item in frm.lstUsuarios.SelectedItems.Cast<object>().ToList())
      {
        if (ExcluirUsuarioPlacaFim(item.ToString(), light, versao))
        {
          frm.lstUsuarios.Items.Remove(item);
        }
      }
    }

    /// <summary>
    /// The user of a dgvTemplates row; null for an empty row.
    /// </summary>
    private static UsuarioBio UsuarioDaLinha(DataGridViewRow linha)
    {
      // Rows with an empty first cell give null, and EnviarTodos skips them.
      if (linha == null || linha.Cells[0].Value == null)
      {
        return null;
      }
      return new UsuarioBio { Usuario = linha.Cells[0].Value.ToString(), TemplateA = linha.Cells[1].Value as string, TemplateB = linha.Cells[2].Value as string };
    }

    public void ExcluirUsuario()
    {
      FrmBIO frm = frmBiometrico;
      UsuarioBio usuario = UsuarioDaLinha(frm.dgvTemplates.CurrentRow);
      if (Preparar(usuario != null, "Selecione um usuário na grade"))
      {
        // Preparar connects first so BioLight and CapturaVersaoPlaca can reach the Inner. If they
        // get no answer, the count sent is 1.
        ExcluirUsuarioPlacaFim(usuario.Usuario, BioLight(), CapturaVersaoPlaca());
      }
    }

    /// <summary>
    /// Sends the user with one template (rdbDigital1) or two (rdbDigital2, when it has two).
    /// </summary>
    private static string EnviarUsuario(UsuarioBio usuario)
    {
      byte[] id = IdUsuario(usuario.Usuario);
      // TemplateA is required; a user with only TemplateB is refused before anything is sent.
      if (id == null || string.IsNullOrEmpty(usuario.TemplateA))
      {
        return "Usuário " + usuario.Usuario + " sem número ou template válido";
      }
      // Two templates go only when rdbDigital2 is checked and the user has a second one; otherwise
      // one goes, even with rdbDigital2 checked.
      bool duas = frmBiometrico.rdbDigital2.Checked && !string.IsNullOrEmpty(usuario.TemplateB);
      // Payload: the 8-byte id, the template count, then 404 bytes per template, so 413 or 817
      // bytes.
      List<byte> dados = new List<byte>(id) { (byte)(duas ? 2 : 1) };
      dados.AddRange(Convert.FromBase64String(usuario.TemplateA));
      if (duas)
      {
        dados.AddRange(Convert.FromBase64String(usuario.TemplateB));
      }
      // Returns the message instead of writing it, so both the list-box jobs and CapturaTemplate's
      // label can show it.
      return Enviar(Constante.COMANDO_INCLUIR_USUARIO_BIO, dados.ToArray())
        ? "Usuário " + usuario.Usuario + " enviado ao Inner com " + (duas ? 2 : 1) + " template(s)"
        : "Erro ao enviar o usuário " + usuario.Usuario + " ao Inner";
    }

    public void EnviarSelecionado()
    {
      FrmBIO frm = frmBiometrico;
      UsuarioBio usuario = UsuarioDaLinha(frm.dgvTemplates.CurrentRow);
      if (Preparar(usuario != null, "Selecione um usuário na grade"))
      {
        frm.lstManutencao.Items.Add(EnviarUsuario(usuario));
      }
    }

    public void EnviarTodos()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstManutencao))
      {
        return;
      }
      // One connection serves all rows. Each row's result is listed separately, and a failure does
      // not stop the rest.
      foreach (DataGridViewRow linha in frm.dgvTemplates.Rows)
      {
        UsuarioBio usuario = UsuarioDaLinha(linha);
        if (usuario != null)
        {
          frm.lstManutencao.Items.Add(EnviarUsuario(usuario));
        }
      }
    }

    public static void EnviarListaUsuariosSemDigitail()
    {
      FrmBIO frm = frmBiometrico;
      if (!Conectar(frm.lstManutencao))
      {
        return;
      }
      List<UsuarioSemDigital> usuarios = new DAOUsuariosBio().ConsultarUsuariosSD();
      // Ids are joined 8 bytes each; numbers that do not parse are left out of the payload.
      byte[] dados = usuarios.Select(u => IdUsuario(u.Usuario)).Where(id => id != null).SelectMany(id => id).ToArray();
      Informar(frm.lstManutencao, Enviar(Constante.COMANDO_ENVIO_LISTA_SEM_DIGITAL, dados), usuarios.Count + " usuário(s) sem digital enviado(s) ao Inner", "Erro ao enviar a lista de usuários sem digital");
    }

    /// <summary>
    /// Enrols txtNumUsuario at the Inner's own reader.
    /// </summary>
    public void AdicionarUsuarioAMemoria()
    {
      FrmBIO frm = frmBiometrico;
      string usuario = frm.txtNumUsuario.Text;
      byte[] id = IdUsuario(usuario);
      if (Preparar(id != null, "Informe o número do usuário"))
      {
        Informar(frm.lstManutencao, Enviar(Constante.COMANDO_CADASTRAR_USUARIO_BIO, id), "Usuário " + usuario + " cadastrado pelo leitor do Inner", "Erro ao cadastrar o usuário " + usuario + ": nenhuma digital lida no Inner");
      }
    }

    /// <summary>
    /// The finger read now at the Inner's reader goes to TemplateLeitor and to Template01 of
    /// txtNumUsuario.
    /// </summary>
    public static void SolicitarTemplateLeitorInner()
    {
      FrmBIO frm = frmBiometrico;
      string usuario = frm.txtNumUsuario.Text.Trim();
      // The number is checked before connecting, so a missing number never reaches the Inner.
      if (!Preparar(IdUsuario(usuario) != null, "Informe o número do usuário"))
      {
        return;
      }
      byte[] template = Receber(Constante.COMANDO_REQUISICAO_BIO, TAMANHO_TEMPLATE);
      if (template == null)
      {
        frm.lstManutencao.Items.Add("Nenhuma digital recebida do leitor do Inner");
        return;
      }
      frm.TemplateLeitor = template;
      // segunda is false, so this always writes Template01, replacing any one already stored and
      // keeping Template02.
      GravarTemplate(usuario, Convert.ToBase64String(template), false);
      frm.lstManutencao.Items.Add("Digital do leitor do Inner gravada para o usuário " + usuario);
    }

    /// <summary>
    /// Writes the template as Template01 of the user, or as Template02 when segunda is set and the
    /// user already has a Template01; reloads the grid.
    /// </summary>
    private static UsuarioBio GravarTemplate(string usuario, string template, bool segunda)
    {
      DAOUsuariosBio dao = new DAOUsuariosBio();
      // Looks the user up in the whole Templates table; a user not found starts with no templates.
      UsuarioBio registro = dao.ConsultarUsuariosBio().Find(u => u.Usuario == usuario) ?? new UsuarioBio { Usuario = usuario };
      // Example: the first capture for 1501 fills TemplateA, a second with segunda fills
      // TemplateB, and any later ones overwrite TemplateB.
      if (segunda && !string.IsNullOrEmpty(registro.TemplateA))
      {
        registro.TemplateB = template;
      }
      else
      {
        registro.TemplateA = template;
      }
      dao.GravarUsuarioBio(registro);
      // The grid reloads after every single save.
      frmBiometrico.CarregaTemplates();
      return registro;
    }

    /// <summary>
    /// Opens the reader selected in cboDispositivos and enables Capturar.
    /// </summary>
    public void AbrirDispositivo()
    {
      FrmBIO frm = frmBiometrico;
      int indice = frm.cboDispositivos.SelectedIndex;
      // Guards against no selection, no device list and an index past the end of the device list.
      if (indice < 0 || frm.m_DeviceInfoEx == null || indice >= frm.m_DeviceInfoEx.Length)
      {
        frm.lblStatusCaptura.Text = "Nenhum dispositivo selecionado";
        return;
      }
      frm.m_OpenedDeviceID = frm.m_DeviceInfoEx[indice].Instance;
      uint retorno = frm.m_NBioAPI.OpenDevice(frm.m_OpenedDeviceID);
      // Capturar is enabled only after a successful open, so from the form a capture always
      // follows an opened device.
      frm.btnCapturar.Enabled = retorno == NBioAPI.Error.NONE;
      frm.lblStatusCaptura.Text = retorno == NBioAPI.Error.NONE ? "Dispositivo aberto: " + frm.cboDispositivos.Text : "Erro ao abrir o dispositivo: " + retorno;
    }

    /// <summary>
    /// Captures a finger for txtCartao; refused below the minimum finger and image qualities,
    /// else saved (Template01, then Template02) and, with chkEnviarInner, sent to the Inner.
    /// </summary>
    public void CapturaTemplate()
    {
      FrmBIO frm = frmBiometrico;
      string cartao = frm.txtCartao.Text.Trim();
      if (IdUsuario(cartao) == null)
      {
        frm.lblStatusCaptura.Text = "Informe o número do cartão";
        return;
      }
      // Holds the last image quality the reader reported. It stays 0 when the callback never runs,
      // which fails any minimum above 0.
      int qualidadeImagem = 0;
      frm.m_WinOption = new NBioAPI.Type.WINDOW_OPTION
      {
        CaptureCallBack = qualidade =>
        {
          qualidadeImagem = qualidade;
          // The value reaches the label through the form's Invoke, which runs the update on the
          // form's thread.
          frm.Invoke(new FrmBIO.AtualizarLblQualidadeImagem(frm.AtualizarLabelQualidadeImagem), qualidade);
        }
      };
      uint retorno = frm.m_NBioAPI.Capture(out frm.m_hNewFIR, 10000, frm.m_WinOption);
      if (retorno != NBioAPI.Error.NONE)
      {
        frm.lblStatusCaptura.Text = "Erro na captura: " + retorno;
        return;
      }
      frm.m_NBioAPI.GetFIRFromHandle(frm.m_hNewFIR, out frm.m_biFIR);
      frm.lblValorQualidadeDigital.Text = frm.m_biFIR.Quality.ToString();
      // The image is shown before the quality check, so refused captures show theirs too.
      if (frm.chkImagem.Checked)
      {
        Image imagem;
        frm.m_NBioAPI.GetFingerImage(frm.m_hNewFIR, out imagem);
        frm.pcbImagemDigital.Image = imagem;
      }
      // Both values must reach their trackbars: a finger quality of 5 against a minimum of 6 is
      // refused even with an image quality of 100.
      if (frm.m_biFIR.Quality < frm.tcbQualidadeDigital.Value || qualidadeImagem < frm.tcbVerify.Value)
      {
        frm.lblStatusCaptura.Text = "Digital recusada: qualidade " + frm.m_biFIR.Quality + " (mínimo " + frm.tcbQualidadeDigital.Value + "), imagem " + qualidadeImagem + " (mínimo " + frm.tcbVerify.Value + ")";
        return;
      }
      UsuarioBio usuario = GravarTemplate(cartao, Convert.ToBase64String(frm.m_biFIR.Data), true);
      // The returned row tells which slot was filled: a TemplateB that is still null means this
      // capture went to Template01.
      string texto = "Template " + (usuario.TemplateB == null ? "01" : "02") + " gravado para o cartão " + cartao;
      if (frm.chkEnviarInner.Checked)
      {
        // Conectar gets no list box here, so a failed connection is reported only in this label.
        texto += "; " + (Conectar() ? EnviarUsuario(usuario) : "Inner " + NumeroInner + " não conectado");
      }
      frm.lblStatusCaptura.Text = texto;
    }

    /// <summary>
    /// Removes the selected entry of lstInnersCadastrados from LstInners.
    /// </summary>
    public static void RemoverInnerLista(FrmBIO form)
    {
      int indice = form.lstInnersCadastrados.SelectedIndex;
      // The index must be valid in both collections. LstInners and lstInnersCadastrados are kept
      // in the same order, so one index removes the matching entry from each.
      if (indice >= 0 && indice < form.LstInners.Count)
      {
        form.LstInners.RemoveAt(indice);
        form.lstInnersCadastrados.Items.RemoveAt(indice);
      }
    }
  }
}
