/*
 * Holds one IPole_Tekst and one IPole_DataDDMMRRRR field, besides the settable ParentDocument and
 * Id.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000351")]
    public interface IBlokDOWL
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_KodTytWyrPl { get; }
        IPole_DataDDMMRRRR P2_DataWyrejest { get; }
    }
}
