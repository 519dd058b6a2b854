/*
 * Declares a COM-visible block bound to a parent IDokument and an Id, holding 32 get-only
 * IPole_Kwota fields numbered P1 to P32 without gaps. It contains no logic, so the interface keeps
 * no relation between the amounts.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000157")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZSDRAI
    {
        #region ============== IBlokC_ZSDRAI ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        /// <summary>
        /// Every field from here to P32 is an IPole_Kwota, so all amounts in this block share one
        /// field type.
        /// </summary>
        IPole_Kwota P1_SSklUbEm { get; }
        IPole_Kwota P2_SSklUbR { get; }
        IPole_Kwota P3_SSklUbEmR { get; }
        IPole_Kwota P4_KwSkEmFUbD { get; }
        IPole_Kwota P5_KwSkRenFUb { get; }
        IPole_Kwota P6_SumaKwEmRFPUb { get; }
        IPole_Kwota P7_KwSkEmFPl { get; }
        IPole_Kwota P8_KwSkRenFPl { get; }
        IPole_Kwota P9_SKwEmIRenPPl { get; }
        /// <summary>
        /// P10 onward continue the same numbering. The P-number matches the field's position in
        /// this region, so inserting a member would break both that correspondence and the COM slot
        /// order.
        /// </summary>
        IPole_Kwota P10_KwSkEmBPD { get; }
        IPole_Kwota P11_KwSkRenFBP { get; }
        IPole_Kwota P12_SumaKwEmRPBP { get; }
        IPole_Kwota P13_KwSkEmFPf { get; }
        IPole_Kwota P14_KwSkRenFPf { get; }
        IPole_Kwota P15_SKwEmIRenPPf { get; }
        IPole_Kwota P16_KwSkEmFKD { get; }
        IPole_Kwota P17_KwSkRenFFK { get; }
        IPole_Kwota P18_SKwEmIRenPFK { get; }
        /// <summary>
        /// From P19 the field names change pattern, but the type stays IPole_Kwota through P32.
        /// </summary>
        IPole_Kwota P19_SSklUbCh { get; }
        IPole_Kwota P20_SSklUbWyp { get; }
        IPole_Kwota P21_SSklUbChWyp { get; }
        IPole_Kwota P22_KwSkChUbD { get; }
        IPole_Kwota P23_KwSkWFUb { get; }
        IPole_Kwota P24_SKwChIWypPUb { get; }
        IPole_Kwota P25_KwSkWFPl { get; }
        IPole_Kwota P26_SKwChIWypPPl { get; }
        IPole_Kwota P27_KwSkChFPf { get; }
        IPole_Kwota P28_KwSkWFPf { get; }
        IPole_Kwota P29_SKwChIWypPPf { get; }
        IPole_Kwota P30_KwSkWFFK { get; }
        IPole_Kwota P31_SKwChIWypPFK { get; }
        IPole_Kwota P32_KwSkSpol { get; }
        #endregion

        #endregion
    }
}
