/*
 * Declares a COM-visible block bound to a parent IDokument and an Id, holding three get-only
 * IPole_Tekst fields.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Its members match IBlokC_TYUB one for one, but the separate Guid makes it a distinct COM
    /// type, so an object implementing only one of them cannot be cast to the other.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000145")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_TYUBZ
    {
        #region ============== IBlokC_TYUBZ ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst P1_1KodTytUb { get; }
        IPole_Tekst P1_2PrDoEm { get; }
        IPole_Tekst P1_3StNiep { get; }
        #endregion

        #endregion
    }
}
