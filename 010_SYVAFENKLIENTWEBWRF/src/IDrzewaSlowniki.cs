/*
 * COM-visible contract for reading string data keyed by an enSlowniki value, with a settable Filtr
 * string and Filtruj switch.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-E96B-48CB-9F1E-2425F1BB6502")]
  public interface IDrzewaSlowniki
  {
    void PobierzSlownik(enSlowniki iTyp,
                          [MarshalAs(UnmanagedType.LPArray)] out string[] o_Slownik, out int o_RozmiarSlownika);
    string PobierzOpis(enSlowniki iTyp);
    string PobierzOkresySlownika(enSlowniki iTyp);
    string Filtr { get; set; }
    bool Filtruj { get; set; }
  }
}
