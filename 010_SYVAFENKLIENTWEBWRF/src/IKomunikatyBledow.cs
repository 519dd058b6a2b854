/*
 * COM contract that returns a short or a full text for an integer error code through an out
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-AEFB-49B9-A46B-E680661A0001")]
  public interface IKomunikatyBledow
  {
    // Pojedynczy komunikat
    void KrotkiOpis(int i_lKodBledu, out string o_pKomunikat);
    void PelnyOpis(int i_lKodBledu, out string o_pKomunikat);
  }
}
