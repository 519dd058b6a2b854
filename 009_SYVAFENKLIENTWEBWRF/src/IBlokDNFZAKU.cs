/*
 * Repeats the single member of IBlokDNFZ, but as a separate COM interface, so the two cannot stand
 * in for each other.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000319")]
    public interface IBlokDNFZAKU
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_KodNFZ { get; }
    }
}
