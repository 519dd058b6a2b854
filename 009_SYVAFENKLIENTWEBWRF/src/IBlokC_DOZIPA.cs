/*
 * Declares a COM-visible block bound to a parent IDokument and an Id, holding two IPole_Tekst
 * fields around one IPole_DataDDMMRRRR field, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000111")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_DOZIPA
    {
        #region ============== IBlokC_DOZIPA ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst P1_ZglZmDaOsPrawn { get; }
        /// <summary>
        /// The P2_DataNadania and P3_NalepkaR pair recurs in several blocks, but its P-number
        /// shifts with its position in each block, as in IBlokC_DORG and IBlokC_DOZPF.
        /// </summary>
        IPole_DataDDMMRRRR P2_DataNadania { get; }
        IPole_Tekst P3_NalepkaR { get; }
        #endregion

        #endregion
    }
}
