/*
 * Declares a COM-visible block owned by a parent IDokument and an Id, holding 31 get-only fields
 * split into a PA, a PB and a PC group plus three trailing text fields. It contains no logic, so
 * totals or counts across the groups are not kept by this interface.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000291")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDDORCA
    {
        #region ============== IBlokDDORCA ==============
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
        /// PA_1 to PA_4 are all IPole_Tekst.
        /// </summary>
        IPole_Tekst PA_1_Nazwisko { get; }
        IPole_Tekst PA_2_ImiePierw { get; }
        IPole_Tekst PA_3_TypId { get; }
        IPole_Tekst PA_4_Identyfik { get; }
        IPole_Tekst PB_1_1KodTytUb { get; }
        IPole_Tekst PB_1_2PrDoEm { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        IPole_Tekst PB_2_InfOPrRPod { get; }
        /// <summary>
        /// PB_3_1WymCZPrL and PB_3_2WymCZPrM are two IPole_Liczba values under one PB_3 number.
        /// From PB_4 to PB_15 every field is an IPole_Kwota.
        /// </summary>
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
        /// <summary>
        /// The PC group alternates IPole_Liczba counts (PC_1 and PC_4) with IPole_Kwota amounts
        /// (PC_2, PC_3, PC_5 and PC_6).
        /// </summary>
        IPole_Liczba PC_1_LOsZasRodz { get; }
        IPole_Kwota PC_2_KwWypZRodO { get; }
        IPole_Kwota PC_3_KwWypZWych { get; }
        IPole_Liczba PC_4_LOsZasPiel { get; }
        IPole_Kwota PC_5_KwWypZPieO { get; }
        IPole_Kwota PC_6_LKwWypZ { get; }
        /// <summary>
        /// PStatusWr, PStatusPt and PNrSciezWyl close the block. The first two follow the same
        /// order as in IBlokDCRAP.
        /// </summary>
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
        IPole_Tekst PNrSciezWyl { get; }
        #endregion

        #endregion
    }
}
