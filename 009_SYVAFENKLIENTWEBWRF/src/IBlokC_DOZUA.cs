/*
 * Declares a COM-visible block linked to a parent IDokument and an Id, carrying a flag, a code, a
 * date and a text field, all exposed get-only for COM callers.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000115")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZUA
    {
        #region ============== IBlokC_DOZUA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_WartLogiczna P1_ZglDoUbSpolZdr { get; }
        /// <summary>
        /// PersonCorrectionCode stands in the second slot, where the neighbouring blocks place a
        /// P2_-prefixed field; its type is IPole_Tekst, not a flag.
        /// </summary>
        IPole_Tekst PersonCorrectionCode { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        #endregion

        #endregion
    }
}
