// Stand-in for the COM control and the device behind it: here there is no COM and no device.
// It keeps one device in memory, machine number 1, and answers from what callers set. It reports
// its own versions: the device 1.2.0.0 (GetDeviceVerisonControl), the control 1.0.0.0 (GetVer).
// Acks reach callers as the runtime delivers them for BFLexClass: through the event provider of
// _IBFLexEvents_Event, whose sinks are advised on a small native connection point made here.

namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using BFLEXOCXLib;

    public class StandInControl : BFLex, UCOMIConnectionPointContainer, IDisposable
    {
        static readonly int[] DeviceVersion = { 1, 2, 0, 0 }, ControlVersion = { 1, 0, 0, 0 };

        class Enrolled { public BFLex_UserPrivilege Privilege; public object Data; public string Password; }

        class AttendRecord { public int Id, Enroll, Backup, Type; public DateTime Time; }

        class AccessRecord { public int Machine, Node, Area, Enroll, Type; public DateTime Time; }

        /// <summary>The stand-in's own item, handed back by the gets of both interfaces.</summary>
        class Segment : TimeItem, DoorStatusControl
        {
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
            public BFLex_WeekValueControl WeekDays { get; set; }
            public BFLex_DoorStatusControl Status { get; set; } = BFLex_DoorStatusControl.BFLex_None_Control;
            public Segment Copy() => (Segment)MemberwiseClone();
        }

        // The link.
        BFLex_Device_Type Device { get; set; }
        BFLex_ConnectType link = BFLex_ConnectType.BFLex_DisConnect;
        string address;
        int port, comPort;

        // The device: two clocks as offsets from the machine's, settings, users and logs.
        TimeSpan attendClock, controlClock;
        readonly Dictionary<BFLex_DeviceInfo, int> info = new Dictionary<BFLex_DeviceInfo, int> { { BFLex_DeviceInfo.BFLex_MachineNo, 1 } };
        readonly SortedDictionary<(int Enroll, BFLex_BackNumber Backup), Enrolled> enrolled = new SortedDictionary<(int Enroll, BFLex_BackNumber Backup), Enrolled>();
        readonly List<AttendRecord> attendLog = new List<AttendRecord>();
        readonly List<AccessRecord> accessLog = new List<AccessRecord>();
        int nextAttendId = 1, attendRead, accessRead, userNumber;
        // Per enroll number: area, door 1 group, door 2 group.
        readonly SortedDictionary<int, int[]> accessUsers = new SortedDictionary<int, int[]>();
        readonly Dictionary<(int Door, BFLex_DoorParamTypeControl Type), int> doorParams = new Dictionary<(int Door, BFLex_DoorParamTypeControl Type), int>();
        readonly Dictionary<(int Reader, BFLex_ReaderParamTypeControl Type), int> readerParams = new Dictionary<(int Reader, BFLex_ReaderParamTypeControl Type), int>();
        readonly Dictionary<(int Door, int Group, BFLex_DoorGroupParam Type), int> groupParams = new Dictionary<(int Door, int Group, BFLex_DoorGroupParam Type), int>();
        readonly Dictionary<(int Door, int Group, int Time), Segment> readerGroups = new Dictionary<(int Door, int Group, int Time), Segment>();
        readonly Dictionary<(int Door, int Status), Segment> doorStatus = new Dictionary<(int Door, int Status), Segment>();
        readonly Dictionary<int, object> specialDays = new Dictionary<int, object>();
        readonly Dictionary<BFLex_NetParam_Type, string> netModule = new Dictionary<BFLex_NetParam_Type, string>();

        // The control's caches, filled by the Read calls and read by index.
        List<KeyValuePair<(int Enroll, BFLex_BackNumber Backup), Enrolled>> userCache = new List<KeyValuePair<(int Enroll, BFLex_BackNumber Backup), Enrolled>>();
        List<AttendRecord> attendCache = new List<AttendRecord>();
        List<AccessRecord> accessCache = new List<AccessRecord>();
        List<KeyValuePair<int, int[]>> userListCache = new List<KeyValuePair<int, int[]>>();

        int MachineNumber => info[BFLex_DeviceInfo.BFLex_MachineNo];

        bool Linked() => link != BFLex_ConnectType.BFLex_DisConnect;

        bool Linked(int machine) => Linked() && machine == MachineNumber;

        static bool At<T>(List<T> cache, int index, out T item)
        {
            bool inside = index >= 0 && index < cache.Count;
            item = inside ? cache[index] : default(T);
            return inside;
        }

        bool Keep<K, V>(int machine, Dictionary<K, V> store, K key, V value)
        {
            if (!Linked(machine)) return false;
            store[key] = value;
            return true;
        }

        bool Give<K, V>(int machine, Dictionary<K, V> store, K key, ref V value)
        {
            if (!Linked(machine)) return false;
            store.TryGetValue(key, out value);
            return true;
        }

        /// <summary>
        /// Stands for a person who verifies at a door's reader: for an enrolled user it adds an
        /// attendance record and an access record and returns true; for anyone else, false.
        /// </summary>
        public bool Verify(int enrollNumber, int door)
        {
            // The backup number used is the user's first in backup order.
            var used = enrolled.Keys.Where(k => k.Enroll == enrollNumber).ToList();
            if (used.Count == 0) return false;
            // Type 0: a plain verify, with no in or out status.
            attendLog.Add(new AttendRecord { Id = nextAttendId++, Enroll = enrollNumber, Time = DateTime.Now + attendClock, Backup = (int)used[0].Backup, Type = 0 });
            int[] user;
            accessUsers.TryGetValue(enrollNumber, out user);
            // Type 1 when the user holds a group on that door, else 0.
            bool holds = user != null && (door == 1 || door == 2) && user[door] != 0;
            accessLog.Add(new AccessRecord { Machine = MachineNumber, Node = door, Area = user == null ? 0 : user[0], Enroll = enrollNumber, Type = holds ? 1 : 0, Time = DateTime.Now + controlClock });
            return true;
        }

        // Link

        public bool SelectDevice(BFLex_Device_Type nType)
        {
            if (Linked()) return false;
            Device = nType;
            return true;
        }

        public bool SetIPAddress(string IPAddress, int port = 5551)
        {
            System.Net.IPAddress parsed;
            if (!System.Net.IPAddress.TryParse(IPAddress ?? "", out parsed)) return false;
            address = IPAddress;
            this.port = port;
            return true;
        }

        public bool OpenNet(BFLex_ConnectType type = BFLex_ConnectType.BFLex_Net_UDP)
        {
            if (address == null) return false;
            link = type;
            return true;
        }

        public bool OpenCom(string szCom, int bps)
        {
            int number;
            if (szCom == null || !szCom.StartsWith("COM") || !int.TryParse(szCom.Substring(3), out number) || bps <= 0) return false;
            comPort = number;
            link = BFLex_ConnectType.BFLex_SerialConnect;
            return true;
        }

        public void CloseNet() { link = BFLex_ConnectType.BFLex_DisConnect; }

        public void CloseCom() { link = BFLex_ConnectType.BFLex_DisConnect; }

        public bool Test(int dwMachineNumber) => Linked(dwMachineNumber);

        // Users and their enroll data

        public bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, BFLex_BackNumber dwBackupNumber, BFLex_UserPrivilege dwMachinePrivilege, object bEnrollData, string password)
        {
            if (!Linked(dwMachineNumber)) return false;
            enrolled[(dwEnrollNumber, dwBackupNumber)] = new Enrolled { Privilege = dwMachinePrivilege, Data = bEnrollData, Password = password };
            return true;
        }

        public bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, BFLex_BackNumber dwBackupNumber, ref BFLex_UserPrivilege dwMachinePrivilege, ref object bEnrollData, ref string password)
        {
            Enrolled found;
            if (!Linked(dwMachineNumber) || !enrolled.TryGetValue((dwEnrollNumber, dwBackupNumber), out found)) return false;
            dwMachinePrivilege = found.Privilege;
            bEnrollData = found.Data;
            password = found.Password;
            return true;
        }

        public bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, BFLex_BackNumber dwBackupNumber)
            => Linked(dwMachineNumber) && enrolled.Remove((dwEnrollNumber, dwBackupNumber));

        public int ReadAllUserID(int dwMachineNumber)
        {
            if (!Linked(dwMachineNumber)) return 0;
            userCache = enrolled.ToList();
            return userCache.Count;
        }

        public bool GetAllUserID(int id, ref int dwEnrollNumber, ref BFLex_UserPrivilege dwMachinePrivilege, ref BFLex_BackNumber dwBackup)
        {
            KeyValuePair<(int Enroll, BFLex_BackNumber Backup), Enrolled> entry;
            if (!Linked() || !At(userCache, id, out entry)) return false;
            dwEnrollNumber = entry.Key.Enroll;
            dwMachinePrivilege = entry.Value.Privilege;
            dwBackup = entry.Key.Backup;
            return true;
        }

        // Clocks

        public bool SetDeviceTime(int dwMachineNumber, DateTime vDate)
        {
            if (!Linked(dwMachineNumber)) return false;
            attendClock = vDate - DateTime.Now;
            return true;
        }

        public bool GetDeviceTime(int dwMachineNumber, ref DateTime pDate)
        {
            if (!Linked(dwMachineNumber)) return false;
            pDate = DateTime.Now + attendClock;
            return true;
        }

        public bool SetControlTime(int dwMachineNumber, DateTime vDate)
        {
            if (!Linked(dwMachineNumber)) return false;
            controlClock = vDate - DateTime.Now;
            Ack(BFLex_Command.BFLex_SetTime_Control, 0, 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return true;
        }

        public bool GetControlTime(int dwMachineNumber, ref DateTime pDate)
        {
            if (!Linked(dwMachineNumber)) return false;
            pDate = DateTime.Now + controlClock;
            Ack(BFLex_Command.BFLex_GetTime_Control, 0, 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return true;
        }

        // Settings and status

        public bool SetDeviceInfo(int dwMachineNumber, BFLex_DeviceInfo dwInfo, int dwValue) => Keep(dwMachineNumber, info, dwInfo, dwValue);

        public bool GetDeviceInfo(int dwMachineNumber, BFLex_DeviceInfo dwInfo, ref int dwValue) => Give(dwMachineNumber, info, dwInfo, ref dwValue);

        public bool GetDeviceStatus(int dwMachineNumber, BFLex_DeviceStatus dwStatus, ref int dwValue)
        {
            if (!Linked(dwMachineNumber)) return false;
            switch (dwStatus)
            {
                case BFLex_DeviceStatus.BFLex_ManagerNumber: dwValue = enrolled.Where(e => e.Value.Privilege == BFLex_UserPrivilege.BFLex_Administrator).Select(e => e.Key.Enroll).Distinct().Count(); break;
                case BFLex_DeviceStatus.BFLex_UserNumber: dwValue = enrolled.Keys.Select(k => k.Enroll).Distinct().Count(); break;
                case BFLex_DeviceStatus.BFLex_EnrollFingers: dwValue = enrolled.Keys.Count(k => k.Backup != BFLex_BackNumber.BFLex_Password); break;
                case BFLex_DeviceStatus.BFLex_EnrollPasswords: dwValue = enrolled.Keys.Count(k => k.Backup == BFLex_BackNumber.BFLex_Password); break;
                case BFLex_DeviceStatus.BFLex_GLogNumber: dwValue = attendLog.Count; break;
                default: return false;
            }
            return true;
        }

        // Attendance logs

        public int ReadAllGLogData(int dwMachineNumber, ref int id) => ReadAttend(dwMachineNumber, ref id, 0);

        public int ReadGLogData(int dwMachineNumber, ref int id) => ReadAttend(dwMachineNumber, ref id, attendRead);

        /// <summary>Caches the records from id on that come after readBefore.</summary>
        int ReadAttend(int machine, ref int id, int readBefore)
        {
            if (!Linked(machine)) return 0;
            int from = id;
            attendCache = attendLog.Where(r => r.Id >= from && r.Id > readBefore).ToList();
            if (attendCache.Count > 0)
            {
                attendRead = Math.Max(attendRead, attendCache.Last().Id);
                id = attendCache.Last().Id + 1;
            }
            // Param1: the number of records read.
            Ack(BFLex_Command.BFLex_LogData_Attend, attendCache.Count, 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return attendCache.Count;
        }

        public bool GetGeneralLogData(int dwMachineNumber, int dwGLogID, ref int dwEnrollNumber, ref DateTime pDate, ref int dwBackup, ref int dwType)
        {
            AttendRecord record;
            if (!Linked(dwMachineNumber) || !At(attendCache, dwGLogID, out record)) return false;
            dwEnrollNumber = record.Enroll;
            pDate = record.Time;
            dwBackup = record.Backup;
            dwType = record.Type;
            return true;
        }

        public bool DeleteGLogData(int dwMachineNumber, int id)
        {
            if (!Linked(dwMachineNumber)) return false;
            // Param1: the number of records deleted.
            Ack(BFLex_Command.BFLex_DeleteLog_Attend, attendLog.RemoveAll(r => r.Id <= id), 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return true;
        }

        // Access logs

        public int ReadLogControl(int dwMachineNumber, bool bReset)
        {
            if (!Linked(dwMachineNumber)) return 0;
            accessCache = accessLog.Skip(bReset ? 0 : accessRead).ToList();
            accessRead = accessLog.Count;
            // Param1: the number of records read.
            Ack(BFLex_Command.BFLex_LogData_Control, accessCache.Count, 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return accessCache.Count;
        }

        public bool GetLogDataControl(ref int dwMachineNumber, int dwGLogID, ref int nNodeID, ref int dwArea, ref int dwEnrollNumber, ref int type, ref DateTime DateTime)
        {
            AccessRecord record;
            if (!Linked(dwMachineNumber) || !At(accessCache, dwGLogID, out record)) return false;
            dwMachineNumber = record.Machine;
            nNodeID = record.Node;
            dwArea = record.Area;
            dwEnrollNumber = record.Enroll;
            type = record.Type;
            DateTime = record.Time;
            return true;
        }

        public bool DeleteLogControl(int dwMachineNumber)
        {
            if (!Linked(dwMachineNumber)) return false;
            int count = accessLog.Count;
            accessLog.Clear();
            accessRead = 0;
            // Param1: the number of records deleted.
            Ack(BFLex_Command.BFLex_DeleteLog_Control, count, 0, BFLex_ErrorNo.BFLex_Err_Succeed);
            return true;
        }

        // Access users

        public bool WriteUserControl(int dwMachineNumber, int nArea, int nEnrollNumber, int nDoorID, int nGroupID)
        {
            if (!Linked(dwMachineNumber)) return false;
            bool done = nDoorID == 1 || nDoorID == 2;
            if (done)
            {
                int[] user;
                if (!accessUsers.TryGetValue(nEnrollNumber, out user)) accessUsers[nEnrollNumber] = user = new int[3];
                user[0] = nArea;
                user[nDoorID] = nGroupID;
            }
            // Param1: the enroll number, Param2: the group.
            Ack(BFLex_Command.BFLex_WriteUser_Control, nEnrollNumber, nGroupID, done ? BFLex_ErrorNo.BFLex_Err_Succeed : BFLex_ErrorNo.BFLex_Err_Fail);
            return done;
        }

        public bool ReadUserListControl(int nMachine, int id)
        {
            if (!Linked(nMachine)) return false;
            userListCache = accessUsers.Skip(id).ToList();
            bool any = userListCache.Count > 0;
            // Param1: the number of users read.
            Ack(BFLex_Command.BFLex_ListUser_Control, userListCache.Count, 0, any ? BFLex_ErrorNo.BFLex_Err_Succeed : BFLex_ErrorNo.BFLex_Err_NoUser);
            return any;
        }

        public bool GetUserListControl(int id, ref int area, ref int nEnrollNumber, ref int door1group, ref int door2group)
        {
            KeyValuePair<int, int[]> user;
            if (!Linked() || !At(userListCache, id, out user)) return false;
            nEnrollNumber = user.Key;
            area = user.Value[0];
            door1group = user.Value[1];
            door2group = user.Value[2];
            return true;
        }

        public bool SetUserNumberControl(int dwMachineNumber, int UserNumber)
        {
            if (!Linked(dwMachineNumber)) return false;
            userNumber = UserNumber;
            return true;
        }

        public bool GetUserNumberControl(int dwMachineNumber, ref int UserNumber)
        {
            if (!Linked(dwMachineNumber)) return false;
            UserNumber = userNumber;
            return true;
        }

        // Doors

        public bool SetDoorParamControl(int dwMachineNumber, int nDoorID, BFLex_DoorParamTypeControl nType, int Value) => Keep(dwMachineNumber, doorParams, (nDoorID, nType), Value);

        public bool GetDoorParamControl(int dwMachineNumber, int nDoorID, BFLex_DoorParamTypeControl nType, ref int Value) => Give(dwMachineNumber, doorParams, (nDoorID, nType), ref Value);

        public bool OpenDoorControl(int dwMachineNumber, int nDoorID) => OperationDoorControl(dwMachineNumber, nDoorID, (int)BFLex_DoorStatusControl.BFLex_Open_Control);

        public bool OperationDoorControl(int dwMachineNumber, int nDoorID, int nOperation)
        {
            if (!Linked(dwMachineNumber)) return false;
            accessLog.Add(new AccessRecord { Machine = MachineNumber, Node = nDoorID, Enroll = 0, Type = nOperation, Time = DateTime.Now + controlClock });
            // Param1: the door, Param2: the operation.
            Ack(BFLex_Command.BFLex_Opteration_Control, nDoorID, nOperation, BFLex_ErrorNo.BFLex_Err_Succeed);
            return true;
        }

        public bool SetDoorStatusControl(int dwMachineNumber, int nDoorID, int nStatusID, DoorStatusControl Value)
            => Value != null && Keep(dwMachineNumber, doorStatus, (nDoorID, nStatusID), new Segment { StartTime = Value.StartTime, EndTime = Value.EndTime, WeekDays = Value.WeekDays, Status = Value.Status });

        public bool GetDoorStatusControl(int dwMachineNumber, int nDoorID, int nStatusID, ref DoorStatusControl Value)
        {
            Segment kept = null;
            if (!Give(dwMachineNumber, doorStatus, (nDoorID, nStatusID), ref kept)) return false;
            Value = (kept ?? new Segment()).Copy();
            return true;
        }

        // Readers

        public bool SetReaderParamControl(int dwMachineNumber, int nReaderID, BFLex_ReaderParamTypeControl nType, int Value) => Keep(dwMachineNumber, readerParams, (nReaderID, nType), Value);

        public bool GetReaderParamControl(int dwMachineNumber, int nReaderID, BFLex_ReaderParamTypeControl nType, ref int Value) => Give(dwMachineNumber, readerParams, (nReaderID, nType), ref Value);

        public bool SetReaderGroupControl(int dwMachineNumber, int nDoorID, int nGroupID, int nTime, TimeItem Value)
            => Value != null && Keep(dwMachineNumber, readerGroups, (nDoorID, nGroupID, nTime), new Segment { StartTime = Value.StartTime, EndTime = Value.EndTime, WeekDays = Value.WeekDays });

        public bool GetReaderGroupControl(int dwMachineNumber, int nDoorID, int nGroupID, int nTime, ref TimeItem Value)
        {
            Segment kept = null;
            if (!Give(dwMachineNumber, readerGroups, (nDoorID, nGroupID, nTime), ref kept)) return false;
            Value = (kept ?? new Segment()).Copy();
            return true;
        }

        public bool SetReaderGroupParamControl(int dwMachineNumber, int nDoorID, int nGroupID, BFLex_DoorGroupParam nType, int Value) => Keep(dwMachineNumber, groupParams, (nDoorID, nGroupID, nType), Value);

        public bool GetReaderGroupParamControl(int dwMachineNumber, int nDoorID, int nGroupID, BFLex_DoorGroupParam nType, ref int Value) => Give(dwMachineNumber, groupParams, (nDoorID, nGroupID, nType), ref Value);

        // Special days, network module, versions

        public bool SetSepcialDayControl(int dwMachineNumber, int nSepcialDayID, object Val) => Keep(dwMachineNumber, specialDays, nSepcialDayID, Val);

        public bool GetSepcialDayControl(int dwMachineNumber, int nSepcialDayID, ref object pVal) => Give(dwMachineNumber, specialDays, nSepcialDayID, ref pVal);

        public bool SetNetModuleControl(int dwMachineNumber, BFLex_NetParam_Type type, string dat) => Keep(dwMachineNumber, netModule, type, dat);

        public bool GetNetModuleControl(int dwMachineNumber, BFLex_NetParam_Type type, ref string dat)
        {
            if (!Give(dwMachineNumber, netModule, type, ref dat)) return false;
            // The module's address starts as the one given to SetIPAddress.
            if (dat == null) dat = type == BFLex_NetParam_Type.BFLex_IPAddress ? address ?? "" : "";
            return true;
        }

        public bool GetDeviceVerisonControl(int dwMachine, ref int dwFileVersionMSH, ref int dwFileVersionMSL, ref int dwFileVersionLSH, ref int dwFileVersionLSL)
        {
            if (!Linked(dwMachine)) return false;
            dwFileVersionMSH = DeviceVersion[0];
            dwFileVersionMSL = DeviceVersion[1];
            dwFileVersionLSH = DeviceVersion[2];
            dwFileVersionLSL = DeviceVersion[3];
            return true;
        }

        public void GetVer(ref int dwFileVersionMSH, ref int dwFileVersionMSL, ref int dwFileVersionLSH, ref int dwFileVersionLSL)
        {
            dwFileVersionMSH = ControlVersion[0];
            dwFileVersionMSL = ControlVersion[1];
            dwFileVersionLSH = ControlVersion[2];
            dwFileVersionLSL = ControlVersion[3];
        }

        // Acks, through the event provider as the runtime does it for BFLexClass

        _IBFLexEvents_Event provider;

        _IBFLexEvents_Event Events
        {
            get
            {
                if (provider == null)
                {
                    Type type = typeof(_IBFLexEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                    provider = (_IBFLexEvents_Event)Activator.CreateInstance(type, this);
                }
                return provider;
            }
        }

        public event _IBFLexEvents_RecvControlAckEventHandler RecvControlAck
        {
            add { Events.RecvControlAck += value; }
            remove { Events.RecvControlAck -= value; }
        }

        public event _IBFLexEvents_RecvAttendAckEventHandler RecvAttendAck
        {
            add { Events.RecvAttendAck += value; }
            remove { Events.RecvAttendAck -= value; }
        }

        /// <summary>
        /// Sends the ack of a completed command to every advised sink; Param1 and Param2 carry the
        /// call's figures, 0 where there is none (the clock commands).
        /// </summary>
        void Ack(BFLex_Command nCmd, int param1, int param2, BFLex_ErrorNo nError)
        {
            bool serial = link == BFLex_ConnectType.BFLex_SerialConnect;
            foreach (_IBFLexEvents sink in sinks.Values.ToList())
            {
                if (nCmd == BFLex_Command.BFLex_LogData_Attend || nCmd == BFLex_Command.BFLex_DeleteLog_Attend)
                    sink.RecvAttendAck(MachineNumber, serial ? comPort : port, serial ? "" : address, nCmd, param1, param2, nError);
                else
                    sink.RecvControlAck(MachineNumber, serial ? comPort : port, serial ? "" : address, nCmd, param1, param2, nError);
            }
        }

        /// <summary>
        /// Disposes the event provider, as the runtime does for a released BFLexClass: every
        /// advised sink is unadvised and the connection point released, then freed here.
        /// </summary>
        public void Dispose()
        {
            (provider as IDisposable)?.Dispose();
            if (connectionPoint == IntPtr.Zero) return;
            GCHandle.FromIntPtr(Marshal.ReadIntPtr(connectionPoint, IntPtr.Size)).Free();
            Marshal.FreeHGlobal(connectionPoint);
            connectionPoint = IntPtr.Zero;
        }

        // The connection point: a native COM object, as the control's is, since the provider
        // releases it with Marshal.ReleaseComObject. Its vtable holds delegates turned into
        // function pointers; the object's second word is a handle back to this stand-in.

        delegate int QueryInterfaceSlot(IntPtr self, ref Guid iid, out IntPtr ppv);
        delegate int CountSlot(IntPtr self);
        delegate int NotImplementedSlot(IntPtr self, IntPtr arg);
        delegate int AdviseSlot(IntPtr self, IntPtr sink, out int cookie);
        delegate int UnadviseSlot(IntPtr self, int cookie);

        const int E_NOTIMPL = unchecked((int)0x80004001), E_NOINTERFACE = unchecked((int)0x80004002), CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        // In vtable order: QueryInterface, AddRef, Release, GetConnectionInterface,
        // GetConnectionPointContainer, Advise, Unadvise, EnumConnections.
        static readonly Delegate[] slots =
        {
            new QueryInterfaceSlot(QueryInterface), new CountSlot(Count), new CountSlot(Count),
            new NotImplementedSlot(NotImplemented), new NotImplementedSlot(NotImplemented),
            new AdviseSlot(Advise), new UnadviseSlot(Unadvise), new NotImplementedSlot(NotImplemented),
        };

        static readonly IntPtr vtable = MakeVtable();

        readonly SortedDictionary<int, _IBFLexEvents> sinks = new SortedDictionary<int, _IBFLexEvents>();
        int lastCookie;
        IntPtr connectionPoint;

        static IntPtr MakeVtable()
        {
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * slots.Length);
            for (int i = 0; i < slots.Length; i++) Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(slots[i]));
            return table;
        }

        static StandInControl Of(IntPtr self) => (StandInControl)GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size)).Target;

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            bool known = iid == new Guid("00000000-0000-0000-C000-000000000046") || iid == typeof(UCOMIConnectionPoint).GUID;
            ppv = known ? self : IntPtr.Zero;
            return known ? 0 : E_NOINTERFACE;
        }

        // The stand-in frees the object in Dispose, so counts are not kept.
        static int Count(IntPtr self) => 1;

        /// <summary>
        /// GetConnectionInterface, GetConnectionPointContainer and EnumConnections all return
        /// E_NOTIMPL in this stub. A COM connection point instead returns the id of its outgoing
        /// interface, its container and an enumerator of its connections.
        /// </summary>
        static int NotImplemented(IntPtr self, IntPtr arg) => E_NOTIMPL;

        static int Advise(IntPtr self, IntPtr sink, out int cookie)
        {
            StandInControl control = Of(self);
            cookie = ++control.lastCookie;
            control.sinks[cookie] = (_IBFLexEvents)Marshal.GetObjectForIUnknown(sink);
            return 0;
        }

        static int Unadvise(IntPtr self, int cookie) => Of(self).sinks.Remove(cookie) ? 0 : CONNECT_E_NOCONNECTION;

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(_IBFLexEvents).GUID) throw new COMException("No connection point for this interface.", CONNECT_E_NOCONNECTION);
            if (connectionPoint == IntPtr.Zero)
            {
                connectionPoint = Marshal.AllocHGlobal(2 * IntPtr.Size);
                Marshal.WriteIntPtr(connectionPoint, vtable);
                Marshal.WriteIntPtr(connectionPoint, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak)));
            }
            ppCP = (UCOMIConnectionPoint)Marshal.GetObjectForIUnknown(connectionPoint);
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            // This stub throws here, unlike a COM connection point container, which returns an
            // enumerator over its connection points.
            throw new NotImplementedException();
        }
    }
}
