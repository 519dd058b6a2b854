using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind to this interface by its fixed Guid, so the Guid must not change, and
    /// members must not be reordered or removed once clients are compiled against it.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000089")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOLUUW
    {
        #region ============== IBlokC_DOLUUW ==============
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
        /// This flag-like value is exposed as a number field rather than a yes/no field.
        /// </summary>
        IPole_Liczba ExemptionIndicator { get; }
        #endregion

        #endregion
    }
}
