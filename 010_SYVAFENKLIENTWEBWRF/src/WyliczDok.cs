/*
 * Adds no members: inherits all behaviour from WyliczDokumenty and exposes IWyliczDokumenty as its
 * default COM interface under its own GUID.
 */
using System;
using System.Runtime.InteropServices;

using SYVAFEN.LOGOWANIE;
using SYVAFEN.WRF.INTERFEJSY;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-611D-418A-BA8B-AAC62A430001")]
  [ComDefaultInterface(typeof(IWyliczDokumenty))]
  public class WyliczDok : WyliczDokumenty,
                              IWyliczDokumenty
  {

  }
}
