/*
 * Describes, for COM clients, a data block tied to one parent IDokument and a 64-bit Id, exposing
 * 34 get-only field objects. No field property has a setter, so callers cannot replace a field
 * object and must work through the IPole_* object each property returns.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid fixes this interface's COM identity. COM slots follow declaration order, so
    /// renaming the Guid, or reordering or inserting members, breaks clients bound to the old
    /// layout.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000093")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOPWSWOSCH
    {
        #region ============== IBlokC_DOPWSWOSCH ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_WartLogiczna ApplicationFlag { get; }
        IPole_WartLogiczna CorrectionFlag { get; }
        IPole_Tekst PA_3_Pesel { get; }
        IPole_Tekst Nip { get; }
        IPole_Tekst DocumentType { get; }
        IPole_Tekst PA_6_SeriaNrDok { get; }
        IPole_Tekst Surname { get; }
        IPole_Tekst PA_8_ImiePierw { get; }
        IPole_DataDDMMRRRR PA_9_DataUrodz { get; }
        IPole_Tekst InsuranceTitleCode { get; }
        IPole_Tekst PensionRightFlag { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        /// <summary>
        /// Four identical groups follow, each a code, a from date, a to date and two IPole_Liczba
        /// values. The numeric suffixes advance by four per group: the first uses 2, 3 and 4, with
        /// both numbers sharing 5, and the next starts at 6.
        /// </summary>
        IPole_Tekst ContributionCode2 { get; }
        IPole_DataDDMMRRRR ContributionFromDate3 { get; }
        IPole_DataDDMMRRRR ContributionToDate4 { get; }
        IPole_Liczba RequiredTimeFirst5 { get; }
        IPole_Liczba RequiredTimeSecond5 { get; }
        IPole_Tekst ContributionCode6 { get; }
        IPole_DataDDMMRRRR ContributionFromDate7 { get; }
        IPole_DataDDMMRRRR ContributionToDate8 { get; }
        IPole_Liczba RequiredTimeFirst9 { get; }
        IPole_Liczba RequiredTimeSecond9 { get; }
        IPole_Tekst ContributionCode10 { get; }
        IPole_DataDDMMRRRR ContributionFromDate11 { get; }
        IPole_DataDDMMRRRR ContributionToDate12 { get; }
        IPole_Liczba RequiredTimeFirst13 { get; }
        IPole_Liczba RequiredTimeSecond13 { get; }
        IPole_Tekst ContributionCode14 { get; }
        IPole_DataDDMMRRRR ContributionFromDate15 { get; }
        IPole_DataDDMMRRRR ContributionToDate16 { get; }
        IPole_Liczba RequiredTimeFirst17 { get; }
        IPole_Liczba RequiredTimeSecond17 { get; }
        /// <summary>
        /// PStatusPt comes before PStatusWr here, while IBlokDCRAP declares them the other way
        /// round, so their slot positions differ between the two interfaces.
        /// </summary>
        IPole_Tekst PStatusPt { get; }
        IPole_Tekst PStatusWr { get; }
        #endregion

        #endregion
    }
}
