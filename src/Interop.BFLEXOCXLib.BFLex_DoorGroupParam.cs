/*
 * Parameter selector for Get/SetReaderGroupParamControl; it has a single member.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_DoorGroupParam
    {

        BFLex_Group_Power_Control = 1,
    }
}
#pragma warning restore CS1591
