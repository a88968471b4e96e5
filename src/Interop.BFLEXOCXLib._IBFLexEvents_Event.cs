#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Callers subscribe here; ComEventInterface tells the runtime to create
    /// _IBFLexEvents_EventProvider, which advises sinks on the control's _IBFLexEvents.
    /// </summary>
    [ComEventInterface(typeof(_IBFLexEvents), typeof(_IBFLexEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IBFLexEvents_Event
    {
        event _IBFLexEvents_RecvControlAckEventHandler RecvControlAck;

        event _IBFLexEvents_RecvAttendAckEventHandler RecvAttendAck;
    }
}
#pragma warning restore CS1591
