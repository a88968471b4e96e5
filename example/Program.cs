// The start of this library: a caller runs each job once against the stand-in in stubs/.
using System;
using BFLEXOCXLib;

class Program
{
    const int Machine = 1;

    static void Main()
    {
        // On Windows with the control registered: BFLex device = new BFLex();
        var standIn = new Stubs.StandInControl();
        BFLex device = standIn;
        // The control ack handler is held in a variable so that the same delegate can be removed
        // near the end; the attend ack lambda below has no name and stays subscribed throughout.
        _IBFLexEvents_RecvControlAckEventHandler onControl = (m, port, ip, cmd, p1, p2, err) => Console.WriteLine($"  control ack: machine {m} port {port} ip '{ip}' {cmd} {p1} {p2} {err}");
        // The first subscription creates the event provider, which finds the control's connection
        // point and advises a sink. Acks for reading and deleting attendance records reach
        // RecvAttendAck, and every other ack reaches RecvControlAck.
        device.RecvControlAck += onControl;
        device.RecvAttendAck += (m, port, ip, cmd, p1, p2, err) => Console.WriteLine($"  attend ack: machine {m} port {port} ip '{ip}' {cmd} {p1} {p2} {err}");

        // No link is open yet, so Test prints False.
        Console.WriteLine($"Test before the link: {device.Test(Machine)}");

        Console.WriteLine("Link");
        // Interpolation holes run left to right, so the calls happen in the order shown.
        // SelectDevice fails once a link is open, and OpenNet fails until SetIPAddress has stored
        // an address; after both, Test prints True.
        Console.WriteLine($"  SelectDevice {device.SelectDevice(BFLex_Device_Type.BFLex808_Device)}, SetIPAddress {device.SetIPAddress("127.0.0.1", 5005)}, OpenNet TCP {device.OpenNet(BFLex_ConnectType.BFLex_Net_TCP)}, Test {device.Test(Machine)}");

        Console.WriteLine("Users");
        // Enroll data is keyed by enroll number and backup number, so writing the same pair again
        // replaces the entry. Here 1001 gets a fingerprint template with administrator rights, and
        // 1002 gets only a password.
        device.SetEnrollData(Machine, 1001, BFLex_BackNumber.BFLex_Finger1, BFLex_UserPrivilege.BFLex_Administrator, new int[] { 0x1F2E, 0x3D4C, 0x5B6A }, "");
        device.SetEnrollData(Machine, 1002, BFLex_BackNumber.BFLex_Password, BFLex_UserPrivilege.BFLex_User, null, "4321");
        var privilege = BFLex_UserPrivilege.BFLex_User;
        object template = null;
        string password = null;
        device.GetEnrollData(Machine, 1001, BFLex_BackNumber.BFLex_Finger1, ref privilege, ref template, ref password);
        Console.WriteLine($"  1001: {privilege}, template of {((int[])template).Length} words");
        // ReadAllUserID copies the entries into a cache and returns their count. GetAllUserID
        // reads that cache by zero-based index and returns false past its end, which ends the
        // loop: here it prints 1001 Finger1, then 1002 Password, and stops at index 2.
        int count = device.ReadAllUserID(Machine), enroll = 0;
        var backup = BFLex_BackNumber.BFLex_Password;
        for (int i = 0; device.GetAllUserID(i, ref enroll, ref privilege, ref backup); i++)
            Console.WriteLine($"  user {i + 1} of {count}: {enroll} {privilege} {backup}");

        Console.WriteLine("Clocks");
        // Each clock keeps its own offset from the machine's clock, so each get returns the time
        // that was set plus the time elapsed since.
        DateTime time = DateTime.MinValue;
        device.SetDeviceTime(Machine, new DateTime(2026, 12, 14, 8, 30, 0));
        device.GetDeviceTime(Machine, ref time);
        Console.WriteLine($"  attendance clock {time}");
        device.SetControlTime(Machine, new DateTime(2026, 12, 14, 8, 31, 0));
        device.GetControlTime(Machine, ref time);
        Console.WriteLine($"  access clock {time}");

        Console.WriteLine("Settings and status");
        int value = 0;
        device.SetDeviceInfo(Machine, BFLex_DeviceInfo.BFLex_LockCtrl, 3);
        device.GetDeviceInfo(Machine, BFLex_DeviceInfo.BFLex_LockCtrl, ref value);
        Console.WriteLine($"  lock control {value}");
        foreach (BFLex_DeviceStatus status in Enum.GetValues(typeof(BFLex_DeviceStatus)))
        {
            device.GetDeviceStatus(Machine, status, ref value);
            Console.WriteLine($"  {status} {value}");
        }

        Console.WriteLine("Attendance and access logs");
        // This gives 1001 group 5 on door 1 in area 2, so its verify at door 1 below records
        // access type 1.
        device.WriteUserControl(Machine, 2, 1001, 1, 5);
        // Both calls return True. 1002 has no access entry yet, so its access record carries area
        // 0 and type 0, and its attendance backup is Password, its only entry.
        Console.WriteLine($"  Verify 1001 at door 1: {standIn.Verify(1001, 1)}, 1002 at door 2: {standIn.Verify(1002, 2)}");
        // id holds the first attendance id to read. machine is passed by ref because
        // GetLogDataControl overwrites it with each record's machine number.
        int id = 1, type = 0, node = 0, area = 0, machine = Machine;
        // The call reads records 1 and 2 from the verifies, returns 2, moves id to 3 and raises an
        // attend ack with Param1 2.
        count = device.ReadAllGLogData(Machine, ref id);
        for (int i = 0; i < count && device.GetGeneralLogData(Machine, i, ref enroll, ref time, ref value, ref type); i++)
            Console.WriteLine($"  attendance: {enroll} at {time} backup {value} type {type}");
        // id - 1 is the last id read, so this deletes records 1 and 2, and the attend ack reports
        // 2.
        Console.WriteLine($"  DeleteGLogData {device.DeleteGLogData(Machine, id - 1)}");
        // Passing true resets the read position, so both access records from the verifies are
        // read.
        count = device.ReadLogControl(Machine, true);
        for (int i = 0; i < count && device.GetLogDataControl(ref machine, i, ref node, ref area, ref enroll, ref type, ref time); i++)
            Console.WriteLine($"  access: machine {machine} door {node} area {area} user {enroll} type {type} at {time}");
        Console.WriteLine($"  DeleteLogControl {device.DeleteLogControl(Machine)}");

        Console.WriteLine("Access users");
        // 1002 now gets area 2 and group 7 on door 2. Listing from index 0 then gives both users
        // in enroll number order: 1001 with groups 5 and 0, and 1002 with groups 0 and 7.
        device.WriteUserControl(Machine, 2, 1002, 2, 7);
        // The user number is only stored and read back; it is not tied to how many access users
        // exist.
        device.SetUserNumberControl(Machine, 2);
        device.GetUserNumberControl(Machine, ref value);
        Console.WriteLine($"  user number {value}");
        int door1 = 0, door2 = 0;
        device.ReadUserListControl(Machine, 0);
        for (int i = 0; device.GetUserListControl(i, ref area, ref enroll, ref door1, ref door2); i++)
            Console.WriteLine($"  {enroll}: area {area}, door 1 group {door1}, door 2 group {door2}");

        Console.WriteLine("Doors and readers");
        device.SetDoorParamControl(Machine, 1, BFLex_DoorParamTypeControl.BFLex_DR_Delay, 5);
        device.GetDoorParamControl(Machine, 1, BFLex_DoorParamTypeControl.BFLex_DR_Delay, ref value);
        Console.WriteLine($"  door 1 delay {value}");
        // Each door operation adds an access record with enroll number 0 and the operation as its
        // type, and it raises a control ack with the door and the operation.
        device.OpenDoorControl(Machine, 1);
        device.OperationDoorControl(Machine, 2, (int)BFLex_DoorStatusControl.BFLex_Close_Control);
        DoorStatusControl doorStatus = null;
        device.GetDoorStatusControl(Machine, 1, 0, ref doorStatus);
        doorStatus.StartTime = new DateTime(2026, 1, 1, 8, 0, 0);
        doorStatus.EndTime = new DateTime(2026, 1, 1, 18, 0, 0);
        doorStatus.WeekDays = BFLex_WeekValueControl.BFLex_Mon_Control | BFLex_WeekValueControl.BFLex_Fri_Control;
        doorStatus.Status = BFLex_DoorStatusControl.BFLex_Open_Control;
        // The set copies the fields into a segment of its own. Clearing doorStatus and reading
        // again therefore shows the stored values, not the caller's object.
        device.SetDoorStatusControl(Machine, 1, 0, doorStatus);
        doorStatus = null;
        device.GetDoorStatusControl(Machine, 1, 0, ref doorStatus);
        Console.WriteLine($"  door 1 status 0: {doorStatus.Status} {doorStatus.StartTime:t}-{doorStatus.EndTime:t} on {doorStatus.WeekDays}");
        device.SetReaderParamControl(Machine, 1, BFLex_ReaderParamTypeControl.BFLex_CS_Timeout, 10);
        device.GetReaderParamControl(Machine, 1, BFLex_ReaderParamTypeControl.BFLex_CS_Timeout, ref value);
        Console.WriteLine($"  reader 1 timeout {value}");
        TimeItem item = null;
        // This follows the same pattern as the door status: the first get yields a fresh item, the
        // set copies its fields, and the second get returns the stored copy.
        device.GetReaderGroupControl(Machine, 1, 5, 0, ref item);
        item.StartTime = new DateTime(2026, 1, 1, 9, 0, 0);
        item.EndTime = new DateTime(2026, 1, 1, 17, 0, 0);
        item.WeekDays = BFLex_WeekValueControl.BFLex_Sat_Control | BFLex_WeekValueControl.BFLex_Sun_Control;
        device.SetReaderGroupControl(Machine, 1, 5, 0, item);
        item = null;
        device.GetReaderGroupControl(Machine, 1, 5, 0, ref item);
        Console.WriteLine($"  door 1 group 5 time 0: {item.StartTime:t}-{item.EndTime:t} on {item.WeekDays}");
        device.SetReaderGroupParamControl(Machine, 1, 5, BFLex_DoorGroupParam.BFLex_Group_Power_Control, 1);
        device.GetReaderGroupParamControl(Machine, 1, 5, BFLex_DoorGroupParam.BFLex_Group_Power_Control, ref value);
        Console.WriteLine($"  door 1 group 5 power {value}");

        Console.WriteLine("Special day, network module, versions");
        object day = null;
        device.SetSepcialDayControl(Machine, 1, new DateTime(2026, 12, 25));
        // The special day travels as an object. The stored DateTime comes back boxed, and the :d
        // format prints it as a short date.
        device.GetSepcialDayControl(Machine, 1, ref day);
        Console.WriteLine($"  special day 1: {day:d}");
        string text = null;
        device.GetNetModuleControl(Machine, BFLex_NetParam_Type.BFLex_IPAddress, ref text);
        device.SetNetModuleControl(Machine, BFLex_NetParam_Type.BFLex_Gateway, "127.0.0.254");
        string gateway = null;
        device.GetNetModuleControl(Machine, BFLex_NetParam_Type.BFLex_Gateway, ref gateway);
        Console.WriteLine($"  module address {text}, gateway {gateway}");
        int a = 0, b = 0, c = 0, d = 0;
        device.GetDeviceVerisonControl(Machine, ref a, ref b, ref c, ref d);
        Console.WriteLine($"  device version {a}.{b}.{c}.{d}");
        device.GetVer(ref a, ref b, ref c, ref d);
        Console.WriteLine($"  control version {a}.{b}.{c}.{d}");

        Console.WriteLine("Done");
        // Only the control ack handler is removed; the attend ack lambda still receives acks.
        device.RecvControlAck -= onControl;
        device.SetControlTime(Machine, DateTime.Now);
        Console.WriteLine("  control ack handler removed: SetControlTime sends no line");
        device.CloseNet();
        // After CloseNet, Test prints False. OpenCom takes the number after "COM" and opens a
        // serial link, so Test prints True again, and acks on that link carry port 1 and an empty
        // address.
        Console.WriteLine($"  CloseNet: Test {device.Test(Machine)}; OpenCom COM1 {device.OpenCom("COM1", 115200)}, Test {device.Test(Machine)}");
        device.CloseCom();
        // Dispose unadvises the sinks and frees the connection point. CloseCom has already dropped
        // the link, so the last Test prints False.
        standIn.Dispose();
        Console.WriteLine($"  CloseCom and Dispose: Test {device.Test(Machine)}");
    }
}
