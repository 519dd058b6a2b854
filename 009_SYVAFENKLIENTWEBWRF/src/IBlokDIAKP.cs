/*
 * Holds eleven numbered fields, nine IPole_Tekst and two IPole_DataDDMMRRRR. P1 to P9 match
 * IBlokDIPL name for name, and P10 and P11 are added after them.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000307")]
    public interface IBlokDIAKP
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
        IPole_Tekst P10_Typ_Platnika { get; }
        IPole_DataDDMMRRRR P11_DataOd { get; }

    }
}
