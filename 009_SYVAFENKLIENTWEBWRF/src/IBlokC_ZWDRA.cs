/*
 * Declares a COM-visible block linked to a parent IDokument and an Id, holding five get-only
 * IPole_Kwota amount fields, P1 to P5.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000159")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZWDRA
    {
        #region ============== IBlokC_ZWDRA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Kwota P1_KwWypSwZUbCh { get; }
        IPole_Kwota P2_KwNalWynCh { get; }
        IPole_Kwota P3_KwWypSwZUbWyp { get; }
        IPole_Kwota P4_KwWypSwFinPBP { get; }
        /// <summary>
        /// P5_LKwDoPotrDRA is the last of the five amounts. Any dependence it has on P1 to P4 is
        /// kept outside this interface.
        /// </summary>
        IPole_Kwota P5_LKwDoPotrDRA { get; }
        #endregion

        #endregion
    }
}
