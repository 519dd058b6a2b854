/*
 * COM contract, implemented by WyliczDokumenty, for gathering documents and blocks and then
 * verifying or computing them, with errors collected into a caller-supplied IObjectCollection.
 * WyliczDokumenty calls Czysc near the start of Wylicz2 and WyliczWeryfikuj2, after Inicjuj.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-14D4-4235-BB44-D4D391690002")]
  public interface IKolekcjaDokumentow
  {
    void Czysc();
    void DodajDokument(IDokument iDok);
    void DodajBlok(IDokument iDok);
    void DodajBlok2(IBlok iBlok);

    void Weryfikuj(IObjectCollection iBledy);
    void Wylicz(IObjectCollection iBledy);
    bool PobierzDokument(IDokument iDok);
    bool PobierzBlok(IDokument iDok);
    bool PobierzStatusy(IObjectCollection iKolekcjaStatusow);

    bool wer_kontekstowa { get; set; }
    bool identyfikacja { get; set; }
    bool wer_dokumentu { get; set; }
    bool wer_bloku { get; set; }
    string ConnectionString { get; set; }
    Int64 IdPlatnik { get; set; }

    // Zastąpiłem Variant interfejsami
    void Weryfikuj2(IObjectCollection iBledy, IZasWer2 iZasilanie);
    void Wylicz2(IObjectCollection iBledy, IZasWer2 iZasilanie);

    bool potwierdzPESEL { get; set; }
    /// <summary>
    /// i_IdZadania is passed by ref so a job identifier can go in with the call and come back out
    /// after it.
    /// </summary>
    void WeryfikujSyncAsync(IObjectCollection iBledy, ref string i_IdZadania);
    void WyliczWeryfikujWszystkoSyncAsync(IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania);

    bool DomyslneFlagiWeryfikacji { get; set; }
    bool WyliczTylkoDra { get; set; }


  }
}
