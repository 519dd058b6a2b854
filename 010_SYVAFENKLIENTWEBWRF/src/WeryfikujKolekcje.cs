/*
 * A COM-visible class that adds no members and exposes inherited WeryfikujDokumenty behaviour
 * through the default interface IKolekcjaDokumentow.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [
        ComVisible(true),
        Guid("AC201206-EA96-4FEB-A9C6-1CB9B11E0002"),
        ComDefaultInterface(typeof(IKolekcjaDokumentow))
    ]
    public class WeryfikujKolekcje : WeryfikujDokumenty, IKolekcjaDokumentow
    {
    }
}
