// Command acks as events, and the rules of the event provider and its sink helper.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BFLEXOCXLib;
using Stubs;
using Xunit;

public class EventProviderTests
{
    readonly StandInControl standIn;
    readonly BFLex device;
    readonly List<string> heard = new List<string>();
    /// <summary>
    /// The handlers are kept in fields so that += and -= pass the very same delegate instances,
    /// which is what lets a removal match an earlier addition.
    /// </summary>
    readonly _IBFLexEvents_RecvControlAckEventHandler onControl;
    readonly _IBFLexEvents_RecvAttendAckEventHandler onAttend;

    public EventProviderTests()
    {
        device = JobTests.Linked(out standIn);
        // Each entry records the event kind, the command and the ack fields, so the expected
        // strings show which event fired and with what values; the attend handler leaves out p2.
        onControl = (m, port, ip, cmd, p1, p2, err) => heard.Add($"control {cmd} {p1} {p2} {err}");
        onAttend = (m, port, ip, cmd, p1, p2, err) => heard.Add($"attend {cmd} {p1} {err}");
    }

    /// <summary>How many references to the connection point the provider holds.</summary>
    int ConnectionPointHeld()
    {
        var iid = typeof(_IBFLexEvents).GUID;
        UCOMIConnectionPoint point;
        ((UCOMIConnectionPointContainer)standIn).FindConnectionPoint(ref iid, out point);
        return Marshal.ReleaseComObject(point);
    }

    [Fact]
    public void AnAckReachesTheHandlersOfItsOwnEventOnly()
    {
        device.RecvControlAck += onControl;
        device.RecvAttendAck += onAttend;
        device.WriteUserControl(1, 1, 8, 1, 2);
        // The same write to door 3 instead of door 1 is expected to come back with the Fail error
        // rather than Succeed, and both acks reach only the control handler.
        device.WriteUserControl(1, 1, 8, 3, 2);
        int id = 1;
        // The log read raises an attend ack with p1 of 0, which only onAttend hears.
        device.ReadAllGLogData(1, ref id);
        Assert.Equal(new[] {
            "control BFLex_WriteUser_Control 8 2 BFLex_Err_Succeed",
            "control BFLex_WriteUser_Control 8 2 BFLex_Err_Fail",
            "attend BFLex_LogData_Attend 0 BFLex_Err_Succeed" }, heard);
    }

    [Fact]
    public void AHandlerAddedTwiceHearsTwiceUntilOneRemoval()
    {
        device.RecvControlAck += onControl;
        device.RecvControlAck += onControl;
        // With two subscriptions one ack adds two entries; after one removal the next ack adds
        // one, giving 2 and then 3.
        device.OpenDoorControl(1, 1);
        Assert.Equal(2, heard.Count);
        device.RecvControlAck -= onControl;
        device.OpenDoorControl(1, 1);
        Assert.Equal(3, heard.Count);
    }

    [Fact]
    public void RemovingAHandlerNeverAddedChangesNothing()
    {
        device.RecvControlAck += onControl;
        // Neither this removal nor the fresh lambda below matches anything subscribed, so one
        // handler still hears the ack and the point stays held once.
        device.RecvAttendAck -= onAttend;
        device.RecvControlAck -= (m, port, ip, cmd, p1, p2, err) => { };
        device.OpenDoorControl(1, 1);
        Assert.Single(heard);
        Assert.Equal(1, ConnectionPointHeld());
    }

    [Fact]
    public void TheLastRemovalReleasesTheConnectionPointAndTheNextAddStartsAfresh()
    {
        device.RecvControlAck += onControl;
        device.RecvAttendAck += onAttend;
        device.RecvControlAck -= onControl;
        // The point stays held while any handler remains on either event; the count drops to 0
        // only after the last one is removed.
        Assert.Equal(1, ConnectionPointHeld());
        device.RecvAttendAck -= onAttend;
        Assert.Equal(0, ConnectionPointHeld());
        device.OpenDoorControl(1, 1);
        Assert.Empty(heard);
        // Adding a handler after everything was released must subscribe again, since the next ack
        // is heard once.
        device.RecvControlAck += onControl;
        device.OpenDoorControl(1, 1);
        Assert.Single(heard);
    }

    [Fact]
    public void DisposingTheControlUnadvisesEverySink()
    {
        device.RecvControlAck += onControl;
        device.RecvAttendAck += onAttend;
        device.RecvControlAck += onControl;
        // Disposing after three subscriptions, one a duplicate, must leave no handler reachable by
        // either kind of ack.
        standIn.Dispose();
        device.OpenDoorControl(1, 1);
        int id = 1;
        device.ReadAllGLogData(1, ref id);
        Assert.Empty(heard);
    }
}
