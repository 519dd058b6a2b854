/*
 * Holds four PA text fields and a PB section of three text fields and two IPole_Kwota fields,
 * ending with three unprefixed text fields. Its PA and PB_1 members match IBlokDDORNA name for
 * name.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000297")]
    public interface IBlokDDORZA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst PA_1_Nazwisko { get; }
        IPole_Tekst PA_2_ImiePierw { get; }
        IPole_Tekst PA_3_TypId { get; }
        IPole_Tekst PA_4_Identyfik { get; }
        IPole_Tekst PB_1_1KodTytUb { get; }
        IPole_Tekst PB_1_2PrDoEm { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        IPole_Kwota PB_2_PodstWymSk { get; }
        IPole_Kwota PB_3_KwSkladki { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
        IPole_Tekst PNrSciezWyl { get; }
    }
}
