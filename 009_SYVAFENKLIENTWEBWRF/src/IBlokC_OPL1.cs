using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. OPL1, OPL2, OPLR and OPLS share this one-date shape but
    /// stay separate COM types.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000129")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_OPL1
    {
        #region ============== IBlokC_OPL1 ==============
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
