/*
 * Declares a COM-visible document contract whose block types match IDrameroZzaDocumentA slot by
 * slot, except that the eighth is IBlokDNFZ instead of IBlokDOKC. Every block is named by Roman
 * numeral and symbol. Its distinct Guid makes it a separate COM interface.
 */
namespace SYVAFEN.KLIENT.WEBWRF
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000497")]
    public interface IDrameroZzaDocumentB
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZZA I_DOZZA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU III_DAU { get; }
        IBlokDEOZ IV_DEOZ { get; }
        IBlokTYUBZ V_TYUBZ { get; }
        IBlokDOOU VI_DOOU { get; }
        IBlokDODU VII_DODU { get; }
        IBlokDNFZ VIII_DNFZ { get; }
        IBlokADZMAP IX_ADZMAP { get; }
        IBlokADKRAP X_ADKRAP { get; }
        IBlokADKB XI_ADKB { get; }
        IBlokOPL1 XII_OPL1 { get; }
        IBlokSTS XIII_STS { get; }
    }
}
