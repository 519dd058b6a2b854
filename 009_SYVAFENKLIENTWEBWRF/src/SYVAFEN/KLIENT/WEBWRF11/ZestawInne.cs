/*
 * Declares the COM-visible block interfaces behind the Dra and Rca documents: IBlokRCA_F_III for
 * Rca, and IBlok_ZDR plus IBlok_ZDRR for Dra. Each block has a settable ParentDocument and Id, and
 * every other member is a get-only property returning a typed field object. The tail of
 * IBlokRCA_F_III repeats under PIII_ names, in the same order, the members that IBlok_ZDR and
 * IBlok_ZDRR carry under PXI_ and PXII_ names.
 */
namespace SYVAFEN.KLIENT.WEBWRF11
{
    using SYVAFEN.KLIENT.WEBWRF;

    /// <summary>
    /// Declaration order defines the COM slot layout for this GUID, so new members belong at the
    /// end and existing ones must not move or change type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202111-5732-4A28-9CB8-AAC62A000185")]

    public interface IBlokRCA_F_III
    {
        /// <summary>
        /// The interface enforces no link between ParentDocument and the document that returns this
        /// block.
        /// </summary>
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// SurnameField through RightInfoField are all IPole_Tekst, including the identifier and
        /// code fields.
        /// </summary>
        IPole_Tekst SurnameField { get; }
        IPole_Tekst PA_2_ImiePierw { get; }
        IPole_Tekst IdTypeField { get; }
        IPole_Tekst PA_4_Identyfik { get; }
        IPole_Tekst TitleCodeField { get; }
        IPole_Tekst PensionRightField { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        IPole_Tekst RightInfoField { get; }
        /// <summary>
        /// The two count fields are the only IPole_Liczba members in this block.
        /// </summary>
        IPole_Liczba LeftCountField { get; }
        IPole_Liczba RightCountField { get; }
        IPole_Kwota BasisEmployeeRetirementField { get; }
        IPole_Kwota BasisSicknessField { get; }
        IPole_Kwota BasisDisabilityField { get; }
        /// <summary>
        /// Contribution amounts come in groups of four in employee, farmer, sickness, disability
        /// order: the plain group, then Pension, Benefit, the PB_19 to PB_22 group and Fund.
        /// </summary>
        IPole_Kwota ContribEmployeeRetirementField { get; }
        IPole_Kwota ContribFarmerRetirementField { get; }
        IPole_Kwota ContribSicknessField { get; }
        IPole_Kwota ContribDisabilityField { get; }
        IPole_Kwota ContribEmployeePensionField { get; }
        IPole_Kwota ContribFarmerPensionField { get; }
        IPole_Kwota ContribSicknessPensionField { get; }
        IPole_Kwota ContribDisabilityPensionField { get; }
        IPole_Kwota ContribEmployeeBenefitField { get; }
        IPole_Kwota ContribFarmerBenefitField { get; }
        IPole_Kwota ContribSicknessBenefitField { get; }
        IPole_Kwota ContribDisabilityBenefitField { get; }
        IPole_Kwota PB_19_KwSklEPFRON_r { get; }
        IPole_Kwota PB_20_KwSklRPFRON_r { get; }
        IPole_Kwota PB_21_KwSklCHPFRON_r { get; }
        IPole_Kwota PB_22_KwSklWYPFRON_r { get; }
        IPole_Kwota ContribEmployeeFundField { get; }
        IPole_Kwota ContribFarmerFundField { get; }
        IPole_Kwota ContribSicknessFundField { get; }
        IPole_Kwota ContribDisabilityFundField { get; }
        IPole_Kwota PB_27_KwObProgE { get; }
        IPole_Kwota CapitalPlanField { get; }
        IPole_Kwota PIII_LACZKWOTASKLAD { get; }
        IPole_Kwota HealthBasisField { get; }
        IPole_Kwota HealthContribPensionField { get; }
        IPole_Kwota HealthContribBenefitField { get; }
        IPole_Kwota HealthContribSicknessField { get; }
        IPole_Kwota HealthContribFundField { get; }
        IPole_Kwota FamilyBenefitField { get; }
        IPole_Kwota ParentalBenefitField { get; }
        IPole_Kwota CareBenefitField { get; }
        IPole_Kwota TotalBenefitField { get; }
        /// <summary>
        /// From here to PIII_KWOTASKLADKI_BEZOP the members mirror IBlok_ZDR one for one: each
        /// variant opens with an IPole_WartLogiczna flag followed by its amounts, and only the
        /// RYCZALT variant has a second flag, PIII_CZYOPLACANIESKLPRK, between its amounts.
        /// </summary>
        IPole_WartLogiczna PIII_CZYOPODATK_SKALA { get; }
        IPole_Kwota PIII_KWOTADOCHODUMP_SKALA { get; }
        IPole_Kwota PIII_PODSTWYMSKLZDR_SKALA { get; }
        IPole_Kwota PIII_KWOTASKLADKI_SKALA { get; }
        IPole_WartLogiczna PIII_CZYOPODATK_LINIOWY { get; }
        IPole_Kwota PIII_KWOTADOCHODUMP_LINIOWY { get; }
        IPole_Kwota PIII_PODSTWYMSKLZDR_LINIOWY { get; }
        IPole_Kwota PIII_KWOTASKLADKI_LINIOWY { get; }
        IPole_WartLogiczna PIII_CZYOPODATK_KARTA { get; }
        IPole_Kwota PIII_PODSTWYMSKLZDR_KARTA { get; }
        IPole_Kwota PIII_KWOTASKLADKI_KARTA { get; }
        IPole_WartLogiczna PIII_CZYOPODATK_RYCZALT { get; }
        IPole_Kwota PIII_SUMAPRZYCHODOWBRK { get; }
        IPole_WartLogiczna PIII_CZYOPLACANIESKLPRK { get; }
        IPole_Kwota PIII_KWOTAPRZYCHODOWURK { get; }
        IPole_Kwota PIII_PODSTWYMSKLZDR_RYCZALT { get; }
        IPole_Kwota PIII_KWOTASKLADKI_RYCZALT { get; }
        IPole_WartLogiczna PIII_CZY_BEZ_OPODATK { get; }
        IPole_Kwota PIII_PODSTWYMSKLZDR_BEZOP { get; }
        IPole_Kwota PIII_KWOTASKLADKI_BEZOP { get; }
        /// <summary>
        /// SettlementYear through PIII_KWOTADODOPLATY mirror the five members of IBlok_ZDRR after
        /// its Id, in the same order.
        /// </summary>
        IPole_DataRRRR SettlementYear { get; }
        IPole_Kwota PIII_KWOTAPRZYCHODOWRR { get; }
        IPole_Kwota AnnualContribution { get; }
        IPole_Kwota PIII_SUMAMIESNALEZSKLADEK { get; }
        IPole_Kwota PIII_KWOTADODOPLATY { get; }
        IPole_Tekst P101_StatusWr { get; }
        IPole_Tekst P102_StatusPt { get; }
        IPole_Tekst DeductionPathField { get; }
    }

    /// <summary>
    /// Exposed from the Dra document as HealthBlock; its members after Id are the same
    /// flag-then-amounts variants that IBlokRCA_F_III repeats under PIII_ names.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202111-5732-4A28-9CB8-AAC62A000251")]

    public interface IBlok_ZDR
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna PXI_CZYOPODATK_SKALA { get; }
        IPole_Kwota PXI_KWOTADOCHODUMP_SKALA { get; }
        IPole_Kwota PXI_PODSTWYMSKLZDR_SKALA { get; }
        IPole_Kwota PXI_KWOTASKLADKI_SKALA { get; }
        IPole_WartLogiczna PXI_CZYOPODATK_LINIOWY { get; }
        IPole_Kwota PXI_KWOTADOCHODUMP_LINIOWY { get; }
        IPole_Kwota PXI_PODSTWYMSKLZDR_LINIOWY { get; }
        IPole_Kwota PXI_KWOTASKLADKI_LINIOWY { get; }
        IPole_WartLogiczna PXI_CZYOPODATK_KARTA { get; }
        IPole_Kwota PXI_PODSTWYMSKLZDR_KARTA { get; }
        IPole_Kwota PXI_KWOTASKLADKI_KARTA { get; }
        IPole_WartLogiczna PXI_CZYOPODATK_RYCZALT { get; }
        IPole_Kwota PXI_SUMAPRZYCHODOWBRK { get; }
        IPole_WartLogiczna PXI_CZYOPLACANIESKLPRK { get; }
        IPole_Kwota PXI_KWOTAPRZYCHODOWURK { get; }
        IPole_Kwota PXI_PODSTWYMSKLZDR_RYCZALT { get; }
        IPole_Kwota PXI_KWOTASKLADKI_RYCZALT { get; }
        IPole_WartLogiczna PXI_CZY_BEZ_OPODATK { get; }
        IPole_Kwota PXI_PODSTWYMSKLZDR_BEZOP { get; }
        IPole_Kwota PXI_KWOTASKLADKI_BEZOP { get; }
    }

    /// <summary>
    /// Exposed from the Dra document as HealthBlockExtended, with its own GUID so it stays a COM
    /// interface distinct from IBlok_ZDR.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202111-5732-4A28-9CB8-AAC62A000252")]

    public interface IBlok_ZDRR
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataRRRR SettlementYear { get; }
        IPole_Kwota PXII_KWOTAPRZYCHODOWRR { get; }
        IPole_Kwota AnnualContribution { get; }
        IPole_Kwota PXII_SUMAMIESNALEZSKLADEK { get; }
        IPole_Kwota PXII_KWOTADODOPLATY { get; }
    }
}
