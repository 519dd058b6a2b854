/*
 * Holds a single IPole_Tekst field, the same member IBlokDNFZAKU declares under its own Guid.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000317")]
    public interface IBlokDNFZ
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Tekst P1_KodNFZ { get; }
    }
}
