using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is fixed for COM clients. The account number is text, and a yes/no flag marks
    /// whether other accounts exist.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000095")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DORB
    {
        #region ============== IBlokC_DORB ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst P1_NrRachunku { get; }
        IPole_WartLogiczna P2_CzyInneRach { get; }
        #endregion

        #endregion
    }
}
