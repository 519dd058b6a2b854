/*
 * Opens with two IPole_Liczba subfields, P1_1 and P1_2, then an IPole_DataDDMMRRRR and four
 * IPole_WartLogiczna flags. P1_1 and P1_2 repeat the names and types of PB_3_1 and PB_3_2 in
 * IBlokDDORNA.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000353")]
    public interface IBlokDOWP
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1WymCZPrL { get; }
        IPole_Liczba P1_2WymCZPrM { get; }
        IPole_DataDDMMRRRR P2_DataPowsObUb { get; }
        IPole_WartLogiczna P3_OsZgPodlEm { get; }
        IPole_WartLogiczna P4_OsZgPodRen { get; }
        IPole_WartLogiczna P5_OsZgPodlCh { get; }
        IPole_WartLogiczna P6_OsZgPodlWyp { get; }
    }
}
