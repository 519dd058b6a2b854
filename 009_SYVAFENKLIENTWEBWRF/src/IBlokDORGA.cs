/*
 * Has the same five fields as IBlokDORCA apart from the P2 suffix. The P3 and P4 amounts end in
 * _9, while IBlokDORNA uses _10 and IBlokDORSA and IBlokDORZA use _8.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000343")]
    public interface IBlokDORGA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }
        IPole_Liczba P2_NrKartki_RGA { get; }
        IPole_Kwota P3_SKwNaStr_1_9 { get; }
        IPole_Kwota P4_SKwNaStr_2_9 { get; }
    }
}
