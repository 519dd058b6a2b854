/*
 * Declares a COM-visible block linked to a parent IDokument and an Id, holding four IPole_Tekst
 * fields and one IPole_DataDDMMRRRR field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000147")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_WUBD
    {
        #region ============== IBlokC_WUBD ==============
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
        /// The first three fields repeat the P1_1, P1_2 and P1_3 set of IBlokC_TYUB and
        /// IBlokC_TYUBZ. P2 and P3 then follow as extra slots.
        /// </summary>
        IPole_Tekst P1_1KodTytUb { get; }
        IPole_Tekst P1_2PrDoEm { get; }
        IPole_Tekst P1_3StNiep { get; }
        IPole_DataDDMMRRRR P2_OdDniaUbEm { get; }
        IPole_Tekst P3_KodTytWyrUb { get; }
        #endregion

        #endregion
    }
}
