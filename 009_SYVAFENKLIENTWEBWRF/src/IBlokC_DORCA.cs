using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// This block has the same field shape as IBlokC_DORSA and IBlokC_DORZA but a distinct Guid.
    /// The interfaces cannot be merged without breaking clients.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000097")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DORCA
    {
        #region ============== IBlokC_DORCA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Liczba ReportId { get; }
        /// <summary>
        /// This period holds only a month and year, with no day.
        /// </summary>
        IPole_DataMMRRRR SettlementPeriod { get; }
        #endregion

        #endregion
    }
}
