/*
 * Exercises the RegulyWeryf verification rules on three paths. Some rules are called through the
 * IRegulyWeryf interface with plain string fields. Package rules run against a working database
 * that each test fills with KEDU, DOKUMENT and document rows. Whole documents go through
 * WeryfikujDokument and WeryfikacjaSkrosna. Every path first points Ustawienia.DANE at the Dane
 * folder beside the test binaries. Database tests insert rows with Wstaw and bind the rule object
 * to one package guid and the connection. They then read the outcome from the rule's return value
 * or from the BLAD and MIEJSCE rows it writes.
 */
using System;
using System.Data;
using System.Data.Common;
using SYVAFEN.BAZAINFO;
using System.IO;
using System.Linq;
using SYVAFEN.Reguly_Werfikacyjne;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.USTAWIENIA;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>Verification rules: 022 through IRegulyWeryf, 028 WeryfikujDokument.</summary>
    public class RegulyTests
    {
        /// <summary>
        /// Resolved against the directory the test assembly runs from, so the Dane dictionaries
        /// must sit in the build output; the path is recomputed on each read.
        /// </summary>
        static string Dane { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane"); } }

        /// <summary>
        /// Points the shared static data path at Dane before creating the rule object, which the
        /// tests without a database then use only through IRegulyWeryf.
        /// </summary>
        static IRegulyWeryf Reguly()
        {
            Ustawienia.DANE = Dane;
            return new RegulyWeryf();
        }

        [Fact]
        public void Pesel_rule_through_com_interface_checks_the_checksum()
        {
            IRegulyWeryf r = Reguly();
            // A valid identifier gives 0; the same digits with the last one changed give 61002303,
            // the code the rule returns when the checksum fails.
            Assert.Equal(0, r.XP0023_3("P", "44051401359"));
            Assert.Equal(61002303, r.XP0023_3("P", "44051401358"));
        }

        [Fact]
        public void Pension_base_rules_take_up_only_the_monthly_documents_of_their_own_package()
        {
            Ustawienia.DANE = Dane;
            // The rules read and write through this connection, and the counts of BLAD and MIEJSCE
            // rows checked in these tests assume it starts without such rows; using disposes it at
            // the end.
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                // Two packages: kedu is the one under test, inny only holds documents that must be
                // ignored.
                Guid kedu = Guid.NewGuid(), inny = Guid.NewGuid(), dra = Guid.NewGuid(), rca = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST'), (@p1, 'INNY')", kedu, inny);
                // Only another package holds a DRA and an RCA with a non-zero base, in X_3 and III_B_5.
                Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p2, 'ZUSDRA'), (@p1, @p2, 'ZUSRCA')", dra, rca, inny);
                // The DRA's period I_2_2 and the RCA's I_1_2 are the same month, so only the
                // package guid keeps these rows away from the package under test.
                Wstaw(conn, "INSERT INTO ZUSDRA (GUIDDOKUMENT, ID_DOKUMENTU, I_2_2, X_1_1, X_3) VALUES (@p0, 1, @p1, '0110', 100)", dra, new DateTime(2024, 3, 1));
                Wstaw(conn, "INSERT INTO ZUSRCA (GUIDDOKUMENT, ID_DOKUMENTU, I_1_2) VALUES (@p0, 2, @p1)", rca, new DateTime(2024, 3, 1));
                // The RCA's base sits in block III row 1, linked to its document by the same
                // GUIDDOKUMENT.
                Wstaw(conn, "INSERT INTO ZUSRCA_III (GUIDDOKUMENT, ID_BLOKU, III_B_1_1, III_B_5) VALUES (@p0, 1, '0110', 100)", rca);

                // A document taken up is checked against MDG_PLUS_MC_OD, which the dictionaries here lack: false.
                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // True here proves the package filter: the only documents with a base belong to
                // inny, and picking them up would have made the rule false.
                Assert.True(r.XF0114_1("K"));
                Assert.True(r.XF0114_2("K"));
            }
        }

        [Fact]
        public void Pension_base_rules_pass_over_a_dra_without_a_pension_base()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid(), dra = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST')", kedu);
                // A DRA with a health base only: the pension base X_2 is empty.
                Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, 'ZUSDRA')", dra, kedu);
                // X_5 is filled while X_2 stays NULL, so this row has no pension base and both
                // rules must skip it.
                Wstaw(conn, "INSERT INTO ZUSDRA (GUIDDOKUMENT, ID_DOKUMENTU, I_2_2, X_1_1, X_5) VALUES (@p0, 1, @p1, '0110', 100)", dra, new DateTime(2024, 3, 1));

                // Taken up, the row would meet MDG_PLUS_MC_OD, which the dictionaries here lack: false.
                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                Assert.True(r.XF0114_1("K"));
                Assert.True(r.XF0114_2("K"));
            }
        }

        [Fact]
        public void Annual_data_rule_passes_over_a_dra_without_a_period()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid(), dra = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST')", kedu);
                Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, 'ZUSDRA')", dra, kedu);
                // Only the title code X_1_1 is given; I_2_2 stays NULL, so the period the annual
                // rule needs is missing.
                Wstaw(conn, "INSERT INTO ZUSDRA (GUIDDOKUMENT, ID_DOKUMENTU, X_1_1) VALUES (@p0, 1, '0110')", dra);

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // True shows that a DRA without a period is passed over rather than failing the
                // rule.
                Assert.True(r.XF0113_2("K"));
            }
        }

        [Fact]
        public void Special_conditions_rule_reports_a_marked_ria_without_block_x_periods()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                // The working schema holds no RIA fields: the rule's own are added.
                Wstaw(conn, "ALTER TABLE ZUSRIA ADD COLUMN X1_1 VARCHAR(1)");
                // Only the key columns are needed, since this test turns on whether a block X row
                // exists for a document at all.
                Wstaw(conn, "CREATE TABLE ZUSRIA_X (GUIDDOKUMENT GUID NOT NULL, ID_BLOKU INT NOT NULL)");
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST')", kedu);
                // Two RIA with X.01 marked: 1 has a block X period, 2 has none.
                for (int id = 1; id <= 2; id++)
                {
                    Guid dok = Guid.NewGuid();
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, 'ZUSRIA')", dok, kedu);
                    // ID_DOKUMENTU takes the loop counter, which is the value MIEJSCE later
                    // reports as ID_OBIEKTU.
                    Wstaw(conn, "INSERT INTO ZUSRIA (GUIDDOKUMENT, ID_DOKUMENTU, X1_1) VALUES (@p0, @p1, '1')", dok, id);
                    // Only document 1 gets a block X row, leaving document 2 as the one case the
                    // rule must report.
                    if (id == 1) Wstaw(conn, "INSERT INTO ZUSRIA_X (GUIDDOKUMENT, ID_BLOKU) VALUES (@p0, 1)", dok);
                }

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // The rule returns true even though it finds an error, so the finding is checked
                // in the tables below.
                Assert.True(r.XH0101_1("K"));
                // Exactly one error row for the two documents.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT COUNT(*) FROM BLAD", conn))
                    Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
                // GROUP_CONCAT joins every ID_OBIEKTU into one string, so "2" means a single
                // location, and it points at the RIA without block X.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT GROUP_CONCAT(ID_OBIEKTU) FROM MIEJSCE", conn))
                    Assert.Equal("2", Convert.ToString(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void Private_employer_rule_reports_job_fields_only_on_a_marked_ria()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Wstaw(conn, "ALTER TABLE ZUSRIA ADD COLUMN X1_1 VARCHAR(1)");
                // Block X gets the job columns the rule reads; only X_8 is filled below.
                Wstaw(conn, "CREATE TABLE ZUSRIA_X (GUIDDOKUMENT GUID NOT NULL, ID_BLOKU INT NOT NULL, X_8 VARCHAR(50), X_9 VARCHAR(50), X_11 VARCHAR(50), X_12 VARCHAR(50), X_13 VARCHAR(50), X_14 VARCHAR(50))");
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST')", kedu);
                // Both RIA name a job in block X; only 1 has X.01 marked.
                for (int id = 1; id <= 2; id++)
                {
                    Guid dok = Guid.NewGuid();
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, 'ZUSRIA')", dok, kedu);
                    // X1_1 is "1" for document 1 and "0" for document 2.
                    Wstaw(conn, "INSERT INTO ZUSRIA (GUIDDOKUMENT, ID_DOKUMENTU, X1_1) VALUES (@p0, @p1, @p2)", dok, id, id == 1 ? "1" : "0");
                    Wstaw(conn, "INSERT INTO ZUSRIA_X (GUIDDOKUMENT, ID_BLOKU, X_8) VALUES (@p0, 1, 'SPAWACZ')", dok);
                }

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                Assert.True(r.XF0103_1("K"));
                // One location, on document 1: the same job field on the unmarked RIA produces
                // nothing.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT GROUP_CONCAT(ID_OBIEKTU) FROM MIEJSCE", conn))
                    Assert.Equal("1", Convert.ToString(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void Duplicate_ria_rule_places_its_error_on_the_ria_of_its_own_package()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                // Both RIA get the same ID_PL_DRAMERO 1 and ID_UB_DRAMERO 7, which makes them
                // duplicates for XF0110_1.
                Wstaw(conn, "ALTER TABLE ZUSRIA ADD COLUMN ID_PL_DRAMERO INTEGER");
                Wstaw(conn, "ALTER TABLE ZUSRIA ADD COLUMN ID_UB_DRAMERO INTEGER");
                Guid kedu = Guid.NewGuid(), inny = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, 'TEST'), (@p1, 'INNY')", kedu, inny);
                // The person's RIA 1 was stored with another package; this package brings RIA 2.
                for (int id = 1; id <= 2; id++)
                {
                    Guid dok = Guid.NewGuid();
                    // Document 1 belongs to inny, document 2 to the package under test.
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, 'ZUSRIA')", dok, id == 1 ? inny : kedu);
                    Wstaw(conn, "INSERT INTO ZUSRIA (GUIDDOKUMENT, ID_DOKUMENTU, ID_PL_DRAMERO, ID_UB_DRAMERO) VALUES (@p0, @p1, 1, 7)", dok, id);
                }

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // Only RIA 2 is in this package, so a duplicate is found only if RIA 1 of the
                // other package is looked at; yet the location must name document 2 alone.
                Assert.True(r.XF0110_1("K"));
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT GROUP_CONCAT(ID_OBIEKTU) FROM MIEJSCE", conn))
                    Assert.Equal("2", Convert.ToString(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void RegulyNET_runs_a_rule_on_an_instance_given_before_the_first_call()
        {
            // RegulyInterfejs is assigned in the initializer, before any Wykonaj; the rule is then
            // found by its name XP0023_3, given the string arguments, and its result comes back as
            // a long.
            var reguly = new SYVAFEN.REGULY_NET.RegulyNET { RegulyInterfejs = Reguly() };
            // Same input as the failing checksum case above, so the same 61002303 is expected.
            Assert.Equal(61002303L, reguly.Wykonaj("XP0023_3", new[] { "P", "44051401358" }, new[] { 1, 2 }));
        }

        [Fact]
        public void Nip_rule_checks_the_checksum()
        {
            IRegulyWeryf r = Reguly();
            // A valid tax identifier gives 0; the same one with its last digit changed gives
            // 61002302.
            Assert.Equal(0, r.XP0023_2("N", "5261040828"));
            Assert.Equal(61002302, r.XP0023_2("N", "5261040827"));
        }

        /// <summary>
        /// Builds a detached ZUSDRA table with only the key, the document id and the two identity
        /// document fields, and runs WeryfikujDokument on its single row with fresh DaneRegwer
        /// data. II_4 is always "1"; only II_5 varies between calls.
        /// </summary>
        static BLEDYWERYFIKACJI.BledyWeryfikacji WeryfikujDra(string seriaNumer)
        {
            Ustawienia.DANE = Dane;
            var t = new DataTable("ZUSDRA");
            t.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            t.Columns.Add("ID_DOKUMENTU", typeof(long));
            t.Columns.Add("II_4", typeof(string));
            t.Columns.Add("II_5", typeof(string));
            // ID_DOKUMENTU 7 is what the error must carry back as IDDokumentu.
            DataRow dok = t.Rows.Add(Guid.NewGuid(), 7L, "1", seriaNumer);
            var w = new WERYFIKUJDOKUMENT.WeryfikujDokument();
            w.DaneRegwer = new REGWER.DaneRegwer();
            return w.Weryfikuj(dok);
        }

        [Fact]
        public void Weryfikuj_reports_wrong_identity_card_on_zusdra_with_its_class()
        {
            var bledy = WeryfikujDra("ABA300001");
            // Assert.Single fails if the row raises any other error as well, so the wrong document
            // number must be the only finding.
            var blad = Assert.Single(bledy.Bledy);
            Assert.Equal(61002302, blad.Kod);
            Assert.Equal(enStatusWeryfikacji.KRYTYCZNY, blad.Klasa);
            Assert.Equal(7L, blad.IDDokumentu);

            // The neighbouring value passes with no errors at all.
            Assert.Empty(WeryfikujDra("ABA300000").Bledy);
        }

        [Fact]
        public void Weryfikuj_runs_occurrences_skipped_by_an_earlier_option_on_the_same_tables()
        {
            Ustawienia.DANE = Dane;
            var t = new DataTable("ZUSDRA");
            t.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            t.Columns.Add("ID_DOKUMENTU", typeof(long));
            t.Columns.Add("II_4", typeof(string));
            t.Columns.Add("II_5", typeof(string));
            DataRow dok = t.Rows.Add(Guid.NewGuid(), 7L, "1", "ABA300001");
            // A block table ZUSDRA_IV with one row, tied to the document by GUIDDOKUMENT.
            var b = new DataTable("ZUSDRA_IV");
            b.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            b.Columns.Add("ID_BLOKU", typeof(int));
            DataRow blok = b.Rows.Add(dok["GUIDDOKUMENT"], 1);
            var w = new WERYFIKUJDOKUMENT.WeryfikujDokument();
            // The same WeryfikujDokument instance serves both calls below, which is the point of
            // the test.
            w.DaneRegwer = new REGWER.DaneRegwer();

            // Restricted to the repeatable block, the document-level identity card rule doesn't
            // run, so there is no error.
            Assert.Empty(w.Weryfikuj(dok, blok, WERYFIKUJDOKUMENT.enWeryfikujOpcje.WeryfikujTylkoBlokWielokrotny).Bledy);
            // With the whole document, the same rule must still run on the same row and tables;
            // the earlier skip must not count it as done.
            Assert.Equal(61002302, Assert.Single(w.Weryfikuj(dok, blok, WERYFIKUJDOKUMENT.enWeryfikujOpcje.WeryfikujCalyDokument).Bledy).Kod);
        }

        [Fact]
        public void Day_difference_rule_compares_benefit_days_with_the_period()
        {
            IRegulyWeryf r = Reguly();
            // 01.01-10.01.2005 is 10 days of benefit code 331 (days counted, "DN").
            Assert.Equal(0, r.XP0044_1("10", "01012005", "10012005", "331", "012005"));
            // Claiming 9 days for the same 10-day range fails with 61004401.
            Assert.Equal(61004401, r.XP0044_1("9", "01012005", "10012005", "331", "012005"));
        }

        [Fact]
        public void Leap_year_of_the_previous_year_decides_the_full_year_day_count()
        {
            IRegulyWeryf r = Reguly();
            // Income over the limit with a full previous year of activity: 2020 has 366 days, 2021 has 365.
            Assert.Equal(-1, r.XM0049_3("2021", "1500000", "1", "366"));
            // 2022: 2021 had 365 days, so 366 is not a full year and the result is 0.
            Assert.Equal(0, r.XM0049_3("2022", "1500000", "1", "366"));
            // For 2022 it is 365 that matches the full previous year, giving -1 again.
            Assert.Equal(-1, r.XM0049_3("2022", "1500000", "1", "365"));
        }

        [Fact]
        public void Title_combination_rule_matches_a_dictionary_row_with_an_open_end()
        {
            IRegulyWeryf r = Reguly();
            // slU_TypFinPodm: 0110 0 0 from 1999 with no end date; 0120 0 0 only in 2021.
            Assert.Equal(0, r.XP0389_1("0110", "0", "0", "052021"));
            // 0120 exists only for 2021, so 05.2022 finds no row and gives 61038901.
            Assert.Equal(61038901, r.XP0389_1("0120", "0", "0", "052022"));
        }

        [Fact]
        public void Country_rule_finds_the_iso_code_in_the_countries_dictionary()
        {
            IRegulyWeryf r = Reguly();
            Assert.Equal(0, r.WD0019_19("PL"));
            // A code found in the dictionary gives 0, while one absent from it gives 60004202.
            Assert.Equal(60004202, r.WD0019_19("QQ"));
        }

        static void Wstaw(DbConnection conn, string sql, params object[] wartosci)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < wartosci.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = wartosci[i];
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void Cross_check_writes_error_for_two_rpa_reports_with_one_identifier()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, @p1)", kedu, "TEST");
                // Two RPA reports number 01 for 03.2024 and one number 02: only the first two clash.
                int id = 0;
                // Ids 1, 2 and 3 go with report numbers 1, 1 and 2, all for the same month.
                foreach (int numer in new[] { 1, 1, 2 })
                {
                    Guid dok = Guid.NewGuid();
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, @p2)", dok, kedu, "ZUSRPA");
                    Wstaw(conn, "INSERT INTO ZUSRPA (GUIDDOKUMENT, ID_DOKUMENTU, I_1_1, I_1_2) VALUES (@p0, @p1, @p2, @p3)", dok, ++id, numer, new DateTime(2024, 3, 1));
                }

                // The cross check runs over the whole package passed to Wykonaj on the same
                // connection, writing into BLAD and MIEJSCE.
                var skrosna = new WERYFIKACJASKROSNA.WeryfikacjaSkrosna { Connection = conn, DaneRegwer = new REGWER.DaneRegwer() };
                skrosna.Wykonaj(kedu);

                var blad = new DataTable();
                using (DbDataAdapter da = new Obiekty().CreateDataAdapter("SELECT KOD, KLASA, ID_DOKUMENTU FROM BLAD", conn))
                    da.Fill(blad);
                // One error for the clashing pair, not one per report; the third report, number 2,
                // stays clean.
                DataRow wiersz = Assert.Single(blad.Rows.Cast<DataRow>());
                Assert.Equal(65002303L, Convert.ToInt64(wiersz["KOD"]));
                Assert.Equal("K", wiersz["KLASA"].ToString());
                // The error row may be tied to either of the two clashing reports, so both ids are
                // allowed.
                Assert.Contains(Convert.ToInt64(wiersz["ID_DOKUMENTU"]), new[] { 1L, 2L });
                // Two locations, one for each report of the pair.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT COUNT(*) FROM MIEJSCE", conn))
                    Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void Benefit_overlap_check_reports_overlapping_blocks_of_two_rsa_reports()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, @p1)", kedu, "TEST");
                // One block in each of two RSA reports 01 for 03.2024, same person and title, 01-10.03 and 05-20.03.
                int id = 0;
                // dzien 1 gives 1 to 10 March (1 × 2 + 8), and dzien 5 gives 5 to 18 March (5 × 2
                // + 8), so the blocks share 5 to 10 March.
                foreach (int dzien in new[] { 1, 5 })
                {
                    Guid dok = Guid.NewGuid();
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, @p2)", dok, kedu, "ZUSRSA");
                    Wstaw(conn, "INSERT INTO ZUSRSA (GUIDDOKUMENT, ID_DOKUMENTU, I_1_1, I_1_2) VALUES (@p0, @p1, @p2, @p3)", dok, ++id, 1, new DateTime(2024, 3, 1));
                    // Both blocks share ID_UB_DRAMERO 7, title 0110 0 0 and code 331, so only
                    // their dates decide the overlap.
                    Wstaw(conn, "INSERT INTO ZUSRSA_III (GUIDDOKUMENT, ID_BLOKU, ID_UB_DRAMERO, III_B_1_1, III_B_1_2, III_B_1_3, III_B_2, III_B_3, III_B_4) VALUES (@p0, 1, 7, '0110', '0', '0', '331', @p1, @p2)",
                        dok, new DateTime(2024, 3, dzien), new DateTime(2024, 3, dzien * 2 + 8));
                }

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // The package guid is passed explicitly as well as given to the constructor.
                Assert.True(r.XF0004_1_FAST(kedu, "K", null, null));

                // ExecuteScalar reads the first row's code; 65000401 is the overlap error expected
                // here.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT KOD FROM BLAD", conn))
                    Assert.Equal(65000401L, Convert.ToInt64(cmd.ExecuteScalar()));
                // A location for each of the two reports whose blocks overlap.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT COUNT(*) FROM MIEJSCE", conn))
                    Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void Contribution_sum_check_writes_the_locations_of_both_reports_of_a_flagged_pair()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, @p1)", kedu, "TEST");
                // Two RCA reports 40 for 03.2022 with title 0430: their bases add up to 4000, over the minimum 3010.
                for (int id = 1; id <= 2; id++)
                {
                    Guid dok = Guid.NewGuid();
                    Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, @p2)", dok, kedu, "ZUSRCA");
                    Wstaw(conn, "INSERT INTO ZUSRCA (GUIDDOKUMENT, ID_DOKUMENTU, I_1_1, I_1_2) VALUES (@p0, @p1, 40, @p2)", dok, id, new DateTime(2022, 3, 1));
                    // Each report has one block III row with base III_B_4 2000 under title 0430,
                    // so the pair sums to 4000.
                    Wstaw(conn, "INSERT INTO ZUSRCA_III (GUIDDOKUMENT, ID_BLOKU, III_B_1_1, III_B_4) VALUES (@p0, 1, '0430', 2000)", dok);
                }

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                // The rule returns true; the check is on the locations it writes.
                Assert.True(r.XU0043_1("K"));

                // The filter builds the short value of enTypDokumentu.RCA into the SQL text, so
                // both locations must be of the RCA type, one per report.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT COUNT(*) FROM MIEJSCE WHERE TYP = '" + (short)enTypDokumentu.RCA + "'", conn))
                    Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void Self_payer_dra_check_finds_a_report_of_the_same_payer_and_period()
        {
            Ustawienia.DANE = Dane;
            using (DbConnection conn = RoboczaBaza.Utworz())
            {
                Guid kedu = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO KEDU (GUIDKEDU, SYMBOL) VALUES (@p0, @p1)", kedu, "TEST");
                Guid dra = Guid.NewGuid(), rca = Guid.NewGuid();
                Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, @p2)", dra, kedu, "ZUSDRA");
                // The DRA has title 0510 and I_2_1 1; the RCA below has I_1_1 1 and the same
                // month, which makes it the matching report.
                Wstaw(conn, "INSERT INTO ZUSDRA (GUIDDOKUMENT, ID_DOKUMENTU, I_2_1, I_2_2, X_1_1) VALUES (@p0, 1, 1, @p1, '0510')", dra, new DateTime(2024, 3, 1));
                Wstaw(conn, "INSERT INTO DOKUMENT (GUIDDOKUMENT, GUIDKEDU, NAZWA) VALUES (@p0, @p1, @p2)", rca, kedu, "ZUSRCA");
                Wstaw(conn, "INSERT INTO ZUSRCA (GUIDDOKUMENT, ID_DOKUMENTU, I_1_1, I_1_2) VALUES (@p0, 2, 1, @p1)", rca, new DateTime(2024, 3, 1));

                var r = new RegulyWeryf(new Obiekty(), kedu) { Connection = conn };
                Assert.True(r.XF0009_1("K"));

                // ExecuteScalar takes the first location; 1 is the DRA's ID_DOKUMENTU, so the
                // error is placed on the DRA, not on the RCA.
                using (DbCommand cmd = new Obiekty().CreateCommand("SELECT ID_OBIEKTU FROM MIEJSCE", conn))
                    Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }
    }
}
