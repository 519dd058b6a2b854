/*
 * Follows the P1_1, P1_2, P2, P3, P4 layout of IBlokDORCA, with the P3 and P4 amount names ending
 * in _1_10 and _2_10.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000345")]
    public interface IBlokDORNA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }
        IPole_Liczba P2_NrKartki_RNA { get; }
        IPole_Kwota P3_SKwNaStr_1_10 { get; }
        IPole_Kwota P4_SKwNaStr_2_10 { get; }
    }
}
