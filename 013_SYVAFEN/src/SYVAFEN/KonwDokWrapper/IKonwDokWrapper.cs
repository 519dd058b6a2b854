/*
 * COM-visible contract of two methods, each converting a filled source document into a given
 * target document.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KonwDokWrapper
{
    [GuidAttribute("AC201206-6708-4121-825B-03C6CCC84364")]
    [ComVisible(true)]
    public interface IKonwDokWrapper
    {
      void Konwertuj(object i_DokSrc, object i_DokDst);
      void Konwertuj7(object i_DokSrc, object i_DokDst);
    }
}
