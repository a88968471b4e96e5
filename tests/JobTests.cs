// One short test a job of shared/jobs.md, through BFLex as a caller uses it, the stand-in
// standing for the control.
using System;
using BFLEXOCXLib;
using Stubs;
using Xunit;

/// <summary>
/// Each test runs one job through the BFLex interface, with StandInControl on the other side.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The machine number every call uses; Test(M + 1) failing shows that only this number answers.
    /// </summary>
    const int M = 1;

    /// <summary>
    /// Shared with EventProviderTests; it links over TCP to the loopback address and asserts each
    /// step, so a test fails here rather than later if linking breaks.
    /// </summary>
    internal static BFLex Linked(out StandInControl standIn)
    {
        standIn = new StandInControl();
        BFLex device = standIn;
        Assert.True(device.SetIPAddress("127.0.0.1"));
        Assert.True(device.OpenNet(BFLex_ConnectType.BFLex_Net_TCP));
        return device;
    }

    /// <summary>
    /// Adds one Finger1 user with User privilege, which gives the status count of 1 and an enrolled
    /// id to verify against.
    /// </summary>
    static BFLex Enrolled(out StandInControl standIn, int enroll)
    {
        BFLex device = Linked(out standIn);
        Assert.True(device.SetEnrollData(M, enroll, BFLex_BackNumber.BFLex_Finger1, BFLex_UserPrivilege.BFLex_User, new byte[] { 1, 2, 3 }, ""));
        return device;
    }

    [Fact]
    public void LinkOverNetworkOrSerialPort()
    {
        BFLex device = new StandInControl();
        // Before a device type and an address are set, both Test and OpenNet fail.
        Assert.False(device.Test(M));
        Assert.False(device.OpenNet(BFLex_ConnectType.BFLex_Net_UDP));
        Assert.True(device.SelectDevice(BFLex_Device_Type.BFLex389_Device));
        Assert.True(device.SetIPAddress("127.0.0.1", 5005));
        Assert.True(device.OpenNet(BFLex_ConnectType.BFLex_Net_UDP));
        Assert.True(device.Test(M));
        Assert.False(device.Test(M + 1));
        // Closing the network drops the link, and the serial port then gives Test a link of its
        // own.
        device.CloseNet();
        Assert.False(device.Test(M));
        Assert.True(device.OpenCom("COM1", 9600));
        Assert.True(device.Test(M));
        device.CloseCom();
        Assert.False(device.Test(M));
    }

    [Fact]
    public void UsersAndEnrollData()
    {
        BFLex device = Linked(out _);
        var template = new int[] { 7, 8, 9 };
        // The fingerprint entry carries an int array and no password, while the password entry
        // passes null data and the password string instead.
        Assert.True(device.SetEnrollData(M, 5, BFLex_BackNumber.BFLex_Finger2, BFLex_UserPrivilege.BFLex_Administrator, template, ""));
        Assert.True(device.SetEnrollData(M, 6, BFLex_BackNumber.BFLex_Password, BFLex_UserPrivilege.BFLex_User, null, "1234"));
        var privilege = BFLex_UserPrivilege.BFLex_User;
        object data = null;
        string password = null;
        // Privilege, data and password come back through the refs, and data arrives as an object
        // that is cast back to int[].
        Assert.True(device.GetEnrollData(M, 5, BFLex_BackNumber.BFLex_Finger2, ref privilege, ref data, ref password));
        Assert.Equal(BFLex_UserPrivilege.BFLex_Administrator, privilege);
        Assert.Equal(template, (int[])data);
        Assert.Equal(2, device.ReadAllUserID(M));
        int enroll = 0;
        var backup = BFLex_BackNumber.BFLex_Finger1;
        // Index 1 is expected to give the second enrolled user, id 6 with Password; index 2, past
        // the two users, fails.
        Assert.True(device.GetAllUserID(1, ref enroll, ref privilege, ref backup));
        Assert.Equal((6, BFLex_BackNumber.BFLex_Password), (enroll, backup));
        Assert.False(device.GetAllUserID(2, ref enroll, ref privilege, ref backup));
        Assert.True(device.DeleteEnrollData(M, 6, BFLex_BackNumber.BFLex_Password));
        // After the delete, reading that entry fails and the count drops from 2 to 1.
        Assert.False(device.GetEnrollData(M, 6, BFLex_BackNumber.BFLex_Password, ref privilege, ref data, ref password));
        Assert.Equal(1, device.ReadAllUserID(M));
    }

    [Fact]
    public void Clocks()
    {
        BFLex device = Linked(out _);
        DateTime attend = new DateTime(2020, 5, 1, 8, 0, 0), control = new DateTime(2021, 6, 2, 9, 0, 0), read = default(DateTime);
        Assert.True(device.SetDeviceTime(M, attend));
        Assert.True(device.SetControlTime(M, control));
        Assert.True(device.GetDeviceTime(M, ref read));
        // The check accepts any time up to a minute after the value set, so setting 08:00 passes
        // for a read from 08:00 to 08:01.
        Assert.InRange(read, attend, attend.AddMinutes(1));
        Assert.True(device.GetControlTime(M, ref read));
        Assert.InRange(read, control, control.AddMinutes(1));
    }

    [Fact]
    public void SettingsAndStatus()
    {
        BFLex device = Enrolled(out _, 3);
        int value = 0;
        Assert.True(device.SetDeviceInfo(M, BFLex_DeviceInfo.BFLex_AutoOff, 30));
        Assert.True(device.GetDeviceInfo(M, BFLex_DeviceInfo.BFLex_AutoOff, ref value));
        Assert.Equal(30, value);
        // value is reused; the user count of 1 comes from the single user Enrolled added.
        Assert.True(device.GetDeviceStatus(M, BFLex_DeviceStatus.BFLex_UserNumber, ref value));
        Assert.Equal(1, value);
    }

    [Fact]
    public void AttendanceLogs()
    {
        BFLex device = Enrolled(out StandInControl standIn, 11);
        Assert.True(standIn.Verify(11, 1));
        Assert.False(standIn.Verify(12, 1));
        int id = 1, enroll = 0, backup = 0, type = 0;
        DateTime time = default(DateTime);
        Assert.Equal(1, device.ReadAllGLogData(M, ref id));
        Assert.True(device.GetGeneralLogData(M, 0, ref enroll, ref time, ref backup, ref type));
        // The backup number comes back as an int and is compared with Finger1 cast to int.
        Assert.Equal((11, (int)BFLex_BackNumber.BFLex_Finger1), (enroll, backup));
        standIn.Verify(11, 2);
        int from = 1;
        // Reading from 1 after the second verify finds one record; from less one is then passed to
        // DeleteGLogData, after which reading all logs from 1 finds none.
        Assert.Equal(1, device.ReadGLogData(M, ref from));
        Assert.True(device.DeleteGLogData(M, from - 1));
        from = 1;
        Assert.Equal(0, device.ReadAllGLogData(M, ref from));
    }

    [Fact]
    public void AccessLogs()
    {
        BFLex device = Enrolled(out StandInControl standIn, 21);
        // Grants user 21 area 4 on door 2 so that the verify on door 2 logs an access with node 2,
        // area 4 and enroll 21.
        Assert.True(device.WriteUserControl(M, 4, 21, 2, 3));
        standIn.Verify(21, 2);
        int machine = M, node = 0, area = 0, enroll = 0, type = 0;
        DateTime time = default(DateTime);
        Assert.Equal(1, device.ReadLogControl(M, false));
        Assert.True(device.GetLogDataControl(ref machine, 0, ref node, ref area, ref enroll, ref type, ref time));
        Assert.Equal((2, 4, 21), (node, area, enroll));
        // After DeleteLogControl the access log count is expected to be 0.
        Assert.True(device.DeleteLogControl(M));
        Assert.Equal(0, device.ReadLogControl(M, true));
    }

    [Fact]
    public void AccessUsers()
    {
        BFLex device = Linked(out _);
        // Two writes for the same user and area, one per door, are expected to merge into one list
        // entry with door1 5 and door2 6.
        Assert.True(device.WriteUserControl(M, 1, 31, 1, 5));
        Assert.True(device.WriteUserControl(M, 1, 31, 2, 6));
        Assert.True(device.ReadUserListControl(M, 0));
        int area = 0, enroll = 0, door1 = 0, door2 = 0, number = 0;
        Assert.True(device.GetUserListControl(0, ref area, ref enroll, ref door1, ref door2));
        Assert.Equal((1, 31, 5, 6), (area, enroll, door1, door2));
        Assert.True(device.SetUserNumberControl(M, 40));
        Assert.True(device.GetUserNumberControl(M, ref number));
        Assert.Equal(40, number);
    }

    [Fact]
    public void Doors()
    {
        BFLex device = Linked(out _);
        int value = 0;
        Assert.True(device.SetDoorParamControl(M, 2, BFLex_DoorParamTypeControl.BFLex_MG_Delay, 9));
        Assert.True(device.GetDoorParamControl(M, 2, BFLex_DoorParamTypeControl.BFLex_MG_Delay, ref value));
        Assert.Equal(9, value);
        DoorStatusControl status = null;
        // The status object is fetched, changed and written back; the later change to Safe is not
        // expected in the read, which still shows Close and Sunday.
        Assert.True(device.GetDoorStatusControl(M, 2, 1, ref status));
        status.Status = BFLex_DoorStatusControl.BFLex_Close_Control;
        status.WeekDays = BFLex_WeekValueControl.BFLex_Sun_Control;
        Assert.True(device.SetDoorStatusControl(M, 2, 1, status));
        status.Status = BFLex_DoorStatusControl.BFLex_Safe_Control;
        DoorStatusControl read = null;
        Assert.True(device.GetDoorStatusControl(M, 2, 1, ref read));
        Assert.Equal((BFLex_DoorStatusControl.BFLex_Close_Control, BFLex_WeekValueControl.BFLex_Sun_Control), (read.Status, read.WeekDays));
        // Opening door 1 and operating door 2 each add an access log, giving 2, and entry 0 is
        // door 1's open.
        Assert.True(device.OpenDoorControl(M, 1));
        Assert.True(device.OperationDoorControl(M, 2, (int)BFLex_DoorStatusControl.BFLex_Close_Control));
        int machine = M, node = 0, area = 0, enroll = 0, type = 0;
        DateTime time = default(DateTime);
        Assert.Equal(2, device.ReadLogControl(M, false));
        Assert.True(device.GetLogDataControl(ref machine, 0, ref node, ref area, ref enroll, ref type, ref time));
        Assert.Equal((1, (int)BFLex_DoorStatusControl.BFLex_Open_Control), (node, type));
    }

    [Fact]
    public void Readers()
    {
        BFLex device = Linked(out _);
        int value = 0;
        Assert.True(device.SetReaderParamControl(M, 3, BFLex_ReaderParamTypeControl.BFLex_Reader_Led, 1));
        Assert.True(device.GetReaderParamControl(M, 3, BFLex_ReaderParamTypeControl.BFLex_Reader_Led, ref value));
        Assert.Equal(1, value);
        TimeItem item = null;
        // Only the time of day and the Monday and Tuesday flags are set, and all three must read
        // back unchanged for reader 1, group 2, item 0.
        Assert.True(device.GetReaderGroupControl(M, 1, 2, 0, ref item));
        item.StartTime = new DateTime(2000, 1, 1, 7, 0, 0);
        item.EndTime = new DateTime(2000, 1, 1, 19, 0, 0);
        item.WeekDays = BFLex_WeekValueControl.BFLex_Mon_Control | BFLex_WeekValueControl.BFLex_Tue_Control;
        Assert.True(device.SetReaderGroupControl(M, 1, 2, 0, item));
        TimeItem read = null;
        Assert.True(device.GetReaderGroupControl(M, 1, 2, 0, ref read));
        Assert.Equal((item.StartTime, item.EndTime, item.WeekDays), (read.StartTime, read.EndTime, read.WeekDays));
        Assert.True(device.SetReaderGroupParamControl(M, 1, 2, BFLex_DoorGroupParam.BFLex_Group_Power_Control, 1));
        Assert.True(device.GetReaderGroupParamControl(M, 1, 2, BFLex_DoorGroupParam.BFLex_Group_Power_Control, ref value));
        Assert.Equal(1, value);
    }

    [Fact]
    public void SpecialDays()
    {
        BFLex device = Linked(out _);
        object day = null;
        Assert.True(device.SetSepcialDayControl(M, 4, new DateTime(2026, 12, 25)));
        Assert.True(device.GetSepcialDayControl(M, 4, ref day));
        // The day comes back as an object and must equal the DateTime that was stored.
        Assert.Equal(new DateTime(2026, 12, 25), day);
    }

    [Fact]
    public void NetworkModule()
    {
        BFLex device = Linked(out _);
        string address = null, mask = null;
        // The module reports the loopback address given in Linked.
        Assert.True(device.GetNetModuleControl(M, BFLex_NetParam_Type.BFLex_IPAddress, ref address));
        Assert.Equal("127.0.0.1", address);
        Assert.True(device.SetNetModuleControl(M, BFLex_NetParam_Type.BFLex_IPMask, "255.0.0.0"));
        Assert.True(device.GetNetModuleControl(M, BFLex_NetParam_Type.BFLex_IPMask, ref mask));
        Assert.Equal("255.0.0.0", mask);
    }

    [Fact]
    public void VersionsOfTheDeviceAndOfTheControl()
    {
        BFLex device = new StandInControl();
        int a = 0, b = 0, c = 0, d = 0;
        // The device version needs a link and fails here, while GetVer reports the control's own
        // version without one.
        Assert.False(device.GetDeviceVerisonControl(M, ref a, ref b, ref c, ref d));
        device.GetVer(ref a, ref b, ref c, ref d);
        Assert.NotEqual(0, a + b + c + d);
        device.SetIPAddress("127.0.0.1");
        // OpenNet is called with no connection type, and the device version can be read after it.
        device.OpenNet();
        Assert.True(device.GetDeviceVerisonControl(M, ref a, ref b, ref c, ref d));
        Assert.NotEqual(0, a + b + c + d);
    }
}
