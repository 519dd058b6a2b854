/*
 * Declares a COM-visible block owned by a parent IDokument and an Id, holding six get-only fields:
 * three IPole_Tekst, one IPole_Liczba, one IPole_DataMMRRRR and one IPole_DataDDMMRRRR.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000279")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDADRA 
    { 
        #region ============== IBlokDADRA ============== 
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; } 

        #region Pola z danymi
        IPole_Tekst P1_TerminDekiRap { get; }
        IPole_Liczba P2_1IdDeklS { get; }
        /// <summary>
        /// P2_1IdDeklS and P2_2OkresDeklar pair an IPole_Liczba with an IPole_DataMMRRRR, the same
        /// type pair as ReportId and SettlementPeriod in IBlokC_DORCA.
        /// </summary>
        IPole_DataMMRRRR P2_2OkresDeklar { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        IPole_Tekst P5_ZnakINrDecPok { get; }
        #endregion

        #endregion
    }
}
