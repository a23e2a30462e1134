/*
 * Maps each terminal number to its CollectionClient queue set, with each access made under a lock
 * on the dictionary.
 */
using System;
using System.Collections.Generic;
namespace Brimeno.Inner.Interface
{
    public class CollectionClients
    {
        private IDictionary<int, CollectionClient> envelope;
        public CollectionClients()
        {
            this.envelope = new Dictionary<Int32, CollectionClient>();
        }
        ~CollectionClients()
        {
            envelope = null;
        }
        /// <summary>
        /// A number already present keeps its existing entry, and the new one is discarded.
        /// </summary>
        public void Adicionar(CollectionClient carta, int numeroInner)
        {
            lock (envelope)
            {
                if (!envelope.ContainsKey(numeroInner))
                    envelope.Add(numeroInner, carta);
            }

        }
        public void Remover(int numeroInner)
        {
            lock (envelope)
            {
                envelope.Remove(numeroInner);
            }
        }
        
        public void Apagar()
        {
            lock (envelope)
            {
                envelope.Clear();
            }
        }
        /// <summary>
        /// A missing number gets a fresh empty entry, so callers receive null only when an
        /// exception is logged. Calling Adicionar while holding the lock works because the lock is
        /// re-entrant on the same thread.
        /// </summary>
        public CollectionClient Item(int numeroInner)
        {   
            try
            {
                lock (envelope)
                {
                    if (envelope.ContainsKey(numeroInner))
                        return envelope[numeroInner];
                    else
                    {
                        Adicionar(new CollectionClient(), numeroInner);
                        return envelope[numeroInner];
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.GravarErros(ex);
                return null;
            }
        }
    }
}
