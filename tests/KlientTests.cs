using System;
using System.Linq;
using System.ServiceModel;
using SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// The verification/calculation client (010) as the host calls it: a ZUSDRA (DRA_G) filled
    /// through its fields (Host.Program.KlientDRA), the host's answers (Host.HostZasilanie: an RCA
    /// report with one insured, the accident rate), verified or calculated in this process
    /// (WRFLokalny) or through the WerDok service.
    /// </summary>
    public class KlientTests
    {
        /// <summary>
        /// Fills a DRA_G from "field=value" pairs and verifies it. The collection stays empty when
        /// nothing fails.
        /// </summary>
        static IObjectCollection Weryfikuj(params string[] pola)
        {
            KolekcjaObiektow bledy = new KolekcjaObiektow();
            new WeryfikujDokumenty().WerDok2(Host.Program.KlientDRA(pola), bledy, new Host.HostZasilanie());
            return bledy;
        }

        [Fact]
        public void WerDok2_returns_the_error_of_a_wrong_field_with_its_place()
        {
            // Identity card (II_4 = 1) with a wrong check digit in its series and number (II_5).
            IObjectCollection bledy = Weryfikuj("II_4=1", "II_5=ABA300001");
            // Exactly one error, so an added rule firing on the same data fails here.
            Blad blad = (Blad)Assert.Single(((KolekcjaObiektow)bledy).Kolekcja);
            Assert.Equal(61002302, blad.KodBledu);
            Assert.Equal(enTypDokumentu.tdZUSDRA_G, blad.Miejsce.Dokument);
            Assert.Equal(1, blad.Miejsce.IdDokumentu);
            // Block 2 is II, and field 5 is II_5.
            Assert.Equal(2, blad.Miejsce.NrBloku);
            Assert.Equal(5, blad.Miejsce.NrPola);

            // Only the check digit differs from the failing case above.
            Assert.Equal(0, Weryfikuj("II_4=1", "II_5=ABA300000").Count);
        }

        [Fact]
        public void Wylicz2_writes_the_computed_amounts_into_the_document()
        {
            IDokument dra = Host.Program.KlientDRA(Host.Program.DraSamozatrudniony);
            // Empty beforehand, so a value afterwards can only come from Wylicz2.
            Assert.True(dra.PobierzPole("IV_37").Pole.Pusty);
            new WyliczDokumenty().Wylicz2(dra, new Host.HostZasilanie());
            Assert.Equal("585.60", dra.PobierzPole("IV_4").XML);   // 3000.00 × 19.52 %
            Assert.Equal("360.00", dra.PobierzPole("VI_2").XML);   // 4000.00 × 9 %
            Assert.Equal("949.20", dra.PobierzPole("IV_37").XML);

            // The host command takes the fields given over the defaults.
            string wyjscie;
            // Host.exe runs as its own process, and exit code 0 is required. X_2=4500.00 replaces
            // the 3000.00 default base.
            Assert.Equal(0, Uruchom.Program(System.IO.Path.Combine(Uruchom.Bin, "Host.exe"), "klient_wylicz lokalnie X_2=4500.00", out wyjscie));
            Assert.Contains("IV_4     878.40", wyjscie);   // 4500.00 × 19.52 %
        }

        [Fact]
        public void PobierzSlownik_lists_the_entries_of_a_field_dictionary_and_its_description()
        {
            DrzewaSlowniki sl = new DrzewaSlowniki();
            string[] pozycje;
            int rozmiar;
            sl.PobierzSlownik(enSlowniki.SL_KOD_TYTULU_UBEZPIECZENIA, out pozycje, out rozmiar);
            // Two entries in the title dictionary.
            Assert.Equal(2, rozmiar);
            // Entry layout is code||description||from||to, with dates as yyyyMMdd.
            Assert.Equal("0110||pracownik||19990101||99991231", pozycje[0]);
            Assert.Equal("Opisy kodów tytułu ubezpieczenia", sl.PobierzOpis(enSlowniki.SL_KOD_TYTULU_UBEZPIECZENIA));
        }

        [Fact]
        public void PobierzOkresySlownika_joins_the_periods_of_the_title_pension_and_disability_lists()
        {
            DrzewaSlowniki sl = new DrzewaSlowniki();
            // The earliest start, 19990101, printed as dd.MM.yyyy.
            Assert.Equal("od 01.01.1999", sl.PobierzOkresySlownika(enSlowniki.SL_KOD_TYTULU_UBEZPIECZENIA));
            string[] pozycje;
            int rozmiar;
            sl.PobierzSlownik(enSlowniki.SL_PANSTWA, out pozycje, out rozmiar);
            Assert.Equal("PL||Polska||19980101||99990101", pozycje[0]);
        }

        [Fact]
        public void PobierzSlownik_of_countries_filtered_without_PL_keeps_slot_0_empty()
        {
            // The filter is a row filter expression; this one drops PL.
            DrzewaSlowniki sl = new DrzewaSlowniki { Filtruj = true, Filtr = "KOD <> 'PL'" };
            string[] pozycje;
            int rozmiar;
            sl.PobierzSlownik(enSlowniki.SL_PANSTWA, out pozycje, out rozmiar);
            // Slot 0 stays as empty separators even though its entry is filtered out, so the
            // countries keep their positions.
            Assert.Equal(new[] { "||||||||", "CZ||Czechy||19980101||99990101", "DE||Niemcy||19980101||99990101" }, pozycje);
            // The size counts the empty slot 0 as well: 2 countries + 1 = 3.
            Assert.Equal(3, rozmiar);
        }

        /// <summary>A host that also gives the service's address (IZasWRF).</summary>
        class ZasilanieZUsluga : Host.HostZasilanie, IZasWRF
        {
            public string Adres;
            /// <summary>
            /// Gives the test service's address with no proxy.
            /// </summary>
            public bool DajParametryPolaczeniaPUBWEB(out string AdresUslugi, out int Timeout, out bool UseProxy, out string SerwerProxyHttp, out ushort sHttpProxyPort, out string SerwerProxyHttpUzytkownik, out string SerwerProxyHttpHaslo, out string LokalizacjaKonfiguracjaXML)
            {
                AdresUslugi = Adres; Timeout = 60000; UseProxy = false; SerwerProxyHttp = null; sHttpProxyPort = 0;
                SerwerProxyHttpUzytkownik = null; SerwerProxyHttpHaslo = null; LokalizacjaKonfiguracjaXML = null;
                return true;
            }
            public long DajIdProgramu() { return 1; }
        }

        [Fact]
        public void WerDok2_sends_the_document_to_the_WerDok_service_at_the_hosts_address()
        {
            // Random.Next(20000) gives 0..19999, so the port falls in 20000..39999.
            string adres = "http://127.0.0.1:" + (20000 + new Random().Next(20000)) + "/WerDok.asmx";
            ServiceHost usluga = new ServiceHost(typeof(SYVAFEN.WERYFIKUJKEDU.WeryfikujKEDU));
            // The binding's size limit is raised so the message size never fails a call.
            usluga.AddServiceEndpoint(typeof(SYVAFEN.WRF.INTERFEJSY.IWerDok), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, adres);
            usluga.Open();
            try
            {
                // Off, so the document goes to the service at the host's address.
                WeryfikujDokumenty wer = new WeryfikujDokumenty { WRFLokalny = false };
                KolekcjaObiektow bledy = new KolekcjaObiektow();
                wer.WerDok2(Host.Program.KlientDRA(new[] { "II_4=1", "II_5=ABA300001" }), bledy, new ZasilanieZUsluga { Adres = adres });
                // Same code as in-process verification of the same fields.
                Assert.Equal(61002302, ((Blad)Assert.Single(bledy.Kolekcja)).KodBledu);
            }
            finally
            {
                // Reset in finally so later tests verify in this process even when this one fails.
                Ustawienia.WRFLokalny = true;
                usluga.Close();
            }
        }
    }
}
