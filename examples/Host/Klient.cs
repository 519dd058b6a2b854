// The verification/calculation client of 010 (SYVAFEN.KLIENT.WEBWRF) as the host program calls it:
// a ZUSDRA (DRA_G) filled through its fields goes to WeryfikujDokumenty.WerDok2 or
// WyliczDokumenty.Wylicz2, in this process (lokalnie: Sterowanie.WRFLokalny) or through the
// service at UrlWerDok/UrlWylDok (usluga: SYVAFEN.WRF.Serwis must be running); the host's side of
// the exchange (IZasWer2: linked reports, rates) is HostZasilanie below.
using System;
using System.Linq;
using SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.KLIENT.DrameroDeclarations;

namespace Host
{
    public static partial class Program
    {
        /// <summary>klient_weryfikuj lokalnie|usluga [pole=wartość_XML ...]: verifies a ZUSDRA
        /// (fields as PobierzPole takes them, e.g. II_1=1234567890) and prints the errors with their places.</summary>
        public static int Cmd_klient_weryfikuj(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("klient_weryfikuj lokalnie|usluga [pole=wartość ...]"); return 1; }
            IDokument dok = KlientDRA(a.Skip(1).ToArray());
            if (dok == null) return 1;
            WeryfikujDokumenty wer = new WeryfikujDokumenty { WRFLokalny = a[0] == "lokalnie" };
            KolekcjaObiektow bledy = new KolekcjaObiektow();
            wer.WerDok2(dok, bledy, new HostZasilanie());
            Console.WriteLine("Błędów: " + bledy.Count);
            foreach (IBlad blad in bledy.Kolekcja)
            {
                IMiejsceWystBledu m = blad.Miejsce;
                Console.WriteLine("  kod " + blad.KodBledu + " klasa " + blad.KlasaBledu + " w " + m.Dokument + " id " + m.IdDokumentu + " blok " + m.NrBloku + " pole " + m.NrPola + " segment " + m.NrSegmentu);
            }
            return 0;
        }

        /// <summary>klient_wylicz lokalnie|usluga [pole=wartość_XML ...]: calculates a self-payer ZUSDRA
        /// (by default accident rate 1.67, title 0570, bases 3000.00/4000.00 in X; the fields given
        /// override them) with the RCA report the host supplies (one insured, title 0120, bases
        /// 5000.00/4000.00) and prints the document's filled fields.</summary>
        public static int Cmd_klient_wylicz(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("klient_wylicz lokalnie|usluga [pole=wartość ...]"); return 1; }
            IDokument dok = KlientDRA(DraSamozatrudniony.Concat(a.Skip(1)).ToArray());
            if (dok == null) return 1;
            WyliczDokumenty wyl = new WyliczDokumenty { WRFLokalny = a[0] == "lokalnie" };
            wyl.Wylicz2(dok, new HostZasilanie());
            foreach (IPole pole in dok.Pola.Values.Where(p => !p.Pole.Pusty))
                Console.WriteLine("  " + pole.PapName.PadRight(8) + " " + pole.XML);
            return 0;
        }

        /// <summary>klient_slownik &lt;enSlowniki&gt;: the entries of a dictionary of form fields
        /// (code||description||from||to) and its description, as DrzewaSlowniki gives them.</summary>
        public static int Cmd_klient_slownik(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("klient_slownik SL_KOD_TYTULU_UBEZPIECZENIA"); return 1; }
            enSlowniki typ = (enSlowniki)Enum.Parse(typeof(enSlowniki), a[0]);
            DrzewaSlowniki sl = new DrzewaSlowniki();
            string[] pozycje;
            int rozmiar;
            sl.PobierzSlownik(typ, out pozycje, out rozmiar);
            Console.WriteLine(sl.PobierzOpis(typ) + ": " + rozmiar);
            foreach (string p in pozycje)
                Console.WriteLine("  " + p);
            return 0;
        }

        /// <summary>The self-payer's part of a ZUSDRA: accident rate, title code and contribution bases.</summary>
        public static readonly string[] DraSamozatrudniony = { "III_3=1.67", "X_1_1=0570", "X_1_2=0", "X_1_3=0", "X_2=3000.00", "X_3=3000.00", "X_4=3000.00", "X_5=4000.00" };

        /// <summary>A ZUSDRA of May 2021 for one payer, then the given fields.</summary>
        public static IDokument KlientDRA(string[] pola)
        {
            DokZUSDRA_G dra = new DokZUSDRA_G();
            dra.Id = 1;
            dra.I_D_DADRA.P2_1IdDeklS.XML = "01";
            dra.I_D_DADRA.P2_2OkresDeklar.XML = "2021-05";
            dra.II_D_DIPL.P1_NIP.XML = "1234563218";
            dra.II_D_DIPL.P6_NazwaSkr.XML = "FIRMA";
            dra.III_D_INNI.InsuranceNumber.XML = "1";
            foreach (string arg in pola)
            {
                int i = arg.IndexOf('=');
                IPole pole = i > 0 ? dra.PobierzPole(arg.Substring(0, i)) : null;
                if (pole == null) { Console.WriteLine("Nie ma pola: " + arg); return null; }
                // Late-bound like a COM client's call, so the field type's own XML setter runs.
                ((dynamic)pole).XML = arg.Substring(i + 1);
            }
            return dra;
        }
    }

    /// <summary>
    /// The host's answers to the client (IZasWer2): the DRA has reports; the RCA report holds one
    /// insured person, title 0120 (the host fills the block the client hands over); no RZA/RSA
    /// blocks; the accident insurance rate 1.67%.
    /// </summary>
    public class HostZasilanie : IZasWer2
    {
        public void BlokRCA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        {
            o_pbNowyDok = false;
            o_pbSaDane = i_lID_PoprzBloku == 0;
            if (!o_pbSaDane) return;
            x_pBlok.Id = 1;
            x_pBlok.Dokument.PobierzPole("II_1").XML = "1234563218";
            x_pBlok.Dokument.PobierzPole("II_6").XML = "FIRMA";
            Ustaw(x_pBlok, "III_A_1", "KOWALSKI");
            Ustaw(x_pBlok, "III_A_2", "JAN");
            Ustaw(x_pBlok, "III_A_3", "P");
            Ustaw(x_pBlok, "III_A_4", "80010112345");
            Ustaw(x_pBlok, "III_B_1_1", "0120");
            Ustaw(x_pBlok, "III_B_1_2", "0");
            Ustaw(x_pBlok, "III_B_1_3", "0");
            Ustaw(x_pBlok, "III_B_4", "5000.00");
            Ustaw(x_pBlok, "III_B_5", "5000.00");
            Ustaw(x_pBlok, "III_B_6", "5000.00");
            Ustaw(x_pBlok, "III_C_1", "4000.00");
        }

        static void Ustaw(IBlok blok, string pole, string xml)
        {
            // Late-bound like a COM client's call, so the field type's own XML setter runs.
            ((dynamic)blok.PolaPap[pole]).XML = xml;
        }

        public void BlokRNA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }
        public void BlokRSA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }
        public void BlokRGA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }
        public void BlokRZA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }
        public void SaRaportyDlaDRA(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out bool o_pbWynik)
        { o_pbWynik = true; }
        public void LiczbaUbNaRap(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 1; }
        public void StopaWyp(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 167; }
        public void StopaEmer(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void StopaRent(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void StopaChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void StopaZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void StopaWynZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void StopaWynChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void KPWB(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void WspKPWx(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public void TolerSchemFin(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }
        public bool DajStatusZPCH(long i_IdPlatnik, string i_IdentyfikatorOkres, string i_IdentyfikatorNr, out int o_StatusZakladu)
        { o_StatusZakladu = 0; return true; }
    }
}
