/*
 * Day bits meant to be combined with bitwise OR: every member is a distinct power of two, Sunday 1
 * through Saturday 64, Tempday1 128, Otherday1 to 7 from 256 to 16384, Tempday2 32768. Monday plus
 * Friday gives 2 | 32 = 34, which prints as a number because the enum lacks [Flags].
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_WeekValueControl
    {

        BFLex_Mon_Control = 2,

        BFLex_Tue_Control = 4,

        BFLex_Wed_Control = 8,

        BFLex_Thu_Control = 16,

        BFLex_Fri_Control = 32,

        BFLex_Sat_Control = 64,

        BFLex_Sun_Control = 1,

        BFLex_Otherday1_Control = 256,

        BFLex_Otherday2_Control = 512,

        BFLex_Otherday3_Control = 1024,

        BFLex_Otherday4_Control = 2048,

        BFLex_Otherday5_Control = 4096,

        BFLex_Otherday6_Control = 8192,

        BFLex_Otherday7_Control = 16384,

        BFLex_Tempday1_Control = 128,

        BFLex_Tempday2_Control = 32768,
    }
}
#pragma warning restore CS1591
