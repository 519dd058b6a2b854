/*
 * Holds nine numbered fields, eight IPole_Tekst and an IPole_DataDDMMRRRR at P9. IBlokDIAKP
 * repeats all nine and adds two, so a change here has a twin there.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000313")]
    public interface IBlokDIPL
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_NIP { get; }
        IPole_Tekst P2_Regon { get; }
        IPole_Tekst P3_Pesel { get; }
        IPole_Tekst P4_RodzDok { get; }
        IPole_Tekst P5_SeriaNrDok { get; }
        IPole_Tekst P6_NazwaSkr { get; }
        IPole_Tekst P7_Nazwisko { get; }
        IPole_Tekst P8_ImiePierw { get; }
        IPole_DataDDMMRRRR P9_DataUrodz { get; }
    }
}
