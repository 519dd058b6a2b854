/*
 * Pairs one IPole_Tekst field with one IPole_WartLogiczna flag, besides the settable parent
 * document and Id.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000339")]
    public interface IBlokDORB
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_NrRachunku { get; }
        IPole_WartLogiczna P2_CzyInneRach { get; }
    }
}
