/*
 * Each test builds throwaway SQLite databases from the SQL scripts in Dane/WRFCOM and drives one
 * helper through its interface. Connections and adapters come from Obiekty, given a plain "Data
 * Source=" string. The address database sits in one folder shared by every test in the class, and
 * the static constructor publishes that folder through the environment. BazaAdresowa recreates the
 * file, so each test that uses it starts from the script's rows only.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using SYVAFEN.BAZAINFO;
using SYVAFEN.REGWER;
using SYVAFEN.WRFCOM;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// 030's COM-visible helpers as the host calls them, on SQLite files made through 005's provider
    /// choice: the host's tables (Dane/WRFCOM/BazaA1.sql) and the address database slU_Adres.sqlite
    /// (Dane/WRFCOM/slU_Adres.sql) in the folder the setting BazaAdresowa names.
    /// </summary>
    public class WrfcomTests
    {
        static string DaneWRFCOM { get { return Path.Combine(Uruchom.Bin, "Dane", "WRFCOM"); } }
        /// <summary>
        /// Field initializers run before the static constructor body, so the folder path already
        /// exists when the environment variable is set from it.
        /// </summary>
        static readonly string KatalogAdresow = Uruchom.NowyKatalog();

        static WrfcomTests()
        {
            // The setting BazaAdresowa, which the environment gives before app.config.
            Environment.SetEnvironmentVariable("BAZAADRESOWA", KatalogAdresow);
        }

        /// <summary>
        /// The whole script goes into one command, which the SQLite provider runs statement by
        /// statement.
        /// </summary>
        static void Skrypt(string cs, string plik)
        {
            using (DbConnection c = new Obiekty().CreateConnection(cs))
            {
                c.Open();
                DbCommand k = c.CreateCommand();
                k.CommandText = File.ReadAllText(plik);
                k.ExecuteNonQuery();
            }
        }

        static string BazaA1()
        {
            // A new folder on each call gives every test its own host database.
            string cs = "Data Source=" + Path.Combine(Uruchom.NowyKatalog(), "a1.sqlite");
            Skrypt(cs, Path.Combine(DaneWRFCOM, "BazaA1.sql"));
            return cs;
        }

        static void BazaAdresowa()
        {
            string plik = Path.Combine(KatalogAdresow, "slU_Adres.sqlite");
            // The file path is shared between tests, so it is removed first. Without this, the
            // script would run over an earlier test's data, such as the row ID=3 that the update
            // test adds. File.Delete does not throw when the file is absent.
            File.Delete(plik);
            Skrypt("Data Source=" + plik, Path.Combine(DaneWRFCOM, "slU_Adres.sql"));
        }

        static DataTable Czytaj(string cs, string sql)
        {
            DataTable t = new DataTable();
            using (DbConnection c = new Obiekty().CreateConnection(cs))
            using (DbDataAdapter a = new Obiekty().CreateDataAdapter(sql, c))
                a.Fill(t);
            return t;
        }

        /// <summary>The host database with the PUB_DRC sample loaded into it.</summary>
        static string ZaladowanaBaza()
        {
            string cs = BazaA1();
            // The sample rows from PUB_DRC.xml are written into the fresh database.
            new PubDataLoader { ConnectionString = cs }.Zaladuj(Path.Combine(DaneWRFCOM, "PUB_DRC.xml"));
            return cs;
        }

        [Fact]
        public void StrukturaBazy_imports_rows_in_bulk_and_names_the_decimal_columns()
        {
            string cs = BazaA1();
            IStrukturaBazy struktura = new StrukturaBazy { ConnectionString = cs };
            // SQLite reports no size, so each decimal column comes with 0.
            Assert.Equal("III_B_4;0,III_B_5;0", struktura.DajPolaDoSumowaniaDlaImportu("UBEZP_SKLAD"));
            // The unknown column BRAK makes BulkInit fail before any row is sent.
            Assert.Throws<ArgumentException>(() => struktura.BulkInit("UBEZP_SKLAD", "ID_DOKUMENT,BRAK"));

            // Each BulkInsert line gives comma-separated values in this column order, so "0110"
            // keeps its leading zero and is read back as text.
            struktura.BulkInit("UBEZP_SKLAD", "ID_DOKUMENT,III_B_1_1,III_B_4");
            struktura.BulkInsert("1,0110,5000.00");
            struktura.BulkInsert("2,0110,5200.50");
            struktura.BulkCommit();
            // The import's connection is closed before the table is read back through a new one.
            struktura.Connection.Close();

            DataTable t = Czytaj(cs, "SELECT ID_DOKUMENT, III_B_1_1, III_B_4 FROM UBEZP_SKLAD ORDER BY ID_DOKUMENT");
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("0110", t.Rows[1]["III_B_1_1"]);
            // The value 5200.50 was written with a dot as the decimal separator and comes back as
            // a decimal.
            Assert.Equal(5200.50m, (decimal)t.Rows[1]["III_B_4"]);
        }

        [Fact]
        public void SzukajAdresowPocztowych_gives_a_line_of_non_empty_values_per_row()
        {
            BazaAdresowa();
            // The NULL column GMINA is left out, and every row ends with CRLF.
            Assert.Equal("ID=1;ULICA=MARSZAŁKOWSKA;\r\nID=2;ULICA=FLORIAŃSKA;\r\n",
                new SzukajAdresowPocztowych().ExecuteSQL("SELECT ID, ULICA, NULL AS GMINA FROM S_ADRES_ULIC ORDER BY ID"));
        }

        [Fact]
        public void RegWerCom_gives_a_rules_error_status_and_parameters()
        {
            // As the verification (029) leaves it for the host.
            RegWerCom.DaneRegwer = new DaneRegwer();
            IRegWerCom regwer = new RegWerCom();
            Assert.Equal("K-krytyczny", regwer.DajStatusBledu("ZUSDRA", "1", "P", "XP0023_2"));
            // One CRLF-terminated line per parameter, with tab-separated fields.
            Assert.Equal("1\t,TypIdentyfikatora\tZUSDRA\tII\t2\t\t4\t0\t0\t0\r\n2\t,Identyfikator\tZUSDRA\tII\t2\t\t5\t0\t0\t0\r\n",
                regwer.ListaParametrow("XP0023_2", "1"));
        }

        [Fact]
        public void BazaAdresow_reloads_a_dictionary_only_for_a_newer_version()
        {
            BazaAdresowa();
            // This is a static setting, so it also affects any later dictionary use in the same
            // process.
            SlownikiXml_ns.SlownikiXml.UstawSciezkeDanych(Path.Combine(Uruchom.Bin, "Dane"));
            IBazaAdresow baza = new BazaAdresow();
            baza.AktualizujDaneSlownika("slU_AdresUlic", "1.0.0.2");
            Assert.Equal(enStatusImportuAdresowPocztowych.ZAKTUALIZOWANE, baza.Status);

            var szukaj = new SzukajAdresowPocztowych();
            Assert.Equal("ID=1;ULICA=MARSZAŁKOWSKA;\r\nID=2;ULICA=FLORIAŃSKA;\r\nID=3;ULICA=DŁUGA;\r\n",
                szukaj.ExecuteSQL("SELECT ID, ULICA FROM S_ADRES_ULIC ORDER BY ID"));
            Assert.Equal("WERSJA=1.0.0.2;\r\n", szukaj.ExecuteSQL("SELECT WERSJA FROM SLU_WERSJA WHERE NAZWA = 'slU_AdresUlic'"));

            baza.AktualizujDaneSlownika("slU_AdresUlic", "1.0.0.2");
            Assert.Equal(enStatusImportuAdresowPocztowych.AKTUALNE, baza.Status);
        }

        [Fact]
        public void PubDataLoader_loads_downloaded_rows_and_RaportPUBDRC_compares_them_with_the_payers()
        {
            string cs = ZaladowanaBaza();
            // Downloaded rows take 0 for the payer or insured person; identities are left to the database.
            Assert.Equal("FIRMA SP. Z O.O.", Czytaj(cs, "SELECT NAZWASKR FROM PLATN_IDENT WHERE ID_PLATNIK = 0").Rows[0][0]);
            DataRow ub = Czytaj(cs, "SELECT ID, ID_UBEZPIECZONY FROM UBEZP_IDENT WHERE STATUS_DANE = 'L'").Rows[0];
            // ID 2 is assigned by the database, while ID_UBEZPIECZONY holds the integer 0.
            Assert.Equal(2L, Convert.ToInt64(ub["ID"]));
            Assert.Equal(0, ub["ID_UBEZPIECZONY"]);

            string plik = Path.Combine(Uruchom.NowyKatalog(), "raport.xhtml");
            // IdPlatnik 7 selects the stored payer that the downloaded data is compared with.
            IRaportPUBDRC raport = new RaportPUBDRC { ConnectionString = cs, IdPlatnik = 7 };
            // The calls go in this order: Rozpocznij opens the file, Porownaj adds the comparison,
            // and Zakoncz completes the document with </html>.
            raport.Rozpocznij(plik);
            raport.Porownaj(enPOROWNAJ.Platnika);
            raport.Zakoncz();

            string tekst = File.ReadAllText(plik);
            Assert.Contains("Nazwa skrócona: FIRMA</th>", tekst);
            Assert.Contains("<td class=\"bylo\">FIRMA</td><td class=\"jest\">FIRMA SP. Z O.O.</td>", tekst);
            Assert.Contains("<td class=\"bylo\">10</td><td class=\"jest\">12</td>", tekst);
            Assert.Contains("Adres siedziby", tekst);
            Assert.Contains("<td class=\"bylo\">POLNA</td><td class=\"jest\">LEŚNA</td>", tekst);
            // The account now given with "PL" before the stored number: the notice about form ZBA.
            Assert.Contains("<td class=\"puste\"/><td class=\"jest\">PL12345678901234567890123456</td>", tekst);
            Assert.Contains("z rachunkiem w nowym formacie", tekst);
            Assert.DoesNotContain("Brak zmian.", tekst);
            Assert.EndsWith("</html>", tekst.TrimEnd());
        }

        [Fact]
        public void Host_pubdrc_reports_the_insured_persons_changed_surname()
        {
            string kat = Uruchom.NowyKatalog(), plik = Path.Combine(kat, "raport.xhtml");
            // The arguments are a database path not yet created in a fresh folder, the sample XML,
            // the payer id and the report path. An exit code of 0 means success.
            Assert.Equal(0, Host.Program.Cmd_pubdrc(new[] { Path.Combine(kat, "a1.sqlite"), Path.Combine(DaneWRFCOM, "PUB_DRC.xml"), "7", plik }));

            string tekst = File.ReadAllText(plik);
            Assert.Contains("<td class=\"bylo\">KOWALSKI</td><td class=\"jest\">KOWALSKI-NOWAK</td>", tekst);
        }

        [Fact]
        public void RaportPUBDRC_writes_a_second_report_after_the_first()
        {
            string cs = ZaladowanaBaza(), kat = Uruchom.NowyKatalog();
            IRaportPUBDRC raport = new RaportPUBDRC { ConnectionString = cs, IdPlatnik = 7 };
            raport.Rozpocznij(Path.Combine(kat, "1.xhtml"));
            raport.Porownaj(enPOROWNAJ.Platnika);
            // A second report is started before the first is finished. Two Zakoncz calls must then
            // close both, and each file must end complete with the same contents.
            raport.Rozpocznij(Path.Combine(kat, "2.xhtml"));
            raport.Porownaj(enPOROWNAJ.Platnika);
            raport.Zakoncz();
            raport.Zakoncz();

            foreach (string f in new[] { "1.xhtml", "2.xhtml" })
            {
                string tekst = File.ReadAllText(Path.Combine(kat, f));
                Assert.Contains("<td class=\"bylo\">POLNA</td><td class=\"jest\">LEŚNA</td>", tekst);
                Assert.EndsWith("</html>", tekst.TrimEnd());
            }
        }
    }
}
