/*
 * Selects which single integer setting GetDeviceInfo reads or SetDeviceInfo writes; the control
 * receives each member's numeric value unchanged.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_DeviceInfo
    {

        BFLex_ManagerMaxNumber = 1,

        BFLex_MachineNo = 2,

        BFLex_LanguageType = 3,

        BFLex_LockCtrl = 5,

        BFLex_GLogAlarm = 6,

        BFLex_AutoOff = 7,

        BFLex_SpacingTime = 8,

        BFLex_BPS = 9,
    }
}
#pragma warning restore CS1591
