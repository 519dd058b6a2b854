/*
 * Declares a COM-visible block owned by a parent IDokument and an Id, holding one flag, one
 * IPole_Tekst code, a date and a text field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000121")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZZA
    {
        #region ============== IBlokC_DOZZA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_WartLogiczna InsuranceNoticeFlag { get; }
        /// <summary>
        /// DataChangeCode is an IPole_Tekst, while the second slot of IBlokC_DOZWPA and
        /// IBlokC_DOZWUA holds an IPole_WartLogiczna flag.
        /// </summary>
        IPole_Tekst DataChangeCode { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        #endregion

        #endregion
    }
}
