/*
 * Exposes a block to COM with a settable parent and Id, four PA text fields, and a PB section of
 * text, two IPole_DataDDMM fields, a number and an amount.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000295")]
    public interface IBlokDDORSA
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
        IPole_Tekst PB_2_KodSwPrzer { get; }
        /// <summary>
        /// PB_3 and PB_4 use IPole_DataDDMM, a different type from the IPole_DataDDMMRRRR fields in
        /// IBlokDDORNA, so copying dates between the two blocks needs a conversion.
        /// </summary>
        IPole_DataDDMM PB_3_OkrOd_RSA { get; }
        IPole_DataDDMM PB_4_OkrDo_RSA { get; }
        IPole_Liczba PB_5_LDniZasilk { get; }
        IPole_Tekst PB_6_KodChoroby { get; }
        IPole_Kwota PB_7_KwotaSw { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
    }
}
