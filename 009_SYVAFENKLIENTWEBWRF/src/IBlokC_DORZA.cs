using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// This has the same shape as IBlokC_DORCA and IBlokC_DORSA. Its distinct Guid keeps it a
    /// separate COM type.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000103")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DORZA
    {
        #region ============== IBlokC_DORZA ==============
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
        /// This period holds only a month and year.
        /// </summary>
        IPole_DataMMRRRR SettlementPeriod { get; }
        #endregion

        #endregion
    }
}
