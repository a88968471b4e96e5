#pragma warning disable CS1591

namespace BFLEXOCXLib
{

    /// <summary>
    /// One status segment of a door: the door is in Status from StartTime to EndTime on the days
    /// in WeekDays; only the time of day counts.
    /// </summary>
    public interface DoorStatusControl
    {
        System.DateTime StartTime { get; set; }

        System.DateTime EndTime { get; set; }

        BFLex_WeekValueControl WeekDays { get; set; }

        BFLex_DoorStatusControl Status { get; set; }
    }
}
#pragma warning restore CS1591
