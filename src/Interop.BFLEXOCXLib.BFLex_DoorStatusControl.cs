/*
 * Door state codes; each value is explicit, so BFLex_None_Control being declared first does not
 * make it zero.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_DoorStatusControl
    {

        BFLex_None_Control = 255,

        BFLex_Safe_Control = 0,

        BFLex_Open_Control = 1,

        BFLex_Close_Control = 2,

        BFLex_Dives_Control = 16,
    }
}
#pragma warning restore CS1591
