/*
 * Declares a COM-visible block attached to a parent IDokument and an Id, with one
 * IPole_DataDDMMRRRR field followed by four IPole_WartLogiczna flags, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000107")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOWP
    {
        #region ============== IBlokC_DOWP ==============
        
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
        /// <summary>
        /// Each flag is its own field object, and the interface ties none of them to the others or
        /// to the date, so any rule linking them lives in whatever reads or fills the block.
        /// </summary>
        IPole_WartLogiczna P2_OsZgPodlEm { get; }
        IPole_WartLogiczna PensionerNoticeFlag { get; }
        IPole_WartLogiczna P4_OsZgPodlCh { get; }
        IPole_WartLogiczna LayoffNoticeFlag { get; }
        #endregion

        #endregion
    }
}
