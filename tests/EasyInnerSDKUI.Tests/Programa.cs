/*
 * Boots the whole biometric desktop program against three simulated Inner terminals for UI tests.
 * The constructor resets the SQLite base with one user who has a template and one without a
 * finger, writes a finger image exported as NBIO_DEDO, and starts the simulators on one shared
 * free port. It then runs Program.Main on its own STA thread and waits for FrmBIO to exist. Every
 * later action on the form goes through Ui, which marshals onto that thread with Invoke. Clicar
 * calls private click handlers by reflection, and Reabrir swaps in a fresh form under the same MDI
 * parent.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EasyInnerSDK.DAO;
using EasyInnerSDK.Entity;
using EasyInnerSDK.UI;
using InnerSimulado;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyInnerSDKUI.Tests
{
    /// <summary>
    /// The program started by its own Program.Main on a UI thread, over a fresh base, with three
    /// Inner stand-ins on loopback: 1 FIM 5.10 with a finger, 2 Light without finger, 3 FIM 4.10
    /// with a finger.
    /// </summary>
    public sealed class Programa
    {
        public readonly int Porta;
        public readonly string Dedo = Path.Combine(Path.GetTempPath(), "dedo_teste.png");
        public FrmBIO Frm { get; private set; }

        public Programa()
        {
            // Deleting the database file first makes each run start from an empty base.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EasyInnerBio.db"));
            DAOUsuariosBio dao = new DAOUsuariosBio();
            // The template, 404 zero bytes, goes in as Base64 text.
            dao.GravarUsuarioBio(new UsuarioBio { Usuario = "9001", TemplateA = Convert.ToBase64String(new byte[404]) });
            using (SqliteConnection conexao = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EasyInnerBio.db")))
            {
                conexao.Open();
                // UsuariosSemDigital is filled by plain SQL on the same file.
                new SqliteCommand("INSERT INTO UsuariosSemDigital (Usuario) VALUES ('2001')", conexao).ExecuteNonQuery();
            }
            GravarDedo(true);
            Environment.SetEnvironmentVariable("NBIO_DEDO", Dedo);

            // txtPorta takes 1 to 9999.
            Porta = Enumerable.Range(7000, 2999).First(Livre);
            foreach (string opcoes in new[] { "--numero 1 --dedo " + Dedo, "--numero 2 --modelo light", "--numero 3 --versao 4.10 --dedo " + Dedo })
            {
                // All three simulators share the port and differ by number, model, version and
                // finger.
                Simulador simulador = new Simulador(("--porta " + Porta + " " + opcoes).Split(' '));
                // Background threads end with the test process.
                new Thread(simulador.Executar) { IsBackground = true }.Start();
            }

            Thread ui = new Thread(() => Program.Main()) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment on its UI thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Invoke needs a created window handle, so wait for it before any Ui call.
            Esperar(() => FrmBIOController.frmBiometrico != null && FrmBIOController.frmBiometrico.IsHandleCreated);
            Frm = FrmBIOController.frmBiometrico;
            Ui(() => Frm.txtPorta.Value = Porta);
        }

        private static bool Livre(int porta)
        {
            try
            {
                // Binding on every interface finds ports in use on any of them.
                TcpListener ouvinte = new TcpListener(IPAddress.Any, porta);
                ouvinte.Start();
                ouvinte.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>The finger image: stripes of full contrast, or one flat grey.</summary>
        public void GravarDedo(bool contraste)
        {
            using (Bitmap imagem = new Bitmap(60, 60))
            {
                for (int y = 0; y < 60; y++)
                    for (int x = 0; x < 60; x++)
                        imagem.SetPixel(x, y, !contraste ? Color.Gray : (y / 4 % 2 == 0 ? Color.Black : Color.White));
                imagem.Save(Dedo, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public static void Esperar(Func<bool> condicao)
        {
            Stopwatch relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                // Waits up to 20 s, polling every 50 ms; the assert fails the test on timeout.
                Assert.True(relogio.ElapsedMilliseconds < 20000, "condição não atingida a tempo");
                Thread.Sleep(50);
            }
        }

        /// <summary>Closes the form and opens a new one in the same MDI parent, as the start does.</summary>
        public void Reabrir()
        {
            Form pai = Ui(() => Frm.MdiParent);
            Ui(() => Frm.Close());
            // The new form is built on the parent's thread, so its handle belongs to the UI thread
            // that Ui later invokes on.
            Frm = (FrmBIO)pai.Invoke(new Func<FrmBIO>(() => new FrmBIO(pai)));
            // A new form starts with its own port value, so set it again.
            Ui(() => Frm.txtPorta.Value = Porta);
        }

        public T Ui<T>(Func<T> funcao)
        {
            // Invoke blocks until the delegate has run on the form's thread and returns its result
            // as object.
            return (T)Frm.Invoke(funcao);
        }

        public void Ui(Action acao)
        {
            Frm.Invoke(acao);
        }

        /// <summary>Runs the form's handler of a button, as its click does.</summary>
        public void Clicar(string manipulador)
        {
            MethodInfo metodo = typeof(FrmBIO).GetMethod(manipulador, BindingFlags.NonPublic | BindingFlags.Instance);
            // The handler gets a null sender and empty arguments, and it runs to the end before
            // Clicar returns.
            Ui(() => metodo.Invoke(Frm, new object[] { null, EventArgs.Empty }));
        }

        public string Ultima(ListBox lista)
        {
            // Throws when the list is empty.
            return Ui(() => lista.Items[lista.Items.Count - 1].ToString());
        }

        public void Inner(int numero)
        {
            Ui(() => Frm.txtNumInner.Value = numero);
        }

        public void Usuario(string usuario)
        {
            Ui(() => Frm.txtNumUsuario.Text = usuario);
        }

        public string[] UsuariosNoInner(int numero)
        {
            Inner(numero);
            Clicar("cmdReceberUsuariosBIO_Click");
            // Read after the click, since Clicar waits for the handler to finish.
            return Ui(() => Frm.lstUsuarios.Items.Cast<object>().Select(i => i.ToString()).ToArray());
        }

        /// <summary>The dgvTemplates row of the user, made current; null when it is not there.</summary>
        public DataGridViewRow Linha(string usuario)
        {
            return Ui(() =>
            {
                DataGridViewRow linha = Frm.dgvTemplates.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.Cells[0].Value as string) == usuario);
                if (linha != null)
                    Frm.dgvTemplates.CurrentCell = linha.Cells[0];
                return linha;
            });
        }

        public void GravarNaBase(string usuario, int templates)
        {
            // Bytes 1, 2 … 255, then 0 again, since (byte)256 wraps.
            byte[] template = Enumerable.Range(0, 404).Select(i => (byte)(i + 1)).ToArray();
            // With 2 templates, TemplateB is the same bytes reversed; otherwise it is null.
            new DAOUsuariosBio().GravarUsuarioBio(new UsuarioBio { Usuario = usuario, TemplateA = Convert.ToBase64String(template), TemplateB = templates == 2 ? Convert.ToBase64String(Enumerable.Reverse(template).ToArray()) : null });
            // Reload the grid so the new row shows.
            Ui(() => Frm.CarregaTemplates());
        }
    }
}
