/*
 * COM contract with one method that converts a source IDokument into a destination IDokument and
 * returns a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-729E-420B-BE49-21F022C5D701")]
  public interface IKonwDok5na6
  {
    bool Konwertuj(
                    IDokument iDokSrc,
                    IDokument iDokDst
                  );
  }
}
