/*
 * Selects which counter GetDeviceStatus returns through its ref int; the interface has no matching
 * setter.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_DeviceStatus
    {

        BFLex_ManagerNumber = 1,

        BFLex_UserNumber = 2,

        BFLex_EnrollFingers = 3,

        BFLex_EnrollPasswords = 4,

        BFLex_GLogNumber = 6,
    }
}
#pragma warning restore CS1591
