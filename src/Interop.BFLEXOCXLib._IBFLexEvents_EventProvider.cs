#pragma warning disable 1591

namespace BFLEXOCXLib
{
    internal sealed partial class _IBFLexEvents_EventProvider
    {
        /// <summary>
        /// The events of _IBFLexEvents_Event, each accessor handing on to the add and remove
        /// method of the first part.
        /// </summary>
        event _IBFLexEvents_RecvAttendAckEventHandler _IBFLexEvents_Event.RecvAttendAck
        {
            add { add_RecvAttendAck(value); }
            remove { remove_RecvAttendAck(value); }
        }

        event _IBFLexEvents_RecvControlAckEventHandler _IBFLexEvents_Event.RecvControlAck
        {
            add { add_RecvControlAck(value); }
            remove { remove_RecvControlAck(value); }
        }

        /// <summary>
        /// Called by Dispose under the same lock as add and remove: every sink still in the list
        /// is unadvised and the connection point released, so the next add runs Init afresh.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IBFLexEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject
                    (m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
#pragma warning restore 1591
