/*
 * Command codes that arrive as nCmd in both _IBFLexEvents callbacks; the explicit values are what
 * cross COM, so none may be renumbered.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_Command
    {

        BFLex_LogData_Attend = 131,

        BFLex_DeleteLog_Attend = 132,

        BFLex_SetTime_Control = 95,

        BFLex_GetTime_Control = 79,

        BFLex_WriteUser_Control = 83,

        BFLex_ListUser_Control = 67,

        BFLex_LogData_Control = 68,

        BFLex_DeleteLog_Control = 73,

        BFLex_Opteration_Control = 69,
    }
}
#pragma warning restore CS1591
