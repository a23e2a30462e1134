/*
 * Event carrying a text message together with the terminal number and the packet bytes it
 * concerns; the text can be replaced through Conteudo.
 */
namespace Brimeno.Inner.Interface
{
    public class Log : Evento
    {
        string conteudo;
        
        public Log(string log, int numeroInner, byte[] pacote)
        {
            this.conteudo = log;
            this.NumeroInner = numeroInner;
            this.Pacote = pacote;      
        }

        public string Conteudo
        {
            get { return conteudo; }
            set { conteudo = value; }
        }
    }
}
