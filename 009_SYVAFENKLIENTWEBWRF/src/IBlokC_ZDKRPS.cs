/*
 * Declares a COM-visible block owned by a parent IDokument and an Id, holding one IPole_Tekst
 * field and three IPole_Liczba fields, all get-only.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000149")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokC_ZDKRPS
    {
        #region ============== IBlokC_ZDKRPS ==============
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; }

        #region Pola z danymi
        IPole_Tekst P1_RDzialPKD { get; }
        /// <summary>
        /// P2 through P4 are IPole_Liczba rather than IPole_Kwota, so they are read through the
        /// number field type, not the amount one.
        /// </summary>
        IPole_Liczba P2_LPSzkWyp { get; }
        IPole_Liczba P3_LPSzWypSmc { get; }
        IPole_Liczba P4_LZTrwaRzag { get; }
        #endregion

        #endregion
    }
}
