using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  [ComVisible(true)]
  [Guid("AC201206-2D22-431D-A4B5-8D954108D307")]
  public interface IZasWRF
  {
    // Interfejs do klienta mostka
    // V5: daj adres uslugi DRA oraz parametry wymagane przez WRF do rozpoczęcia pracy
    // V6 Usługi FinD_K..., V5 - identyczne
    bool DajParametryPolaczeniaPUBWEB(out String AdresUslugi, out int Timeout, out bool UseProxy,
      out String SerwerProxyHttp, out ushort sHttpProxyPort, out String SerwerProxyHttpUzytkownik,
      out String SerwerProxyHttpHaslo, out String LokalizacjaKonfiguracjaXML);

    // V5: daj status dla zakladu
    bool DajStatusZPCH(long i_IdPlatnik, string i_IdentyfikatorOkres, string i_IdentyfikatorNr, out int o_StatusZakladu);
    // V6 Inkrementacja numeru w bazie, V5 - identyczne
    long DajIdProgramu();
  }

}
