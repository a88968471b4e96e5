/*
 * Lets managed code call a COM control and receive its two callbacks, RecvAttendAck and
 * RecvControlAck. BFLexClass is an imported coclass whose extern members hand each call to the COM
 * object, passing ints, enums, BSTR strings, DATE values, VARIANTs and interface pointers in and
 * out. Callbacks flow the other way: each add_ call on _IBFLexEvents_EventProvider creates one
 * _IBFLexEvents_SinkHelper, advises it on the _IBFLexEvents connection point and keeps it in a
 * list, and the COM source then calls the sink, which invokes its stored delegate. The provider
 * looks up the connection point on the first add and releases it when the last sink is removed,
 * with all of these changes made under a lock on the provider. Warning 1591 for missing XML
 * comments is off for the whole namespace and restored at the end.
 */
#pragma warning disable 1591

namespace BFLEXOCXLib
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated for the sink, so COM reaches
    /// it only through the _IBFLexEvents interface it implements, which is what the connection
    /// point's Advise receives.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IBFLexEvents_SinkHelper : _IBFLexEvents
    {
        /// <summary>
        /// Holds the handler from one add_RecvAttendAck call; it stays null in sinks made by
        /// add_RecvControlAck, so those sinks ignore attend callbacks.
        /// </summary>
        public _IBFLexEvents_RecvAttendAckEventHandler m_RecvAttendAckDelegate = null;
        /// <summary>
        /// Mirror of the field above for control callbacks; each add_ call builds its own sink and
        /// sets only one of the two delegates, so a sink never forwards both events.
        /// </summary>
        public _IBFLexEvents_RecvControlAckEventHandler m_RecvControlAckDelegate = null;
        /// <summary>
        /// Connection cookie written by Advise in the provider and later passed to Unadvise to
        /// disconnect this exact sink; it stays 0 until Advise succeeds.
        /// </summary>
        public int m_dwCookie = 0;
        /// <summary>
        /// The COM source calls this on every advised sink, so with N sinks the callback arrives N
        /// times and only the attend sinks forward it. Worked example: one attend sink and one
        /// control sink are advised; an attend callback reaches both, the attend sink calls its
        /// delegate, and the control sink sees null and returns.
        /// </summary>
        public void RecvAttendAck(int dwMachine, int ComProt, string IPAddress, BFLex_Command nCmd, int Param1, int Param2, BFLex_ErrorNo nError)
        {
            // The null check also covers the gap in the provider where a sink is advised before
            // its delegate is assigned; a callback arriving then is dropped instead of throwing
            // NullReferenceException.
            if (m_RecvAttendAckDelegate != null) m_RecvAttendAckDelegate(dwMachine, ComProt, IPAddress, nCmd, Param1, Param2, nError);
        }

        /// <summary>
        /// Same dispatch as RecvAttendAck with the same seven arguments, but only sinks made
        /// through add_RecvControlAck forward it.
        /// </summary>
        public void RecvControlAck(int dwMachine, int ComProt, string IPAddress, BFLex_Command nCmd, int Param1, int Param2, BFLex_ErrorNo nError)
        {
            if (m_RecvControlAckDelegate != null) m_RecvControlAckDelegate(dwMachine, ComProt, IPAddress, nCmd, Param1, Param2, nError);
        }
        /// <summary>
        /// Internal, so only code in this assembly, here the event provider, creates sinks. The
        /// resets repeat the field initializers and leave a sink that forwards nothing until the
        /// provider assigns a delegate.
        /// </summary>
        internal _IBFLexEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_RecvAttendAckDelegate = null;
            m_RecvControlAckDelegate = null;
        }
    }

    internal sealed partial class _IBFLexEvents_EventProvider : _IBFLexEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor's cast of the COM object; used only by Init to look up the
        /// event connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer
        m_ConnectionPointContainer;
        /// <summary>
        /// One entry per successful add_ call of either event, in add order. It is null before the
        /// first add and again after the last sink is removed, and the remove methods treat null as
        /// an empty list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null doubles as the "not initialized" flag: each add_ method calls Init when it is null,
        /// and the remove methods release it and set it back to null when the final sink goes.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the caller's lock. It looks up the connection point using the GUID of the
        /// _IBFLexEvents type as the interface ID, then starts a fresh sink list.
        /// </summary>
        private void Init()
        {
            System.Guid g_IID = typeof(_IBFLexEvents).GUID;
            // A failing HRESULT from the lookup surfaces as an exception. The list is created only
            // after the lookup, so on failure m_ConnectionPoint stays null and the next add runs
            // Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref g_IID, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// lock(this) serializes adds and removes on one provider. The steps are: connect on first
        /// use, create a sink, advise it, attach the handler, then record the sink so a later
        /// remove can find it by handler. Adding the same handler twice makes two sinks, and the
        /// handler then runs twice per callback.
        /// </summary>
        public void add_RecvAttendAck(_IBFLexEvents_RecvAttendAckEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBFLexEvents_SinkHelper helper = new _IBFLexEvents_SinkHelper();
                // Advise writes the cookie straight into the sink's field. If Advise throws, the
                // sink is never listed, so the list does not change.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Assigned only after Advise; the sink's own null check covers callbacks that
                // arrive between the two steps.
                helper.m_RecvAttendAckDelegate = handler;
                // The list is the only record remove searches, so a sink must be listed here to be
                // unadvised later.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes at most one sink, the first in list order whose attend delegate equals handler.
        /// Delegate equality compares target and method, so a newly built delegate over the same
        /// method and object still matches. A handler that was never added, or null, matches
        /// nothing, and the call does nothing.
        /// </summary>
        public void remove_RecvAttendAck(_IBFLexEvents_RecvAttendAckEventHandler handler)
        {
            lock (this)
            {
                // The count is taken before removal. Later, count <= 1 means the list held only
                // the sink being removed. With no list, before any add or after the last removal,
                // the count is 0 and nothing is removed.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                // The loop runs only on a non-empty list. It checks indexes 0 through count-1 and
                // leaves on the first match or after the last entry.
                if (0 < count)
                {
                    while (true)
                    {
                        _IBFLexEvents_SinkHelper helper =
                        (_IBFLexEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Sinks from add_RecvControlAck have a null attend delegate and are
                        // skipped, so one list serves both events.
                        if (helper.m_RecvAttendAckDelegate != null && helper.m_RecvAttendAckDelegate.Equals(handler))
                        {
                            // RemoveAt shifts later entries down, which does not disturb the scan
                            // because the loop breaks right after a match.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the cookie stored at add time stops the source from
                            // calling this sink.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Worked example: the list holds [attend A, control B]. Removing A
                            // sees count 2, so the connection point stays for B. Removing B later
                            // sees count 1, releases the connection point and drops the list, and
                            // the next add runs Init again.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject
                                (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = index + 1;
                        if (index >= count) break;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_RecvAttendAck, but it fills the control delegate. Sinks for both
        /// events share one list and one connection point.
        /// </summary>
        public void add_RecvControlAck(_IBFLexEvents_RecvControlAckEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBFLexEvents_SinkHelper helper = new _IBFLexEvents_SinkHelper();
                // As in the attend path, the sink is advised before its delegate is set and drops
                // callbacks until the handler is assigned.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_RecvControlAckDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Mirror of remove_RecvAttendAck for control handlers. The count is taken before removal,
        /// only the first matching sink is removed, and a count of 1 or less means the list held
        /// only that sink.
        /// </summary>
        public void remove_RecvControlAck(_IBFLexEvents_RecvControlAckEventHandler handler)
        {
            lock (this)
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    while (true)
                    {
                        _IBFLexEvents_SinkHelper helper =
                        (_IBFLexEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Attend sinks have null here and are skipped.
                        if (helper.m_RecvControlAckDelegate != null && helper.m_RecvControlAckDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count covers sinks of both events, so removing the last control
                            // handler keeps the connection point alive while any attend sink is
                            // still listed.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject
                                (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = index + 1;
                        if (index >= count) break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the container only, and no connection point is looked up until the first add.
        /// Casting a COM object to an imported interface queries for that interface, so an object
        /// without it throws InvalidCastException here.
        /// </summary>
        public _IBFLexEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
        }
        /// <summary>
        /// Runs the finalization cleanup now, then SuppressFinalize stops the garbage collector
        /// from running it a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// This is a COM-imported coclass. Calls go to the registered control with the GUID below, and
    /// TypeLibType FCanCreate marks it as creatable. The source interface list is
    /// null-separated and ends with a double null.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("21B958C6-728E-4769-A183-9DB3C3B47164")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BFLEXOCXLib._IBFLexEvents\0\0")]
    public class BFLexClass : IBFLex, BFLex, _IBFLexEvents_Event
    {
        /// <summary>
        /// The runtime routes adds and removes to the event provider named by the
        /// ComEventInterface attribute of _IBFLexEvents_Event.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _IBFLexEvents_RecvControlAckEventHandler RecvControlAck;

        /// <summary>
        /// Adds and removes take the same route as RecvControlAck above.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _IBFLexEvents_RecvAttendAckEventHandler RecvAttendAck;

        /// <summary>
        /// These extern members have no managed body. InternalCall on a ComImport class has the
        /// runtime forward each call to the COM object. [In] parameters go one way, while [In][Out]
        /// ref parameters are sent with their current value and then overwritten with what the
        /// object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ReadAllUserID([System.Runtime.InteropServices.In] int dwMachineNumber);

        /// <summary>
        /// Takes no machine number, unlike most members. Its three ref results are typed as enums,
        /// and an enum crosses COM as a plain integer, so a number with no named member still
        /// arrives unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetAllUserID([System.Runtime.InteropServices.In] int id, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref int dwEnrollNumber,
        [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref BFLex_UserPrivilege dwMachinePrivilege, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref BFLex_BackNumber dwBackup);

        /// <summary>
        /// System.DateTime crosses COM as an OLE Automation DATE, a double holding days and a day
        /// fraction. Ticks below a millisecond are lost, and values outside the DATE range fail to
        /// convert.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceTime([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref System.DateTime pDate);

        /// <summary>
        /// Passes the DateTime by value, so the DATE conversion runs in one direction only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetDeviceTime([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] System.DateTime vDate);

        /// <summary>
        /// The BFLex_DeviceInfo value picks the item to read. Because dwValue is ref, the caller
        /// must pass a variable, and its current value is sent along too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceInfo([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] BFLex_DeviceInfo dwInfo, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref int dwValue);

        /// <summary>
        /// Write counterpart of GetDeviceInfo, with the same selector enum and the value sent in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetDeviceInfo([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] BFLex_DeviceInfo dwInfo, [System.Runtime.InteropServices.In] int dwValue);

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceStatus([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] BFLex_DeviceStatus dwStatus, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref int dwValue);

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteGLogData([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] int id);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so the runtime
        /// type of bEnrollData after the call depends on the VARIANT the object returns and should
        /// be checked before casting. The password comes back as a BSTR turned into a managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetEnrollData(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int dwEnrollNumber,
        [System.Runtime.InteropServices.In] BFLex_BackNumber dwBackupNumber,
        [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  ref BFLex_UserPrivilege dwMachinePrivilege,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  ref object bEnrollData,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  ref string password);

        /// <summary>
        /// Sends the enroll data as a VARIANT and the password as a BSTR, both by value; a null
        /// string passes as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetEnrollData(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int dwEnrollNumber,
        [System.Runtime.InteropServices.In] BFLex_BackNumber dwBackupNumber, [System.Runtime.InteropServices.In] BFLex_UserPrivilege dwMachinePrivilege,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bEnrollData, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);

        /// <summary>
        /// The port name goes as a BSTR and the speed as a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenCom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szCom, [System.Runtime.InteropServices.In] int bps);

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseCom();

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteEnrollData([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] int dwEnrollNumber, [System.Runtime.InteropServices.In] BFLex_BackNumber dwBackupNumber);

        /// <summary>
        /// Returns an int and also updates id through its ref parameter, so both results must be
        /// read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ReadAllGLogData([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int id);

        /// <summary>
        /// The last two ref parameters carry OptionalAttribute in metadata. All six others are
        /// required.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetGeneralLogData(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int dwGLogID,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwEnrollNumber,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref System.DateTime pDate,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional]  ref int dwBackup,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional]  ref int dwType);

        /// <summary>
        /// The default is a C# default parameter, so a caller that omits port has 5551 compiled
        /// into its call site, and changing the default here affects callers only after they are
        /// recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetIPAddress([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string IPAddress, [System.Runtime.InteropServices.In] int port = 5551);

        /// <summary>
        /// Same call-site default mechanism as SetIPAddress: omitting type passes BFLex_Net_UDP.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenNet([System.Runtime.InteropServices.In] BFLex_ConnectType type = BFLex_ConnectType.BFLex_Net_UDP);

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseNet();

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Test([System.Runtime.InteropServices.In] int dwMachineNumber);

        /// <summary>
        /// bReset is sent as a bool in one direction only; the int result comes straight from the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ReadLogControl([System.Runtime.InteropServices.In]  int dwMachineNumber, [System.Runtime.InteropServices.In]  bool bReset);

        /// <summary>
        /// Here the machine number is ref, unlike in most members, so the object may overwrite the
        /// caller's variable along with the six other outputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetLogDataControl([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwMachineNumber, [System.Runtime.InteropServices.In]  int dwGLogID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int nNodeID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwArea, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwEnrollNumber, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref System.DateTime DateTime);

        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteLogControl([System.Runtime.InteropServices.In]  int dwMachineNumber);

        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetControlTime([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] System.DateTime vDate);

        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetControlTime([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref System.DateTime pDate);

        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ReadUserListControl([System.Runtime.InteropServices.In]  int nMachine, [System.Runtime.InteropServices.In]  int id);

        /// <summary>
        /// Like GetAllUserID, this takes no machine number and fills its four ref outputs from the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserListControl([System.Runtime.InteropServices.In] int id, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int area,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int nEnrollNumber,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int door1group,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int door2group);

        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool WriteUserControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nArea, [System.Runtime.InteropServices.In] int nEnrollNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nGroupID);

        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetDoorParamControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] BFLex_DoorParamTypeControl nType, [System.Runtime.InteropServices.In] int Value);

        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDoorParamControl([System.Runtime.InteropServices.In] int dwMachineNumber,
        [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] BFLex_DoorParamTypeControl nType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int Value);

        /// <summary>
        /// TimeItem is marshaled as a COM interface pointer. Because it is ref, the object may hand
        /// back a different instance from the one passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetReaderGroupControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nGroupID, [System.Runtime.InteropServices.In] int nTime,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]  ref TimeItem Value);

        /// <summary>
        /// Sends the TimeItem interface pointer one way; the object receives a reference, not a
        /// copy of its fields.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetReaderGroupControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nGroupID, [System.Runtime.InteropServices.In] int nTime,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TimeItem Value);

        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetReaderGroupParamControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nGroupID,
        [System.Runtime.InteropServices.In] BFLex_DoorGroupParam nType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int Value);

        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetReaderGroupParamControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nGroupID,
        [System.Runtime.InteropServices.In] BFLex_DoorGroupParam nType, [System.Runtime.InteropServices.In] int Value);

        /// <summary>
        /// Returns its data as a VARIANT, the same as the enroll data, so the returned object's
        /// type must be checked before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetSepcialDayControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nSepcialDayID,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]  ref object pVal);

        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetSepcialDayControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nSepcialDayID,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Val);

        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenDoorControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID);

        /// <summary>
        /// Four separate ref ints are filled by the object; nothing here combines them into one
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeviceVerisonControl([System.Runtime.InteropServices.In] int dwMachine,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionMSH, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionMSL,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionLSH, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionLSL);

        /// <summary>
        /// The BFLex_NetParam_Type value picks the setting, and the data travels as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetNetModuleControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] BFLex_NetParam_Type type,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dat);

        /// <summary>
        /// Reads the same kind of setting back into the caller's string through a ref BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetNetModuleControl(
        [System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] BFLex_NetParam_Type type,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]  ref string dat);

        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetReaderParamControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nReaderID, [System.Runtime.InteropServices.In] BFLex_ReaderParamTypeControl nType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int Value);

        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectDevice([System.Runtime.InteropServices.In] BFLex_Device_Type nType);

        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetReaderParamControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nReaderID, [System.Runtime.InteropServices.In] BFLex_ReaderParamTypeControl nType, [System.Runtime.InteropServices.In] int Value);

        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ReadGLogData([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int id);

        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetUserNumberControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int UserNumber);

        /// <summary>
        /// dwMachineNumber has no [In] attribute, but a by-value int is input-only by default, so
        /// it marshals the same as in the other members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetUserNumberControl(int dwMachineNumber, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int UserNumber);

        /// <summary>
        /// The DoorStatusControl reference is passed by ref as an interface pointer, so the object
        /// may replace it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDoorStatusControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID,
        [System.Runtime.InteropServices.In] int nStatusID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]  ref DoorStatusControl Value);

        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetDoorStatusControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID,
        [System.Runtime.InteropServices.In] int nStatusID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DoorStatusControl Value);

        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OperationDoorControl([System.Runtime.InteropServices.In] int dwMachineNumber, [System.Runtime.InteropServices.In] int nDoorID, [System.Runtime.InteropServices.In] int nOperation);

        /// <summary>
        /// Takes no machine number and returns nothing; all results come back through the four ref
        /// ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionMSH, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionMSL,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionLSH, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]  ref int dwFileVersionLSL);
    }

    /// <summary>
    /// Used as the backup slot in GetAllUserID, GetEnrollData, SetEnrollData and DeleteEnrollData.
    /// Values cross COM as plain ints, so renumbering a member changes what the object receives.
    /// </summary>
    public enum BFLex_BackNumber
    {

        BFLex_Password = 0,
        BFLex_Finger1 = 1,
        BFLex_Finger2 = 2,
        BFLex_Finger3 = 3,
    }

    /// <summary>
    /// Four members numbered 0 to 3. As with every enum here, the numbers are what travel, so they
    /// must keep their values.
    /// </summary>
    public enum BFLex_BinaryDataOutType
    {

        BFLex_I4 = 0,
        BFLex_I2 = 1,
        BFLex_Byte = 2,
        BFLex_String = 3,
    }
}
#pragma warning restore 1591
