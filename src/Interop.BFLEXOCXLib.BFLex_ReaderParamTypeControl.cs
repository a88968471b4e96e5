/*
 * Selects which reader setting Get/SetReaderParamControl handles for nReaderID; values are
 * explicit and sparse, so they cannot serve as array indices.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_ReaderParamTypeControl
    {

        BFLex_Cards = 3,

        BFLex_CS_Timeout = 6,

        BFLex_Reader_Link = 7,

        BFLex_Reader_Led = 64,

        BFLex_ReaderPowerShare = 80,

        BFLex_16bit = 96,

        BFLex_Reader_Status = 112,

        BFLex_Reader_Alarm = 128,
    }
}
#pragma warning restore CS1591
