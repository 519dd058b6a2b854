using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. Fields are exposed read-only, so callers cannot replace a
    /// field object, only use the one the block gives.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000091")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOOU
    {
        #region ============== IBlokC_DOOU ==============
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
        /// This date uses the day, month and year format. The block also holds a text fund code.
        /// </summary>
        IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
        IPole_Tekst FundCode { get; }
        #endregion

        #endregion
    }
}
