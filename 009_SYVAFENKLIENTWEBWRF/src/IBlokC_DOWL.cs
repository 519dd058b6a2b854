using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The title code is free text, and the deregistration date
    /// holds a full day, month and year.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000105")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOWL
    {
        #region ============== IBlokC_DOWL ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst IssuerTitleCode { get; }
        IPole_DataDDMMRRRR P2_DataWyrejest { get; }
        #endregion

        #endregion
    }
}
