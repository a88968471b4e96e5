/*
 * Device models passed to SelectDevice, the only shown member taking one.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_Device_Type
    {

        BFLex388_Device = 0,

        BFLex808_Device = 1,

        BFLex389_Device = 2,
    }
}
#pragma warning restore CS1591
