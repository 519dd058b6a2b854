/*
 * Read-only COM view exposing three bool flags, document and block identifiers, three status
 * strings, two numeric ids each paired with a status string, and a document type.
 */
using System;
using System.Runtime.InteropServices;


namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-1D4A-4A6C-970A-A11AB30B2001")]
  public interface IStatusy
  {
    bool Zestawu { get; }
    bool Dokumentu { get; }
    bool BlokuPowtarzalnego { get; }
    Int64 IdDokumentu { get; }
    Int64 IdBloku { get; }
    String StatusWeryfikacji { get; }
    String StatusKontroli { get; }
    String StatusWyliczenia { get; }
    Int64 ID_PL_DRAMERO { get; }
    String ID_PL_DRAMERO_Status { get; }
    Int64 ID_UB_DRAMERO { get; }
    String ID_UB_DRAMERO_Status { get; }
    enTypDokumentu TypDokumentu { get; }
  }
}
