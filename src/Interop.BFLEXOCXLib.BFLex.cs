#pragma warning disable CS1591

namespace BFLEXOCXLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface with the Guid of IBFLex: new BFLex() creates a BFLexClass, which is then
    /// used through the methods of IBFLex and the events of _IBFLexEvents_Event.
    /// </summary>
    [ComImport]
    [Guid("B8543D57-BC46-4579-998F-907F56EA5520")]
    [CoClass(typeof(BFLexClass))]
    public interface BFLex : IBFLex, _IBFLexEvents_Event
    {
    }
}
#pragma warning restore CS1591
