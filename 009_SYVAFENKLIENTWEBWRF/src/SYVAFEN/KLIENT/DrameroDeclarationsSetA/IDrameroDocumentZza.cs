/*
 * Declares the COM-visible document interface for the Zza set: a settable Id and
 * WeryfikujWielokrotny flag plus get-only accessors for its blocks, which callers read through
 * this interface but cannot replace.
 */
namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{
    using SYVAFEN.KLIENT.WEBWRF;

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202110-5732-4A28-9CB8-AAC62A000553")]

    public interface IDrameroDocumentZza
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZZA I_D_DOZZA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DAU BlockDau { get; }
        IBlokD_DEOZ BlockDeoz { get; }
        IBlokE_TYUBZ BlockTyubz { get; }
        IBlokD_DOOU VI_D_DOOU { get; }
        IBlokD_DODU VII_D_DODU { get; }
        IBlokD_ADZMAP BlockAdzmap { get; }
        IBlokD_ADKRAP BlockAdkrap { get; }
        IBlokD_ADKB BlockAdkb { get; }
        IBlokD_OPL1 BlockOpl1 { get; }
        IBlokD_STS BlockSts { get; }
    }
}
