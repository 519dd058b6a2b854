/*
 * Each test builds the same KEDU in a working database: a self-payer ZUSDRA and a ZUSRCA with two
 * report blocks, inserted in bulk the way the loader leaves them. Most tests then run
 * WyliczZestawDokumentow over the KEDU key and read the stored rows back with SQL. Some first
 * change the data with an SQL statement; others call the DRA and RCA calculators or the DRA
 * verification directly on rows held in memory. xUnit creates a new instance of the class for each
 * test, so every test starts from this data, and Dispose closes the connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using SYVAFEN.BAZAINFO;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.BULKINSERT;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.WYLICZDOKUMENTY;
using SYVAFEN.WYLICZENIE;
using SYVAFEN.ZRODLODANYCH;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// The calculation (032 driving 033) over a KEDU put into the working database as the loader
    /// leaves it: a self-payer ZUSDRA for May 2021 (title 0570, bases only) and a ZUSRCA with two
    /// insured persons (title 0120, bases only; the second one's pension base is above the annual
    /// cap of the dictionaries, 157770.00). Rates: pension 19.52, disability 8.00, sickness 2.45,
    /// accident 1.67 (III_3 of the DRA), health 9.00.
    /// </summary>
    public class WyliczenieTests : IDisposable
    {
        /// <summary>
        /// Every inserted row that belongs to the set carries this key, and the calculation is
        /// started with it.
        /// </summary>
        readonly Guid m_Kedu = Guid.NewGuid();
        readonly DbConnection m_Conn;

        public WyliczenieTests()
        {
            m_Conn = RoboczaBaza.Utworz();

            BazaStruktura baza = new BazaStruktura(m_Conn);
            DataSet ds = new DataSet();
            // StworzObiektBazodanowy gives each table the database's columns, so Dodaj can fill
            // rows by column name and InsertBulk can write them.
            foreach (string t in new[] { "KEDU", "PARAM_WRF", "DOKUMENT", "ZUSDRA", "ZUSRCA", "ZUSRCA_III" })
                ds.Tables.Add(baza.StworzObiektBazodanowy(t));
            Dodaj(ds, "KEDU", "GUIDKEDU", m_Kedu, "SYMBOL", "TEST");
            Dodaj(ds, "PARAM_WRF", "GUIDKEDU", m_Kedu);
            Guid dra = Guid.NewGuid(), rca = Guid.NewGuid();
            // Each document needs its own DOKUMENT row; its NAZWA tells the calculation which kind
            // of document it is.
            Dodaj(ds, "DOKUMENT", "GUIDDOKUMENT", dra, "GUIDKEDU", m_Kedu, "NAZWA", "ZUSDRA");
            Dodaj(ds, "DOKUMENT", "GUIDDOKUMENT", rca, "GUIDKEDU", m_Kedu, "NAZWA", "ZUSRCA");
            // The entered total IV_37 (900.00) is not the sum of the contributions (949.20).
            Dodaj(ds, "ZUSDRA", "GUIDDOKUMENT", dra, "ID_DOKUMENTU", 1, "I_2_1", 1, "I_2_2", new DateTime(2021, 5, 1), "III_3", 1.67m,
                "X_1_1", "0570", "X_1_2", "0", "X_1_3", "0", "X_2", 3000m, "X_3", 3000m, "X_4", 3000m, "X_5", 4000m, "IV_37", 900m);
            Dodaj(ds, "ZUSRCA", "GUIDDOKUMENT", rca, "ID_DOKUMENTU", 2, "I_1_1", 1, "I_1_2", new DateTime(2021, 5, 1));
            // Block 1 has a pension base of 5000; block 2 has 200000, above the cap, so it
            // exercises the capping.
            foreach (var b in new[] { Tuple.Create(1, 5000m), Tuple.Create(2, 200000m) })
                Dodaj(ds, "ZUSRCA_III", "GUIDDOKUMENT", rca, "ID_BLOKU", b.Item1, "III_A_3", "P", "III_A_4", "8001011234" + b.Item1,
                    "III_B_1_1", "0120", "III_B_1_2", "0", "III_B_1_3", "0", "III_B_4", b.Item2, "III_B_5", 5000m, "III_B_6", 5000m, "III_C_1", 4000m);
            new WkladanieDoBAZY(m_Conn, null).InsertBulk(ds);
        }

        /// <summary>
        /// Takes alternating column names and values; an odd count makes the last name look up a
        /// missing value and throw.
        /// </summary>
        static void Dodaj(DataSet ds, string tabela, params object[] pola)
        {
            DataRow r = ds.Tables[tabela].NewRow();
            for (int i = 0; i < pola.Length; i += 2) r[(string)pola[i]] = pola[i + 1];
            ds.Tables[tabela].Rows.Add(r);
        }

        /// <summary>
        /// Returns the first row of the query. If the query finds no rows, Rows[0] throws.
        /// </summary>
        DataRow Wiersz(string sql)
        {
            DataTable t = new DataTable();
            using (DbCommand cmd = m_Conn.CreateCommand())
            {
                cmd.CommandText = sql;
                using (DbDataReader r = cmd.ExecuteReader()) t.Load(r);
            }
            return t.Rows[0];
        }

        public void Dispose()
        {
            m_Conn.Dispose();
        }

        [Fact]
        public void WyliczZestawDokumentow_fills_block_amounts_and_DRA_sums_from_the_rates()
        {
            Assert.True(new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu));

            DataRow blok = Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 1");
            Assert.Equal(976.00m, blok["III_B_7"]);    // 5000 × 19.52 %
            Assert.Equal(400.00m, blok["III_B_8"]);    // 5000 × 8 %
            Assert.Equal(122.50m, blok["III_B_9"]);    // 5000 × 2.45 %
            Assert.Equal(83.50m, blok["III_B_10"]);    // 5000 × 1.67 %
            // 1582.00 is the sum of the four amounts above: 976.00 + 400.00 + 122.50 + 83.50.
            Assert.Equal(1582.00m, blok["III_B_29"]);
            Assert.Equal(360.00m, blok["III_C_4"]);    // 4000 × 9 %

            DataRow dra = Wiersz("SELECT * FROM ZUSDRA");
            // 3000 × 19.52 % = 585.60, only the DRA's own block; IV_6 adds 3000 × 8 % = 240.00,
            // giving 825.60.
            Assert.Equal(585.60m, dra["IV_4"]);
            Assert.Equal(825.60m, dra["IV_6"]);
            // 585.60 + 240.00 + 73.50 (3000 × 2.45 %) + 50.10 (3000 × 1.67 %) = 949.20, which
            // replaces the entered 900.00.
            Assert.Equal(949.20m, dra["IV_37"]);
            Assert.Equal(360.00m, dra["VI_2"]);
            Assert.Equal("P", Wiersz("SELECT STATUS_WYLICZENIA FROM KEDU")[0]);
        }

        [Fact]
        public void Pension_base_above_the_annual_cap_is_capped_before_the_amounts()
        {
            new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu);

            DataRow blok = Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 2");
            // The stored base is cut to the cap, and the amount is computed from it: 157770.00 ×
            // 19.52 % = 30796.704, kept as 30796.70.
            Assert.Equal(157770.00m, blok["III_B_4"]);
            Assert.Equal(30796.70m, blok["III_B_7"]);
        }

        [Fact]
        public void Declared_amount_of_a_field_that_the_scheme_does_not_compute_is_kept()
        {
            using (DbCommand cmd = m_Conn.CreateCommand())
            {
                // Both fields are set before the run, so a value still at 50.00 afterwards means
                // the calculation kept it.
                cmd.CommandText = "UPDATE ZUSRCA_III SET III_B_15 = 50.00 WHERE ID_BLOKU = 1; UPDATE ZUSDRA SET IV_10 = 50.00";
                cmd.ExecuteNonQuery();
            }

            new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu);

            // Pension from the state budget, in the report block and in the DRA.
            Assert.Equal(50.00m, Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 1")["III_B_15"]);
            Assert.Equal(50.00m, Wiersz("SELECT * FROM ZUSDRA")["IV_10"]);
        }

        [Fact]
        public void Accident_rate_of_a_report_without_its_DRA_comes_from_the_dictionary()
        {
            using (DbCommand cmd = m_Conn.CreateCommand())
            {
                // Removes both the DRA row and its DOKUMENT row, so the report has no DRA in the
                // set to take III_3 from.
                cmd.CommandText = "DELETE FROM ZUSDRA; DELETE FROM DOKUMENT WHERE NAZWA = 'ZUSDRA'";
                cmd.ExecuteNonQuery();
            }

            new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu);

            Assert.Equal(83.50m, Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 1")["III_B_10"]);    // 5000 × 1.67 % of slU_StopaProcSkl
        }

        [Fact]
        public void Accident_rate_of_a_DRA_with_an_empty_III_3_comes_from_the_dictionary()
        {
            using (DbCommand cmd = m_Conn.CreateCommand())
            {
                cmd.CommandText = "UPDATE ZUSDRA SET III_3 = NULL";
                cmd.ExecuteNonQuery();
            }

            new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu);

            Assert.Equal(83.50m, Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 1")["III_B_10"]);    // 5000 × 1.67 % of slU_StopaProcSkl
        }

        [Fact]
        public void KEDU_without_control_parameters_is_calculated()
        {
            using (DbCommand cmd = m_Conn.CreateCommand())
            {
                // With no row of control parameters, the run must still succeed and give the same
                // 976.00 as the first test.
                cmd.CommandText = "DELETE FROM PARAM_WRF";
                cmd.ExecuteNonQuery();
            }

            Assert.True(new WyliczDokumenty { Connection = m_Conn }.WyliczZestawDokumentow(m_Kedu));
            Assert.Equal(976.00m, Wiersz("SELECT * FROM ZUSRCA_III WHERE ID_BLOKU = 1")["III_B_7"]);
        }

        [Fact]
        public void Scheme_2000_keeps_an_entered_pension_split_within_the_tolerance()
        {
            // The rows are changed only in memory and never written back; the calculators work on
            // these DataRow objects.
            ZrodloDanych zrodlo = new ZrodloDanych(m_Conn) { GuidKEDU = m_Kedu };
            DataRow dra = zrodlo.PobierzDokument("ZUSDRA");
            dra["IV_4"] = 300.00m;
            // IleGroszy below is 0.01, so a split that differs by 0.01 from the computed amount is
            // within tolerance.
            dra["IV_7"] = 285.61m;    // 585.61 against 3000 × 19.52 % = 585.60
            DataRow blok = zrodlo.PobierzBlok(zrodlo.PobierzDokument("ZUSRCA"));
            blok["III_B_7"] = 500.00m;
            blok["III_B_11"] = 476.01m;    // 976.01 against 5000 × 19.52 % = 976.00
            ParametryWyliczenia par = new ParametryWyliczenia { RODZAJ = "B", EM_KOD_ZR_FINAN_1 = "PU", EM_KOD_ZR_FINAN_2 = "PP", IleGroszy = 0.01m,
                RE_KOD_ZR_FINAN_1 = "", RE_KOD_ZR_FINAN_2 = "", CH_KOD_ZR_FINAN_1 = "", WY_KOD_ZR_FINAN_1 = "", WY_KOD_ZR_FINAN_2 = "", ZD_KOD_ZR_FINAN_1 = "" };
            par.Wybschematu.OBSLUGA = "2000";
            // The pension rate is given as a fraction, 0.1952, and the entered splits are checked
            // against this rate.
            par.Slowniki.slU_StopaProcSkl.EM_PROC_SKL = 0.1952m;

            CWyliczeniaDRASZS wylDra = new CWyliczeniaDRASZS(dra, par);
            // Compute first, then copy the results into the row passed by reference; the
            // assertions read that row.
            wylDra.f_WRFZUSDRASZS_Wylicz();
            wylDra.PrzepiszZmienneSlownikaWynikowDoDra(ref dra);
            CWyliczeniaRCA wylRca = new CWyliczeniaRCA(blok, par);
            wylRca.f_WRFZUSRCA_Wylicz();
            wylRca.PrzepiszZmienneSlownikaWynikowDoBlokuRCA(ref blok);

            Assert.Equal(300.00m, dra["IV_4"]);
            Assert.Equal(285.61m, dra["IV_7"]);
            Assert.Equal(500.00m, blok["III_B_7"]);
            Assert.Equal(476.01m, blok["III_B_11"]);
        }

        [Fact]
        public void WeryfikujDokDra_reports_the_XW_error_of_a_wrong_entered_sum()
        {
            ZrodloDanych zrodlo = new ZrodloDanych(m_Conn) { GuidKEDU = m_Kedu };
            // Loads the control parameters before the document is taken, so verification sees
            // them.
            zrodlo.PrzepiszParametrySterujaceWRF();
            DataRow dra = zrodlo.PobierzDokument("ZUSDRA");
            BledyWeryfikacji bledy = new BledyWeryfikacji();

            // A true result does not mean no errors: the error found is recorded in bledy.
            Assert.True(new WyliczDokumenty(true).WeryfikujDokDra(dra, zrodlo, bledy));

            BladWeryfikacji blad = Assert.Single(bledy.Bledy);
            Assert.Equal(62221001, blad.Kod);
            Assert.Equal(4, blad.NrBloku);
            // Block 4, field 37 is IV_37, whose entered 900.00 differs from the 949.20 sum of
            // contributions, so it is the only error.
            Assert.Equal(37, blad.NrPola);
        }
    }
}
