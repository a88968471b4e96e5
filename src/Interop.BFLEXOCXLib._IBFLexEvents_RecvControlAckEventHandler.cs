/*
 * Declares a callback signature for a control acknowledgement, with the IP address marshalled as a
 * COM BSTR string.
 */
using System.Runtime.InteropServices;

namespace BFLEXOCXLib
{
	/// <summary>
	/// ComVisible(false) keeps this delegate type out of what COM clients can see.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IBFLexEvents_RecvControlAckEventHandler([In] int dwMachine, [In] int ComProt, [In] [MarshalAs(UnmanagedType.BStr)] string IPAddress, [In] BFLex_Command nCmd, [In] int Param1, [In] int Param2, [In] BFLex_ErrorNo nError);
}
