#pragma warning disable CS1591

namespace BFLEXOCXLib
{

    /// <summary>
    /// One time segment of a reader group, passed to and from the control as an interface
    /// pointer: only the time of day counts in StartTime and EndTime.
    /// </summary>
    public interface TimeItem
    {
        System.DateTime StartTime { get; set; }

        System.DateTime EndTime { get; set; }

        BFLex_WeekValueControl WeekDays { get; set; }
    }
}
#pragma warning restore CS1591
