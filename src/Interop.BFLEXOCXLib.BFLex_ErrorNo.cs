/*
 * Result codes the control reports as nError in its event callbacks; BFLex_Err_Succeed is zero, so
 * a success check compares against 0.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// GuidAttribute fixes the enum's COM identity, so it must stay as given for the type to match
    /// the control's definition.
    /// </summary>
    [GuidAttribute("45309B2E-1E6D-4110-961F-8663D1227DE7")]
    public enum BFLex_ErrorNo
    {
        
        BFLex_Err_Succeed = 0,

        BFLex_Err_Fail = 1,

        BFLex_Err_Full = 4,

        BFLex_Err_NoUser = 5,

        BFLex_Err_User_Exist = 7,

        BFLex_Err_TimeOut = 8,

        BFLex_Err_FormatError = 9,

        BFLex_Err_CheckError = 10,

        BFLex_Err_ComBusy = 11,

        BFLex_Err_CONNECTCLOSED = 12,

        BFLex_Err_Unknow = 15,
    }
}
#pragma warning restore CS1591
