/*
 * Chooses which per-door integer GetDoorParamControl reads or SetDoorParamControl writes for the
 * given nDoorID.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_DoorParamTypeControl
    {

        BFLex_MG_Delay = 1,

        BFLex_DR_Delay = 2,

        BFLex_DRB_Delay = 9,

        BFLex_MG_Sensor = 32,

        BFLex_Button = 48,
    }
}
#pragma warning restore CS1591
