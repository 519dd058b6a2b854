/*
 * Runs cross-document verification rules over the documents that belong to one KEDU, which is
 * identified by a GUID, and records the errors it finds in the database. XF0004_1 loads RSA
 * section III periods into memory. For each period it uses a DataView filter to find overlapping
 * periods of the same insured person, then checks each pair of codes against the slU_SwiadPokryw
 * dictionary. XF0005_1 and XF0006_1 stream document rows through a DbDataReader and leave the
 * per-row check and the error writing to helper methods. XF0008_1 fills the temporary table
 * TMP_TAB with RCA and RZA rows, adds per-person summary rows, and writes BLAD and MIEJSCE rows.
 * XF0006_1 receives its KEDU GUID and commands from the caller, while the other rules use the
 * shared Connection, RegulySkrosneGuidKEDU and RegulySkrosneBazyObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf : IRegulyWeryf
	{
        /// <summary>
        /// Checks whether DRAMERO RSA break or benefit periods of one insured person overlap with
        /// another period whose code pair the dictionary does not allow at the same time.
        /// </summary>
        public bool XF0004_1(string i_sKlasaBledu)
        {
            // The GUID is formatted for this connection so that it can be concatenated directly
            // into the SQL text as a literal.
            string i_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The enum value goes into the SELECT as a constant TYP column, so every row passed to
            // the error writer carries the RSA document type.
            Int32 iTypDokumentu = Convert.ToInt32(enTypDokumentu.RSA);

            // Tworzymy zapytanie na podstawie którego stworzony zostanie widok.
            //-------------------------------------------------------------------
            string sSql = @"SELECT a.I_1_1 AS ID_NR, a.I_1_2 AS ID_OKRES, d.ID_UB_DRAMERO, d.III_B_1_1 AS KOD_TYT_UB, d.III_B_1_2 AS EM_I_RENT, d.III_B_1_3 AS KOD_NIEPEL,"
                + "d.III_B_2 AS KOD_SWIAD, d.III_B_3 AS OD, d.III_B_4 AS DO,"
                + "d.ID_BLOKU, a.ID_DOKUMENTU," + iTypDokumentu + " AS TYP, 0 AS ZAPIS, 0 AS BLAD,d.III_A_3, d.III_A_4 "
                + "FROM ZUSRSA_III d, ZUSRSA a, DOKUMENT b,KEDU c "
                + "WHERE d.GUIDDOKUMENT = a.GUIDDOKUMENT AND a.GUIDDOKUMENT = b.GUIDDOKUMENT AND b.GUIDKEDU = c.GUIDKEDU AND "
                + "c.GUIDKEDU = " + i_sGuidKedu + " "
                + "AND KOD_SWIAD IS NOT NULL AND "
                + "(OD IS NOT NULL OR DO IS NOT NULL)";

            // The query result is held entirely in memory, and the DataView below is used as the
            // search engine for each row.
            using (DataTable tabela = new DataTable())
            {
                // The view is created over the still-empty table but shows the table's rows once
                // it is filled.
                System.Data.DataView widok = new DataView(tabela);

                using (DbDataAdapter DA = RegulySkrosneBazyObj.CreateDataAdapter(sSql, Connection))
                {
                    DA.Fill(tabela);
                }

                // The outer loop walks the table rows while the view's filter is rebuilt for each
                // one. ZAPIS and BLAD live in the same table, so flags set through the view are
                // also visible on rw.
                foreach (DataRow rw in tabela.Rows)
                {
                    {
                        // The column positions follow the SELECT order: 0 ID_NR, 1 ID_OKRES, 2
                        // ID_UB_DRAMERO, 3–5 the three title codes, 6 KOD_SWIAD, 7 OD, 8 DO, 9
                        // ID_BLOKU, 10 ID_DOKUMENTU.
                        string sID_NR = rw.ItemArray.GetValue(0).ToString();
                        // The period is converted by f_dEmptyToNullDateTime, and its string form
                        // is later compared as a quoted literal in the filter.
                        DateTime? dtmRok = f_dEmptyToNullDateTime(rw.ItemArray.GetValue(1));
                        string sID_UB_DRAMERO = rw.ItemArray.GetValue(2).ToString();
                        string sIII_B_1_1 = rw.ItemArray.GetValue(3).ToString();
                        string sIII_B_1_2 = rw.ItemArray.GetValue(4).ToString();
                        string sIII_B_1_3 = rw.ItemArray.GetValue(5).ToString();
                        string sKOD_SWIAD = rw.ItemArray.GetValue(6).ToString();

                        // Either date may be null, but the query's WHERE clause guarantees that at
                        // least one of them is present.
                        DateTime? dtOD_Bad = f_dEmptyToNullDateTime(rw.ItemArray.GetValue(7));
                        DateTime? dtDO_Bad = f_dEmptyToNullDateTime(rw.ItemArray.GetValue(8));

                        string sBlok = rw.ItemArray.GetValue(9).ToString();
                        string sDok = rw.ItemArray.GetValue(10).ToString();

                        // Szukamy w naszym widoku innych rekordów tego samego ubezpieczonego,
                        // których okresy pokrywają się z okresem bieżącego rekordu.
						string dok_id = "";
						// With no ID_UB_DRAMERO, the insured person is matched by III_A_3 and III_A_4
						// instead, so rows with and without the id are never paired with each
						// other.
						if (!string.IsNullOrEmpty(sID_UB_DRAMERO)) {
							// The id is written as a number, so Convert.ToInt64 throws if the
							// stored value is not numeric.
							dok_id = " AND ID_UB_DRAMERO = " + Convert.ToInt64(sID_UB_DRAMERO);
						} else {
							// Single quotes are doubled so that the values form valid string
							// literals in the DataView filter expression.
							dok_id = " AND ID_UB_DRAMERO IS NULL AND III_A_3 ='" + rw["III_A_3"].ToString().Replace("'", "''") + "' AND III_A_4 ='" + rw["III_A_4"].ToString().Replace("'", "''") + "'";
						}
						// Candidates must have the same payer, period, person and three title
						// codes. The row itself is excluded because a row counts as different when
						// either its document or its block differs. For example, document 7 block
						// 3 still matches document 7 block 5.
						string wszyscy = "ID_NR = " + sID_NR + " AND ID_OKRES = '" + dtmRok + "'" + dok_id + " AND KOD_TYT_UB = '" + sIII_B_1_1.Replace("'", "''") + "' AND EM_I_RENT = '" + sIII_B_1_2.Replace("'", "''") + "' AND KOD_NIEPEL = '" + sIII_B_1_3.Replace("'", "''") + "' AND (ID_DOKUMENTU <> " + sDok + " OR ID_BLOKU <> " + sBlok + ")";

                        // A candidate counts as containing a date X when its OD is at or before X
                        // (or null) and its DO is at or after X (or null). For a current period of
                        // days 10–20, a candidate covering days 1–15 contains day 10 and is
                        // matched. A candidate covering days 12–15 is found later, when the outer
                        // loop reaches that row and its start falls inside days 10–20.
                        if (dtOD_Bad != null)
                        {
                            wszyscy += " AND (((OD <= '" + dtOD_Bad + ("' OR OD IS NULL) AND (DO >= '" + dtOD_Bad + "' OR DO IS NULL))");
                        }
                        if (dtDO_Bad != null)
                        {
                            // When an end date exists, the second branch tests the end date the
                            // same way and also closes the parenthesis opened in the start-date
                            // branch, or opens it itself when there is no start date.
                            wszyscy += (dtOD_Bad != null ? " OR " : " AND (") + "((OD <= '" + dtDO_Bad + ("' OR OD IS NULL) AND (DO >= '" + dtDO_Bad + "' OR DO IS NULL)))");
                        }
                        else
                        {
                            // With a start date but no end date, this closes the parenthesis
                            // opened in the start-date branch, so the filter stays balanced.
                            wszyscy += ")";
                        }
                        widok.RowFilter = wszyscy;

                        // Sprawdzamy parę kodów świadczeń Kod_swiad_1 i Kod_Swiad_2 w tabeli pomocniczej.
                        // Jezeli wynikiem sprawdzenia jest falsz tj. brak wiersza w tabeli pomocniczej,
                        // oznaczamy rekord jako błędny.

                        if (widok.Count > 0)
                        {
                            // The two codes are ordered so that s1 is the smaller one by string
                            // comparison. The dictionary lookup therefore does not depend on which
                            // row came first: codes "B" and "A" always become s1 "A" and s2 "B".
                            foreach (DataRowView wW in widok)
                            {
                                string s1 = sKOD_SWIAD;
                                string s2 = wW["KOD_SWIAD"].ToString();

                                if (sKOD_SWIAD.CompareTo(wW["KOD_SWIAD"]) > 0)
                                {
                                    s1 = wW["KOD_SWIAD"].ToString();
                                    s2 = sKOD_SWIAD;
                                }

                                // The date used for the dictionary validity check comes from
                                // f_bDates_dMaxDate, applied to the current row's start and the
                                // candidate's start.
                                DateTime? dtMaxDat = f_bDates_dMaxDate(dtOD_Bad, f_dEmptyToNullDateTime(wW["OD"]));

                                List<cWarunek> lWarunki = new List<cWarunek>();
                                lWarunki.Add(new cWarunek("KODSWIAD_1", eOperator.rowny, s1));
                                lWarunki.Add(new cWarunek("KODSWIAD_2", eOperator.rowny, s2));

                                // When no date results, only the code pair is looked up and no
                                // date-range conditions are added.
                                if (dtMaxDat != null)
                                {
                                    // This keeps the first ten characters of the date's string
                                    // form. Remove(10) throws if that string is shorter than ten
                                    // characters.
                                    string s = dtMaxDat.ToString().Remove(10);

                                    lWarunki.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, s));
                                    // The dictionary row must start on or before that date and end
                                    // no earlier than the value DateLastDayInMonth returns for it.
                                    lWarunki.Add(new cWarunek("DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(s)));
                                }

                                // A pair is allowed only when a matching dictionary row exists.
                                // Otherwise the candidate row is flagged with BLAD = 1, and the
                                // flag stays until the reset at the end of this pass.
                                bool bPass = SlownikiXml.CzyIstniejeWierszW("slU_SwiadPokryw", lWarunki);
                                if (!bPass)
                                {
                                    wW["BLAD"] = 1;
                                }
                            }

                            // Because BLAD is reset after every pass, this filter over the whole
                            // table selects only rows flagged in this pass that were not reported
                            // before. ToTable keeps distinct document, type and block triples.
                            widok.RowFilter = "BLAD = 1 AND ZAPIS = 0";
                            DataTable tnowaodf = widok.ToTable(true, "ID_DOKUMENTU", "TYP", "ID_BLOKU");

                            using (tnowaodf)
                            {
                                if (tnowaodf.Rows.Count > 0)
                                {
                                    //tabela glówna
                                    if (rw["ZAPIS"].ToString() == "0")
                                    {
                                        rw["ZAPIS"] = 1;
                                        tnowaodf.ImportRow(rw);
                                    }

                                    // One call records code 65000401 for every row collected in
                                    // this pass, including the current row when it had not yet
                                    // been reported.
                                    f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65000401", "Podane Kody świadczenia / przerwy nie mogą dla danego ubezpieczonego wystąpić w tym samym czasie tj. podane dla tych Kodów świadczenia / przerwy okresy od – do nie powinny pokrywać się nawet w zakresie jednego dnia.", tnowaodf);
                                }
                            }

                            // Reported rows get ZAPIS = 1, so later passes do not report them
                            // again.
                            foreach (DataRowView wW in widok)
                            {
                                wW["ZAPIS"] = 1;
                            }

                            // The filter is cleared so that the following loop resets BLAD on
                            // every row before the next outer iteration builds its own filter.
                            widok.RowFilter = "";

                            foreach (DataRowView wW in widok)
                            {
                                wW["BLAD"] = 0;
                            }
                        }
                    }
                }

                // The view is disposed here, and the table is disposed by the enclosing using
                // block.
                widok.Dispose();
            }
            
            // The result is always true; findings are reported only through the error rows that
            // were written.
            return true;
        }


        /// <summary>
        /// Reads the ZFA and ZPA documents of the current KEDU whose date field is filled. Each
        /// date is passed to f_bSprZAA_XF0005_1, and when that returns true, f_bZapiszBlad_XF0005_1
        /// is called with the document id, error class, document type and date.
        /// </summary>
        public bool XF0005_1(string i_sKlasaBledu)
        {
            enTypDokumentu iTyp;
            string sTypDok;

            // ustawienia guidow KEDU
            string i_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            using (DbCommand command = Connection.CreateCommand())
            {
                int ID_DOKUMENTU;
                DateTime dX_1;

                // Both parts of the UNION return the same three columns: the document id, the date
                // (X_1 for ZFA, VIII_1 for ZPA) and a literal naming the source table. UNION also
                // drops duplicate rows.
                command.CommandText = "SELECT a.ID_DOKUMENTU, a.X_1, 'ZFA' " +
                                         "FROM ZUSZFA a,DOKUMENT b,KEDU c " +
                                         "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                         "AND a.I_1 > 0 AND a.X_1 IS NOT NULL " +
                                     "UNION "
                                     + "SELECT a.ID_DOKUMENTU, a.VIII_1, 'ZPA' " +
                                         "FROM ZUSZPA a,DOKUMENT b,KEDU c " +
                                         "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                         "AND a.I_1 > 0 AND a.VIII_1 IS NOT NULL";


                // The reader is closed explicitly after the loop, and the command is disposed by
                // the using block.
                DbDataReader dr = command.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // GetInt32 and GetDateTime need non-null values of those types. The WHERE
                        // clause already excludes null dates.
                        ID_DOKUMENTU = dr.GetInt32(0);
                        dX_1 = dr.GetDateTime(1);
                        sTypDok = dr.GetString(2);

                        if (f_bSprZAA_XF0005_1(dX_1))
                        {
                            // The type defaults to ZFA and switches only when the source literal
                            // is "ZPA".
                            iTyp = enTypDokumentu.ZFA;
                            if (sTypDok.Equals("ZPA"))
                            {
                                iTyp = enTypDokumentu.ZPA;
                            }

                            f_bZapiszBlad_XF0005_1(ID_DOKUMENTU, i_sKlasaBledu, iTyp, dX_1);
                        }
                    }

                }
                dr.Close();
            }
            // The result is always true; detected problems are visible only through the helper's
            // error records.
            return true;

        }


        /// <summary>
        /// Checks the RCA, RZA, RSA and RPA documents of the given KEDU. command_1 carries the
        /// reader, and command_2 is passed to the helpers while that reader is still open. An error
        /// is written when f_bSprDRA_XF0006_1 returns false for the document's payer id and date.
        /// </summary>
        public bool XF0006_1(Guid i_guidKEDU, string i_sKlasaBledu, DbCommand command_1, DbCommand command_2)
        {
            enTypDokumentu iTyp;
            string sTypDok;

            // ustawienia guidow KEDU
            string i_sGuidKedu = GuidFormat.ToString(i_guidKEDU, command_1.Connection);

            // The four SELECTs share one shape: document id, I_1_1 read later as the payer id, the
            // I_1_2 date and a literal naming the source table.
            command_1.CommandText = "SELECT a.ID_DOKUMENTU, a.I_1_1, a.I_1_2, 'RCA' " +
                                     "FROM ZUSRCA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                     "AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL " +
                                 "UNION "
                                 + "SELECT a.ID_DOKUMENTU, a.I_1_1, a.I_1_2, 'RZA' " +
                                     "FROM ZUSRZA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                     "AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL " +
                                 "UNION "
                                 + "SELECT a.ID_DOKUMENTU, a.I_1_1, a.I_1_2, 'RSA' " +
                                     "FROM ZUSRSA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                     "AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL " +
                                    "UNION "
                                 + "SELECT a.ID_DOKUMENTU, a.I_1_1, a.I_1_2, 'RPA' " +
                                     "FROM ZUSRPA a,DOKUMENT b,KEDU c " +
                                     "WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + i_sGuidKedu + " " +
                                     "AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL";


            int ID_DOKUMENTU;
            int ID_PLATNIK;
            DateTime dI_1_2;


            DbDataReader dr = command_1.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    ID_DOKUMENTU = dr.GetInt32(0);
                    // I_1_1 is read as an integer and passed as the payer id to the check.
                    ID_PLATNIK = dr.GetInt32(1);
                    dI_1_2 = dr.GetDateTime(2);
                    sTypDok = dr.GetString(3);

                    // Here the check's false result triggers the error, the opposite sense from
                    // the XF0005_1 helper.
                    if (!f_bSprDRA_XF0006_1(i_guidKEDU, ID_PLATNIK, dI_1_2, command_2))
                    {

                        // The table literal chooses the document type. Any value other than RCA,
                        // RZA or RPA, which in practice is the "RSA" literal, maps to RSA.
                        switch (sTypDok)
                        {

                            case ("RCA"):
                                iTyp = enTypDokumentu.RCA;
                                break;

                            case ("RZA"):
                                iTyp = enTypDokumentu.RZA;
                                break;

                            case ("RPA"):
                                iTyp = enTypDokumentu.RPA;
                                break;

                            default:
                                iTyp = enTypDokumentu.RSA;
                                break;

                        }

                        f_bZapiszBlad_XF0006_1(ID_DOKUMENTU, i_guidKEDU, i_sKlasaBledu, iTyp, command_2);
                    }
                }
            }

            // Only the reader is closed here; both commands belong to the caller and stay open.
            dr.Close();
            return true;

        }

        /// <summary>
        /// Groups the section III rows of RCA and RZA documents by person and by report fields.
        /// Where one person appears in more rows than the largest summed amount justifies, it
        /// records error 65000801 with one MIEJSCE row for each detail row.
        /// </summary>
        public bool XF0008_1(string i_sKlasaBledu)
        {
            // The enum names build the table names, for example RCA gives ZUSRCA_III and ZUSRCA.
            enTypDokumentu TYP_DOK_1 = enTypDokumentu.RCA;
            enTypDokumentu TYP_DOK_2 = enTypDokumentu.RZA;

            // The numeric values are stored in TYP_1 and later written to MIEJSCE.TYP.
            int I_TYP_DOK_1 = Convert.ToInt32(TYP_DOK_1);
            int I_TYP_DOK_2 = Convert.ToInt32(TYP_DOK_2);

            string S_TYP_DOK_1 = TYP_DOK_1.ToString();
            string S_TYP_DOK_2 = TYP_DOK_2.ToString();

            string guidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The temporary table holds both detail rows and summary rows. Detail rows have LICZBA
            // null and ID_PROGRAM -1, while summaries have LICZBA set, NUMER 65000801 and
            // ID_PROGRAM -1 or -2.
            string sql = @"               CREATE TEMP TABLE IF NOT EXISTS TMP_TAB(               ID integer PRIMARY KEY AUTOINCREMENT NOT NULL,               ID_PLATNIK INTEGER,               ID_1 INTEGER,               BLOK_1 INTEGER,               TYP_1 INTEGER,               ID_2 INTEGER,               BLOK_2 INTEGER,               TYP_2 INTEGER,               ID_UBEZPIECZONY INTEGER,               IDRAPS VARCHAR(2),               IDOKRROL VARCHAR(6),               KODTYTUB VARCHAR(6),               PRDOEM CHAR(1),               STNIEP CHAR(1),               PODWYMER NUMERIC(18,2),               PODWYMCH NUMERIC(18,2),               PODWYMWY NUMERIC(18,2),               PODWYMZDR NUMERIC(18,2),               LICZBA INTEGER,               NUMER INTEGER,               NAZWISKO VARCHAR(31),               IMIE VARCHAR(22),               PLATNIK_PRZEKAZ VARCHAR(55),               TYPID CHAR(1),               IDENTYFIK VARCHAR(11),               DATA1 DATETIME,               DATA2 DATETIME,                     ID_PROGRAM INTEGER)   ";



            DbCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // tabela pomocnicza możę miec dane sprzed analizy testu XF0008, wyczyscic.
            sql = "delete from TMP_TAB";
            // Emptying the table first ensures that the summaries count only rows inserted in this
            // run.
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // wstawienie wszystkich ubezpieczonych do tabeli tymczasowej w ramach testu weryfikacyjnej.
            sql = " insert into TMP_TAB(ID_1, BLOK_1, ID_UBEZPIECZONY, IDRAPS, IDOKRROL, KODTYTUB,          	PRDOEM, STNIEP, PODWYMER, PODWYMCH,PODWYMWY, PODWYMZDR, TYP_1, ID_PROGRAM,NAZWISKO,IMIE,TYPID,IDENTYFIK)          select          	A.id_dokumentu, AU.id_bloku, AU.ID_UB_DRAMERO, A.I_1_1, A.I_1_2,          	AU.III_B_1_1, AU.III_B_1_2, AU.III_B_1_3, coalesce(AU.III_B_4,0),          	coalesce(AU.III_B_5,0),coalesce(AU.III_B_6,0),coalesce(AU.III_C_1,0), " +
                    I_TYP_DOK_1 + " , -1 , AU.III_A_1  ,  AU.III_A_2 ,AU.III_A_3,AU.III_A_4 " +
                    "        from   ZUS" + S_TYP_DOK_1 + "_III AU, ZUS" + S_TYP_DOK_1 + " A, DOKUMENT B, KEDU C " +
                    @"WHERE AU.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    @"AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + guidKEDU + @" ";

            // Each RCA row becomes a detail row holding its document id, block, person id and four
            // amounts, with missing amounts stored as 0.
            command.CommandText = sql;
            command.ExecuteNonQuery();

            sql = " insert into TMP_TAB(ID_1, BLOK_1, ID_UBEZPIECZONY, IDRAPS, IDOKRROL, KODTYTUB,          	PRDOEM, STNIEP, PODWYMER, PODWYMCH,PODWYMWY, PODWYMZDR, TYP_1, ID_PROGRAM,NAZWISKO,IMIE,TYPID,IDENTYFIK)          select          	A.id_dokumentu, AU.id_bloku, AU.ID_UB_DRAMERO, A.I_1_1, A.I_1_2,          	AU.III_B_1_1, AU.III_B_1_2, AU.III_B_1_3, 0,          	0,0 ,coalesce(AU.III_B_2,0), " +
                    I_TYP_DOK_2 + " , -1 , AU.III_A_1  ,  AU.III_A_2 ,AU.III_A_3,AU.III_A_4 " +
                    "        from   ZUS" + S_TYP_DOK_2 + "_III AU, ZUS" + S_TYP_DOK_2 + " A, DOKUMENT B, KEDU C " +
                    @"WHERE AU.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    @"AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + guidKEDU + @" ";

            // Each RZA row fills only the fourth amount, taken from III_B_2, and stores 0 in the
            // other three.
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // wyliczmy ile razy kazdy ubezpieczony wystąpił w obu poprzednich wstawianiach
            // numer 65000801 oznacza wiersz zbiorczy.
            sql = "  insert into TMP_TAB (liczba, PODWYMER, PODWYMCH,PODWYMWY, PODWYMZDR, IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP, NUMER, ID_PROGRAM,NAZWISKO,IMIE,TYPID,IDENTYFIK)          select count(ID_1), sum (PODWYMER), sum(PODWYMCH),sum(PODWYMWY), sum (PODWYMZDR),          	IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP, 65000801 ,-1,NAZWISKO,IMIE,TYPID,IDENTYFIK " +
                @" from TMP_TAB " +
                @" where NUMER is null AND id_PROGRAM = -1 AND (ID_UBEZPIECZONY IS NULL OR ID_UBEZPIECZONY =0)" +
                @" group by IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP,NAZWISKO,IMIE,TYPID,IDENTYFIK";

            // For example, a person without an id who appears in one RCA row and one RZA row with
            // the same report fields gets a summary with LICZBA 2 and the four amounts summed.
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // Persons with an ID_UB_DRAMERO are grouped by that id; ID_PROGRAM -2 tells these
            // summaries apart, and NUMER being null limits the grouping to detail rows only.
            sql = "  insert into TMP_TAB (liczba, PODWYMER, PODWYMCH,PODWYMWY, PODWYMZDR, IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP, NUMER, ID_PROGRAM,ID_UBEZPIECZONY)          select count(ID_1), sum (PODWYMER), sum(PODWYMCH),sum(PODWYMWY), sum (PODWYMZDR),          	IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP, 65000801 ,-2,ID_UBEZPIECZONY " +
                @" from TMP_TAB " +
                @" where NUMER is null AND id_PROGRAM = -1 AND ID_UBEZPIECZONY > 0 " +
                @" group by IDRAPS, IDOKRROL, KODTYTUB, PRDOEM, STNIEP,ID_UBEZPIECZONY";
            command.CommandText = sql;
            command.ExecuteNonQuery();


            // These indexes cover the person-id and identifier columns that the per-person detail
            // lookups filter on.
            sql = "CREATE INDEX IF NOT EXISTS IX1_TMP_TAB_ID_UBEZPIECZONY " +
                "ON TMP_TAB ( ID_UBEZPIECZONY ASC );";
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // The identifier index serves the name-based lookup used for summaries that have no
            // person id.
            sql = "CREATE INDEX IF NOT EXISTS IX2_TMP_TAB_IDENTYFIK " +
                "ON TMP_TAB ( IDENTYFIK ASC );";
            command.CommandText = sql;
            command.ExecuteNonQuery();

            // Only summary rows have LICZBA, so this selects every person who appears in more than
            // one detail row.
            DataTable dt = new DataTable();
            string aa = "Select *  from TMP_TAB where liczba > 1 ";

            using (DbDataAdapter DA1 = RegulySkrosneBazyObj.CreateDataAdapter(aa, Connection))
            {
                DA1.Fill(dt);
            }


            //  ubezpiecyonych wystepuje conajmniej wiecej niz w jednym platniku dla danej KWotoboru
            //  Ustawienie Guidu bledu dla wszystkich dokumentów, ktore otrzymały blad XF0008
            //  wypelnia sie tabele Miejsce GuidMiejsce, RaportGuid, IDObiektu, Typ, ID_BLOKU
            //  dla kadego ubezpieczonego, ktory posiada wiecej niz 1 dane,  maly rekord na potrzeby uwzglednienia potem w raportach.
            foreach (DataRow dr in dt.Rows)
            {

                // policzmy sume kwoty z poszczegolnych  p. rozliczeniowych danego ubezpieczonego,
                double kwota_rca = double.Parse(dr["PODWYMER"].ToString()) * 100;
                // Multiplying by 100 turns each summed amount into the smallest currency unit.
                double kwota_rza = double.Parse(dr["PODWYMCH"].ToString()) * 100;
                double kwota_rsa_am = double.Parse(dr["PODWYMWY"].ToString()) * 100;
                double kwota_rsa_zdr = double.Parse(dr["PODWYMZDR"].ToString()) * 100;

                // The largest of the four sums decides how many 99999999-unit fields the person's
                // data needs.
                double max_suma = Math.Max(kwota_rca, Math.Max(kwota_rza, Math.Max(kwota_rsa_zdr, kwota_rsa_am))); // wartosc naj.
                double ile_suma = (max_suma) / 99999999;    // maks. kwota w polu w groszach.

                Math.Ceiling(ile_suma);

                // A summary is reported when its row count exceeds the number of fields the
                // largest sum needs. For example, a largest sum of 150000000 gives 1.5, which
                // rounds up to 2, so LICZBA 3 is reported and LICZBA 2 is not. A largest sum of
                // 5000 gives a fraction below 1, so any LICZBA above 1 is reported.
                if ((((int)ile_suma == 0) && double.Parse(dr["liczba"].ToString()) > 1) || (Math.Ceiling(ile_suma)
                    < double.Parse(dr["liczba"].ToString())))
                {
                    // Ustawienie Guidu bledu dla wszystkich dokumentów, ktore otrzymały blad XF0008
                    // wypelnia sie tabele Miejsce GuidMiejsce, ID_OBIEKTU, Typ, ID_BLOKU
                    string sOpisBledu = "";
                    // One BLAD row with an empty description is written for each reported summary,
                    // and its GUID links all the MIEJSCE rows below.
                    Guid guidbledu = Guid.NewGuid();
                    // The error class has its quotes doubled, and a null class is written as an
                    // empty string.
                    command.CommandText = "INSERT INTO BLAD (GUIDBLAD,GUIDKEDU,KOD,KLASA,OPIS) VALUES(" + GuidFormat.ToString(guidbledu, command.Connection) + "," +
                        guidKEDU + ",'65000801','" + (i_sKlasaBledu ?? "").Replace("'", "''") + "','" + sOpisBledu + "')";
                    command.ExecuteNonQuery();


                    DataTable dd = new DataTable();
                    // LICZBA being null restricts the match to detail rows that share the
                    // summary's report fields and the person's name and identifier.
                    string sql_nazwisko = @"select * from TMP_TAB where liczba is null  " +
                        @" AND IDOKRROL = '" + Convert.ToString(dr["IDOKRROL"]).Replace("'", "''") + "'" +
                        " AND KODTYTUB = '" + Convert.ToString(dr["KODTYTUB"]).Replace("'", "''") + "'" +
                        " AND PRDOEM = '" + Convert.ToString(dr["PRDOEM"]).Replace("'", "''") + "'" +
                        " AND STNIEP = '" + Convert.ToString(dr["STNIEP"]).Replace("'", "''") + "'" +
                        " AND NAZWISKO = '" + Convert.ToString(dr["NAZWISKO"]).Replace("'", "''") + "'" +
                        " AND IMIE = '" + Convert.ToString(dr["IMIE"]).Replace("'", "''") + "'" +
                        " AND TYPID = '" + Convert.ToString(dr["TYPID"]).Replace("'", "''") + "'" +
                        " AND IDENTYFIK = '" + Convert.ToString(dr["IDENTYFIK"]).Replace("'", "''") + "'";

                    // This variant matches detail rows by the person id instead of by name.
                    string sql_ubez = @"select * from TMP_TAB where liczba is null  " +
                        @" AND IDOKRROL = '" + Convert.ToString(dr["IDOKRROL"]).Replace("'", "''") + "'" +
                        " AND KODTYTUB = '" + Convert.ToString(dr["KODTYTUB"]).Replace("'", "''") + "'" +
                        " AND PRDOEM = '" + Convert.ToString(dr["PRDOEM"]).Replace("'", "''") + "'" +
                        " AND STNIEP = '" + Convert.ToString(dr["STNIEP"]).Replace("'", "''") + "'" +
                        " AND ID_UBEZPIECZONY  = '" + Convert.ToString(dr["ID_UBEZPIECZONY"]).Replace("'", "''") + "'";

                    string sql_wybor = "";
                    // A summary built without ID_UB_DRAMERO carries an empty id, so the detail rows
                    // are found by name and identifier instead.
                    if (dr["ID_UBEZPIECZONY"].ToString() == "")
                        sql_wybor = sql_nazwisko;
                    else
                        sql_wybor = sql_ubez;

                    DataTable tmp_ubez = new DataTable();
                    using (DbDataAdapter DA1 = RegulySkrosneBazyObj.CreateDataAdapter(sql_wybor, Connection))
                    {
                        DA1.Fill(tmp_ubez);
                        // When no detail row matches, the loop moves on to the next summary, and
                        // the BLAD row already inserted stays without MIEJSCE rows.
                        if (tmp_ubez.Rows.Count == 0)
                            continue;
                    }

                    // Each matching detail row gets its own MIEJSCE row with a fresh GUID,
                    // pointing to its document id, document type and block.
                    foreach (DataRow druby in tmp_ubez.Rows)
                    {

                        string guidbledu_str = GuidFormat.ToString(guidbledu, command.Connection);
                        // Losujemy identyfikator

                        string guidMiejsca_str = GuidFormat.ToString(Guid.NewGuid(), command.Connection);
                        string typ = druby["TYP_1"].ToString();
                        string id = druby["ID_1"].ToString();
                        string blok = druby["BLOK_1"].ToString();

                        command.CommandText = "INSERT INTO MIEJSCE (GUIDMIEJSCE, GUIDBLAD, ID_OBIEKTU, TYP, ID_BLOKU) VALUES(" +
                            guidMiejsca_str + "," + guidbledu_str + "," + id + "," + typ + "," + blok + ")";
                        command.ExecuteNonQuery();
                    }

                }

            }
            // The summary rows in memory are no longer needed once all errors are written.
            dt.Clear();

            // wyczyszczenie tabeli tymczasowej na koniec weryfikacji testu XF0008.
            sql = "delete from TMP_TAB";
            command.CommandText = sql;
            // The temporary table is emptied again, so later work on this connection does not see
            // these rows.
            command.ExecuteNonQuery();
            // The result is always true; the findings exist only as the BLAD and MIEJSCE rows.
            return true;

        }

	}
}
