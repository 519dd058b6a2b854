using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. Both fields are money amounts: one to be refunded and one
    /// to be paid.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000139")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_RIVDRA
    {
        #region ============== IBlokC_RIVDRA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Kwota P1_KwDoZwrotu_vi { get; }
        IPole_Kwota P2_KwDoZapP_vi { get; }
        #endregion

        #endregion
    }
}
