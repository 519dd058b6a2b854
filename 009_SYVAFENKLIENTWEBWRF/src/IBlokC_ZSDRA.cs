/*
 * Declares a COM-visible block with a parent IDokument and an Id, holding five get-only
 * IPole_Kwota amount fields numbered P1 to P5.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000155")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZSDRA
    {
        #region ============== IBlokC_ZSDRA ==============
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
        /// No member computes another, so any total among these five amounts has to be kept
        /// consistent by the code that fills the block.
        /// </summary>
        IPole_Kwota P1_KwSkDPrzPl { get; }
        IPole_Kwota P2_KwSkladFPFK { get; }
        IPole_Kwota P3_KWSKLADFZBP { get; }
        IPole_Kwota P4_KwNalezWy { get; }
        IPole_Kwota P5_KwZap { get; }
        #endregion

        #endregion
    }
}
