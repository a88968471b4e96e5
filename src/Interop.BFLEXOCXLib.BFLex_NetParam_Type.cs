/*
 * Selects which network-module setting Set/GetNetModuleControl exchanges as a BSTR string; listing
 * order differs from numeric order, which does no harm because every value is explicit.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_NetParam_Type
    {

        BFLex_IPAddress = 128,

        BFLex_IPMask = 130,

        BFLex_Gateway = 129,

        BFLex_MacAddr = 131,

        BFLex_ClientIP = 132,

        BFLex_ClientEnable = 133,

        BFLex_Net_Password = 136,
    }
}
#pragma warning restore CS1591
