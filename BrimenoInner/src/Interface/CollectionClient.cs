/*
 * Holds two separate Collection instances, Bilhetes and Dados, both created empty by the
 * constructor, while the class is itself a Collection; the finalizer only drops the two
 * references.
 */
using Brimeno.Inner.Comunicacao;


namespace Brimeno.Inner.Interface
{
    public class CollectionClient : Collection
    {
        private Collection bilhetes;
        private Collection dados;

        public Collection Bilhetes { get => bilhetes; set => bilhetes = value; }
        public Collection Dados { get => dados; set => dados = value; }

        public CollectionClient()
            : base()
        {

            this.bilhetes = new Collection();
            this.dados = new Collection();

        }

        ~CollectionClient()
        {

            this.bilhetes = null;
            this.dados = null;

        }
    }
}
