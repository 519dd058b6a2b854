using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The three-part title code is all text, in parts 1_1, 1_2
    /// and 1_3.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000143")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_TYUB
    {
        #region ============== IBlokC_TYUB ==============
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
        /// These parts are read together as one composite insurance title code.
        /// </summary>
        IPole_Tekst P1_1KodTytUb { get; }
        IPole_Tekst P1_2PrDoEm { get; }
        IPole_Tekst P1_3StNiep { get; }
        #endregion

        #endregion
    }
}
