/*
 * Declares a COM-visible block attached to a parent IDokument and an Id, holding three get-only
 * IPole_Kwota amount fields.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000151")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZDRAV
    {
        #region ============== IBlokC_ZDRAV ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Kwota P1_KwNalSklFP { get; }
        IPole_Kwota P2_KwNalSkFGSP { get; }
        /// <summary>
        /// This interface carries no computation, so any arithmetic link between P3_KwZapl_viii and
        /// the two amounts above it lives outside the interface.
        /// </summary>
        IPole_Kwota P3_KwZapl_viii { get; }
        #endregion

        #endregion
    }
}
