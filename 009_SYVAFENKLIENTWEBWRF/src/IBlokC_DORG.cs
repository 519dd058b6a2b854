/*
 * Declares a COM-visible block owned by a parent IDokument and keyed by Id. It holds four get-only
 * fields: an IPole_Liczba, an IPole_DataRRRR, an IPole_DataDDMMRRRR and an IPole_Tekst.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000099")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DORG
    {
        #region ============== IBlokC_DORG ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Liczba NoticeId { get; }
        /// <summary>
        /// NoticePeriod is an IPole_DataRRRR, unlike the IPole_DataMMRRRR period used in
        /// IBlokC_DORCA, IBlokC_DORSA and IBlokC_DORZA.
        /// </summary>
        IPole_DataRRRR NoticePeriod { get; }
        IPole_DataDDMMRRRR P2_DataNadania { get; }
        IPole_Tekst P3_NalepkaR { get; }
        #endregion

        #endregion
    }
}
