/*
 * Declares a COM-visible block tied to a parent IDokument and an Id, holding two IPole_Liczba
 * counts and one IPole_Kwota amount, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000153")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZESKLFPOM
    {
        #region ============== IBlokC_ZESKLFPOM ==============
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
        /// The field names are in upper case, unlike most blocks. COM clients that bind by name
        /// must match them as written.
        /// </summary>
        IPole_Liczba P1_LPRSKLADFEP { get; }
        IPole_Liczba P2_LSTANPRSZW { get; }
        IPole_Kwota P3_SSKLADFEP { get; }
        #endregion

        #endregion
    }
}
