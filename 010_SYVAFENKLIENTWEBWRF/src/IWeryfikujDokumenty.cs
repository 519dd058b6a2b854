/*
 * COM contract for verifying a document or a block, writing errors into iBledy, with extra input
 * passed as IZasWer2. Each check comes as a typed IDokument method and an IDispatch Object twin.
 */
using System;
using System.Runtime.InteropServices;


namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-14D4-4235-BB44-D4D391690001")]
  public interface IWeryfikujDokumenty
  {
    void WerDok2(IDokument iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);
    void WerDok([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);
    void WerBlok2(IDokument iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);
    void WerBlok([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie);
    bool wer_kontekstowa { get; set; }
    bool identyfikacja { get; set; }
    bool wer_dokumentu { get; set; }
    bool wer_bloku { get; set; }
    string ConnectionString { get; set; }
    Int64 IdPlatnik { get; set; }
    bool PobierzStatusy(IObjectCollection iKolekcjaStatusow);
    bool potwierdzPESEL { get; set; }
    /// <summary>
    /// The job identifier is passed by ref, so it is read in with the call and can be written back.
    /// </summary>
    void WerDokSyncAsync([MarshalAs(UnmanagedType.IDispatch)] Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania);
  }
}
