/*
 * Spreads ten numbered fields across text, three IPole_WartLogiczna flags at P2, P3 and P5, and
 * three IPole_DataDDMMRRRR dates at P6, P9 and P10.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000305")]
    public interface IBlokDEWPLP
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_NazwaFirma { get; }
        IPole_WartLogiczna P2_PlJestJedBud { get; }
        IPole_WartLogiczna P3_PlJedPozabu { get; }
        IPole_Tekst P4_NOrganuZaloz { get; }
        IPole_WartLogiczna P5_PlPodlWpisEw { get; }
        /// <summary>
        /// P6 to P8 come straight after the P5 flag. The interface does not make them depend on
        /// that flag.
        /// </summary>
        IPole_DataDDMMRRRR P6_DataWpRejEw { get; }
        IPole_Tekst P7_NrWpisRejEw { get; }
        IPole_Tekst P8_NOrganuRejEw { get; }
        IPole_DataDDMMRRRR P9_DataPowObUb { get; }
        IPole_DataDDMMRRRR P10_DataRDzial { get; }
    }
}
