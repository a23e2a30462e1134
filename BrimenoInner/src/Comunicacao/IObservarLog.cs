/*
 * Declares the call that logs one device packet with its type, device number and time.
 */
using System;
using Brimeno.Inner.Interface;

namespace Brimeno.Inner.Comunicacao {
    public interface IObservarLog {
        void Gravar(byte[] pacote, string tipo, int innerId, DateTime data);
    }
}
