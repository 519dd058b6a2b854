using System;
using SYVAFEN.STALEWERYFIKACJI.WRFKL;
using System.Runtime.InteropServices;
using SYVAFEN.DOKUMENTY;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Same base as WeryfikujDok. Only the Guid and the default interface (IKolekcjaDokumentow)
    /// differ, so COM clients see the collection view first.
    /// </summary>
    [
        ComVisible(true),
        Guid("AC201206-EA96-4FEB-A9C6-1CB9B11E0002"),
        ComDefaultInterface(typeof(WeryfikujDokumenty.IKolekcjaDokumentow))
    ]
    public class WeryfikujKolekcje : WeryfikujDokumenty, WeryfikujDokumenty.IKolekcjaDokumentow
    {
    }
}
