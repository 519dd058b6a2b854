/*
 * Declares two COM-visible document interfaces, Dra and Rca, each with a settable Id and
 * WeryfikujWielokrotny flag and get-only block accessors. Both expose the same II_D_DIPL and
 * BlockSts block types, as the Zza document does, and their GUIDs and member order fix the COM
 * layout that clients depend on.
 */
namespace SYVAFEN.KLIENT.WEBWRF11
{
    using SYVAFEN.KLIENT.WEBWRF;
    using SYVAFEN.KLIENT.WEBWRF7;

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202111-5732-4A28-9CB8-AAC62A000557")]
    public interface IDrameroDocumentDra
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DADRA I_D_DADRA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_INNI III_D_INNI { get; }
        IBlokD_ZSDRAI BlockZsdrai { get; }
        IBlokD_ZWDRA BlockZwdra { get; }
        IBlokD_ZSDRA BlockZsdra { get; }
        IBlokD_ZDRAV BlockZdrav { get; }
        IBlokD_ZESKLFPOM BlockZesklfpom { get; }
        IBlokE_RIXDRA IX_E_RIXDRA { get; }
        IBlokD_DDDU BlockDddu { get; }
        /// <summary>
        /// HealthBlock and HealthBlockExtended are separate blocks; the extended one holds only the
        /// SettlementYear group of fields.
        /// </summary>
        IBlok_ZDR HealthBlock { get; }
        IBlok_ZDRR HealthBlockExtended { get; }
        IBlokD_OPLS XIII_D_OPLS { get; }
        IBlokD_STS BlockSts { get; }
        IBlokD_NSW BlockNsw { get; }
    }


    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202111-5732-4A28-9CB8-AAC62A000537")]
    public interface IDrameroDocumentRca
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }

        IBlokD_DORCA I_D_DORCA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokRCA_F_III RcaBlock { get; }
        IBlokD_OPLR BlockOplr { get; }
        IBlokD_STS BlockSts { get; }
    }
}
