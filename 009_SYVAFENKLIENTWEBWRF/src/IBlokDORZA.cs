/*
 * Matches IBlokDORSA: an IPole_Liczba, an IPole_DataMMRRRR, an IPole_Liczba and two IPole_Kwota
 * fields, differing only in the P2 suffix and the Guid.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000349")]
    public interface IBlokDORZA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }
        IPole_Liczba P2_NrKartki_RZA { get; }
        IPole_Kwota P3_SKwNaStr_1_8 { get; }
        IPole_Kwota P4_SKwNaStr_2_8 { get; }
    }
}
