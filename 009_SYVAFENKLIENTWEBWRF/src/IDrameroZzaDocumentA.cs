/*
 * Declares a COM-visible document contract with an Id, a WeryfikujWielokrotny flag and thirteen
 * get-only block properties. Some are named by Roman numeral and symbol, and the rest are named
 * SectionThree to SectionThirteen.
 */
namespace SYVAFEN.KLIENT.WEBWRF
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000479")]
    public interface IDrameroZzaDocumentA
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZZA I_DOZZA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionThree { get; }
        IBlokDEOZ SectionFour { get; }
        IBlokTYUBZ SectionFive { get; }
        IBlokDOOU VI_DOOU { get; }
        IBlokDODU VII_DODU { get; }
        /// <summary>
        /// This slot is typed IBlokDOKC, where IDrameroZzaDocumentB puts IBlokDNFZ.
        /// </summary>
        IBlokDOKC SectionEight { get; }
        IBlokADZMAP SectionNine { get; }
        IBlokADKRAP SectionTen { get; }
        IBlokADKB SectionEleven { get; }
        IBlokOPL1 SectionTwelve { get; }
        IBlokSTS SectionThirteen { get; }
    }
}
