/*
 * Connection kinds; OpenNet takes one and uses BFLex_Net_UDP when the argument is left out.
 */
#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    
    public enum BFLex_ConnectType
    {

        BFLex_DisConnect = 0,

        BFLex_SerialConnect = 1,

        BFLex_Net_UDP = 101,

        BFLex_Net_TCP = 102,
    }
}
#pragma warning restore CS1591
