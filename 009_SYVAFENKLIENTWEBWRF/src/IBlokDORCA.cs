/*
 * Shares its layout with IBlokDORGA: a P1_1 number, a P1_2 IPole_DataMMRRRR, a P2 number and two
 * IPole_Kwota fields. Only the P2 suffix differs between the two.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000341")]
    public interface IBlokDORCA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }
        IPole_Liczba P2_NrKartki_RCA { get; }
        IPole_Kwota P3_SKwNaStr_1_9 { get; }
        IPole_Kwota P4_SKwNaStr_2_9 { get; }
    }
}
