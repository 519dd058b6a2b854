/*
 * COM contract with two settable bool switches, WRFLokalny and JedenObiektWeryfikacji.
 */
using System;
using System.Runtime.InteropServices;


namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-EA96-4FEB-A9C6-E326F6D2C001")]
  public interface ISterowanie
  {
    bool WRFLokalny { get; set; }
    bool JedenObiektWeryfikacji { get; set; }
 }
}
