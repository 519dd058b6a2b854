/*
 * Declares a COM-visible block tied to a parent IDokument and an Id, with two IPole_WartLogiczna
 * flags, an IPole_DataDDMMRRRR field and an IPole_Tekst field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000119")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZWUA
    {
        #region ============== IBlokC_DOZWUA ==============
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
        /// Its member types match IBlokC_DOZWPA slot for slot, but the separate Guid makes it a
        /// distinct COM type, so one cannot be cast to the other.
        /// </summary>
        IPole_WartLogiczna PartnerWithdrawalFlag { get; }
        IPole_WartLogiczna CorrectionNoticeFlag { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        #endregion

        #endregion
    }
}
