/*
 * Declares a COM-visible block bound to a parent IDokument and an Id, holding 23 get-only fields
 * in a PA group, a PB group and two status fields. Every member has a fixed COM slot, so the order
 * below is part of the interface contract.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000287")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDCRAP 
    { 
        #region ============== IBlokDCRAP ============== 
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
        /// The PA group runs to PA_13_StNiep and mixes IPole_Tekst, IPole_DataDDMMRRRR and
        /// IPole_WartLogiczna types.
        /// </summary>
        IPole_Tekst ReportingMemberCode { get; }
        IPole_DataDDMMRRRR PA_2_DataUzUprZd { get; }
        IPole_Tekst PA_3_Pesel { get; }
        IPole_Tekst TaxIdNumberA { get; }
        IPole_Tekst IdentityDocumentType { get; }
        IPole_Tekst PA_6_SeriaNrDok { get; }
        IPole_Tekst FamilySurname { get; }
        IPole_Tekst PA_8_ImiePierw { get; }
        IPole_DataDDMMRRRR PA_9_DataUrodz { get; }
        IPole_Tekst PA_10_KodStPokr { get; }
        IPole_WartLogiczna IsSupportedDependentFlag { get; }
        IPole_WartLogiczna PA_12_PoGospZUb { get; }
        IPole_Tekst PA_13_StNiep { get; }
        /// <summary>
        /// PB_1 appears here as PostalCode. In the PB group it is the only IPole_Liczba field; PB_2
        /// to PB_8 are all IPole_Tekst.
        /// </summary>
        IPole_Liczba PostalCode { get; }
        IPole_Tekst PB_2_Miejscowosc { get; }
        IPole_Tekst PB_3_Gmina { get; }
        IPole_Tekst PB_4_Ulica { get; }
        IPole_Tekst PB_5_NumerDomu { get; }
        IPole_Tekst PB_6_NumerLokalu { get; }
        IPole_Tekst PB_7_Telefon { get; }
        IPole_Tekst PB_8_Faks { get; }
        /// <summary>
        /// PStatusWr precedes PStatusPt here, the reverse of IBlokC_DOPWSWOSCH, so code that walks
        /// slots by position must not assume a shared order.
        /// </summary>
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
        #endregion

        #endregion
    }
}
