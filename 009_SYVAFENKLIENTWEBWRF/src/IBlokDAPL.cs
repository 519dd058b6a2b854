/*
 * Declares a COM-visible block attached to a parent IDokument and an Id, holding ten get-only
 * fields: four IPole_Tekst, three IPole_WartLogiczna and three IPole_DataDDMMRRRR, numbered P1 to
 * P10.
 */
using System;

using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000283")]
    [ComVisible(true)] //interfejs klasy WRF
    public interface IBlokDAPL 
    { 
        #region ============== IBlokDAPL ============== 
        /// <summary>
        /// IDokument dokumentu nadrzędnego
        /// </summary>
        IDokument ParentDocument { get; set; }

        /// <summary>
        /// Id bloku danych
        /// </summary>
        Int64 Id { get; set; } 

        #region Pola z danymi
        IPole_Tekst P1_NazwaFirma { get; }
        /// <summary>
        /// P2, P3 and P5 are independent IPole_WartLogiczna flags. The interface allows any
        /// combination of them, so exclusivity, if required, is enforced elsewhere.
        /// </summary>
        IPole_WartLogiczna P2_PlJestJedBud { get; }
        IPole_WartLogiczna P3_PlJedPozabu { get; }
        IPole_Tekst P4_NOrganuZaloz { get; }
        IPole_WartLogiczna P5_PlPodlWpisEw { get; }
        /// <summary>
        /// P6 to P8 form a date, a number and an issuer text, ahead of two more dates in P9 and
        /// P10.
        /// </summary>
        IPole_DataDDMMRRRR P6_DataWpRejEw { get; }
        IPole_Tekst P7_NrWpisRejEw { get; }
        IPole_Tekst P8_NOrganuRejEw { get; }
        IPole_DataDDMMRRRR P9_DataPowObUb { get; }
        IPole_DataDDMMRRRR P10_DataRDzial { get; }
        #endregion

        #endregion
    }
}
