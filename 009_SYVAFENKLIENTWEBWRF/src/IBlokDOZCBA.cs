/*
 * Holds an IPole_DataDDMMRRRR and an IPole_Tekst field. IBlokDOZIPA ends with the same two names
 * as its P3 and P4.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000355")]
    public interface IBlokDOZCBA
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_DataDDMMRRRR P1_DataNadania { get; }
        IPole_Tekst P2_NalepkaR { get; }
    }
}
