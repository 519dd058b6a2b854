using System;
using System.IO;
using System.Text;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.KOMUNIKATYBLEDOW;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.WYLICZCRC;
using SYVAFEN.XMLINFO;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>The foundation parts on the shipped app.config and Dane/ (the tests run in bin/).</summary>
    public class FoundationTests
    {
        [Fact]
        public void Ustawienia_reads_shipped_app_config()
        {
            Assert.Equal("SchematyXML.xml", Ustawienia.SchematyXML);
            Assert.StartsWith("System.Data.SQLite, Version=2.0.4.0", Ustawienia.BazaDanychFabryka);
            Assert.Equal(600, Ustawienia.CommandTimeout);
            Assert.False(Ustawienia.WeryfikacjaLokalna);
        }

        [Fact]
        public void Database_type_and_connection_parameters_come_from_their_own_keys()
        {
            Environment.SetEnvironmentVariable("BAZADANYCHTYP", "SQLITE");
            Assert.Equal("SQLITE", Ustawienia.BazaDanych);
            Assert.StartsWith("Data Source=", Ustawienia.BazaDanychPolaczenie);
        }

        [Fact]
        public void Log_writes_errors_to_a_file_named_with_the_product_version()
        {
            string znacznik = Guid.NewGuid().ToString();
            new LOG().Zapisz(enTypZdarzenia.Blad, znacznik, 1);
            // LOG setting empty: the temp folder, <product>/<MODULE>P<pid>T<tid>_<time>_<product>_<version>.log
            var pliki = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "WRF"), "*P" + System.Diagnostics.Process.GetCurrentProcess().Id + "T*_WRF_1.0.0.0.log");
            Assert.Contains(pliki, p => File.ReadAllText(p).Contains(znacznik));
        }

        [Fact]
        public void Log_entry_with_a_brace_and_no_arguments_is_written_as_it_is()
        {
            string znacznik = "{" + Guid.NewGuid() + "}";
            new LOG(typeof(FoundationTests)).error(znacznik);
            var pliki = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "WRF"), "*P" + System.Diagnostics.Process.GetCurrentProcess().Id + "T*_WRF_1.0.0.0.log");
            Assert.Contains(pliki, p => File.ReadAllText(p).Contains("\"message\":\"" + znacznik + "\"}"));
        }

        [Fact]
        public void Errors_raise_the_verification_and_control_status()
        {
            var bledy = new BledyWeryfikacji();
            Assert.Equal(enStatusWeryfikacji.POPRAWNY, bledy.StatusWeryfikacji);
            Assert.Equal(enStatusKontroli.BezKontroli, bledy.StatusKontroli);
            bledy.Dodaj(new BladWeryfikacji(Guid.Empty, 1, -1, 61015104, enStatusWeryfikacji.POWAZNY, 1, 2, 2));
            bledy.Dodaj(new BladWeryfikacji(Guid.Empty, 1, -1, 61015105, enStatusWeryfikacji.OSTRZEZENIE, 1, 3, 0));
            Assert.Equal(enStatusWeryfikacji.POWAZNY, bledy.StatusWeryfikacji);
            Assert.Equal(enStatusKontroli.Wyjasnienie, bledy.StatusKontroli);
            Assert.Equal(2, bledy.Bledy.Count);
        }

        [Fact]
        public void Worse_status_and_class_follow_the_error_class_dictionary()
        {
            // slU_StatusBledu: P=0 (no error), K=1 ... O=5; a lower non-zero class is worse.
            Assert.Equal(enStatusWeryfikacji.KRYTYCZNY, StaleWeryfikacji.GorszyStatusWeryfikacji(enStatusWeryfikacji.OSTRZEZENIE, enStatusWeryfikacji.KRYTYCZNY));
            Assert.Equal(enStatusWeryfikacji.ZWYKLY, StaleWeryfikacji.GorszyStatusWeryfikacji(enStatusWeryfikacji.ZWYKLY, enStatusWeryfikacji.POPRAWNY));
            Assert.Equal(3, StaleWeryfikacji.GorszaKlasaBledu(0, 3));
            Assert.Equal(enStatusKontroli.Wyjasnienie, StaleWeryfikacji.GorszyStatusKontroli(enStatusKontroli.DoKontroli, enStatusKontroli.Wyjasnienie));
        }

        [Fact]
        public void Dictionary_index_searches_ranges_by_date_and_by_period()
        {
            var indeksy = new DataTableIndexes(Ustawienia.DANE);
            var wiersze = indeksy.PrzeszukajTablice(SLU.enNazwaSlownika.ParametryWar,
                new[] { "SPA_KODPARAM", "SPA_DATA_WAZN_OD", "SPA_DATA_WAZN_DO" }, new[] { "1", "2023-08-01", "2023-08-01" }, new[] { "=", "<=", ">=" });
            Assert.Single(wiersze);
            Assert.Equal(3600m, wiersze[0]["SPA_WARTOSC_PAR_C"]);

            var zakresy = indeksy.ZakresyNumerowDeklaracji(45, new DateTime(2022, 5, 1), "M");
            Assert.Single(zakresy);
            Assert.Equal(2, zakresy[0]["ZAKRES"]);
            Assert.Null(indeksy.ZakresyNumerowDeklaracji(45, new DateTime(2021, 5, 1), "M"));
            // A number of fewer digits than the range's bounds: 5 lies in 1..39, as a number.
            Assert.Equal(1, indeksy.ZakresyNumerowDeklaracji(5, new DateTime(2020, 5, 1), "M")[0]["ZAKRES"]);
            // A range that ended before the period (1..39 ended 2021-12-31) does not match.
            Assert.Null(indeksy.ZakresyNumerowDeklaracji(5, new DateTime(2022, 5, 1), "M"));
        }

        [Fact]
        public void Schema_gives_field_type_length_and_repeated_block()
        {
            var schematy = new SchematyXML();
            Assert.Equal("5_5", schematy.AktualnaWersja);
            Assert.Equal("tNIP", schematy.PodajTypPola("5_5", "ZUSDRA", "II_1"));
            Assert.Equal(10, schematy.PodajMaxDlugoscPola("5_5", "ZUSDRA", "II_1"));
            Assert.Equal(31, schematy.PodajMaxDlugoscPola("5_5", "ZUSRCA", "III_A_1"));
            Assert.True(schematy.CzyBlokPowtarzalny("ZUSRCA", "III"));
        }

        [Fact]
        public void Rule_occurrence_parameters_and_error_class_come_from_control_dictionaries()
        {
            var dane = new DaneRegwer();
            var wystapienia = Array.FindAll(dane.ListaWystapienDedykowanych(enTypReguly.PLASKA, "ZUSDRA"), w => w["REGULA"].ToString() == "XP0158_1");
            Assert.Single(wystapienia);
            string klasa;
            dane.DajKrytycznoscBledu(wystapienia[0], out klasa);
            Assert.Equal("Z", klasa);
            var parametry = dane.ListaParametrow("XP0158_1", "1");
            Assert.Equal("I", parametry[0]["SYMBOLBLOKU"]);
            Assert.Equal(2, parametry[0]["NRPOLA"]);
            Assert.Equal(2, dane.MiejscaBledowWystapieniaReguly("XP0158_1", "1")[0]["NRSEGMENTU"]);

            // Application A1 replaces the occurrence with its own alias row for its payer type.
            var daneA1 = new DaneRegwer { SymbolAplikacji = "A1" };
            wystapienia = Array.FindAll(daneA1.ListaWystapienDedykowanych(enTypReguly.PLASKA, "ZUSDRA"), w => w["REGULA"].ToString() == "XP0158_1");
            Assert.Single(wystapienia);
            daneA1.DajKrytycznoscBledu(wystapienia[0], out klasa);
            Assert.Equal("K", klasa);
        }

        [Fact]
        public void Status_of_an_occurrence_of_a_form_without_rules_is_null()
        {
            string status;
            new DaneRegwer().DajStatusWystapienia("ZUSXXX", "1", enTypReguly.PLASKA, "XP0158_1", out status);
            Assert.Null(status);
        }

        [Fact]
        public void Error_message_prefers_the_application_dictionary()
        {
            var komunikat = new KomunikatBledu();
            Assert.Equal("Rok okresu rozliczeniowego spoza zakresu", komunikat.Pobierz(61015104));
            komunikat.SymbolAplikacji = "A1";
            Assert.Equal("Niedopuszczalny rok okresu rozliczeniowego", komunikat.Pobierz(61015104));
            Assert.Equal("Nie zidentyfikowano płatnika", komunikat.Pobierz(69004601));
            Assert.Throws<Exception>(() => komunikat.Pobierz(1));
        }

        [Fact]
        public void Calculation_parameters_and_scheme_come_from_calculation_dictionaries()
        {
            Assert.Equal(3600m, new slU_RodzajParametru().Pobierz_MIN_PODSTAWA(new DateTime(2023, 8, 1)));

            var schemat = new SCHEMAT();
            schemat.WczytajSlownikiDoWyliczen();
            var okres = new DateTime(2023, 5, 1);
            var wybrane = schemat.ZnajdzWyliczenie(new slU_TypFinPodm { SFP_KOD_TYT_UBEZP = "0110", SFP_KOD_ST_NIEPEL = "0", SFP_KOD_PRAW_DO_ER = "0", SFP_CZY_MASTATSZCZ = "0", SFP_DATA_WAZN_OD = okres, SFP_DATA_WAZN_DO = okres, CZY_DRASZS = "N" });
            Assert.Equal("01", Assert.Single(wybrane).SFP_KOD_TYP_POD);
            var parametry = schemat.PobierzScemat("01");
            Assert.Equal("PU", parametry.EM_KOD_ZR_FINAN_1);
            Assert.Equal(0.5m, parametry.EM_PROC_SKL_1);
        }

        [Fact]
        public void Checksum_of_a_small_KEDU_covers_its_ZUS_documents_only()
        {
            const string kedu = "<KEDU xmlns=\"http://www.dramero.pl/2022/KEDU_5_5\"><naglowek.KEDU><program><producent>X</producent><symbol>A1</symbol><wersja>1</wersja></program></naglowek.KEDU>"
                + "<ZUSDRA id_dokumentu=\"1\"><I><p2><p1>01</p1><p2>2023-05</p2></p2></I><II><p1>1234563218</p1></II></ZUSDRA><stopka.KEDU/></KEDU>";
            // Each field hashes "<document>_<block>0_<path>" + value as UTF-16 in 64-bit words; the
            // fields of a block multiply, blocks and documents add, all modulo 2^64:
            // h("ZUSDRA_I0_p2_p101") * h("ZUSDRA_I0_p2_p22023-05") + h("ZUSDRA_II0_p11234563218").
            Assert.Equal(11109763896218896880UL, new CRC().WyliczCRC(new MemoryStream(Encoding.UTF8.GetBytes(kedu))));
        }
    }
}
