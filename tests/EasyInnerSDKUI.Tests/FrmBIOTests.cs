/*
 * Exercises FrmBIO end to end by invoking its click handlers and checking the messages, grid rows
 * and controls they leave behind. xUnit's class fixture shares one Programa instance among all the
 * tests, so the form and its SQLite base keep state from test to test. Each test therefore uses
 * its own user numbers, and tests that change shared settings restore them in finally blocks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EasyInnerSDK.DAO;
using EasyInnerSDK.Entity;
using EasyInnerSDK.UI;
using ExemploOnline.Entity;
using Xunit;

namespace EasyInnerSDKUI.Tests
{
    /// <summary>
    /// Each job of FrmBIO through its handler and FrmBIOController, the Inners answering on
    /// loopback; then the branches they rest on.
    /// </summary>
    public class FrmBIOTests : IClassFixture<Programa>
    {
        private readonly Programa p;
        private readonly FrmBIO frm;

        /// <summary>
        /// frm is taken once at construction. After reopening, FormReabertoEOQueGetInstanceDevolve
        /// reads p.Frm instead.
        /// </summary>
        public FrmBIOTests(Programa programa)
        {
            p = programa;
            frm = programa.Frm;
        }

        [Fact]
        public void AoAbrirListaOLeitorEAsDuasGrades()
        {
            // The device combo and both grids are filled when the form opens: 2001 heads the
            // UsuariosSemDigital grid and 9001 has a row in dgvTemplates.
            Assert.Equal(new[] { "Hamster (ID:00)" }, p.Ui(() => frm.cboDispositivos.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            Assert.Equal("2001", p.Ui(() => frm.dgvUsuariosSD[0, 0].Value));
            Assert.NotNull(p.Linha("9001"));
        }

        [Fact]
        public void FormReabertoEOQueGetInstanceDevolve()
        {
            // GetInstance must return the open form and, after reopening, the new one, which has
            // to list the reader again.
            Assert.Same(frm, p.Ui(() => FrmBIO.GetInstance()));
            p.Reabrir();
            Assert.Same(p.Frm, p.Ui(() => FrmBIO.GetInstance()));
            Assert.Equal(new[] { "Hamster (ID:00)" }, p.Ui(() => p.Frm.cboDispositivos.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
        }

        [Fact]
        public void InnerQueNaoVemTerminaEmMensagem()
        {
            p.Inner(9);
            p.Clicar("cmdReceberVersao_Click");
            // Conectar waits its full time for Inner 9 and then writes this text, built from
            // NumeroInner and txtPorta.
            Assert.Equal("Inner 9 não conectado na porta " + p.Porta, p.Ultima(frm.lstInformacoes));
        }

        [Fact]
        public void ConfiguraOInnerEOsAjustesBio()
        {
            p.Inner(1);
            p.Clicar("cmdCfgInner_Click");
            // Both jobs end in Informar with Enviar's result, so these texts mean the Inner
            // accepted each payload.
            Assert.Equal("Inner configurado", p.Ultima(frm.lstInformacoes));
            p.Clicar("btnConfAjustesBio_Click");
            Assert.Equal("Ajustes bio configurados", p.Ultima(frm.lstInformacoes));
        }

        [Fact]
        public void RecebeVersaoEModeloBio()
        {
            p.Inner(1);
            p.Clicar("cmdReceberVersao_Click");
            // ReceberVersaoBIO prints the second byte with two digits, so this Inner answered 5
            // and 10.
            Assert.Equal("Versão bio: 5.10", p.Ultima(frm.lstInformacoes));
            p.Inner(2);
            p.Clicar("cmdReceberModelo_Click");
            // Only a model byte of 1 prints Light. The same Inner later refuses a two-template
            // user in EnviaUmOuDoisTemplatesConformeOBotaoEAPlaca.
            Assert.Equal("Modelo bio: Light", p.Ultima(frm.lstInformacoes));
        }

        [Fact]
        public void UsuarioCadastradoNoLeitorEContadoListadoEGravadoNaBase()
        {
            p.Inner(1);
            p.Usuario("1101");
            p.Clicar("btnAdicionarUsuarioAMemoria_Click");
            Assert.Equal("Usuário 1101 cadastrado pelo leitor do Inner", p.Ultima(frm.lstManutencao));
            p.Clicar("cmdQuantidadeUsrBio_Click");
            // The count shown in lblTotalBIO must match both the listed users and the progress
            // bar, which ReceberUsuariosBIO leaves at the user count.
            int quantidade = int.Parse(p.Ui(() => frm.lblTotalBIO.Text));

            string[] usuarios = p.UsuariosNoInner(1);
            Assert.Contains("1101", usuarios);
            Assert.Equal(quantidade, usuarios.Length);
            Assert.Equal(quantidade, p.Ui(() => frm.prbTempoRest.Value));

            p.Clicar("btnReceberTemplateDeUsuarios_Click");
            DataGridViewRow linha = p.Linha("1101");
            // GravarBase stores each template as the Base64 of exactly 404 bytes. The second cell
            // is null because TextoTemplate gave null for the second block.
            Assert.Equal(404, Convert.FromBase64String((string)linha.Cells[1].Value).Length);
            Assert.Null(linha.Cells[2].Value);
        }

        [Fact]
        public void LinhasEnviadasAparecemNoOutroInnerEApagarCartaoAsRemove()
        {
            p.GravarNaBase("1201", 1);
            p.GravarNaBase("1202", 1);
            p.Inner(2);
            // EnviarTodos sends every grid row, so Contains is used: rows written by other tests
            // are sent too.
            p.Clicar("btnEnviarTodos_Click");
            Assert.Contains("Usuário 1202 enviado ao Inner com 1 template(s)", p.Ui(() => frm.lstManutencao.Items.Cast<object>().ToArray()));
            Assert.Contains("1201", p.UsuariosNoInner(2));

            p.Linha("1201");
            // ExcluirUsuario acts on dgvTemplates.CurrentRow, so 1201 must be the current row when
            // the button is clicked, and 1202 must stay on the Inner.
            p.Clicar("btnApagarCartao_Click");
            Assert.Equal("Usuário 1201 excluído do Inner", p.Ultima(frm.lstManutencao));
            Assert.DoesNotContain("1201", p.UsuariosNoInner(2));
            Assert.Contains("1202", p.UsuariosNoInner(2));
        }

        [Fact]
        public void ExcluirSelecionadosTiraOsUsuariosDoInnerEDaLista()
        {
            p.Inner(1);
            p.Usuario("1301");
            p.Clicar("btnAdicionarUsuarioAMemoria_Click");
            p.UsuariosNoInner(1);
            // ExcluirSelecionados works only on the items selected in lstUsuarios, so 1301 has to
            // be listed and selected; it must then leave both the list and the Inner.
            p.Ui(() => frm.lstUsuarios.SelectedItem = "1301");
            p.Clicar("btnExcluir_Click");
            Assert.Equal("Usuário 1301 excluído do Inner", p.Ultima(frm.lstManutencao));
            Assert.DoesNotContain("1301", p.Ui(() => frm.lstUsuarios.Items.Cast<object>().ToArray()));
            Assert.DoesNotContain("1301", p.UsuariosNoInner(1));
        }

        [Fact]
        public void EnviaAListaDeUsuariosSemDigital()
        {
            p.Inner(1);
            p.Clicar("btnEnviarListaSemDigital_Click");
            // The count comes from every row of UsuariosSemDigital, so the base holds exactly one
            // such user at this point.
            Assert.Equal("1 usuário(s) sem digital enviado(s) ao Inner", p.Ultima(frm.lstManutencao));
        }

        [Fact]
        public void DigitalDoLeitorDoInnerVaiParaTemplateLeitorEParaABase()
        {
            p.Inner(1);
            p.Usuario("1401");
            p.Clicar("btnSolicitarDigital_Click");
            Assert.Equal("Digital do leitor do Inner gravada para o usuário 1401", p.Ultima(frm.lstManutencao));
            // SolicitarTemplateLeitorInner keeps the raw bytes in TemplateLeitor and their Base64
            // in Template01, so the two must agree.
            Assert.Equal(Convert.ToBase64String(frm.TemplateLeitor), p.Linha("1401").Cells[1].Value);
        }

        [Fact]
        public void CapturaDoHamsterGravaTemplate01DepoisTemplate02EEnviaAoInner()
        {
            p.Inner(1);
            // Opening the device is what enables btnCapturar, which the capture needs.
            p.Ui(() => frm.cboDispositivos.SelectedIndex = 0);
            p.Clicar("btnIniciar_Click");
            Assert.True(p.Ui(() => frm.btnCapturar.Enabled));
            p.Ui(() => { frm.txtCartao.Text = "1501"; frm.chkImagem.Checked = true; });
            p.Clicar("btnCapturar_Click");
            // The first capture for a new card fills Template01. The labels show 100 and 5, both
            // at or above the trackbar minimums.
            Assert.Equal("Template 01 gravado para o cartão 1501", p.Ui(() => frm.lblStatusCaptura.Text));
            Assert.Equal("100", p.Ui(() => frm.lblValorQualidadeImagem.Text));
            Assert.Equal("5", p.Ui(() => frm.lblValorQualidadeDigital.Text));
            Assert.NotNull(p.Ui(() => frm.pcbImagemDigital.Image));

            p.Ui(() => frm.chkEnviarInner.Checked = true);
            // The second capture fills Template02 and, with chkEnviarInner on, sends both
            // templates because rdbDigital2 is checked. The box is cleared again so later tests do
            // not send.
            p.Clicar("btnCapturar_Click");
            p.Ui(() => frm.chkEnviarInner.Checked = false);
            Assert.Equal("Template 02 gravado para o cartão 1501; Usuário 1501 enviado ao Inner com 2 template(s)", p.Ui(() => frm.lblStatusCaptura.Text));
            Assert.NotNull(p.Linha("1501").Cells[2].Value);
        }

        [Fact]
        public void CapturaSemLeitorSemCartaoOuComPoucoContrasteERecusada()
        {
            // NBIO_DEDO is changed only for this step and restored in finally, so the following
            // steps and tests see its usual value.
            Environment.SetEnvironmentVariable("NBIO_DEDO", p.Dedo + ".ausente");
            try
            {
                // With the combo emptied, SelectedIndex is -1, so AbrirDispositivo refuses before
                // opening anything.
                p.Ui(() => frm.cboDispositivos.Items.Clear());
                p.Clicar("btnIniciar_Click");
                Assert.Equal("Nenhum dispositivo selecionado", p.Ui(() => frm.lblStatusCaptura.Text));
            }
            finally
            {
                Environment.SetEnvironmentVariable("NBIO_DEDO", p.Dedo);
            }
            p.Clicar("btnIniciar_Click");
            p.Ui(() => frm.cboDispositivos.SelectedIndex = 0);
            p.Clicar("btnIniciar_Click");
            p.Ui(() => frm.txtCartao.Text = "");
            // An empty card text fails IdUsuario, so the capture stops before touching the reader.
            p.Clicar("btnCapturar_Click");
            Assert.Equal("Informe o número do cartão", p.Ui(() => frm.lblStatusCaptura.Text));

            p.Ui(() => frm.txtCartao.Text = "1601");
            // GravarDedo(false) is undone in finally. The capture is refused on quality, and since
            // CapturaTemplate returns before GravarTemplate, no row for 1601 may exist.
            p.GravarDedo(false);
            try
            {
                p.Clicar("btnCapturar_Click");
            }
            finally
            {
                p.GravarDedo(true);
            }
            Assert.StartsWith("Digital recusada", p.Ui(() => frm.lblStatusCaptura.Text));
            Assert.Null(p.Linha("1601"));
        }

        [Fact]
        public void RemoverInnerListaTiraOSelecionado()
        {
            p.Ui(() =>
            {
                // Both collections are filled together so that index 0 names the same Inner in
                // each.
                frm.LstInners.Add(new Inner());
                frm.lstInnersCadastrados.Items.Add("Inner 1");
                frm.lstInnersCadastrados.SelectedIndex = 0;
            });
            p.Clicar("btnRemoverInnerLista_Click");
            Assert.Empty(frm.LstInners);
            Assert.Equal(0, p.Ui(() => frm.lstInnersCadastrados.Items.Count));
        }

        [Fact]
        public void SemNumeroDeUsuarioOuLinhaSelecionadaHaMensagem()
        {
            // An empty number fails IdUsuario, so Preparar reports it without connecting.
            p.Usuario("");
            p.Clicar("btnAdicionarUsuarioAMemoria_Click");
            Assert.Equal("Informe o número do usuário", p.Ultima(frm.lstManutencao));
            // The last grid row has no user in its first cell, so UsuarioDaLinha gives null and
            // the send is refused.
            p.Ui(() => frm.dgvTemplates.CurrentCell = frm.dgvTemplates.Rows[frm.dgvTemplates.Rows.Count - 1].Cells[0]);
            p.Clicar("btnEnviarSel_Click");
            Assert.Equal("Selecione um usuário na grade", p.Ultima(frm.lstManutencao));
        }

        [Fact]
        public void CadastroSemDedoNoInnerERecusado()
        {
            p.Inner(2);
            p.Usuario("1701");
            p.Clicar("btnAdicionarUsuarioAMemoria_Click");
            // AdicionarUsuarioAMemoria writes this text whenever Enviar fails, here on Inner 2.
            Assert.Equal("Erro ao cadastrar o usuário 1701: nenhuma digital lida no Inner", p.Ultima(frm.lstManutencao));
        }

        [Fact]
        public void EnviaUmOuDoisTemplatesConformeOBotaoEAPlaca()
        {
            p.GravarNaBase("1801", 2);
            p.Inner(1);
            p.Linha("1801");
            // rdbDigital2 is checked and 1801 has two templates, so EnviarUsuario sends both.
            p.Clicar("btnEnviarSel_Click");
            Assert.Equal("Usuário 1801 enviado ao Inner com 2 template(s)", p.Ultima(frm.lstManutencao));
            p.Inner(2);
            p.Clicar("btnEnviarSel_Click");
            // The same two-template payload fails on Inner 2. With rdbDigital1 checked only
            // Template01 goes and succeeds, and rdbDigital2 is set back in finally.
            Assert.Equal("Erro ao enviar o usuário 1801 ao Inner", p.Ultima(frm.lstManutencao));
            p.Ui(() => frm.rdbDigital1.Checked = true);
            try
            {
                p.Clicar("btnEnviarSel_Click");
            }
            finally
            {
                p.Ui(() => frm.rdbDigital2.Checked = true);
            }
            Assert.Equal("Usuário 1801 enviado ao Inner com 1 template(s)", p.Ultima(frm.lstManutencao));
        }

        [Fact]
        public void PlacaAbaixoDaVersao5ExcluiComUmTemplate()
        {
            p.GravarNaBase("1901", 1);
            p.Inner(3);
            p.Linha("1901");
            // For a board below version 5, ExcluirUsuarioPlacaFim sends a count of 1 with the id,
            // and the delete must still report success.
            p.Clicar("btnEnviarSel_Click");
            p.Clicar("btnApagarCartao_Click");
            Assert.Equal("Usuário 1901 excluído do Inner", p.Ultima(frm.lstManutencao));
        }
    }
}
