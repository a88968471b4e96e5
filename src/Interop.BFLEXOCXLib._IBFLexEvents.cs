/*
 * Outgoing interface the control calls to report acknowledgements; a sink implements both methods,
 * each receiving the device number, ComProt, the peer IP address as a BSTR, the command code, two
 * integer parameters and a BFLex_ErrorNo result.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The delegate matches RecvAttendAck for event sinks.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBFLexEvents_RecvAttendAckEventHandler([In] int dwMachine, [In] int ComProt, [In, MarshalAs(UnmanagedType.BStr)] string IPAddress, [In] BFLex_Command nCmd, [In] int Param1, [In] int Param2, [In] BFLex_ErrorNo nError);

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface; a sink must use these exact DispIds.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B7C0A5DE-1925-4507-B30E-F6E01B14847C")]
    public interface _IBFLexEvents
    {
        /// <summary>
        /// PreserveSig keeps the void signature as declared, with no HRESULT translation.
        /// </summary>
        [PreserveSig]
        [DispId(1)]
        void RecvControlAck([In] int dwMachine, [In] int ComProt, [In, MarshalAs(UnmanagedType.BStr)] string IPAddress, [In] BFLex_Command nCmd, [In] int Param1, [In] int Param2, [In] BFLex_ErrorNo nError);

        /// <summary>
        /// Same parameters as RecvControlAck; only the DispId tells the two apart when the control
        /// fires them.
        /// </summary>
        [PreserveSig]
        [DispId(2)]
        void RecvAttendAck([In] int dwMachine, [In] int ComProt, [In, MarshalAs(UnmanagedType.BStr)] string IPAddress, [In] BFLex_Command nCmd, [In] int Param1, [In] int Param2, [In] BFLex_ErrorNo nError);
    }
}
#pragma warning restore CS1591
