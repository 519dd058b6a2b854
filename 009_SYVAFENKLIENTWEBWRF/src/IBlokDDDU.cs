/*
 * Declares a COM-visible block with a parent IDokument and an Id, holding four IPole_Tekst codes
 * and three IPole_Kwota amounts, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000289")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDDDU 
    { 
        #region ============== IBlokDDDU ============== 
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; } 

        #region Pola z danymi
        IPole_Tekst PayerTitleCode { get; }
        IPole_Tekst PensionEntitlementCode { get; }
        IPole_Tekst P1_3StNiep { get; }
        /// <summary>
        /// The three IPole_Kwota fields P2 to P4 sit between the three leading codes and
        /// AdditionalInfoCode, so the text and amount types interleave by slot.
        /// </summary>
        IPole_Kwota P2_PodstWymEiR { get; }
        IPole_Kwota P3_PodstWymChiW { get; }
        IPole_Kwota P4_PodstWymZdr { get; }
        IPole_Tekst AdditionalInfoCode { get; }
        #endregion

        #endregion
    }
}
