/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and seven read-only blocks,
 * headed by ISectionDozwua, as in ITaxFormDrameroZwuaA.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM binding depends on this identifier staying fixed.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000453")]
    [ComVisible(true)]
    public interface IDrameroDocumentZwua
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Same block types in the same order as ITaxFormDrameroZwuaA, so one set of block objects
        /// fits both contracts.
        /// </summary>
        ISectionDozwua SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionIII { get; }
        IBlokWUBD SectionIV { get; }
        IBlokWNOU V_WNOU { get; }
        IBlokOPL1 SectionVI { get; }
        IBlokSTS SectionVII { get; }
    }
}
