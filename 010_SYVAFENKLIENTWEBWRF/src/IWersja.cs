/*
 * COM contract made only of five settable string properties, with no methods, under one fixed
 * interface GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-4629-46A4-982A-D22172ECB001")]
  public interface IWersja
  {
    string WersjaKEDU { get; set; }
    string WersjaSchematu { get; set; }
    string ProducentAplikacji { get; set; }
    string SymbolAplikacji { get; set; }
    string WersjaAplikacji { get; set; }
  }
}
