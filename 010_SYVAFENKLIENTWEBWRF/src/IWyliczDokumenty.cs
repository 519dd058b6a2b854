/*
 * COM contract, implemented by WyliczDokumenty, for computing a document and optionally verifying
 * the result. Each IDispatch method casts its argument with as and forwards to its typed twin
 * ending in 2, so an object that is not an IDokument arrives there as null.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-611D-418A-BA8B-8F7469D50001")]
  public interface IWyliczDokumenty
  {
    void Wylicz([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IZasWer2 iZasilanie);
    void Wylicz2(IDokument iDok, IZasWer2 iZasilanie);

    bool WyliczUbezpNaDRA { get; set; }

    IObjectCollection KolekcjaBledow { get; set; }

    // 2011-11-09 Zmiany działania Wylicz, weryfikacja wynikowego dokumentu, jeżeli nie odpowiada mu dokument wynikowy z wyliczenia.
    void WyliczWeryfikuj([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);
    void WyliczWeryfikuj2(IDokument iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);

    bool wer_kontekstowa { get; set; }
    bool identyfikacja { get; set; }
    bool wer_dokumentu { get; set; }
    bool wer_bloku { get; set; }
    string ConnectionString { get; set; }
    Int64 IdPlatnik { get; set; }

    bool PobierzStatusy(IObjectCollection iKolekcjaStatusow);
    /// <summary>
    /// Writes the job identifier held after the run back into i_IdZadania.
    /// </summary>
    void WyliczWeryfikujSyncAsync([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania);
  
    /// <summary>
    /// When true, WyliczWeryfikuj2 overwrites the check flags with defaults (wer_dokumentu true,
    /// the rest false); each call resets it to true, so false keeps the caller's flags for one call
    /// only.
    /// </summary>
    bool UstawFlagi { get; set; }
  }
}
