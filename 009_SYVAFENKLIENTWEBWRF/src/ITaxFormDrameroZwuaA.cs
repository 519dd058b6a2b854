/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and seven read-only blocks,
 * the same types in the same order as IDrameroDocumentZwua.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM identifier, which must differ from IDrameroDocumentZwua's.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000483")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZwuaA
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        ISectionDozwua SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionThree { get; }
        IBlokWUBD SectionFour { get; }
        /// <summary>
        /// Get-only, so callers edit the returned block object rather than replacing it.
        /// </summary>
        IBlokWNOU V_WNOU { get; }
        IBlokOPL1 SectionSix { get; }
        IBlokSTS SectionSeven { get; }
    }
}
