/*
 * Holds seven fields in which P1 is split into an IPole_Liczba and an IPole_DataRRRR. P3 and P4
 * share their names with P1 and P2 of IBlokDOZCBA.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000331")]
    public interface IBlokDOIWA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_1IdInfor { get; }
        IPole_DataRRRR P1_2OkrInfor { get; }
        IPole_Tekst P2_KodJednTer { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }
        IPole_DataDDMMRRRR P5_DataWpl { get; }
        IPole_Tekst P6_ZnakINrDecPok { get; }
    }
}
