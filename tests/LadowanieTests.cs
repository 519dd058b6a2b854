using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml;
using SYVAFEN.BAZA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BAZA2BLEDYWER;
using SYVAFEN.BAZA2KEDU;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.ZRODLODANYCH;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// A KEDU file loaded into a fresh working database by 002 (through the writer 004 named in
    /// ZapisyDoBazy), written back as KEDU by 040/003 and reported by 048/049; a ready DataSet
    /// loaded by 002 LadujDataSet.
    /// </summary>
    public class LadowanieTests : IDisposable
    {
        static readonly string Kedu = ParserTests.KeduDraRca.Replace("<symbol>Host</symbol>", "<symbol>A1</symbol>");

        readonly DbConnection m_Conn;

        public LadowanieTests()
        {
            m_Conn = RoboczaBaza.Utworz();
        }

        public void Dispose()
        {
            m_Conn.Dispose();
        }

        object Wartosc(string sql)
        {
            using (DbCommand c = new Obiekty().CreateCommand(sql, m_Conn))
                return c.ExecuteScalar();
        }

        Guid Zaladuj()
        {
            BazaLadujKEDU laduj = new BazaLadujKEDU(m_Conn) { bIdentyfikuj = false };
            return laduj.Laduj(new MemoryStream(Encoding.UTF8.GetBytes(Kedu)));
        }

        /// <summary>
        /// One error of class Z on field II.6 of the DRA with its place, as the verification
        /// writes it (code 69004101 is one whose places 003 writes back).
        /// </summary>
        void DopiszBlad(Guid guidKEDU)
        {
            ZrodloDanych zrodlo = new ZrodloDanych { GuidKEDU = guidKEDU, Connection = m_Conn };
            DataRow dra = zrodlo.PobierzDokument("ZUSDRA");
            dra["STATUS_WERYFIKACJI"] = "Z";
            BladWeryfikacji blad = new BladWeryfikacji((Guid)dra["GUIDDOKUMENT"], 1, -1, 69004101, enStatusWeryfikacji.ZWYKLY, 2, 6, 0);
            blad.MiejscaBledow.Add(new BladWeryfikacjiMiejsce(1, -1, (int)enTypDokumentu.DRA, 2, 6, 0));
            zrodlo.DopiszBlad(blad);
            zrodlo.ZapiszZmiany();
            enStatusWeryfikacji statusWeryfikacji = zrodlo.StatusWeryfikacjiUaktualnij;
            enStatusKontroli statusKontroli = zrodlo.StatusKontroliUaktualnij;
            zrodlo.ZapiszZmiany();
        }

        [Fact]
        public void Laduj_puts_KEDU_documents_and_blocks_into_the_database()
        {
            Zaladuj();

            Assert.Equal("A1", Wartosc("SELECT SYMBOL FROM KEDU"));
            Assert.NotEqual(0L, Convert.ToInt64(Wartosc("SELECT SKROT FROM KEDU")));
            Assert.Equal(2L, Wartosc("SELECT COUNT(*) FROM DOKUMENT"));
            Assert.Equal("FIRMA", Wartosc("SELECT II_6 FROM ZUSDRA"));
            Assert.Equal(98m, Convert.ToDecimal(Wartosc("SELECT IV_22 FROM ZUSDRA")));
            Assert.Equal(2L, Wartosc("SELECT COUNT(*) FROM ZUSRCA_III"));
            Assert.Equal("NOWAK", Wartosc("SELECT III_A_1 FROM ZUSRCA_III WHERE ID_BLOKU = 2"));
        }

        [Fact]
        public void Laduj_keeps_the_errors_of_a_document_footer_with_their_places()
        {
            string kedu = Kedu.Replace("<IV><p22>98.00</p22></IV>", "<IV><p22>98.00</p22></IV><stopka.DP><blad><kod>69004101</kod><klasa>Z</klasa>"
                + "<id_dokumentu>1</id_dokumentu><blok>2</blok><pole>6</pole><miejsce><id_obiektu>1</id_obiektu><blok>2</blok><pole>6</pole></miejsce></blad></stopka.DP>");
            BazaLadujKEDU laduj = new BazaLadujKEDU(m_Conn) { bIdentyfikuj = false, bZapisujBledy = true };
            laduj.Laduj(new MemoryStream(Encoding.UTF8.GetBytes(kedu)));

            Assert.Equal(69004101L, Convert.ToInt64(Wartosc("SELECT KOD FROM BLAD, ZUSDRA WHERE BLAD.GUIDDOKUMENT = ZUSDRA.GUIDDOKUMENT")));
            Assert.Equal(6L, Convert.ToInt64(Wartosc("SELECT MIEJSCE.POLE FROM MIEJSCE, BLAD WHERE MIEJSCE.GUIDBLAD = BLAD.GUIDBLAD")));
        }

        [Fact]
        public void Laduj_refuses_repeated_blocks_numbered_with_a_gap()
        {
            BazaLadujKEDU laduj = new BazaLadujKEDU(m_Conn) { bIdentyfikuj = false };
            Assert.Throws<System.Xml.Schema.XmlSchemaValidationException>(() => laduj.Laduj(new MemoryStream(Encoding.UTF8.GetBytes(Kedu.Replace("id_bloku=\"2\"", "id_bloku=\"3\"")))));
            Assert.Equal(0L, Wartosc("SELECT COUNT(*) FROM DOKUMENT"));
        }

        [Fact]
        public void Laduj_with_identification_reports_a_PESEL_the_register_does_not_confirm()
        {
            // RUPESELKlient calls 052's PUBWEB at its configured address (127.0.0.1:8081).
            using (new PUBWEB.Usluga(8081, Path.GetTempPath()))
            {
                BazaLadujKEDU laduj = new BazaLadujKEDU(m_Conn) { bIdentyfikuj = true };
                laduj.Laduj(new MemoryStream(Encoding.UTF8.GetBytes(Kedu.Replace("80010112345", "80010112340"))));
            }
            // Its own code: 69004602 is rule XU0046_2's "payer not identified".
            Assert.Equal(69004614L, Convert.ToInt64(Wartosc("SELECT KOD FROM BLAD")));
            Assert.Equal("R", Wartosc("SELECT KLASA FROM BLAD"));
            Assert.Equal("Nie potwierdzono numeru PESEL ubezpieczonego", new KOMUNIKATYBLEDOW.KomunikatBledu().Pobierz(69004614));
        }

        [Fact]
        public void Baza2KEDU_writes_documents_and_the_error_with_its_place_back_as_KEDU()
        {
            Guid guid = Zaladuj();
            DopiszBlad(guid);

            MemoryStream wyjscie = new MemoryStream();
            Baza2KEDU zapis = new Baza2KEDU(m_Conn);
            zapis.Start(guid, wyjscie);
            zapis.ZapiszKEDU();

            XmlDocument kedu = new XmlDocument();
            kedu.Load(wyjscie);
            XmlNamespaceManager ns = new XmlNamespaceManager(kedu.NameTable);
            ns.AddNamespace("k", "http://www.dramero.pl/2022/KEDU_5_5");
            Assert.Equal("FIRMA", kedu.SelectSingleNode("/k:KEDU/k:ZUSDRA/k:II/k:p6", ns).InnerText);
            Assert.Equal(2, kedu.SelectNodes("/k:KEDU/k:ZUSRCA/k:III", ns).Count);
            // The error and its place are written in the DRA's footer.
            XmlNode blad = kedu.SelectSingleNode("/k:KEDU/k:ZUSDRA/k:stopka.DP/k:blad[k:kod='69004101']", ns);
            Assert.Equal("6", blad.SelectSingleNode("k:miejsce/k:pole", ns).InnerText);
        }

        [Fact]
        public void Baza2BledyWer_reports_the_load_with_its_error()
        {
            Guid guid = Zaladuj();
            DopiszBlad(guid);

            MemoryStream wyjscie = new MemoryStream();
            Baza2BledyWer raport = new Baza2BledyWer(m_Conn);
            raport.Start(guid, wyjscie);
            raport.ZapiszBledy();

            XmlDocument xml = new XmlDocument();
            xml.Load(wyjscie);
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("w", "http://www.dramero.pl/2013/WEBWRF_2");
            Assert.Equal("WRF", xml.SelectSingleNode("/w:WEBWRF/w:naglowek.WEBWRF/w:produkt", ns).InnerText);
            XmlNode dokument = xml.SelectSingleNode("/w:WEBWRF/w:bledy_dokumentow/w:bledy_dokumentu", ns);
            Assert.Equal("1", dokument.Attributes["id_dokumentu"].Value);
            Assert.Equal("2", dokument.SelectSingleNode("w:blad[w:kod='69004101']/w:miejsce/w:blok", ns).InnerText);
        }

        [Fact]
        public void Converted_RCA_moves_its_own_blocks_when_an_earlier_converted_one_found_no_match()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("ZUSRZA");
            DataTable rca = ds.Tables.Add("ZUSRCA");
            rca.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            rca.Columns.Add("KONW", typeof(int));
            rca.Columns.Add("I_1", typeof(string));
            DataTable iii = ds.Tables.Add("ZUSRCA_III");
            iii.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            iii.Columns.Add("ID_BLOKU", typeof(int));
            Guid cel = Guid.NewGuid(), bezPary = Guid.NewGuid(), konw = Guid.NewGuid();
            rca.Rows.Add(cel, DBNull.Value, "A");
            rca.Rows.Add(bezPary, 1, "B");
            rca.Rows.Add(konw, 1, "A");
            iii.Rows.Add(cel, 1);
            iii.Rows.Add(bezPary, 1);
            iii.Rows.Add(konw, 1);
            iii.Rows.Add(konw, 2);
            var zapis = new SYVAFEN.BAZA6.BazaLadujKEDU();
            var flagi = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            ((SYVAFEN.BAZA6.BazaBufory)zapis.GetType().GetField("m_BazaBufory", flagi).GetValue(zapis)).DataSet = ds;

            zapis.GetType().GetMethod("PodlaczRZAdoRCA", flagi).Invoke(zapis, new object[] { "5_3" });

            Assert.Equal(3, iii.Select("GUIDDOKUMENT = '" + cel + "'").Length);
            Assert.Single(iii.Select("GUIDDOKUMENT = '" + bezPary + "'"));
        }

        [Fact]
        public void WczytajDataSet_loads_a_ready_DataSet()
        {
            BazaStruktura baza = new BazaStruktura(m_Conn);
            DataSet ds = new DataSet();
            foreach (string t in new[] { "KEDU", "PARAM_WRF", "DOKUMENT", "ZUSDRA" })
                ds.Tables.Add(baza.StworzObiektBazodanowy(t));
            Guid guid = Guid.NewGuid(), dra = Guid.NewGuid();
            ds.Tables["KEDU"].Rows.Add(guid, "Test", "A1", "1.0", DBNull.Value, "5_5");
            DataRow param = ds.Tables["PARAM_WRF"].NewRow();
            param["GUIDKEDU"] = guid;
            param["IDENTYFIKACJA"] = 0;
            ds.Tables["PARAM_WRF"].Rows.Add(param);
            ds.Tables["DOKUMENT"].Rows.Add(dra, guid, "ZUSDRA");
            DataRow dok = ds.Tables["ZUSDRA"].NewRow();
            dok["GUIDDOKUMENT"] = dra;
            dok["ID_DOKUMENTU"] = 7;
            dok["II_6"] = "FIRMA";
            ds.Tables["ZUSDRA"].Rows.Add(dok);
            MemoryStream strumien = new MemoryStream();
            ds.WriteXml(strumien, XmlWriteMode.WriteSchema);

            Assert.Equal(guid, new LadujDataSet().WczytajDataSet(strumien, m_Conn));
            Assert.Equal("A1", Wartosc("SELECT SYMBOL FROM KEDU"));
            Assert.Equal(7L, Wartosc("SELECT ID_DOKUMENTU FROM ZUSDRA WHERE II_6 = 'FIRMA'"));
            Assert.Equal("0", Wartosc("SELECT IDENTYFIKACJA FROM PARAM_WRF").ToString());
        }

        [Fact]
        public void WczytajDataSet_places_the_unsupported_version_error_of_an_old_document_only()
        {
            DopiszBlad(Zaladuj());
            BazaStruktura baza = new BazaStruktura(m_Conn);
            DataSet ds = new DataSet();
            foreach (string t in new[] { "KEDU", "PARAM_WRF", "DOKUMENT", "ZUSDRA2" })
                ds.Tables.Add(baza.StworzObiektBazodanowy(t));
            Guid guid = Guid.NewGuid(), dra = Guid.NewGuid();
            ds.Tables["KEDU"].Rows.Add(guid, "Test", "A1", "1.0", DBNull.Value, "5.2");
            DataRow param = ds.Tables["PARAM_WRF"].NewRow();
            param["GUIDKEDU"] = guid;
            param["IDENTYFIKACJA"] = 0;
            ds.Tables["PARAM_WRF"].Rows.Add(param);
            ds.Tables["DOKUMENT"].Rows.Add(dra, guid, "ZUSDRA2");
            DataRow dok = ds.Tables["ZUSDRA2"].NewRow();
            dok["GUIDDOKUMENT"] = dra;
            dok["ID_DOKUMENTU"] = 7;
            ds.Tables["ZUSDRA2"].Rows.Add(dok);
            MemoryStream strumien = new MemoryStream();
            ds.WriteXml(strumien, XmlWriteMode.WriteSchema);

            new LadujDataSet().WczytajDataSet(strumien, m_Conn);

            Assert.Equal(60008102L, Convert.ToInt64(Wartosc("SELECT KOD FROM BLAD WHERE GUIDDOKUMENT = (SELECT GUIDDOKUMENT FROM ZUSDRA2)")));
            // The earlier load's error keeps its one place; the new error gets one.
            Assert.Equal(2L, Wartosc("SELECT COUNT(*) FROM MIEJSCE"));
        }
    }
}
