/*
 * Declares the COM-visible contracts of the library. Two call interfaces cover opening and closing
 * communication, sending, responding and receiving. A dispatch event interface carries device
 * notifications back to COM clients. The two call interfaces differ mainly in ReceiveData: one
 * returns the packet in a buffer, the other only reports success.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeno.Inner.Interface
{
    [ComVisible(true)]
    [Guid("39D70C8A-475B-4591-94B7-0A012C86739D")]
    public interface IBlockingInterface
    {
        bool InitComm(int porta = 0);

        bool FinishComm();

        bool ReceiveDataNoResponse(int numeroInner, byte comando, ref byte[] pacote, int tamanhoResposta);

        /// <summary>
        /// [In] with ref marshals the packet into the call only; changes made by the callee are not
        /// copied back to a COM caller.
        /// </summary>
        bool SendData(int numeroInner, byte comando, [In] ref byte[] pacote, byte numeroPacote = 0x00);
        
        bool SendResponse(int numeroInner, byte reposta);

        bool ReceiveData(int numeroInner, byte comando, ref byte[] pacote, int tamanhoResposta);
    }

    [ComVisible(true)]
    [Guid("30D70C8C-475B-4591-94B7-0A012C86739D")]
    public interface IInner
    {
        bool InitComm(int porta = 0);

        bool FinishComm();

        bool SendData(int numeroInner, byte comando, [In] ref byte[] pacote, byte numeroPacote = 0x00);

        bool ReceiveDataNoResponse(int numeroInner, byte bytCommand, [In] ref byte[] pacote, int tamanhoResposta);

        bool SendResponse(int numeroInner, byte resposta);

        /// <summary>
        /// Takes no buffer, unlike the IBlockingInterface version, so the caller learns only
        /// whether data was available.
        /// </summary>
        bool ReceiveData(int numeroInner, byte comando, int tamanhoResposta);
    }

    /// <summary>
    /// An IDispatch interface, so clients bind each event by its DispId; changing these ids would
    /// break existing event sinks.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("1A585C4D-3371-48dc-AF8A-AFFECC1B0967")]
    public interface IEventos
    {
        [DispId(1)]
        void Ack([In] ref int numeroInner, [In] ref byte comando);
        [DispId(2)]
        void Connected([In] ref int numeroInner);
        [DispId(3)]
        void Data([In] ref int numeroInner, [In] ref byte comando, [In] ref byte[] pacote);
        [DispId(4)]
        void Disconnected([In] ref int numeroInner);
        [DispId(5)]
        void Nack([In] ref int numeroInner, [In] ref byte comando);
        /// <summary>
        /// enviouAck is [In, Out], so the handler can report back whether it has already
        /// acknowledged the ticket.
        /// </summary>
        [DispId(6)]
        void Ticket([In] ref int numeroInner, [In] ref byte[] comando, [In, Out] ref bool enviouAck);
        [DispId(7)]
        void Timeout([In] ref int numeroInner, [In] ref byte comando);
        /// <summary>
        /// The Java variants carry the packet as a string instead of a byte array.
        /// </summary>
        [DispId(8)]
        void TicketJava([In] ref int numeroInner, [In] ref String comando, [In, Out] ref bool enviouAck);
        [DispId(9)]
        void DataJava([In] ref int numeroInner, [In] ref byte comando, [In] ref String pacote);
    }
}
