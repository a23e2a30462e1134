/*
 * Appends packets to a per-device text file, one line each: a header with the time, device number,
 * type and length, then the packet bytes in hex. Gravar builds the header and calls the writer
 * directly. A mutex serializes the writers so that lines from concurrent calls do not interleave.
 */
using System;
using System.IO;
using Brimeno.Inner.Interface;
using System.Threading;

namespace Brimeno.Inner.Comunicacao {
    public class ObservarLog : IObservarLog {
        public event EventHandler<Log> OnLog;

        private Mutex mutex = new Mutex(false);

        private string nome;
        public string Nome {
            get { return nome; }
            set { nome = value; }
        }

        public ObservarLog() {
            OnLog += new EventHandler<Log>(observer_Log);
        }
        public void Gravar(byte[] pacote, string tipo, int numeroInner, DateTime data) {
            // Header layout is time with milliseconds|device|type|byte count, so a 3-byte packet
            // gives a header ending in |3.
            string cabecalho = data.ToString("dd/MM/yyyy HH:mm:ss fff") + "|" + numeroInner + "|" + tipo + "|" + pacote.Length;
            observer_Log(this, new Log(cabecalho, numeroInner, pacote));
        }


        private void observer_Log(object sender, Log e) {
            // Device numbers of 0 or below are not logged.
            if (e.NumeroInner > 0) {
                mutex.WaitOne();
                StreamWriter writer = null;
                try {
                    writer = new StreamWriter(Equipamento.getInstanceConfiguracao().LocalLog + "\\\\" + "Log_Inner_" + e.NumeroInner + ".txt", true);
                    // BitConverter.ToString writes the bytes as dash-separated hex, for example
                    // 01-AB-FF.
                    writer.WriteLine(e.Conteudo + "|" + BitConverter.ToString(e.Pacote));
                }
                catch (IOException) {
                }
                catch (Exception ex) {
                    // I/O failures are dropped silently; every other error goes to the error log.
                    Utils.GravarErros(ex);
                }
                finally {
                    if (writer != null) {
                        writer.Close();
                    }
                    // Released in finally so a failed write cannot leave later writers blocked on
                    // the mutex.
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
