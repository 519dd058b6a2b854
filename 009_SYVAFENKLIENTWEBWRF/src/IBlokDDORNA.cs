/*
 * Exposes one document block to COM as read-only accessors to typed field objects, grouped by the
 * PA, PB, PC and PD name prefixes and followed by three text fields with no prefix. Only
 * ParentDocument and Id have setters, so a caller cannot replace the object behind any field.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    /// <summary>
    /// A fixed Guid gives COM clients a stable interface identity. With no InterfaceType given, the
    /// interface is exposed as dual, so the member order below sets the vtable layout. Inserting,
    /// removing or reordering members breaks clients built against the current order.
    /// </summary>
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000293")]
    public interface IBlokDDORNA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst PA_1_Nazwisko { get; }
        IPole_Tekst PA_2_ImiePierw { get; }
        IPole_Tekst PA_3_TypId { get; }
        IPole_Tekst PA_4_Identyfik { get; }
        IPole_Tekst PB_1_1KodTytUb { get; }
        IPole_Tekst PB_1_2PrDoEm { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        IPole_Tekst PB_2_InfOPrRPod { get; }
        IPole_Liczba PB_3_1WymCZPrL { get; }
        IPole_Liczba PB_3_2WymCZPrM { get; }
        IPole_Kwota PB_4_PodWymER { get; }
        IPole_Kwota PB_5_PodWymCIW { get; }
        IPole_Kwota PB_6_PodWymZdr { get; }
        IPole_Kwota PB_7_KwSklEU_r { get; }
        IPole_Kwota PB_8_KwSklRU_r { get; }
        IPole_Kwota PB_9_KwSklCh_r { get; }
        IPole_Kwota PB_10_KwSklZdr { get; }
        IPole_Kwota PB_11_KwSklEP_r { get; }
        IPole_Kwota PB_12_KwSklRP_r { get; }
        IPole_Kwota PB_13_KwSklWyp { get; }
        IPole_Kwota PB_14_KwObProgE { get; }
        IPole_Kwota PB_15_LKwSkl { get; }
        IPole_Liczba PC_1_LOsZasRodz { get; }
        IPole_Kwota PC_2_KwWypZRodO { get; }
        IPole_Kwota PC_3_KwWypZWych { get; }
        IPole_Liczba PC_4_LOsZasPiel { get; }
        IPole_Kwota PC_5_KwWypZPieO { get; }
        IPole_Kwota PC_6_LKwWypZ { get; }
        IPole_Liczba PD_1_DniPrzepr { get; }
        IPole_Liczba PD_2_LDniObPr { get; }
        /// <summary>
        /// PD now repeats ten groups of four fields: an IPole_Tekst, two IPole_DataDDMMRRRR and an
        /// IPole_Kwota, with suffixes _1 to _10. Group n takes PD numbers 4n-1 to 4n+2, so group 3
        /// is PD_11 to PD_14 and group 10 is PD_39 to PD_42.
        /// </summary>
        IPole_Tekst PD_3_KodSkl_1 { get; }
        IPole_DataDDMMRRRR PD_4_OkrOd_1 { get; }
        IPole_DataDDMMRRRR PD_5_OkrDo_1 { get; }
        IPole_Kwota PD_6_Kw_RNA_1 { get; }
        IPole_Tekst PD_7_KodSkl_2 { get; }
        IPole_DataDDMMRRRR PD_8_OkrOd_2 { get; }
        IPole_DataDDMMRRRR PD_9_OkrDo_2 { get; }
        IPole_Kwota PD_10_Kw_RNA_2 { get; }
        IPole_Tekst PD_11_KodSkl_3 { get; }
        IPole_DataDDMMRRRR PD_12_OkrOd_3 { get; }
        IPole_DataDDMMRRRR PD_13_OkrDo_3 { get; }
        IPole_Kwota PD_14_Kw_RNA_3 { get; }
        IPole_Tekst PD_15_KodSkl_4 { get; }
        IPole_DataDDMMRRRR PD_16_OkrOd_4 { get; }
        IPole_DataDDMMRRRR PD_17_OkrDo_4 { get; }
        IPole_Kwota PD_18_Kw_RNA_4 { get; }
        IPole_Tekst PD_19_KodSkl_5 { get; }
        IPole_DataDDMMRRRR PD_20_OkrOd_5 { get; }
        IPole_DataDDMMRRRR PD_21_OkrDo_5 { get; }
        IPole_Kwota PD_22_Kw_RNA_5 { get; }
        IPole_Tekst PD_23_KodSkl_6 { get; }
        IPole_DataDDMMRRRR PD_24_OkrOd_6 { get; }
        IPole_DataDDMMRRRR PD_25_OkrDo_6 { get; }
        IPole_Kwota PD_26_Kw_RNA_6 { get; }
        IPole_Tekst PD_27_KodSkl_7 { get; }
        IPole_DataDDMMRRRR PD_28_OkrOd_7 { get; }
        IPole_DataDDMMRRRR PD_29_OkrDo_7 { get; }
        IPole_Kwota PD_30_Kw_RNA_7 { get; }
        IPole_Tekst PD_31_KodSkl_8 { get; }
        IPole_DataDDMMRRRR PD_32_OkrOd_8 { get; }
        IPole_DataDDMMRRRR PD_33_OkrDo_8 { get; }
        IPole_Kwota PD_34_Kw_RNA_8 { get; }
        IPole_Tekst PD_35_KodSkl_9 { get; }
        IPole_DataDDMMRRRR PD_36_OkrOd_9 { get; }
        IPole_DataDDMMRRRR PD_37_OkrDo_9 { get; }
        IPole_Kwota PD_38_Kw_RNA_9 { get; }
        IPole_Tekst PD_39_KodSkl_10 { get; }
        IPole_DataDDMMRRRR PD_40_OkrOd_10 { get; }
        IPole_DataDDMMRRRR PD_41_OkrDo_10 { get; }
        IPole_Kwota PD_42_Kw_RNA_10 { get; }
        /// <summary>
        /// PD_43 follows the tenth group and is the only PD amount without a group suffix. Nothing
        /// in the interface ties it to the ten group amounts.
        /// </summary>
        IPole_Kwota PD_43_SumaKwot { get; }
        /// <summary>
        /// IBlokDDORSA and IBlokDDOURGA end with only the first two of these three unprefixed
        /// fields, while IBlokDDORZA ends with all three.
        /// </summary>
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
        IPole_Tekst PNrSciezWyl { get; }
    }
}
