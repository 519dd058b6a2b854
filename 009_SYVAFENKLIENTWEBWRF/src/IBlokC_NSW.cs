using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The block holds only a single text path-number field.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000127")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_NSW
    {
        #region ============== IBlokC_NSW ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst PNrSciezWyl { get; }
        #endregion

        #endregion
    }
}
