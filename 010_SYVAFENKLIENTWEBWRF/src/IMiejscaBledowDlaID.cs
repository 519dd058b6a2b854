using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-AEFB-49B9-A46B-E680661A0002")]
  public interface IMiejscaBledowDlaID
  {
    /// <summary>
    /// Builds one IBlad for an error at a place given by its ID. Callers must keep iKlasaBledu
    /// within 0..3 and the block number within 0..5.
    /// </summary>
    void BladDlaIDMiejsca(
                            // Identyfikator dokumentu
                            int iIDMiejsca,
                            // Kod błędu
                            int iKodBledu,
                            // 0 - oKom, 1 - weryfikacja, 2 - kontrola, 3 - brak klasy
                            int iKlasaBledu,
                            // w przypadku Blok: 0-dla formularza 1,2,3,4,5 numer bloku
                            int iIdDokumentu,
                            int iIdBloku,
                            out IBlad oBlad
                          );

  }
}
