/*
 * COM contract that returns, through an out string, a description of a place in a document of a
 * given enTypDokumentu: the whole document, a numbered block, or a field addressed by block, field
 * and segment numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-AEFB-49B9-A46B-E680661A0003")]
  public interface INazwyMiejscDokumentu
  {
    void NazwaDokumentu(enTypDokumentu iTypDokumentu,
                          out string oOpisMiejsca);
    void NazwaBloku(enTypDokumentu iTypDokumentu, int iNrBloku,
                      out string oOpisMiejsca);
    void NazwaPola(enTypDokumentu iTypDokumentu,
                    int iNrBloku, int iNrPola, int iNrSegmentu,
                    out string oOpisMiejsca);
    
  }
}
