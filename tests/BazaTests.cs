using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.BULKINSERT;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TKL;
using SYVAFEN.ZRODLODANYCH;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// The working database built from the shipped schema script (005), rows put in by bulk insert
    /// (008) and read back through ZrodloDanych (036) and its version class Zrodlo (037), and the
    /// logical set numbered by TKL (025).
    /// </summary>
    public class BazaTests : IDisposable
    {
        static readonly Guid Kedu = Guid.NewGuid(), InnyKedu = Guid.NewGuid();
        readonly DbConnection m_Conn;

        public BazaTests()
        {
            m_Conn = RoboczaBaza.Utworz();

            // Three DRA of this KEDU (numbers 1 and 2 for January, 1 for February), one RCA with
            // two insured persons, and one DRA of another KEDU (March).
            BazaStruktura baza = new BazaStruktura(m_Conn);
            DataSet ds = new DataSet();
            foreach (string t in new[] { "KEDU", "DOKUMENT", "ZUSDRA", "ZUSRCA", "ZUSRCA_III" })
                ds.Tables.Add(baza.StworzObiektBazodanowy(t));
            ds.Tables["KEDU"].Rows.Add(Wiersz(ds.Tables["KEDU"], "GUIDKEDU", Kedu, "SYMBOL", "TEST"));
            long id = 0;
            Func<Guid, string, Guid> dokument = (kedu, nazwa) =>
            {
                Guid g = Guid.NewGuid();
                ds.Tables["DOKUMENT"].Rows.Add(Wiersz(ds.Tables["DOKUMENT"], "GUIDDOKUMENT", g, "GUIDKEDU", kedu, "NAZWA", nazwa));
                return g;
            };
            foreach (var dra in new[] { Tuple.Create(Kedu, 2, 1), Tuple.Create(Kedu, 1, 1), Tuple.Create(Kedu, 1, 2), Tuple.Create(InnyKedu, 3, 3) })
                ds.Tables["ZUSDRA"].Rows.Add(Wiersz(ds.Tables["ZUSDRA"], "GUIDDOKUMENT", dokument(dra.Item1, "ZUSDRA"), "ID_DOKUMENTU", ++id,
                    "I_2_1", dra.Item2, "I_2_2", new DateTime(2024, dra.Item3, 1), "IV_1", 100.5m * id));
            Guid rca = dokument(Kedu, "ZUSRCA");
            ds.Tables["ZUSRCA"].Rows.Add(Wiersz(ds.Tables["ZUSRCA"], "GUIDDOKUMENT", rca, "ID_DOKUMENTU", ++id, "I_1_1", 1, "I_1_2", new DateTime(2024, 1, 1)));
            for (int b = 1; b <= 2; b++)
                ds.Tables["ZUSRCA_III"].Rows.Add(Wiersz(ds.Tables["ZUSRCA_III"], "GUIDDOKUMENT", rca, "ID_BLOKU", b, "III_A_1", "NAZWISKO" + b, "III_B_1_1", "0110"));

            new WkladanieDoBAZY(m_Conn, null).InsertBulk(ds);
        }

        static DataRow Wiersz(DataTable t, params object[] pola)
        {
            DataRow r = t.NewRow();
            for (int i = 0; i < pola.Length; i += 2) r[(string)pola[i]] = pola[i + 1];
            return r;
        }

        ZrodloDanych Zrodlo()
        {
            return new ZrodloDanych { GuidKEDU = Kedu, Connection = m_Conn };
        }

        static List<DataRow> Dokumenty(ZrodloDanych zrodlo, string nazwa)
        {
            var wynik = new List<DataRow>();
            DataRow r;
            while ((r = zrodlo.PobierzDokument(nazwa)) != null) wynik.Add(r);
            return wynik;
        }

        public void Dispose()
        {
            m_Conn.Dispose();
        }

        [Fact]
        public void Bulk_inserted_documents_and_blocks_read_back_by_KEDU()
        {
            ZrodloDanych zrodlo = Zrodlo();
            Assert.Equal(new[] { "ZUSDRA", "ZUSRCA" }, zrodlo.ListaDokumentow);

            List<DataRow> dra = Dokumenty(zrodlo, "ZUSDRA");
            Assert.Equal(new long[] { 1, 2, 3 }, dra.ConvertAll(r => (long)r["ID_DOKUMENTU"]));
            Assert.IsType<Guid>(dra[0]["GUIDDOKUMENT"]);
            Assert.Equal(2, (int)dra[0]["I_2_1"]);
            Assert.Equal(new DateTime(2024, 2, 1), (DateTime)dra[2]["I_2_2"]);
            Assert.Equal(201.0m, (decimal)dra[1]["IV_1"]);

            DataRow rca = zrodlo.PobierzDokument("ZUSRCA");
            var bloki = new List<string>();
            DataRow blok;
            while ((blok = zrodlo.PobierzBlok(rca)) != null) bloki.Add(blok["III_A_1"] + "/" + (int)blok["ID_BLOKU"]);
            Assert.Equal(new[] { "NAZWISKO1/1", "NAZWISKO2/2" }, bloki);
        }

        [Fact]
        public void Settlement_periods_list_and_filter_documents()
        {
            ZrodloDanych zrodlo = Zrodlo();
            DataTable okresy = zrodlo.OkresyRozliczeniowe;
            var pary = new List<string>();
            foreach (DataRow r in okresy.Rows) pary.Add((int)r["NUMER"] + "@" + ((DateTime)r["OKRES"]).ToString("yyyy-MM"));
            pary.Sort();
            Assert.Equal(new[] { "1@2024-01", "1@2024-02", "2@2024-01" }, pary);

            zrodlo.Filtruj = enTypFiltruj.OKRESROZLICZENIOWY;
            zrodlo.Filtr = okresy.Select("NUMER = 1 AND OKRES = #2024-02-01#")[0];
            List<DataRow> dra = Dokumenty(zrodlo, "ZUSDRA");
            Assert.Single(dra);
            Assert.Equal(3L, (long)dra[0]["ID_DOKUMENTU"]);
        }

        [Fact]
        public void TKL_numbers_the_latest_declaration_of_each_period()
        {
            ZrodloDanych zrodlo = Zrodlo();
            Assert.True(new KompletLogiczny { Connection = m_Conn }.Stworz(zrodlo));

            DataTable tkl = zrodlo.ListaTKL;
            var numery = new List<string>();
            foreach (DataRow r in tkl.Rows) numery.Add(r["NUMER"].ToString());
            numery.Sort();
            Assert.Equal(new[] { "2024-01-01-0", "2024-02-01-0" }, numery);

            // Of the two January declarations the one numbered 2 supersedes number 1.
            zrodlo.Filtruj = enTypFiltruj.TKL;
            zrodlo.Filtr = tkl.Select("NUMER = '2024-01-01-0'")[0];
            List<DataRow> dra = Dokumenty(zrodlo, "ZUSDRA");
            Assert.Single(dra);
            Assert.Equal(2, (int)dra[0]["I_2_1"]);
        }

        [Fact]
        public void A_failed_insert_is_rolled_back_and_the_next_one_commits()
        {
            // Two rows of one key fail the insert; with no outer transaction the local one must
            // not stay open on the connection.
            DataTable kedu = new DataTable("KEDU");
            kedu.Columns.Add("GUIDKEDU", typeof(Guid));
            kedu.Columns.Add("SYMBOL", typeof(string));
            Guid g = Guid.NewGuid();
            kedu.Rows.Add(Wiersz(kedu, "GUIDKEDU", g, "SYMBOL", "A"));
            kedu.Rows.Add(Wiersz(kedu, "GUIDKEDU", g, "SYMBOL", "B"));
            WkladanieDoBAZY wkladanie = new WkladanieDoBAZY(m_Conn, null);
            Assert.ThrowsAny<Exception>(() => wkladanie.InsertBulk(kedu));

            kedu.Rows.Clear();
            kedu.Rows.Add(Wiersz(kedu, "GUIDKEDU", g, "SYMBOL", "C"));
            wkladanie.InsertBulk(kedu);
            using (DbCommand c = new Obiekty().CreateCommand("SELECT GROUP_CONCAT(SYMBOL) FROM KEDU WHERE SYMBOL IN ('A', 'B', 'C')", m_Conn))
                Assert.Equal("C", c.ExecuteScalar());
        }

        [Fact]
        public void Errors_written_back_and_KEDU_status_recomputed_from_them()
        {
            ZrodloDanych zrodlo = Zrodlo();
            BladWeryfikacji blad = new BladWeryfikacji(Guid.NewGuid(), 1, 0, 123, enStatusWeryfikacji.POWAZNY, 4, 2, 0);
            blad.MiejscaBledow.Add(new BladWeryfikacjiMiejsce(1, 0, 1, 4, 2, 0));
            zrodlo.DopiszBlad(blad);
            zrodlo.ZapiszZmiany();

            Assert.Equal(enStatusWeryfikacji.POWAZNY, zrodlo.StatusWeryfikacjiUaktualnij);
            using (DbCommand c = new Obiekty().CreateCommand("SELECT COUNT(*) FROM MIEJSCE, BLAD WHERE MIEJSCE.GUIDBLAD = BLAD.GUIDBLAD AND BLAD.KOD = 123", m_Conn))
                Assert.Equal(1L, (long)c.ExecuteScalar());
        }

        [Fact]
        public void Saving_errors_leaves_the_callers_culture()
        {
            ZrodloDanych zrodlo = Zrodlo();
            zrodlo.DopiszBlad(new BladWeryfikacji(Guid.NewGuid(), 1, 0, 123, enStatusWeryfikacji.POWAZNY, 4, 2, 0));
            System.Globalization.CultureInfo kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
                zrodlo.ZapiszZmiany();
                Assert.Equal("1,5", 1.5m.ToString());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            }
        }
    }
}
