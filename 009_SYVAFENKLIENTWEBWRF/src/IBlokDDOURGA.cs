/*
 * The PA and PB members repeat IBlokDDORSA name for name and type for type. A PC section of
 * thirteen fields follows, mixing IPole_Tekst, IPole_DataDDMM and IPole_Liczba.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000299")]
    public interface IBlokDDOURGA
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
        IPole_DataDDMM PB_3_OkrOd_RSA { get; }
        IPole_DataDDMM PB_4_OkrDo_RSA { get; }
        IPole_Liczba PB_5_LDniZasilk { get; }
        IPole_Tekst PB_6_KodChoroby { get; }
        IPole_Kwota PB_7_KwotaSw { get; }
        /// <summary>
        /// PC has three runs of one text field followed by an IPole_DataDDMM pair: PC_1 to PC_3,
        /// PC_4 to PC_6 and PC_11 to PC_13. Between them, PC_7 to PC_9 are IPole_Liczba and PC_10
        /// is text.
        /// </summary>
        IPole_Tekst PC_1_KodOkrPGor { get; }
        IPole_DataDDMM PC_2_OkrPrGorOd { get; }
        IPole_DataDDMM PC_3_OkrPrGorDo { get; }
        IPole_Tekst PC_4_KodDrRatow { get; }
        IPole_DataDDMM PC_5_OkrDrRatOd { get; }
        IPole_DataDDMM PC_6_OkrDrRatDo { get; }
        IPole_Liczba PC_7_LDniObPr { get; }
        IPole_Liczba PC_8_DniPrzepr { get; }
        IPole_Liczba PC_9_LDniZjazd { get; }
        IPole_Tekst PC_10_KodDniZja { get; }
        IPole_Tekst PC_11_KodUNUsp { get; }
        IPole_DataDDMM PC_12_OkUrNobOd { get; }
        IPole_DataDDMM PC_13_OkrUrlNDo { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
    }
}
