/*
 * Exposes a block to COM with a settable parent and Id and three read-only IPole_Tekst fields. P1
 * and P3 share their names with IBlokDEOZ.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000303")]
    public interface IBlokDEPL
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_ImieDrugie { get; }
        IPole_Tekst P2_MiejsceUr { get; }
        IPole_Tekst P3_Obywatelstwo { get; }
    }
}
