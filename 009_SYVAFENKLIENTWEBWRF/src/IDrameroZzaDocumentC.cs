/*
 * Declares two COM-visible document contracts, one built from IBlokC_* and one from IBlokD_* block
 * interfaces. Each has an Id, a WeryfikujWielokrotny flag and twelve get-only blocks. The last
 * block is named XIII_C_STS or SectionXiii, although it directly follows XI_C_OPL1 or SectionXi.
 */
namespace SYVAFEN.KLIENT.WEBWRF
{
    /* nowa wersja dokumentu. */
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000525")]
    public interface IDrameroZzaDocumentC
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DOZZA I_C_DOZZA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DAU III_C_DAU { get; }
        IBlokC_DEOZ IV_C_DEOZ { get; }
        IBlokC_TYUBZ V_C_TYUBZ { get; }
        IBlokC_DOOU VI_C_DOOU { get; }
        IBlokC_DODU VII_C_DODU { get; }
        /// <summary>
        /// Compared with IDrameroZzaDocumentB, the DNFZ slot is gone, so ADZMAP moves from IX to
        /// VIII and ADKRAP, ADKB and OPL1 each shift down one numeral, while STS keeps XIII.
        /// </summary>
        IBlokC_ADZMAP VIII_C_ADZMAP { get; }
        IBlokC_ADKRAP IX_C_ADKRAP { get; }
        IBlokC_ADKB X_C_ADKB { get; }
        IBlokC_OPL1 XI_C_OPL1 { get; }
        IBlokC_STS XIII_C_STS { get; }
    }

    /* nowa wersja dokumentu. */
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000553")]
    public interface IDrameroZzaDocumentD
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZZA I_D_DOZZA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        /// <summary>
        /// SectionIII to SectionXiii replace the numeral-and-symbol names for several slots. Slot
        /// order and block kinds otherwise match IDrameroZzaDocumentC.
        /// </summary>
        IBlokD_DAU SectionIII { get; }
        IBlokD_DEOZ SectionIv { get; }
        IBlokD_TYUBZ SectionV { get; }
        IBlokD_DOOU VI_D_DOOU { get; }
        IBlokD_DODU VII_D_DODU { get; }
        IBlokD_ADZMAP SectionViii { get; }
        IBlokD_ADKRAP SectionIx { get; }
        IBlokD_ADKB SectionX { get; }
        IBlokD_OPL1 SectionXi { get; }
        IBlokD_STS SectionXiii { get; }
    }
}
