/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and fourteen read-only
 * unprefixed blocks, including DOKC, AZMO and ADZA.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Published COM identity, which must not change once clients rely on it.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000435")]
    [ComVisible(true)]
    public interface IDrameroZuaDocument
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Get-only blocks, so callers change contents through the returned objects.
        /// </summary>
        IBlokDOZUA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionIII { get; }
        IBlokDEOZ SectionIV { get; }
        IBlokTYUB V_TYUB { get; }
        IBlokDOWP VI_DOWP { get; }
        IBlokDOOU VII_DOOU { get; }
        IBlokDOBU VIII_DOBU { get; }
        IBlokDODU IX_DODU { get; }
        IBlokIODZ SectionX { get; }
        /// <summary>
        /// Uses IBlokDOKC, which IDokZUSZUA_B lacks, so this contract's block set differs from that
        /// one.
        /// </summary>
        IBlokDOKC XI_DOKC { get; }
        IBlokAZMO SectionXII { get; }
        IBlokADZA SectionXIII { get; }
        IBlokADKB SectionXIV { get; }
        /// <summary>
        /// Member order fixes vtable slots, so new members belong after the last one.
        /// </summary>
        IBlokOPL1 SectionXV { get; }
        IBlokSTS SectionXVI { get; }
    }
}
