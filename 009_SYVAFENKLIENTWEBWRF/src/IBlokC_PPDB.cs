/*
 * Declares a COM-visible block tied to a parent IDokument and an Id, with three IPole_Tekst fields
 * followed by two IPole_DataDDMMRRRR fields, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000137")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_PPDB
    {
        #region ============== IBlokC_PPDB ==============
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
        /// The three text fields come first and the two dates last. Keep that order, since COM slot
        /// positions follow declaration order.
        /// </summary>
        IPole_Tekst P1_PodPozrolDzia { get; }
        IPole_Tekst P2_NrUprawnienia { get; }
        IPole_Tekst P3_NOrganuWydUpr { get; }
        IPole_DataDDMMRRRR P4_DataWydUpr { get; }
        IPole_DataDDMMRRRR P5_DataPowObUb { get; }
        #endregion

        #endregion
    }
}
