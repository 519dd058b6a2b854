using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// This has the same shape as IBlokC_OPL1. Its separate Guid must stay unchanged for COM
    /// binding.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000133")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_OPLR
    {
        #region ============== IBlokC_OPLR ==============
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
        /// This date holds a full day, month and year.
        /// </summary>
        IPole_DataDDMMRRRR P1_DataWypel { get; }
        #endregion

        #endregion
    }
}
