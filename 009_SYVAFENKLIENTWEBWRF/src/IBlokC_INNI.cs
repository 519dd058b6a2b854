/*
 * Declares a COM-visible block attached to a parent IDokument and an Id, with a number, a text
 * code and an amount field, all exposed get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000123")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_INNI
    {
        #region ============== IBlokC_INNI ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Liczba InsuranceCode { get; }
        IPole_Tekst PayerRightCode { get; }
        /// <summary>
        /// P3_StopaSklWyp is an IPole_Kwota, the type the amount blocks use, while InsuranceCode in
        /// the first slot is an IPole_Liczba.
        /// </summary>
        IPole_Kwota P3_StopaSklWyp { get; }
        #endregion

        #endregion
    }
}
