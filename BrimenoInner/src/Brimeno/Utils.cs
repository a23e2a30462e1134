/*
 * Static helpers for the rest of the library: digit filtering and lenient integer parsing, which
 * Configuracoes uses to read registry values; a map from punch type codes to their handlers; error
 * logging that depends on the shared configuration; and replacing a null packet with an empty one
 * before sending. The class holds no state, so these helpers can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Brimeno.Inner.Comunicacao;
using Brimeno.Inner.Bilhetes;
using Brimeno.Inner.Constantes;

namespace Brimeno
{
    public class Utils
    {
        /// <summary>
        /// Keeps only the ASCII digits 0-9, so "a1-2b" becomes "12"; null becomes "".
        /// </summary>
        public static String Sonumeros(String texto)
        {
            string texto_aux = "";

            if (texto == null)
            {
                return "";
            }
            for (int i = 0; i < texto.Length; i++)
            {
                String texto2 = texto.Substring(i, 1);
                // Each one-character substring is compared with the strings "0" through "9", so
                // only ASCII digits are kept and other characters, signs included, are dropped.
                for (int n = 0; n <= 9; n++)
                {
                    if (texto2 == n.ToString())
                    {
                        texto_aux += texto2;
                    }
                }
            }
            return texto_aux;
        }

        /// <summary>
        /// Only a leading '-' makes the result negative, so "-1-2" gives -12; empty input, no
        /// digits, or overflow past Int32 all give 0.
        /// </summary>
        public static int RetornaNumero(String valor)
        {
            try
            {
                string sinal = "";

                if ((valor ?? "").Equals(""))
                {
                    return 0;
                }
                else
                {
                    // The sign is read from the raw input before Sonumeros runs, because Sonumeros
                    // removes the '-'.
                    if (valor.Substring(0, 1).Equals("-"))
                    {
                        sinal = "-";
                    }
                    valor = Sonumeros(valor);
                    if (valor.Equals(""))
                    {
                        return 0;
                    }
                    else
                    {
                        // For example, "-2147483648" parses, but "2147483648" makes
                        // Convert.ToInt32 throw OverflowException, and the catch turns that into
                        // 0.
                        return Convert.ToInt32(sinal + valor);
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Maps punch type codes to handlers; codes 10 and 11 share the online handler.
        /// </summary>
        public static IDictionary<int, BilhetesAbstract> DicionarioTipoBilhete()
        {
            // A new dictionary is built on every call, so a caller that changes it does not affect
            // other callers.
            IDictionary<int, BilhetesAbstract> dicionarioTipoBilhete = new Dictionary<int, BilhetesAbstract>();

            dicionarioTipoBilhete.Add(Constante.BILHETE_OFFLINE_PADRAO_LIVRE, BilheteOfflinePadraoLivre.getInstance());
            dicionarioTipoBilhete.Add(Constante.BILHETE_OFFLINE_PADRAO_BRIMENO, BilheteOfflinePadraoBrimeno.getInstance());
            dicionarioTipoBilhete.Add(Constante.BILHETE_ONLINE_PADRAO_LIVRE, BilheteOnline.getInstance());
            dicionarioTipoBilhete.Add(Constante.BILHETE_ONLINE_PADRAO_BRIMENO, BilheteOnline.getInstance());

            return dicionarioTipoBilhete;
        }


        /// <summary>
        /// Writes nothing unless LogErro is on in the registry. IO errors while writing are ignored
        /// so logging never throws.
        /// </summary>
        public static void GravarErros(Exception excecao)
        {
            if (Equipamento.getInstanceConfiguracao().IsGravarLogErro)
            {
                StreamWriter arquivoLogErros = null;
                try
                {
                    // Creates C:\temp, then writes to C:\Temp; this works because Windows paths are
                    // not case sensitive.
                    if (!System.IO.Directory.Exists(@"C:\temp"))
                    {
                        System.IO.Directory.CreateDirectory(@"C:\temp");
                    }
                    arquivoLogErros = new StreamWriter(@"C:\Temp\logErros.txt", true);
                    // PadRight(18) pads " - Erro: " (9 characters) with 9 spaces; " - Caminho do
                    // Erro: " is already 20 characters, so it is left as it is.
                    arquivoLogErros.WriteLine("Log " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro: ".PadRight(18, ' ') + excecao.Message.ToString());
                    // If StackTrace is null, this line throws. The catch ignores the error, and
                    // finally closes the writer, so the lines already written are kept.
                    arquivoLogErros.WriteLine("Log " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Caminho do Erro: ".PadRight(18, ' ') + excecao.StackTrace.ToString());
                    arquivoLogErros.WriteLine("-------------------------------------------------------------");
                    arquivoLogErros.Close();
                    // The writer is set to null after Close so that finally closes it only when an
                    // exception left it open.
                    arquivoLogErros = null;
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (arquivoLogErros != null)
                    {
                        arquivoLogErros.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same array when it is not null, and a new empty array otherwise, so callers
        /// can read Length without checking for null.
        /// </summary>
        public static byte[] VerificaPacote(byte[] pacote)
        {
            if (pacote == null)
            {
                pacote = new byte[0];
            }
            return pacote;
        }

    }
}
