/*
 * Declares a COM-visible block belonging to a parent IDokument and an Id, with two
 * IPole_WartLogiczna flags, then a date and a text field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000117")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZWPA
    {
        #region ============== IBlokC_DOZWPA ==============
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
        /// Both flags come before P3_DataNadania and P4_NalepkaR, the same closing pair that
        /// IBlokC_DOZUA, IBlokC_DOZWUA and IBlokC_DOZZA end with.
        /// </summary>
        IPole_WartLogiczna P1_WyrPlOsPrawn { get; }
        IPole_WartLogiczna P2_KorDanychWyrPl { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        #endregion

        #endregion
    }
}
