/*
 * Exposes a block to COM with one IPole_Kwota, one IPole_Tekst and one IPole_WartLogiczna field,
 * plus a settable parent and Id.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000315")]
    public interface IBlokDNDAKP
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Kwota P1_StopaSklWyp { get; }
        IPole_Tekst P2_NazwaFirmy { get; }
        IPole_WartLogiczna P3_ZkPrChr { get; }
    }
}
