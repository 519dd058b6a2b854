using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. PStatusWr comes before PStatusPt here, the reverse of
    /// IBlokC_DOPWSWOSCH.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000141")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_STS
    {
        #region ============== IBlokC_STS ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
        #endregion

        #endregion
    }
}
