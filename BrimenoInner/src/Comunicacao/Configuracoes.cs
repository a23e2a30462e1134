/*
 * Loads communication and logging settings from the local-machine registry into fields exposed
 * through properties. Ler must run before the values mean anything: it opens the key, parses each
 * value with a floor or a default, and closes the key. When the key is missing or cannot be
 * opened, only the connection flag, the timeout count and the try count get defaults. LocalLog
 * falls back at read time to a temp folder that VerificaDiretorioTemp creates on demand.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace Brimeno.Inner.Comunicacao
{
    /// <summary>
    /// Settings read from HKLM\Software\Brimeno\Inner\1.0; nothing is written back.
    /// </summary>
    public class Configuracoes
    {
        /// <summary>
        /// Filled from AutoOnline by Ler; false when the value is absent or is not a boolean.
        /// </summary>
        private bool verificaDadosAoConectar;

        private const string KEY_NAME = "Software\\Brimeno\\Inner\\1.0";
        private const string VALUE_AUTOONLINE = "AutoOnline";
        private const string VALUE_TIMEOUTCOUNT = "TimeoutCount";
        private const string VALUE_TRYCOUNT = "TryCount";
        private const string VALUE_TIMEOUTPING = "TimeoutPing";
        private const string VALUE_LOG = "GravarLog";
        private const string VALUE_LOCAL_LOG = "LocalLog";
        private const string VALUE_LOG_ERRO = "LogErro";

        private int timeoutCount;
        private int tryCount;
        private bool isGravarLog;
        private bool isGravarLogErro;
        private string localLog;


        public int TimeoutCount
        {
            get { return timeoutCount; }
            set { timeoutCount = value; }
        }

        public int TryCount
        {
            get { return tryCount; }
            set { tryCount = value; }
        }

        public bool IsGravarLog
        {
            get { return isGravarLog; }
            set { isGravarLog = value; }
        }
        public bool IsGravarLogErro
        {
            get { return isGravarLogErro; }
            set { isGravarLogErro = value; }
        }

        public string LocalLog
        {
            get
            {
                // Null or empty falls back to the temp folder, which is created on disk if
                // missing, so reading this property can touch the file system.
                return localLog == null || localLog == "" ? VerificaDiretorioTemp() : localLog;
            }
            set
            {
                localLog = value;
            }
        }

        public void Ler()
        {
            // Stays null if opening the key throws; the error is logged and the else branch then
            // applies defaults.
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(KEY_NAME);
            }
            catch (Exception e)
            {
                Utils.GravarErros(e);
            }
            if (key != null)
            {
                if (key.GetValue(VALUE_AUTOONLINE) != null)
                {
                    // bool.TryParse writes false when the text is not a boolean, so a bad value
                    // reads as off.
                    bool.TryParse(key.GetValue(VALUE_AUTOONLINE).ToString(), out verificaDadosAoConectar);
                }
                else
                {
                    verificaDadosAoConectar = false;
                }                
                // Floor of 4: an absent value or any number up to 3 becomes 4, so 2 gives 4 and 10
                // stays 10.
                timeoutCount = key.GetValue(VALUE_TIMEOUTCOUNT) == null || Utils.RetornaNumero(key.GetValue(VALUE_TIMEOUTCOUNT).ToString()) <= 3 ? 4 : Utils.RetornaNumero(key.GetValue(VALUE_TIMEOUTCOUNT).ToString());
                // Same rule with a floor of 200: absent or up to 200 gives 200, while 350 stays
                // 350.
                tryCount = key.GetValue(VALUE_TRYCOUNT) == null || Utils.RetornaNumero(key.GetValue(VALUE_TRYCOUNT).ToString()) <= 200 ? 200 : Utils.RetornaNumero(key.GetValue(VALUE_TRYCOUNT).ToString());
                if (key.GetValue(VALUE_LOG) != null)
                {
                    bool.TryParse(key.GetValue(VALUE_LOG).ToString(), out isGravarLog);
                }
                else
                {
                    isGravarLog = false;
                }
                // Absent or empty gives C:\Temp, so with the key present the getter's fallback
                // applies only if LocalLog is later set to empty.
                localLog = key.GetValue(VALUE_LOCAL_LOG) == null || key.GetValue(VALUE_LOCAL_LOG).ToString() == "" ? @"C:\Temp" : key.GetValue(VALUE_LOCAL_LOG).ToString();
                if (key.GetValue(VALUE_LOG_ERRO) != null)
                {
                    bool.TryParse(key.GetValue(VALUE_LOG_ERRO).ToString(), out isGravarLogErro);
                }
                else
                {
                    isGravarLogErro = false;
                }
                key.Close();
            }
            else
            {
                // Without the key the three log fields keep their current values, which are false,
                // false and null on a fresh instance.
                verificaDadosAoConectar = false;
                timeoutCount = 4;
                tryCount = 200;
            }
        }

        /// <summary>
        /// Uses drive C: or, if it does not exist, the first two characters of the running
        /// assembly's folder, such as D: for a folder on drive D. It then ensures a temp folder
        /// exists on that drive and returns its path, for example C:\temp\.
        /// </summary>
        private string VerificaDiretorioTemp()
        {
            string localRaiz = "C:";
            if (!Directory.Exists(localRaiz))
            {
                localRaiz = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Substring(0, 2);
            }
            if (!Directory.Exists(localRaiz + "\\temp\\"))
            {
                Directory.CreateDirectory(localRaiz + "\\temp\\");
            }
            return localRaiz + "\\temp\\"; 
        }
    }
}
