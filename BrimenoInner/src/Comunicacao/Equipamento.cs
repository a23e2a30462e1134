/*
 * Holds process-wide shared state as lazily created statics: the table of connected Inners keyed
 * by device number, the single InnerInterface that raises events, the configuration and a list of
 * numbers. Each getter creates its object on the first call and then returns that same instance,
 * so all callers share and change one dictionary and one list.
 */
using System.Collections.Generic;
using Brimeno.Inner.Interface;

namespace Brimeno.Inner.Comunicacao
{
    public class Equipamento
    {
        private static IDictionary<int, InnerClientConexao> item = null;
        private static InnerInterface disparadorDeEventos;
        private static Configuracoes configuracao;
        private static List<int> innersErroSocket = null;

        public static IDictionary<int, InnerClientConexao> getInstanceInners()
        {
            if (item == null)
            {
                item = new Dictionary<int, InnerClientConexao>();
            }

            return item;
        }

        public static InnerInterface getInstanceInnerInterface()
        {
            if (disparadorDeEventos == null)
            {
                disparadorDeEventos = new InnerInterface();
            }
            return disparadorDeEventos;
        }

        public static void setInstanceInnerInterface(InnerInterface innerInterface)
        {
            disparadorDeEventos = innerInterface;
        }
        public static Configuracoes getInstanceConfiguracao()
        {
            if (configuracao == null)
            {
                configuracao = new Configuracoes();
            }
            // Ler runs on every call, not only when the object is created, so each caller gets the
            // configuration read again.
            configuracao.Ler();
            return configuracao;
        }

        public static List<int> getInstaceErrosSocket()
        {
            if (innersErroSocket == null)
            {
                innersErroSocket = new List<int>();
            }

            return innersErroSocket;
        }

    }
}
