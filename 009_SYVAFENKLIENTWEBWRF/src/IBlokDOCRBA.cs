/*
 * Carries the same thirteen PA fields and two closing text fields as IBlokDOCRA, without its PB
 * section.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000327")]
    public interface IBlokDOCRBA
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
        /// <summary>
        /// PA_11 and PA_12 are the only IPole_WartLogiczna fields here. The other PA members are
        /// text, apart from the IPole_DataDDMMRRRR dates at PA_2 and PA_9.
        /// </summary>
        IPole_WartLogiczna PA_11_NaUtrzOsUb { get; }
        IPole_WartLogiczna PA_12_PoGospZUb { get; }
        IPole_Tekst PA_13_StNiep { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }
    }
}
