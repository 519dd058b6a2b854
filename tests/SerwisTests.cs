/*
 * Runs the verification service WeryfikujKEDU and the calculation service WyliczeniaKEDU
 * in-process on KEDU XML bytes, gzip streams and DataSets of documents. Then runs them again over
 * SOAP against a separately started service program. The KEDU inputs all derive from one correct
 * text by string Replace. The DataSet input is built from the working database's table structure
 * and round-tripped as XML with its schema, so column types survive. UslugaWRF starts the service
 * on a free loopback port and waits for its ready line; xUnit shares one instance across
 * SerwisSoapTests and disposes it afterwards.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;
using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.WERYFIKUJKEDU;
using SYVAFEN.WYLICZKEDU;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// The verification service (029 WeryfikujKEDU) and the calculation service (034 WyliczeniaKEDU)
    /// on a KEDU and on a DataSet of documents: a ZUSDRA and a ZUSRCA for May 2021 with one insured
    /// person, title 0120 (rates: pension 19.52, disability 8.00 of which 6.50 paid by the payer,
    /// sickness 2.45, health 9.00, accident 1.67 of the dictionary where the DRA gives none).
    /// </summary>
    public class SerwisTests
    {
        /// <summary>A correct KEDU: the DRA's amounts come from the report.</summary>
        internal const string Kedu = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<KEDU wersja_schematu=""1"" xmlns=""http://www.dramero.pl/2022/KEDU_5_5"">
<naglowek.KEDU><program><producent>Test</producent><symbol>A1</symbol><wersja>1.0</wersja></program></naglowek.KEDU>
<ZUSDRA id_dokumentu=""1""><I><p1>001</p1><p2><p1>01</p1><p2>2021-05</p2></p2></I><II><p1>5261040828</p1><p6>FIRMA</p6></II><III><p1>1</p1></III></ZUSDRA>
<ZUSRCA id_dokumentu=""2""><I><p1><p1>01</p1><p2>2021-05</p2></p1></I><II><p1>5261040828</p1><p6>FIRMA</p6></II>
<III id_bloku=""1""><A><p1>KOWALSKI</p1><p2>JAN</p2><p3>1</p3><p4>ABC123456</p4></A><B><p1><p1>0120</p1><p2>0</p2><p3>0</p3></p1><p4>5000.00</p4><p5>5000.00</p5><p6>5000.00</p6></B><C><p1>4000.00</p1></C></III>
</ZUSRCA>
</KEDU>";

        /// <summary>The same KEDU with a right to a pension (III.B.1.2 = 3) that title 0120 doesn't allow.</summary>
        internal static readonly string KeduZBledem = Kedu.Replace("<p1>0120</p1><p2>0</p2>", "<p1>0120</p1><p2>3</p2>");

        /// <summary>A KEDU to calculate: a self-payer DRA (title 0570, bases in X) and the report, no amounts.</summary>
        internal static readonly string KeduDoWyliczenia = Kedu.Replace("<p1>001</p1>", "").Replace("<III><p1>1</p1></III>",
            "<X><p1><p1>0570</p1><p2>0</p2><p3>0</p3></p1><p2>3000.00</p2><p3>3000.00</p3><p4>3000.00</p4><p5>4000.00</p5></X>");

        /// <summary>The KEDU to calculate in August 2021 with an employee, title 0110.</summary>
        internal static readonly string KeduPracownika0110 = KeduDoWyliczenia.Replace("2021-05", "2021-08").Replace("<p1>0120</p1>", "<p1>0110</p1>");

        /// <summary>
        /// UTF-8 matches the encoding the KEDU texts declare in their XML header.
        /// </summary>
        static byte[] Bajty(string s) { return Encoding.UTF8.GetBytes(s); }

        /// <summary>
        /// Report elements live in the result namespace and KEDU elements in the KEDU namespace;
        /// lookups with a bare name would find nothing.
        /// </summary>
        static XNamespace NsBledy = "http://www.dramero.pl/2013/WEBWRF_2";
        static XNamespace NsKedu = "http://www.dramero.pl/2022/KEDU_5_5";

        /// <summary>
        /// Loads from a stream, so the parser takes the encoding from the bytes' own declaration.
        /// </summary>
        static XDocument Xml(byte[] b) { return XDocument.Load(new MemoryStream(b)); }

        /// <summary>
        /// Copies from the stream's current position to its end; the source stream stays open.
        /// </summary>
        static byte[] Czytaj(Stream s)
        {
            using (MemoryStream ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }

        /// <summary>
        /// A DataSet of documents as the client sends it: the tables typed as the working database's,
        /// identification off, document, block and context verification on.
        /// </summary>
        internal static DataSet Dokumenty(string kodPrawaDoEmerytury = "0")
        {
            DataSet ds = new DataSet("DANE");
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                // Each table gets the working database's columns and types, so the values below
                // must fit them; the connection serves only the structure and is closed before any
                // rows go in.
                BazaStruktura baza = new BazaStruktura(conn);
                foreach (string t in new[] { "KEDU", "PARAM_WRF", "DOKUMENT", "ZUSDRA", "ZUSRCA", "ZUSRCA_III" })
                    ds.Tables.Add(baza.StworzObiektBazodanowy(t));
            }
            Guid kedu = Guid.NewGuid(), dra = Guid.NewGuid(), rca = Guid.NewGuid();
            Dodaj(ds, "KEDU", "GUIDKEDU", kedu, "SYMBOL", "A1", "WERSJA_KEDU", "5_5");
            // Turns identification and PESEL confirmation off, and context, document and block
            // verification on, for this package.
            Dodaj(ds, "PARAM_WRF", "GUIDKEDU", kedu, "ID_PLATNIK", 0, "IDENTYFIKACJA", 0, "POTWIERDZPESEL", 0, "WER_KONTEKSTOWA", 1, "WER_DOKUMENTU", 1, "WER_BLOKU", 1);
            Dodaj(ds, "DOKUMENT", "GUIDDOKUMENT", dra, "GUIDKEDU", kedu, "NAZWA", "ZUSDRA");
            Dodaj(ds, "DOKUMENT", "GUIDDOKUMENT", rca, "GUIDKEDU", kedu, "NAZWA", "ZUSRCA");
            // A self-payer DRA with title 0570, bases of 3000 in X_2 to X_4 and 4000 in X_5, and
            // no computed amounts.
            Dodaj(ds, "ZUSDRA", "GUIDDOKUMENT", dra, "ID_DOKUMENTU", 1, "I_2_1", 1, "I_2_2", new DateTime(2021, 5, 1), "II_1", "5261040828",
                "X_1_1", "0570", "X_1_2", "0", "X_1_3", "0", "X_2", 3000m, "X_3", 3000m, "X_4", 3000m, "X_5", 4000m);
            Dodaj(ds, "ZUSRCA", "GUIDDOKUMENT", rca, "ID_DOKUMENTU", 2, "I_1_1", 1, "I_1_2", new DateTime(2021, 5, 1), "II_1", "5261040828");
            // The one insured person; kodPrawaDoEmerytury goes into III_B_1_2, where "3" produces
            // the combination error for title 0120 and the default "0" produces none.
            Dodaj(ds, "ZUSRCA_III", "GUIDDOKUMENT", rca, "ID_BLOKU", 1, "III_A_1", "KOWALSKI", "III_A_2", "JAN", "III_A_3", "1", "III_A_4", "ABC123456",
                "III_B_1_1", "0120", "III_B_1_2", kodPrawaDoEmerytury, "III_B_1_3", "0", "III_B_4", 5000m, "III_B_5", 5000m, "III_B_6", 5000m, "III_C_1", 4000m);
            return ds;
        }

        /// <summary>
        /// Takes alternating column names and values: pola[0] names a column, pola[1] is its value,
        /// and so on; an odd count runs past the end. Values must fit the column types, hence the
        /// decimal literals.
        /// </summary>
        static void Dodaj(DataSet ds, string tabela, params object[] pola)
        {
            DataRow r = ds.Tables[tabela].NewRow();
            for (int i = 0; i < pola.Length; i += 2) r[(string)pola[i]] = pola[i + 1];
            ds.Tables[tabela].Rows.Add(r);
        }

        internal static byte[] DoXml(DataSet ds)
        {
            // WriteSchema puts the table definitions ahead of the data, so ZXml can restore the
            // column types.
            using (MemoryStream ms = new MemoryStream()) { ds.WriteXml(ms, XmlWriteMode.WriteSchema); return ms.ToArray(); }
        }

        internal static DataSet ZXml(byte[] xml)
        {
            DataSet ds = new DataSet();
            // ReadSchema rebuilds typed columns, which lets the tests compare amounts as decimals
            // such as 949.20m instead of text.
            ds.ReadXml(new MemoryStream(xml), XmlReadMode.ReadSchema);
            return ds;
        }

        [Fact]
        public void WeryfikujByte_reports_the_wrong_field_with_its_error_class_and_place()
        {
            WeryfikujKEDU wer = new WeryfikujKEDU();
            // KeduZBledem sets III.B.1.2 to 3 in the RCA's block, which must yield exactly one
            // error.
            XDocument raport = Xml(wer.WeryfikujByte(Bajty(KeduZBledem)));

            XElement blad = Assert.Single(raport.Descendants(NsBledy + "blad"));
            Assert.Equal("61038901", (string)blad.Element(NsBledy + "kod"));
            Assert.Equal("K", (string)blad.Element(NsBledy + "klasa"));
            // Document 2 is the ZUSRCA, and block row 1 is its only insured person.
            Assert.Equal("2", (string)blad.Element(NsBledy + "id_dokumentu"));
            Assert.Equal("3", (string)blad.Element(NsBledy + "blok"));
            Assert.Equal("1", (string)blad.Element(NsBledy + "id_bloku"));
            Assert.StartsWith("Niedopuszczalne połączenie kodu tytułu", (string)blad.Element(NsBledy + "opis"));
            // The overall substantive status takes the class K of that error.
            Assert.Equal('K', wer.StatusWeryfikacjiMerytorycznej);
        }

        [Fact]
        public void WeryfikujByte_on_the_AO4_path_takes_the_application_symbol_of_the_settings()
        {
            // Settings.Default of the service assembly is reached by reflection and is shared by
            // the whole process, so the change is undone in finally for the tests that follow.
            var ustawienia = (System.Configuration.SettingsBase)typeof(WeryfikujKEDU).Assembly
                .GetType("SYVAFEN.WERYFIKUJKEDU.Properties.Settings").GetProperty("Default").GetValue(null);
            ustawienia["SymbolAplikacji"] = "B";
            try
            {
                WeryfikujKEDU wer = new WeryfikujKEDU { bSciezkaAO4 = true };
                wer.WeryfikujByte(Bajty(Kedu));
                Assert.Equal("B", wer.DaneRegwer.SymbolAplikacji);
                // The call clears the flag, so the assertion reads false afterwards.
                Assert.False(wer.bSciezkaAO4);
            }
            finally
            {
                ustawienia["SymbolAplikacji"] = "";
            }
        }

        [Fact]
        public void The_verification_releases_its_temporary_database_and_verifies_again()
        {
            // One object serves every call, so each pass checks that the previous call's database
            // was released and that a new call still works.
            WeryfikujKEDU wer = new WeryfikujKEDU();
            for (int i = 0; i < 2; i++)
            {
                Assert.Contains("<kod>61038901</kod>", Encoding.UTF8.GetString(wer.WeryfikujByte(Bajty(KeduZBledem))));
                // Reading State on the disposed connection throws, which proves the call disposed
                // it before returning.
                Assert.Throws<ObjectDisposedException>(() => wer.Connection.State);
                // The KEDU-returning variant must work on the same object right after the report
                // variant.
                Assert.Contains("<kod>61038901</kod>", Encoding.UTF8.GetString(wer.WeryfikujByteKEDU(Bajty(KeduZBledem))));
                Assert.Throws<ObjectDisposedException>(() => wer.Connection.State);
            }
        }

        [Fact]
        public void WeryfikujGZip_of_a_correct_KEDU_gives_a_report_without_errors()
        {
            // The input is compressed first, since WeryfikujGZip takes and returns compressed
            // streams.
            using (Stream gz = Narzedzia.StreamCompress(new MemoryStream(Bajty(Kedu))))
            using (Stream wynik = new WeryfikujKEDU().WeryfikujGZip(gz))
            {
                XDocument raport = Xml(Czytaj(Narzedzia.StreamDecompress(wynik)));
                // The report's first status_weryfikacji must be P, with no blad element anywhere.
                Assert.Equal("P", (string)raport.Descendants(NsBledy + "status_weryfikacji").First());
                Assert.Empty(raport.Descendants(NsBledy + "blad"));
            }
        }

        [Fact]
        public void A_file_that_is_not_KEDU_gives_the_parser_error()
        {
            // A well-formed XML file of another kind fails schema validation, and the exception
            // carries the parser's message.
            var ex = Assert.Throws<XmlSchemaValidationException>(() => new WeryfikujKEDU().WeryfikujByte(Bajty("<?xml version=\"1.0\"?><faktura><nr>1</nr></faktura>")));
            Assert.Contains("Nieprawidłowy format pliku KEDU", ex.Message);
        }

        [Fact]
        public void WeryfikujByteKEDU_returns_the_KEDU_with_its_statuses_and_errors()
        {
            // Returns the submitted KEDU itself, annotated, rather than a separate report.
            XDocument kedu = Xml(new WeryfikujKEDU().WeryfikujByteKEDU(Bajty(KeduZBledem)));

            XElement rca = kedu.Root.Element(NsKedu + "ZUSRCA");
            // Statuses are set per document: the RCA with the error gets K, the DRA P.
            Assert.Equal("K", (string)rca.Attribute("status_weryfikacji"));
            Assert.Equal("P", (string)kedu.Root.Element(NsKedu + "ZUSDRA").Attribute("status_weryfikacji"));
            // The error is written into the stopka.DP footer of the document it belongs to.
            Assert.Equal("61038901", (string)rca.Element(NsKedu + "stopka.DP").Element(NsKedu + "blad").Element(NsKedu + "kod"));
        }

        [Fact]
        public void WerDokDataSet_returns_the_statuses_and_the_error_of_the_documents()
        {
            // The DataSet path reports through tables: the status on the block row, and the error
            // in a BLAD table of the result.
            DataSet wynik = new WeryfikujKEDU().WerDokDataSet(Dokumenty("3"));

            Assert.Equal("K", wynik.Tables["ZUSRCA_III"].Rows[0]["STATUS_WERYFIKACJI"]);
            DataRow blad = Assert.Single(wynik.Tables["BLAD"].Rows.Cast<DataRow>());
            Assert.Equal(61038901, Convert.ToInt32(blad["KOD"]));
            Assert.Equal("K", blad["KLASA"]);
        }

        [Fact]
        public void WerDokDataSet_with_identification_off_runs_the_format_rules()
        {
            DataSet dokumenty = Dokumenty();
            dokumenty.Tables["ZUSDRA"].Rows[0]["II_4"] = "1";
            dokumenty.Tables["ZUSDRA"].Rows[0]["II_5"] = "ABA300001";   // identity card, wrong check digit
            // Identification is off in PARAM_WRF, yet the format rule on II_5 still runs and gives
            // the same 61002302 as the rule tests do.
            DataRow blad = Assert.Single(new WeryfikujKEDU().WerDokDataSet(dokumenty).Tables["BLAD"].Rows.Cast<DataRow>());
            Assert.Equal(61002302, Convert.ToInt32(blad["KOD"]));
        }

        [Fact]
        public void WyliczByte_returns_the_KEDU_with_the_computed_amounts()
        {
            // The KEDU goes in without amounts and comes back with them filled.
            XDocument kedu = Xml(new WyliczeniaKEDU().WyliczByte(Bajty(KeduDoWyliczenia)));

            XElement b = kedu.Descendants(NsKedu + "ZUSRCA").Single().Element(NsKedu + "III").Element(NsKedu + "B");
            Assert.Equal("976.00", (string)b.Element(NsKedu + "p7"));    // 5000 × 19.52 %
            // 1582.00 equals 5000 × (19.52 + 8.00 + 2.45 + 1.67) %, the pension, disability,
            // sickness and accident rates together.
            Assert.Equal("1582.00", (string)b.Element(NsKedu + "p29"));
            XElement iv = kedu.Descendants(NsKedu + "ZUSDRA").Single().Element(NsKedu + "IV");
            Assert.Equal("585.60", (string)iv.Element(NsKedu + "p1"));  // 3000 × 19.52 %
            // 949.20 equals 3000 × 31.64 %, the same four rates applied to the DRA's base of 3000.
            Assert.Equal("949.20", (string)iv.Element(NsKedu + "p37"));
        }

        [Fact]
        public void WyliczByte_calculates_an_employee_under_dictionary_rows_with_an_open_end()
        {
            // Title 0110 in August 2021: its title, scheme and financing rows have no end date.
            XDocument kedu = Xml(new WyliczeniaKEDU().WyliczByte(Bajty(KeduPracownika0110)));

            // KeduPracownika0110 moves both documents to 2021-08 and changes only the RCA's title
            // to 0110; the DRA keeps 0570.
            XElement b = kedu.Descendants(NsKedu + "ZUSRCA").Single().Element(NsKedu + "III").Element(NsKedu + "B");
            Assert.Equal("488.00", (string)b.Element(NsKedu + "p7"));    // 5000 × 19.52 % × 0.5, the insured person's half
            Assert.Equal("488.00", (string)b.Element(NsKedu + "p11"));   // the payer's half
        }

        [Fact]
        public void WyliczByte_takes_the_accident_rate_of_the_DRA_and_calculates_its_own_result_again()
        {
            // The added DRA block III carries 1.67 in p3 ahead of block X; the expected amounts
            // below use that rate.
            byte[] wynik = new WyliczeniaKEDU().WyliczByte(Bajty(KeduPracownika0110.Replace("<X>", "<III><p1>2</p1><p3>1.67</p3></III><X>")));
            // The result holds the DRA's blocks V-IX that the calculation fills; the schema takes them back.
            foreach (XDocument kedu in new[] { Xml(wynik), Xml(new WyliczeniaKEDU().WyliczByte(wynik)) })
            {
                Assert.Equal("83.50", (string)kedu.Descendants(NsKedu + "ZUSRCA").Single().Element(NsKedu + "III").Element(NsKedu + "B").Element(NsKedu + "p14"));  // 5000 × 1.67 %
                Assert.Equal("50.10", (string)kedu.Descendants(NsKedu + "ZUSDRA").Single().Element(NsKedu + "IV").Element(NsKedu + "p20"));  // 3000 × 1.67 %
            }
        }

        [Fact]
        public void The_calculation_releases_its_temporary_database_and_calculates_again()
        {
            // The same object is reused for every call below.
            WyliczeniaKEDU wyl = new WyliczeniaKEDU();
            wyl.WyliczByte(Bajty(KeduDoWyliczenia));
            // The first calculation has disposed its connection before returning.
            Assert.Throws<ObjectDisposedException>(() => wyl.Connection.State);
            XDocument kedu = Xml(wyl.WyliczByte(Bajty(KeduDoWyliczenia)));
            Assert.Equal("949.20", (string)kedu.Descendants(NsKedu + "IV").Single().Element(NsKedu + "p37"));
            for (int i = 0; i < 2; i++)
            {
                // The DataSet path over XML bytes; each pass must release its database as well.
                DataSet wynik = ZXml(wyl.WylDokByte(DoXml(Dokumenty())));
                Assert.Throws<ObjectDisposedException>(() => wyl.Connection.State);
                // 949.20 matches IV.p37 on the KEDU path, so both inputs compute the same DRA
                // total.
                Assert.Equal(949.20m, wynik.Tables["ZUSDRA"].Rows[0]["IV_37"]);
            }
        }

        [Fact]
        public void WyliczGZip_returns_the_calculated_KEDU_compressed()
        {
            // Compressed input as WyliczGZip expects; the result is decompressed before parsing.
            using (Stream gz = Narzedzia.StreamCompress(new MemoryStream(Bajty(KeduDoWyliczenia))))
            using (Stream wynik = new WyliczeniaKEDU().WyliczGZip(gz))
            {
                XDocument kedu = Xml(Czytaj(Narzedzia.StreamDecompress(wynik)));
                Assert.Equal("949.20", (string)kedu.Descendants(NsKedu + "IV").Single().Element(NsKedu + "p37"));
            }
        }

        [Fact]
        public void WylDokByte_returns_the_documents_with_the_computed_amounts()
        {
            // The DataSet is sent as XML with its schema and read back typed, so the amounts
            // compare as decimals.
            DataSet wynik = ZXml(new WyliczeniaKEDU().WylDokByte(DoXml(Dokumenty())));

            // The same 976.00 as III.B.p7 on the KEDU path.
            Assert.Equal(976.00m, wynik.Tables["ZUSRCA_III"].Rows[0]["III_B_7"]);
            Assert.Equal(949.20m, wynik.Tables["ZUSDRA"].Rows[0]["IV_37"]);
        }
    }

    /// <summary>The service program (SYVAFEN.WRF.Serwis.exe) on a free port of 127.0.0.1, stopped after the tests.</summary>
    public class UslugaWRF : IDisposable
    {
        /// <summary>
        /// The running service program, stopped and released by Dispose.
        /// </summary>
        readonly Process m_Proces;
        /// <summary>
        /// Base URL with a trailing slash; each service name and ".asmx" are appended to it.
        /// </summary>
        public readonly string Adres;

        public UslugaWRF()
        {
            // Binding port 0 lets the system pick a free loopback port; the listener is stopped at
            // once so the service can take that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Adres = "http://127.0.0.1:" + port + "/";

            // Runs the service executable from Uruchom.Bin under mono, with its path quoted;
            // stdout is redirected so the ready line can be read.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Uruchom.Bin, "SYVAFEN.WRF.Serwis.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Each service's URL reaches the program through an environment variable named URL
            // plus the upper-cased service name, so WebWer gets URLWEBWER set to Adres +
            // "WebWer.asmx".
            foreach (string usluga in new[] { "WebWer", "WerDok", "WebCalc", "WylDok" })
                psi.EnvironmentVariables["URL" + usluga.ToUpper()] = Adres + usluga + ".asmx";
            m_Proces = Process.Start(psi);
            // Blocks until the program writes its first line; null means it ended without output.
            string linia = m_Proces.StandardOutput.ReadLine();
            // Anything other than the expected ready line stops the process and fails fixture
            // creation, with that line in the message.
            if (linia == null || !linia.StartsWith("Usługa WRF działa"))
            {
                Dispose();
                throw new Exception("Usługa nie wystartowała: " + linia);
            }
        }

        public void Dispose()
        {
            // Kills only a process still running; WaitForExit then holds until it is gone, after a
            // normal run or a failed start alike.
            if (!m_Proces.HasExited) m_Proces.Kill();
            m_Proces.WaitForExit();
            m_Proces.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit create one UslugaWRF for all tests of this class and dispose it
    /// after the last one.
    /// </summary>
    public class SerwisSoapTests : IClassFixture<UslugaWRF>
    {
        readonly UslugaWRF m_Usluga;

        public SerwisSoapTests(UslugaWRF usluga)
        {
            m_Usluga = usluga;
        }

        Host.KlientSOAP Klient(string usluga)
        {
            // The URL must equal the one UslugaWRF gave the service for that name.
            return new Host.KlientSOAP { Url = m_Usluga.Adres + usluga + ".asmx" };
        }

        [Fact]
        public void Verification_over_SOAP_reports_the_error_of_a_KEDU_and_the_statuses_of_documents()
        {
            string raport;
            // Weryfikuj returns the report through an out string.
            Klient("WebWer").Weryfikuj(SerwisTests.KeduZBledem, out raport);
            Assert.Contains("<kod>61038901</kod>", raport);
            // A parser error on the server reaches the client as a SoapException carrying the same
            // message.
            var ex = Assert.ThrowsAny<System.Web.Services.Protocols.SoapException>(() => Klient("WebWer").WeryfikujByte(Encoding.UTF8.GetBytes("<faktura/>")));
            Assert.Contains("Nieprawidłowy format pliku KEDU", ex.Message);

            // The DataSet is turned into XML with its schema, packed with Host.Program.Spakuj and
            // sent; the reply is unpacked with Rozpakuj before reading.
            byte[] gz = Klient("WerDok").WerDokByteGZip(Host.Program.Spakuj(SerwisTests.DoXml(SerwisTests.Dokumenty("3"))));
            DataSet wynik = SerwisTests.ZXml(Host.Program.Rozpakuj(gz));
            Assert.Equal(61038901, Convert.ToInt32(wynik.Tables["BLAD"].Rows[0]["KOD"]));
        }

        [Fact]
        public void Calculation_over_SOAP_returns_the_computed_amounts()
        {
            // The KEDU travels as UTF-8 bytes both ways.
            string kedu = Encoding.UTF8.GetString(Klient("WebCalc").WyliczByte(Encoding.UTF8.GetBytes(SerwisTests.KeduDoWyliczenia)));
            Assert.Contains("<p37>949.20</p37>", kedu);

            // WylDokDataSet takes and returns the DataSet itself, with the amounts filled as in
            // the in-process test.
            DataSet wynik = Klient("WylDok").WylDokDataSet(SerwisTests.Dokumenty());
            Assert.Equal(976.00m, wynik.Tables["ZUSRCA_III"].Rows[0]["III_B_7"]);
        }
    }
}
