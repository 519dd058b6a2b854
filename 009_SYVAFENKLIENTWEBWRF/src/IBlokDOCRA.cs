/*
 * Holds a PA section of thirteen fields, a PB section of eight, and two closing unprefixed text
 * fields. The PA section plus the closing fields make up all of IBlokDOCRBA.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000325")]
    public interface IBlokDOCRA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst PA_1_ZglCzlWerA { get; }
        IPole_DataDDMMRRRR PA_2_DataUzUprZd { get; }
        IPole_Tekst PA_3_Pesel { get; }
        IPole_Tekst PA_4_NIP { get; }
        IPole_Tekst PA_5_RodzDok { get; }
        IPole_Tekst PA_6_SeriaNrDok { get; }
        IPole_Tekst PA_7_Nazwisko { get; }
        IPole_Tekst PA_8_ImiePierw { get; }
        IPole_DataDDMMRRRR PA_9_DataUrodz { get; }
        IPole_Tekst PA_10_KodStPokr { get; }
        IPole_WartLogiczna PA_11_NaUtrzOsUb { get; }
        IPole_WartLogiczna PA_12_PoGospZUb { get; }
        IPole_Tekst PA_13_StNiep { get; }
        /// <summary>
        /// PB_1 is IPole_Liczba while PB_2 to PB_8 are IPole_Tekst, so this one value is not held
        /// as text.
        /// </summary>
        IPole_Liczba PB_1_KodPocztowy { get; }
        IPole_Tekst PB_2_Miejscowosc { get; }
        IPole_Tekst PB_3_Gmina { get; }
        IPole_Tekst PB_4_Ulica { get; }
        IPole_Tekst PB_5_NumerDomu { get; }
        IPole_Tekst PB_6_NumerLokalu { get; }
        IPole_Tekst PB_7_Telefon { get; }
        IPole_Tekst PB_8_Faks { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
    }
}
