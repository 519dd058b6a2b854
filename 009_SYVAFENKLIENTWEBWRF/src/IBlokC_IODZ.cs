/*
 * Declares a COM-visible block with a parent IDokument and an Id, holding two IPole_Tekst codes
 * and two IPole_DataDDMMRRRR fields, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000125")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_IODZ
    {
        #region ============== IBlokC_IODZ ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst P1_KodZawodu { get; }
        IPole_Tekst P2_KodPrSzW { get; }
        /// <summary>
        /// P3_1OkrPrSzWOd and P3_2OkrPrSzWDo share the P3 number as a pair of dates. Nothing here
        /// requires the first to be on or before the second.
        /// </summary>
        IPole_DataDDMMRRRR P3_1OkrPrSzWOd { get; }
        IPole_DataDDMMRRRR P3_2OkrPrSzWDo { get; }
        #endregion

        #endregion
    }
}
