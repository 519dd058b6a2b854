/*
 * Holds ten numbered fields with one IPole_DataDDMMRRRR at P7. P1 to P7 match IBlokDIOP name for
 * name and type for type, and P8 to P10 are extra text fields.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000309")]
    public interface IBlokDIAKU
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_Pesel { get; }
        IPole_Tekst P2_NIP { get; }
        IPole_Tekst P3_RodzDok { get; }
        IPole_Tekst P4_SeriaNrDok { get; }
        IPole_Tekst P5_Nazwisko { get; }
        IPole_Tekst P6_ImiePierw { get; }
        IPole_DataDDMMRRRR P7_DataUrodz { get; }
        IPole_Tekst P8_Atrybut_I { get; }
        IPole_Tekst P9_Atrybut_II { get; }
        IPole_Tekst P10_Obywatelstwo { get; }
    }
}
