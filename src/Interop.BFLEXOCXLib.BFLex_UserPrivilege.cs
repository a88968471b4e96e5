/*
 * Privilege levels read by GetAllUserID and GetEnrollData and written by SetEnrollData.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_UserPrivilege
    {

        BFLex_User = 1,

        BFLex_Administrator = 3,
    }
}
#pragma warning restore CS1591
