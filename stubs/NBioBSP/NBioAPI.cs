// Stand-in for the USB fingerprint reader's SDK, not the vendor's library: only the members the
// program calls. There is one device, "Hamster", while the environment variable NBIO_DEDO names an
// existing image file, and none otherwise. Each capture reads that image: the template is 404
// bytes sampled from its grey levels, the image quality (0-100) and the finger quality (1-5) come
// from its contrast, and the capture fails when the file is gone.
using System;
using System.Drawing;
using System.IO;

namespace NITGEN.SDK.NBioBSP
{
    public class NBioAPI
    {
        private const string VARIAVEL_DEDO = "NBIO_DEDO";
        private const int TAMANHO_TEMPLATE = 404;
        private bool dispositivoAberto;

        public static class Error
        {
            public const uint NONE = 0;
            public const uint DEVICE_NOT_FOUND = 1;
            public const uint DEVICE_NOT_OPENED = 2;
            public const uint CAPTURE_FAILED = 3;
        }

        public delegate void CAPTURE_CALLBACK(int imageQuality);

        public static class Type
        {
            /// <summary>Handle of one capture.</summary>
            public class HFIR
            {
                internal Bitmap Imagem;
                internal byte[] Cinzas;
                internal int QualidadeImagem;
            }

            public class FIR
            {
                public byte[] Data;
                public int Quality;
            }

            public class FIR_TEXTENCODE
            {
            }

            public struct DEVICE_INFO_EX
            {
                public string Name;
                public short Instance;
            }

            public class WINDOW_OPTION
            {
                /// <summary>Called with the image quality of each capture.</summary>
                public CAPTURE_CALLBACK CaptureCallBack;
            }

            public struct VERSION
            {
                public uint Major;
                public uint Minor;
            }
        }

        public uint GetVersion(out Type.VERSION version)
        {
            // The version is fixed at 1.0 in this stub, whereas the NBioBSP library reports the
            // version of the module installed.
            version = new Type.VERSION { Major = 1, Minor = 0 };
            return Error.NONE;
        }

        public uint EnumerateDevice(out uint count, out short[] instance, out Type.DEVICE_INFO_EX[] deviceInfoEx)
        {
            bool presente = File.Exists(Environment.GetEnvironmentVariable(VARIAVEL_DEDO) ?? "");
            count = presente ? 1u : 0u;
            instance = presente ? new short[] { 0 } : new short[0];
            deviceInfoEx = presente ? new[] { new Type.DEVICE_INFO_EX { Name = "Hamster", Instance = 0 } } : new Type.DEVICE_INFO_EX[0];
            return Error.NONE;
        }

        public uint OpenDevice(short instance)
        {
            uint count;
            short[] instancias;
            Type.DEVICE_INFO_EX[] dispositivos;
            EnumerateDevice(out count, out instancias, out dispositivos);
            dispositivoAberto = Array.IndexOf(instancias, instance) >= 0;
            return dispositivoAberto ? Error.NONE : Error.DEVICE_NOT_FOUND;
        }

        /// <summary>
        /// The timeout argument is ignored here and the capture returns at once from the image
        /// file. The NBioBSP library instead waits up to that timeout for a finger on the reader.
        /// </summary>
        public uint Capture(out Type.HFIR capturedFIR, int timeout, Type.WINDOW_OPTION windowOption)
        {
            capturedFIR = null;
            if (!dispositivoAberto)
                return Error.DEVICE_NOT_OPENED;
            string arquivo = Environment.GetEnvironmentVariable(VARIAVEL_DEDO);
            if (!File.Exists(arquivo ?? ""))
                return Error.CAPTURE_FAILED;
            Bitmap imagem;
            try
            {
                using (Bitmap lida = new Bitmap(arquivo))
                    imagem = new Bitmap(lida);
            }
            catch (ArgumentException)
            {
                return Error.CAPTURE_FAILED;
            }
            byte[] cinzas = new byte[imagem.Width * imagem.Height];
            double soma = 0, somaQuadrados = 0;
            for (int y = 0; y < imagem.Height; y++)
                for (int x = 0; x < imagem.Width; x++)
                {
                    Color cor = imagem.GetPixel(x, y);
                    byte cinza = (byte)((cor.R * 299 + cor.G * 587 + cor.B * 114) / 1000);
                    cinzas[y * imagem.Width + x] = cinza;
                    soma += cinza;
                    somaQuadrados += cinza * cinza;
                }
            double media = soma / cinzas.Length;
            double desvio = Math.Sqrt(Math.Max(0, somaQuadrados / cinzas.Length - media * media));
            // A standard deviation of 64 grey levels or more is full contrast.
            capturedFIR = new Type.HFIR { Imagem = imagem, Cinzas = cinzas, QualidadeImagem = (int)Math.Min(100, desvio * 100 / 64) };
            if (windowOption != null && windowOption.CaptureCallBack != null)
                windowOption.CaptureCallBack(capturedFIR.QualidadeImagem);
            return Error.NONE;
        }

        public uint GetFIRFromHandle(Type.HFIR hFIR, out Type.FIR fir)
        {
            byte[] template = new byte[TAMANHO_TEMPLATE];
            for (int i = 0; i < TAMANHO_TEMPLATE; i++)
                template[i] = hFIR.Cinzas[(long)i * hFIR.Cinzas.Length / TAMANHO_TEMPLATE];
            fir = new Type.FIR { Data = template, Quality = 1 + hFIR.QualidadeImagem * 4 / 100 };
            return Error.NONE;
        }

        public uint GetFingerImage(Type.HFIR hFIR, out Image image)
        {
            image = hFIR.Imagem;
            return Error.NONE;
        }
    }
}
