/*
 * Managed declaration of the control's callable methods: opening a serial or network link,
 * choosing a device model, then reading or writing per-machine users, logs, clocks, door, reader
 * and network settings. Most calls return bool success and hand results back through ref
 * parameters, which the caller must initialise before passing. Some lists work in two steps, a
 * Read call taking the machine number and then Get calls indexed by id that take no machine
 * number, so the control keeps state between those calls.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface of the COM control; TypeLibType marks it dual and dispatchable, so
    /// calls bind by DispId, not by declaration order.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("B8543D57-BC46-4579-998F-907F56EA5520")]
    public interface IBFLex
    {

        /// <summary>
        /// Starts the user-list read for one machine; GetAllUserID has no machine number of its own
        /// and walks what this call loaded.
        /// </summary>
        [DispId(1)]
        int ReadAllUserID([In] int dwMachineNumber);

        /// <summary>
        /// The entry comes from state left by ReadAllUserID; all three outputs are ref, so pass
        /// initialised locals.
        /// </summary>
        [DispId(2)]
        bool GetAllUserID([In] int id, [In, Out] ref int dwEnrollNumber, [In, Out] ref BFLex_UserPrivilege dwMachinePrivilege, [In, Out] ref BFLex_BackNumber dwBackup);

        [DispId(3)]
        bool GetDeviceTime([In] int dwMachineNumber, [In, Out] ref System.DateTime pDate);

        [DispId(4)]
        bool SetDeviceTime([In] int dwMachineNumber, [In] System.DateTime vDate);

        /// <summary>
        /// dwInfo picks the setting and dwValue receives it; SetDeviceInfo writes through the same
        /// selector.
        /// </summary>
        [DispId(5)]
        bool GetDeviceInfo([In] int dwMachineNumber, [In] BFLex_DeviceInfo dwInfo, [In, Out] ref int dwValue);

        [DispId(6)]
        bool SetDeviceInfo([In] int dwMachineNumber, [In] BFLex_DeviceInfo dwInfo, [In] int dwValue);

        [DispId(7)]
        bool GetDeviceStatus([In] int dwMachineNumber, [In] BFLex_DeviceStatus dwStatus, [In, Out] ref int dwValue);

        [DispId(8)]
        bool DeleteGLogData([In] int dwMachineNumber, [In] int id);

        /// <summary>
        /// The enroll number plus backup number select the record; bEnrollData travels as a VARIANT
        /// (UnmanagedType.Struct) that the control fills, and password returns as a BSTR.
        /// </summary>
        [DispId(9)]
        bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] BFLex_BackNumber dwBackupNumber, [In, Out] ref BFLex_UserPrivilege dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object bEnrollData, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string password);

        /// <summary>
        /// bEnrollData is marshalled as a VARIANT, so the object's runtime type decides the VARIANT
        /// type the control receives.
        /// </summary>
        [DispId(10)]
        bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] BFLex_BackNumber dwBackupNumber, [In] BFLex_UserPrivilege dwMachinePrivilege, [In, MarshalAs(UnmanagedType.Struct)] object bEnrollData, [In, MarshalAs(UnmanagedType.BStr)] string password);

        /// <summary>
        /// Serial counterpart to OpenNet; CloseCom ends this link.
        /// </summary>
        [DispId(11)]
        bool OpenCom([In, MarshalAs(UnmanagedType.BStr)] string szCom, [In] int bps);

        [DispId(12)]
        void CloseCom();

        [DispId(13)]
        bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] BFLex_BackNumber dwBackupNumber);

        [DispId(14)]
        int ReadAllGLogData([In] int dwMachineNumber, [In, Out] ref int id);

        /// <summary>
        /// [Optional] on dwBackup and dwType lets C# callers omit them in this COM call; the other
        /// outputs are required refs.
        /// </summary>
        [DispId(15)]
        bool GetGeneralLogData([In] int dwMachineNumber, [In] int dwGLogID, [In, Out] ref int dwEnrollNumber, [In, Out] ref System.DateTime pDate, [In, Out, Optional] ref int dwBackup, [In, Out, Optional] ref int dwType);

        /// <summary>
        /// port defaults to 5551, and C# copies default values into each call site, so changing it
        /// needs callers rebuilt. OpenNet has no address parameter, so the address set here is held
        /// by the control for it.
        /// </summary>
        [DispId(18)]
        bool SetIPAddress([In, MarshalAs(UnmanagedType.BStr)] string IPAddress, [In] int port = 5551);

        /// <summary>
        /// Defaults to UDP; pass BFLex_Net_TCP for TCP, while serial links go through OpenCom
        /// instead.
        /// </summary>
        [DispId(19)]
        bool OpenNet([In] BFLex_ConnectType type = BFLex_ConnectType.BFLex_Net_UDP);

        [DispId(20)]
        void CloseNet();

        [DispId(21)]
        bool Test([In] int dwMachineNumber);

        [DispId(24)]
        int ReadLogControl([In] int dwMachineNumber, [In] bool bReset);

        /// <summary>
        /// dwMachineNumber is ref here, unlike the other control calls, so the value passed in is
        /// also overwritten.
        /// </summary>
        [DispId(25)]
        bool GetLogDataControl([In, Out] ref int dwMachineNumber, [In] int dwGLogID, [In, Out] ref int nNodeID, [In, Out] ref int dwArea, [In, Out] ref int dwEnrollNumber, [In, Out] ref int type, [In, Out] ref System.DateTime DateTime);

        [DispId(26)]
        bool DeleteLogControl([In] int dwMachineNumber);

        [DispId(27)]
        bool SetControlTime([In] int dwMachineNumber, [In] System.DateTime vDate);

        [DispId(28)]
        bool GetControlTime([In] int dwMachineNumber, [In, Out] ref System.DateTime pDate);

        [DispId(29)]
        bool ReadUserListControl([In] int nMachine, [In] int id);

        /// <summary>
        /// Takes no machine number; it reports from state loaded by ReadUserListControl, returning
        /// area, enroll number and two door groups through refs.
        /// </summary>
        [DispId(30)]
        bool GetUserListControl([In] int id, [In, Out] ref int area, [In, Out] ref int nEnrollNumber, [In, Out] ref int door1group, [In, Out] ref int door2group);

        /// <summary>
        /// One nDoorID and one nGroupID per call, so each door's group for a user is written
        /// separately.
        /// </summary>
        [DispId(31)]
        bool WriteUserControl([In] int dwMachineNumber, [In] int nArea, [In] int nEnrollNumber, [In] int nDoorID, [In] int nGroupID);

        [DispId(32)]
        bool SetDoorParamControl([In] int dwMachineNumber, [In] int nDoorID, [In] BFLex_DoorParamTypeControl nType, [In] int Value);

        [DispId(33)]
        bool GetDoorParamControl([In] int dwMachineNumber, [In] int nDoorID, [In] BFLex_DoorParamTypeControl nType, [In, Out] ref int Value);

        /// <summary>
        /// TimeItem crosses as a COM interface pointer; being ref, the control may hand back a
        /// different object.
        /// </summary>
        [DispId(34)]
        bool GetReaderGroupControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nGroupID, [In] int nTime, [In, Out, MarshalAs(UnmanagedType.Interface)] ref TimeItem Value);

        [DispId(35)]
        bool SetReaderGroupControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nGroupID, [In] int nTime, [In, MarshalAs(UnmanagedType.Interface)] TimeItem Value);

        [DispId(42)]
        bool GetReaderGroupParamControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nGroupID, [In] BFLex_DoorGroupParam nType, [In, Out] ref int Value);

        [DispId(43)]
        bool SetReaderGroupParamControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nGroupID, [In] BFLex_DoorGroupParam nType, [In] int Value);

        /// <summary>
        /// Special-day data travels as a VARIANT in pVal; SetSepcialDayControl takes the same form
        /// by value.
        /// </summary>
        [DispId(44)]
        bool GetSepcialDayControl([In] int dwMachineNumber, [In] int nSepcialDayID, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVal);

        [DispId(45)]
        bool SetSepcialDayControl([In] int dwMachineNumber, [In] int nSepcialDayID, [In, MarshalAs(UnmanagedType.Struct)] object Val);

        [DispId(46)]
        bool OpenDoorControl([In] int dwMachineNumber, [In] int nDoorID);

        /// <summary>
        /// The version comes back split across four ints; GetVer has the same shape but takes no
        /// machine number.
        /// </summary>
        [DispId(47)]
        bool GetDeviceVerisonControl([In] int dwMachine, [In, Out] ref int dwFileVersionMSH, [In, Out] ref int dwFileVersionMSL, [In, Out] ref int dwFileVersionLSH, [In, Out] ref int dwFileVersionLSL);

        [DispId(48)]
        bool SetNetModuleControl([In] int dwMachineNumber, [In] BFLex_NetParam_Type type, [In, MarshalAs(UnmanagedType.BStr)] string dat);

        /// <summary>
        /// dat is a ref BSTR, so the caller's string is replaced with the value for the chosen
        /// BFLex_NetParam_Type.
        /// </summary>
        [DispId(49)]
        bool GetNetModuleControl([In] int dwMachineNumber, [In] BFLex_NetParam_Type type, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dat);

        [DispId(50)]
        bool GetReaderParamControl([In] int dwMachineNumber, [In] int nReaderID, [In] BFLex_ReaderParamTypeControl nType, [In, Out] ref int Value);

        /// <summary>
        /// Takes no machine number, so the chosen model is held in the control and applies to later
        /// calls on this instance.
        /// </summary>
        [DispId(55)]
        bool SelectDevice([In] BFLex_Device_Type nType);

        [DispId(51)]
        bool SetReaderParamControl([In] int dwMachineNumber, [In] int nReaderID, [In] BFLex_ReaderParamTypeControl nType, [In] int Value);

        [DispId(52)]
        int ReadGLogData([In] int dwMachineNumber, [In, Out] ref int id);

        [DispId(53)]
        bool SetUserNumberControl([In] int dwMachineNumber, [In] int UserNumber);

        [DispId(54)]
        bool GetUserNumberControl(int dwMachineNumber, [In, Out] ref int UserNumber);

        /// <summary>
        /// DoorStatusControl here is the interface-typed parameter, not the enum
        /// BFLex_DoorStatusControl; nStatusID chooses which entry is read.
        /// </summary>
        [DispId(36)]
        bool GetDoorStatusControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nStatusID, [In, Out, MarshalAs(UnmanagedType.Interface)] ref DoorStatusControl Value);

        [DispId(37)]
        bool SetDoorStatusControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nStatusID, [In, MarshalAs(UnmanagedType.Interface)] DoorStatusControl Value);

        /// <summary>
        /// nOperation is a plain int, so no enum in this library constrains its value.
        /// </summary>
        [DispId(40)]
        bool OperationDoorControl([In] int dwMachineNumber, [In] int nDoorID, [In] int nOperation);

        /// <summary>
        /// Reports only through its four refs, with no machine number and no result value.
        /// </summary>
        [DispId(41)]
        void GetVer([In, Out] ref int dwFileVersionMSH, [In, Out] ref int dwFileVersionMSL, [In, Out] ref int dwFileVersionLSH, [In, Out] ref int dwFileVersionLSL);
    }
}
#pragma warning restore CS1591
