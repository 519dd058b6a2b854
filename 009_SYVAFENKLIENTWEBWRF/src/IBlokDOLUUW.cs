/*
 * The only field is a single IPole_Liczba, beside the settable ParentDocument and Id.
 */
namespace SYVAFEN.KLIENT.WEBWRF {
    using System;
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;

    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000335")]
    public interface IBlokDOLUUW
    {
        IDokument ParentDocument { get; set; }
        Int64 Id { get; set; }
        IPole_Liczba P1_Lubezp { get; }
    }
}
