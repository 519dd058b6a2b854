/*
 * Holds three IPole_Tekst fields and one IPole_DataDDMMRRRR. P3 and P4 match P1 and P2 of
 * IBlokDOZCBA and come after two extra text fields.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000357")]
    public interface IBlokDOZIPA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_ZglZmDaOsPrawn { get; }
        IPole_Tekst P2_ZglZmDaOsFizy { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
    }
}
