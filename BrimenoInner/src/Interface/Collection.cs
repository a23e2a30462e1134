using System.Collections.Generic;

namespace Brimeno.Inner.Interface
{
    /// <summary>
    /// List of outgoing packets guarded by a lock on the list. Callers use index 0 as the packet
    /// being sent.
    /// </summary>
    public class Collection
    {
        List<byte[]> envelope;
        public Collection()
        {
            envelope = new List<byte[]>();
        }

        /// <summary>
        /// Adiciona um pacote de dados a coleção
        /// </summary>
        /// <param name="pacote"></param>
        public void Adicionar(byte[] pacote)
        {
            lock (envelope)
            {
                envelope.Add(pacote);
            }
        }
        /// <summary>
        /// Remove um pacote da coleção de acordo com o indice indicado.
        /// </summary>
        /// <param name="index"></param>
        public void Remover(int index)
        {
            try
            {

                lock (envelope)
                {
                    // An index out of range throws inside the try and is ignored, so removing from
                    // an empty list does nothing.
                    envelope.Remove(envelope[index]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Retorna a quantidade de pacotes da lista
        /// </summary>
        public long Count()
        {
            lock (envelope)
            {
                return envelope.Count;
            }
        }

        /// <summary>
        /// Retorna um pacote da coleção de acordo com o indice indicado.
        /// </summary>
        /// <param name="index"></param>
        public byte[] Item(int index)
        {
            try
            {
                lock (envelope)
                {
                    return envelope[index];
                }
            }
            catch
            {
                // An invalid index returns a one-byte array instead of throwing, so callers cannot
                // tell a bad index apart from a real packet.
                return new byte[1];
            }
        }

        public void Limpar()
        {
            lock (envelope)
            {
                envelope.Clear();
            }
        }

    }
}
