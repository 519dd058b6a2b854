/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and thirteen get-only
 * unprefixed blocks, with TYUBZ in fifth place.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Changing this identifier breaks COM clients already bound to it.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000455")]
    [ComVisible(true)]
    public interface IDrameroDocumentZza
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZZA I_DOZZA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionIII { get; }
        IBlokDEOZ SectionIV { get; }
        /// <summary>
        /// Typed as IBlokTYUBZ, not the IBlokTYUB used by the ZUA contracts, so those block objects
        /// are not interchangeable.
        /// </summary>
        IBlokTYUBZ SectionV { get; }
        IBlokDOOU VI_DOOU { get; }
        IBlokDODU VII_DODU { get; }
        IBlokDOKC SectionVIII { get; }
        IBlokAZMO SectionIX { get; }
        IBlokADZA SectionX { get; }
        IBlokADKB SectionXI { get; }
        /// <summary>
        /// Members appear in the vtable in declaration order, so keep the existing sequence when
        /// editing.
        /// </summary>
        IBlokOPL1 SectionXII { get; }
        IBlokSTS SectionXIII { get; }
    }
}
