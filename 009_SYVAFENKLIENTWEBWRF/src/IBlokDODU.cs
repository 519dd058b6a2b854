/*
 * Holds one IPole_DataDDMMRRRR and one IPole_Kwota. The P1 name recurs in IBlokDOOU, and as P2 in
 * IBlokDOWP.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000329")]
    public interface IBlokDODU
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
        IPole_Kwota P2_KwPierSk { get; }
    }
}
