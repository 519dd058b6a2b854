/*
 * Cross-document verification rules of RegulyWeryf, each run against the documents of one package:
 * the KEDU row whose GUID is RegulySkrosneGuidKEDU, formatted for SQL by GuidFormat.ToString.
 * Every rule builds its SQL text by concatenation on the shared Connection, doubling single quotes
 * in the values it copies in. Offending document IDs and type codes are gathered into DataTables
 * and passed to f_Tab_bZapiszBlad with the rule class, an error code and a message; the rule then
 * returns false, and true when nothing is flagged. Most rules run a count query for each row while
 * an outer reader is still open.
 */
using System;
using System.Data.Common;
using System.Data;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.SHEMATYWYLICZ;


namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Jeżeli dla ubezpieczonego w danym raporcie (identyfikator 40-49) występuje kod tytułu ubezpieczenia 0431,
        /// to w komplecie musi wystąpić również raport z kodem tytułu 0430
        /// </summary>
        /// <param name="i_sKlasaBledu">klasa reguły</param>
        /// <returns> false - reguła nie spełniona<br/> 
        /// true - reguła spełniona</returns>
        public bool XF0055_1(string i_sKlasaBledu)
        {
            // These are the two report types compared. The RCA half of each query below reads
            // ZUSRCA and ZUSRCA_III, and the RZA half reads ZUSRZA and ZUSRZA_III, with the table
            // names built from the enum names.
            enTypDokumentu dokRCA = enTypDokumentu.RCA;
            enTypDokumentu dokZIPA = enTypDokumentu.RZA;
            // ZIPA_KOD receives the numeric code of RCA and RCA_KOD that of RZA. The block query
            // below tags RCA rows with ZIPA_KOD and RZA rows with RCA_KOD, so each row's TYP_DOK
            // matches the table it came from.
            int ZIPA_KOD = Convert.ToInt32(dokRCA);
            int RCA_KOD = Convert.ToInt32(dokZIPA);

            string nazwaRCA = dokRCA.ToString();
            string nazwaZIPA = dokZIPA.ToString();

            bool ret = true;
            // The formatted package GUID is pasted directly into every WHERE clause of this rule,
            // so only documents of this package are considered.
            string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The first pass lists distinct combinations of the four identity columns
            // III_A_1..III_A_4 with report number and period, across both report types. UNION
            // removes duplicates, so a person who appears in several reports with the same number
            // and period yields one row. Reports without a period are left out.
            string insert = "SELECT D.III_A_1 AS NAZWISKO, D.III_A_2 AS IMIE, D.III_A_3 AS TYP_ID, D.III_A_4 AS IDENT, A.I_1_1 AS ID_NR, A.I_1_2 AS ID_OKR "+
                " FROM ZUS" + nazwaRCA + "_III D, ZUS" + nazwaRCA + " A, DOKUMENT B, KEDU C WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT "+ 
                "AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU "+
                "AND C.GUIDKEDU = " + w_guidKedu + " "+
                "AND A.I_1_1 BETWEEN 40 AND 49 "+
                "AND A.I_1_2 IS NOT NULL "+
                "UNION "+
                "SELECT D.III_A_1, D.III_A_2, D.III_A_3, D.III_A_4, A.I_1_1, A.I_1_2 FROM ZUS"+ nazwaZIPA + "_III D, ZUS" + nazwaZIPA + " A, DOKUMENT B, KEDU C WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT "+
                "AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU "+
                "AND C.GUIDKEDU = " + w_guidKedu + " "+
                "AND A.I_1_1 BETWEEN 40 AND 49 "+
                "AND A.I_1_2 IS NOT NULL";
                 

            // Order matters: the name at position j (1 to 4) is matched against column III_A_j in
            // the per-person filter built below.
            string[] kolumny_identyfikacyjne = { "NAZWISKO", "IMIE", "TYP_ID", "IDENT" };

            // The same adapter is reused. Its SelectCommand text is replaced for each person
            // inside the loop, so skrosne has to be filled with the first query before the loop
            // starts.
            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(insert, Connection))
            using (DataTable skrosne = new DataTable())
            using (DataTable raport = new DataTable())
            {                
                // The view stays bound to raport, so every refill of raport and every change of
                // RowFilter makes Count reflect the current person's rows.
                DataView viewRaport = new DataView(raport);
                da.Fill(skrosne);
                // A package with no qualifying RCA or RZA report passes immediately, without
                // running any per-person query.
                if (skrosne.Rows.Count == 0)
                    return true;
                string where="";
                // Each identity, number and period combination is checked on its own, and the
                // where clause is rebuilt from scratch for every row. ID_NR is inserted unquoted
                // as a number; the period is quoted, with its apostrophes doubled.
                foreach (DataRow row in skrosne.Rows)
                {
                    where = " AND A.I_1_1 = "+ row["ID_NR"].ToString() + " AND A.I_1_2 ='" + row["ID_OKR"].ToString().Replace("'", "''") +"'";
                    
                    // j follows the III_A column index that belongs to each identity value.
                    int j = 1;
                    foreach(var kol in kolumny_identyfikacyjne)
                    {
                        // An empty identity value must be matched with IS NULL, because comparing
                        // with = against NULL matches nothing in SQL.
                        if (ObiektMaWartosc( row[kol] ))
                            where += " AND D.III_A_" + j + "= '" + row[kol].ToString().Replace("'", "''") + "'";
                        else
                            where += " AND D.III_A_" + j + " IS NULL";
                        j++;
                    }

                    // The second pass reads every section III block of this person in reports with
                    // the same number and period, from both types, exposing the title code
                    // III_B_1_1 as KOD_TYT. The same where filter is appended to both halves of
                    // the UNION.
                    da.SelectCommand.CommandText =
                        "SELECT A.ID_DOKUMENTU, " + ZIPA_KOD + " AS TYP_DOK, D.ID_BLOKU, D.III_B_1_1 AS KOD_TYT "+
                        "FROM ZUS" + nazwaRCA + "_III D, ZUS" + nazwaRCA + " A, DOKUMENT B, KEDU C WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT "+ 
                        "AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU "+
                        "AND C.GUIDKEDU = " + w_guidKedu + " "+
                        "AND A.I_1_1 BETWEEN 40 AND 49 "+
                        "AND A.I_1_2 IS NOT NULL"+ where+
                        " UNION " +
                        "SELECT A.ID_DOKUMENTU, " + RCA_KOD + ", D.ID_BLOKU, D.III_B_1_1 FROM ZUS"+ nazwaZIPA + "_III D, ZUS" + nazwaZIPA + " A, DOKUMENT B, KEDU C WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT "+ 
                        "AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU "+
                        "AND C.GUIDKEDU = " + w_guidKedu + " "+
                        "AND A.I_1_1 BETWEEN 40 AND 49 "+
                        "AND A.I_1_2 IS NOT NULL"+ where;

                    // The Clear call is needed because Fill appends rows; without it, blocks of
                    // earlier persons would be counted in this person's check.
                    raport.Clear();
                    da.Fill(raport);
                    // Worked case: blocks with codes 0431 and 0411 give a 0431 count of 1 and a
                    // 0430 count of 0, so an error is logged. Blocks with 0431 and 0430 pass. A
                    // person with no 0431 block needs no 0430 block.
                    viewRaport.RowFilter = "KOD_TYT='0431'";
                    if (viewRaport.Count > 0)
                    {
                        viewRaport.RowFilter = "KOD_TYT='0430'";
                        if (viewRaport.Count == 0)
                        {
                            // The error carries this person's whole raport, covering RCA and RZA
                            // blocks alike.
                            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                            i_sKlasaBledu,
                            "65005501",
                            "W danym komplecie rozliczeniowym płatnik  " +
                            "powinien złożyć również raport składkowy z " +
                            "kodem tyt. 0430",
                            raport);
                            // The loop goes on after a failure, so every offending person gets a
                            // separate f_Tab_bZapiszBlad call.
                            ret = false;
                        }
                    }
                }
            }

            
            // The result is false if at least one person failed the check.
            return ret;
        }
        /// <summary>
        /// W komplecie nie może wystąpić więcej niż jeden dokument ZIPA-zmiana z tymi samymi danymi identyfikacyjnymi i adresowymi
        /// </summary>
        /// <param name="i_sKlasaBledu">klasa reguły</param>
        /// <returns> false - reguła nie spełniona<br/> 
        /// true - reguła spełniona</returns>
        public bool XF0024_1(string i_sKlasaBledu)
        {
            // This holds the last SQL text sent, so the catch block can log the query that was
            // running when something threw.
            string w_debugSql = "";
            // Any exception is logged, and the method then returns true. A database error
            // therefore never marks the package as failing this rule.
            try
                {
                    string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

                    enTypDokumentu w_typDokZIPAz = enTypDokumentu.ZIPA;
                    int w_typDokZIPAz_kod = Convert.ToInt32(w_typDokZIPAz);
                    string w_typDokZIPAz_nazwa = w_typDokZIPAz.ToString();

                    bool ret = true;

                    // This is the result table, with ID_DOKUMENTU and TYP_DOK typed as Int64. It
                    // receives every ZIPA document that has an identical twin in the package.
                    DataTable raport = new DataTable();
                    raport.Columns.Add("ID_DOKUMENTU", Type.GetType("System.Int64"));
                    raport.Columns.Add("TYP_DOK", Type.GetType("System.Int64"));

                    // This shared FROM and WHERE text restricts rows to ZIPA documents of this
                    // package. Both the listing query and the count query start from it.
                    string from = " FROM ZUS" + w_typDokZIPAz_nazwa + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + w_guidKedu;
                    // I_1 and II_1..II_8 are the values compared between documents. TYP_DOK is the
                    // constant numeric code of ZIPA.
                    string select = "SELECT A.ID_DOKUMENTU, " + w_typDokZIPAz_kod + " AS TYP_DOK, A.I_1, A.II_1, A.II_2, A.II_3, A.II_4, A.II_5, A.II_6, A.II_7, A.II_8" + from;
                    string select_ilosc = "SELECT COUNT(*)" + from;
                    string[] kolumny = { "I_1", "II_1", "II_2", "II_3", "II_4", "II_5", "II_6", "II_7", "II_8" };

                    using (DbCommand cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = select;
                        w_debugSql = cmd.CommandText;
                        DbDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // The where clause is rebuilt for each document, with one clause
                                // per column in kolumny.
                                string where = "";
                                foreach (var kolumna in kolumny)
                                {
                                    // A value that is null or only whitespace counts as empty. It
                                    // matches rows where the column has zero length or is NULL, so
                                    // both forms of a blank are accepted. A non-blank value is
                                    // compared untrimmed, so " X" and "X" do not match. A value of
                                    // two spaces takes the empty branch.
                                    if (ObiektMaWartosc(dr[kolumna]) && dr[kolumna].ToString().Trim().Length > 0)
                                    {
                                        where += " AND " + kolumna + " = '" + dr[kolumna].ToString().Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        where += " AND (LENGTH(" + kolumna + ") = 0 OR " + kolumna + " IS NULL)";
                                    }
                                }
                                // The count includes the document itself. A result above one
                                // therefore means at least one other ZIPA in the package carries
                                // the same values.
                                int ilosc = 0;
                                using (DbCommand cmd_ilosc = Connection.CreateCommand())
                                {
                                    cmd_ilosc.CommandText = select_ilosc + where;
                                    w_debugSql = cmd_ilosc.CommandText;
                                    Object ilosc_res = cmd_ilosc.ExecuteScalar();
                                    // A null scalar leaves ilosc at 0, and the document is not
                                    // flagged.
                                    if (ObiektMaWartosc(ilosc_res))
                                        ilosc = Convert.ToInt32(ilosc_res);
                                }
                                // Each member of a duplicate group finds the others, so two
                                // identical documents are both reported, and three identical
                                // documents give three rows.
                                if (ilosc > 1)
                                {
                                    DataRow dodajWiersz = raport.NewRow();
                                    dodajWiersz["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
                                    dodajWiersz["TYP_DOK"] = dr["TYP_DOK"];
                                    raport.Rows.Add(dodajWiersz);
                                }
                            }
                        }
                        dr.Close();
                    }
                    if (raport.Rows.Count > 0)
                    {
                        f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                            i_sKlasaBledu,
                            "65002401",
                            "Niepoprawny dokument ZIPA-zmiana",
                            raport);
                        ret = false;
                    }
                    raport.Dispose();
                    return ret;
                }
            catch (Exception ex)
            { 
                // The exception is logged first, then the last query is written as a warning
                // tagged with the rule name.
                m_log.ZapiszBlad(ex,null);
                m_log.Zapisz(enTypZdarzenia.Warrning, "REGUŁA XF0024  Zapytanie -> " + w_debugSql);
            }
            // This line is reached only after the catch block, which means errors count as the
            // rule holding.
            return true;
        }

        /// <summary>
        /// Flags each DRA declaration of this package whose payer, number and period match a
        /// document of one of the listed types in the same package with STATUS_KONTROLI 'W'. Each
        /// declaration gives at most one report row. The method returns false and logs 69003703
        /// when anything is found.
        /// </summary>
        public bool XU0037_3(string i_sKlasaBledu)
        {

            string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            enTypDokumentu w_typDokDRAMERO = enTypDokumentu.DRA;
            int w_typDokDRAMERO_kod = Convert.ToInt32(w_typDokDRAMERO);
            string w_typDokDRAMERO_nazwa = w_typDokDRAMERO.ToString();

            bool ret = true;

            // Lists DRA declarations with their payer ID, I_2_1 as IDNR and I_2_2 as IDOKRES.
            // ID_BLOKU is a constant NULL.
            string select = "SELECT "+
                            "A.ID_DOKUMENTU, " + w_typDokDRAMERO_kod + " TYP, NULL ID_BLOKU, A.ID_PL_DRAMERO, A.I_2_1 IDNR, A.I_2_2 IDOKRES, A.STATUS_KONTROLI " +
                            "FROM ZUS" + w_typDokDRAMERO_nazwa + " A, DOKUMENT B, KEDU C " +
                            "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + w_guidKedu;

            DataTable raport = new DataTable();
            raport.Columns.Add("ID_DOKUMENTU", Type.GetType("System.Int64"));
            raport.Columns.Add("TYP_DOK", Type.GetType("System.Int64"));

            // These are the document types searched for a match. They are tried in this order, and
            // the search stops at the first hit.
            enTypDokumentu[] listaDoKontroli = new enTypDokumentu[]
            {
                enTypDokumentu.RCA,
                enTypDokumentu.RZA,
                enTypDokumentu.ZPA,
                enTypDokumentu.ZWUA,
                enTypDokumentu.ZCNA,
                enTypDokumentu.ZUA
            };
            
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = select;
                DbDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                   while (dr.Read())
                   {
                       // A declaration missing any of these four values is skipped and never
                       // flagged.
                       if (ObiektMaWartosc(dr["ID_DOKUMENTU"]) && ObiektMaWartosc(dr["IDNR"]) && ObiektMaWartosc(dr["IDOKRES"]) && ObiektMaWartosc(dr["ID_PL_DRAMERO"]))
                       {
                           foreach (var dok in listaDoKontroli)
                           {
                               string typDok = dok.ToString();
                               // This is the year of the period as text, matched against A.I_2 for
                               // ZUA and ZCNA instead of number and period; a period that parses
                               // to a date in 2021 gives '2021'. It is computed for every type, so
                               // an IDOKRES that DateTime.Parse cannot read throws on the first
                               // type, and the exception leaves the method.
                               string sIdentyfikatorOkresu = DateTime.Parse(dr["IDOKRES"].ToString()).Year.ToString();
                               string where = dok == enTypDokumentu.ZUA || dok == enTypDokumentu.ZCNA ? " AND A.I_2 = '" + sIdentyfikatorOkresu + "'" :
                                   " AND A.I_1_1 = '" + dr["IDNR"].ToString().Replace("'", "''") + "' AND A.I_1_2 = '" + dr["IDOKRES"].ToString().Replace("'", "''") + "'";
                               // Counts documents of that type in this package with the same
                               // payer, the chosen filter and STATUS_KONTROLI 'W'. Reassigning
                               // select does not affect the outer reader, whose command text was
                               // set before ExecuteReader.
                               select = "SELECT COUNT(*) FROM ZUS" + typDok + " A, " +
                                        "DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND " +
                                        "B.GUIDKEDU = C.GUIDKEDU AND " +
                                        "C.GUIDKEDU = " + w_guidKedu +
                                        " AND A.ID_PL_DRAMERO = '" + dr["ID_PL_DRAMERO"].ToString().Replace("'", "''") + "' " +
                                        where +
                                        " AND A.STATUS_KONTROLI ='W'";

                               using (DbCommand cmdWyjasnienie = Connection.CreateCommand())
                               {
                                   cmdWyjasnienie.CommandText = select;
                                   // COUNT(*) always returns one row, so the scalar is converted
                                   // directly. The break after the first hit keeps one report row
                                   // per declaration.
                                   if (Convert.ToInt32(cmdWyjasnienie.ExecuteScalar()) > 0)
                                   {
                                       DataRow dodajWiersz = raport.NewRow();
                                       dodajWiersz["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
                                       // TYP_DOK receives the DRA code from the TYP column, not
                                       // the code of the type that matched.
                                       dodajWiersz["TYP_DOK"] = dr["TYP"];
                                       raport.Rows.Add(dodajWiersz);
                                       break;
                                   }
                               }
                           }
                        }
                   }
                }
                dr.Close();   
            }
            if (raport.Rows.Count > 0)
            {
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                i_sKlasaBledu,
                "69003703",
                "Deklaracja została wyliczona na podstawie raportów skierowanych do wyjaśnienia.",
                raport);
                ret = false;
            }

            raport.Dispose();
            return ret;
        }

        /// <summary>
        /// Walks this package's DRA declarations and the same six types in the same way as
        /// XU0037_3. It differs only in matching STATUS_KONTROLI 'K' and in its error code and
        /// message.
        /// </summary>
        public bool XU0037_4(string i_sKlasaBledu)
        {
            string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            enTypDokumentu w_typDokDRAMERO = enTypDokumentu.DRA;
            int w_typDokDRAMERO_kod = Convert.ToInt32(w_typDokDRAMERO);
            string w_typDokDRAMERO_nazwa = w_typDokDRAMERO.ToString();

            bool ret = true;

            string select = "SELECT " +
                            "A.ID_DOKUMENTU, " + w_typDokDRAMERO_kod + " TYP, NULL ID_BLOKU, A.ID_PL_DRAMERO, A.I_2_1 IDNR, A.I_2_2 IDOKRES, A.STATUS_KONTROLI " +
                            "FROM ZUS" + w_typDokDRAMERO_nazwa + " A, DOKUMENT B, KEDU C " +
                            "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + w_guidKedu;

            DataTable raport = new DataTable();
            raport.Columns.Add("ID_DOKUMENTU", Type.GetType("System.Int64"));
            raport.Columns.Add("TYP_DOK", Type.GetType("System.Int64"));

            enTypDokumentu[] listaDoKontroli = new enTypDokumentu[]
            {
                enTypDokumentu.RCA,
                enTypDokumentu.RZA,
                enTypDokumentu.ZPA,
                enTypDokumentu.ZWUA,
                enTypDokumentu.ZCNA,
                enTypDokumentu.ZUA
            };

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = select;
                DbDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Declarations lacking any of the four values are skipped.
                        if (ObiektMaWartosc(dr["ID_DOKUMENTU"]) && ObiektMaWartosc(dr["IDNR"]) && ObiektMaWartosc(dr["IDOKRES"]) && ObiektMaWartosc(dr["ID_PL_DRAMERO"]))
                        {
                            foreach (var dok in listaDoKontroli)
                            {
                                string typDok = dok.ToString();
                                // The year is parsed for every type, as in XU0037_3, so an IDOKRES
                                // that cannot be read throws out of the method.
                                string sIdentyfikatorOkresu = DateTime.Parse(dr["IDOKRES"].ToString()).Year.ToString();
                                string where = dok == enTypDokumentu.ZUA || dok == enTypDokumentu.ZCNA ? " AND A.I_2 = '" + sIdentyfikatorOkresu + "'" :
                                    " AND A.I_1_1 = '" + dr["IDNR"].ToString().Replace("'", "''") + "' AND A.I_1_2 = '" + dr["IDOKRES"].ToString().Replace("'", "''") + "'";
                                // This matches status 'K' where XU0037_3 matches 'W'. It counts
                                // matching documents of the current type in this package for the
                                // same payer.
                                select = "SELECT COUNT(*) FROM ZUS" + typDok + " A, " +
                                         "DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND " +
                                         "B.GUIDKEDU = C.GUIDKEDU AND " +
                                         "C.GUIDKEDU = " + w_guidKedu +
                                         " AND A.ID_PL_DRAMERO = '" + dr["ID_PL_DRAMERO"].ToString().Replace("'", "''") + "' " +
                                         where +
                                         " AND A.STATUS_KONTROLI ='K'";

                                using (DbCommand cmdKontrola = Connection.CreateCommand())
                                {
                                    cmdKontrola.CommandText = select;
                                    // The first hit adds the declaration once and stops the search
                                    // through further types.
                                    if (Convert.ToInt32(cmdKontrola.ExecuteScalar()) > 0)
                                    {
                                        DataRow dodajWiersz = raport.NewRow();
                                        dodajWiersz["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
                                        dodajWiersz["TYP_DOK"] = dr["TYP"];
                                        raport.Rows.Add(dodajWiersz);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                dr.Close();
            }
            if (raport.Rows.Count > 0)
            {
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                i_sKlasaBledu,
                "69003704",
                "Deklaracja została wyliczona na podstawie raportów skierowanych do kontroli.",
                raport);
                ret = false;
            }

            raport.Dispose();
            return ret;
        }

        /// <summary>
        /// Flags each RCA report of this package whose ID_UB_DRAMERO has any ZUA, ZZA or RCA
        /// document in the K_ZUS queue tables with STATUS_KONTROLI equal to i_sStatusKontroli. 'W'
        /// logs 69003705 and 'K' logs 69003706. Any other character logs nothing, but the method
        /// still returns false when rows were found.
        /// </summary>
        public bool XU0037_5_6(string i_sKlasaBledu, char i_sStatusKontroli)
        {
            // The document type read here is RCA, held in the w_typDokDRAMERO variables.
            enTypDokumentu w_typDokDRAMERO = enTypDokumentu.RCA;
            int w_typDokDRAMERO_kod = Convert.ToInt32(w_typDokDRAMERO);
            string w_typDokDRAMERO_nazwa = w_typDokDRAMERO.ToString();

            string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The table comes from f_TablicaMiejscaBezBloku; this method fills only its
            // ID_DOKUMENTU and TYP columns.
            DataTable raport = f_TablicaMiejscaBezBloku();

            enTypDokumentu[] listaDoKontroli = new enTypDokumentu[]
            {
                enTypDokumentu.ZUA,
                enTypDokumentu.ZZA,
                enTypDokumentu.RCA
            };

            Boolean ret = true;

            // Lists the RCA reports of this package together with their ID_UB_DRAMERO.
            string select = "SELECT A.ID_DOKUMENTU, " + w_typDokDRAMERO_kod + " AS TYP_DOK, A.ID_UB_DRAMERO" +
                            " FROM ZUS" + w_typDokDRAMERO_nazwa + " A, DOKUMENT B, KEDU C " +
                            "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + w_guidKedu;

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = select;
                DbDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // A NULL ID_UB_DRAMERO becomes an empty string through DBNull.ToString, so
                        // the queue is then searched for an empty ID.
                        foreach (var dok in listaDoKontroli)
                        {
                            string typDok = dok.ToString();
                            // The queue tables K_DRAMERO... are not limited to this package, so
                            // documents for the same insured person from anywhere in the queue are
                            // counted.
                            select = "SELECT COUNT(*) FROM K_ZUS" + typDok + " A " +
                            "WHERE A.ID_UB_DRAMERO ='" + dr["ID_UB_DRAMERO"].ToString().Replace("'", "''") + "' " +
                            "   AND A.STATUS_KONTROLI = '" + i_sStatusKontroli.ToString().Replace("'", "''") + "'";

                            using (DbCommand cmdWyjasnienie = Connection.CreateCommand())
                            {
                                cmdWyjasnienie.CommandText = select;
                                // A null scalar counts as zero matches.
                                Object o = cmdWyjasnienie.ExecuteScalar();
                                int i = 0;
                                if(ObiektMaWartosc(o))
                                    i = Convert.ToInt32(o);
                                
                                // The first type with a match adds the report once, and the
                                // remaining types are not queried.
                                if (i > 0)
                                {
                                    DataRow dodajWiersz = raport.NewRow();
                                    dodajWiersz["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
                                    dodajWiersz["TYP"] = dr["TYP_DOK"];
                                    raport.Rows.Add(dodajWiersz);

                                    break;
                                }
                            }
                        }
                    }
                }
                dr.Close();
            }
            if (raport.Rows.Count > 0)
            {
                // The status character only chooses the code and message; the same rows are
                // reported either way.
                if (i_sStatusKontroli == 'W')
                {
                    f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                    i_sKlasaBledu,
                    "69003705",
                    "W kolejce dokumentów nieprzetworzonych występują dokumenty zgłoszeniowe/wyrejestrowania dla ubezpieczonego, " +
                    "które zawierają błędy poważne. Dokument zostanie skierowany do wyjaśnienia",
                    raport);
                }
                else if (i_sStatusKontroli == 'K')
                {
                    f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                    i_sKlasaBledu,
                    "69003706",
                    "W kolejce dokumentów nieprzetworzonych występują dokumenty zgłoszeniowe/wyrejestrowania dla ubezpieczonego, " +
                    "które zawierają ostrzeżenia. Dokument zostanie skierowany do kontroli",
                    raport);
                }
                // ret is set to false whenever rows were found, whichever status was passed.
                ret = false;
            }

            raport.Dispose();
            return ret;
        }

        /// <summary>
        /// Flags each ZWPA document of this package whose payer and date III_2, passed to
        /// F_Jest_niewyrejestrowany_ubezpieczony, yield a row with neither a matching RCA in this
        /// package nor a qualifying K_ZUSZWUA queue row. Matching uses the payer, ID_UB_DRAMERO and
        /// the IV_1_1..IV_1_3 values. Each document is reported at most once.
        /// </summary>
        public bool XU0038_1(string i_sKlasaBledu)
        {
            enTypDokumentu w_typDok = enTypDokumentu.ZWPA;
            int w_typDok_kod = Convert.ToInt32(w_typDok);
            string w_typDok_nazwa = w_typDok.ToString();

            enTypDokumentu w_typDokRCA = enTypDokumentu.RCA;
            int w_typDokRCA_kod = Convert.ToInt32(w_typDokRCA);
            string w_typDokRCA_nazwa = w_typDokRCA.ToString();

            string w_guidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            bool ret = true;

            DataTable raport = new DataTable();
            raport.Columns.Add("ID_DOKUMENTU", Type.GetType("System.Int64"));
            raport.Columns.Add("TYP_DOK", Type.GetType("System.Int64"));

            // This buffer receives the rows filled by F_Jest_niewyrejestrowany_ubezpieczony. It is
            // passed by ref and reused, so it is cleared before each call.
            DataTable raport_bez_ident = new DataTable();
            // ID_BLOKU is a constant 0, and III_2 is read as DATA_WYREJ.
            string select = "SELECT A.ID_DOKUMENTU, " + w_typDok_kod + " AS TYP_DOK, 0 AS ID_BLOKU, A.ID_PL_DRAMERO, A.III_2 AS DATA_WYREJ" +
                            " FROM ZUS" + w_typDok_nazwa + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + w_guidKedu;

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = select;
                DbDataReader dr = cmd.ExecuteReader();
                if(dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Documents without a payer ID or without DATA_WYREJ are skipped and never
                        // flagged. Convert.ToInt64 requires the payer ID to be numeric.
                        if (ObiektMaWartosc(dr["ID_PL_DRAMERO"]))
                        {
                            Int64 idPlatnika = Convert.ToInt64(dr["ID_PL_DRAMERO"]);
                            if (ObiektMaWartosc(dr["DATA_WYREJ"]))
                            {
                                DateTime dataWyrej = Convert.ToDateTime(dr["DATA_WYREJ"]);
                                raport_bez_ident.Rows.Clear();
                                // The rows in the buffer are examined only when the call returns
                                // true.
                                if (F_Jest_niewyrejestrowany_ubezpieczony(idPlatnika, dataWyrej, ref raport_bez_ident))
                                {
                                    foreach (DataRow wiersz in raport_bez_ident.Rows)
                                    {
                                        // Rows missing any of the four values used in the match
                                        // are ignored.
                                        if (ObiektMaWartosc(wiersz["ID_UB_DRAMERO"])
                                            && ObiektMaWartosc(wiersz["KODTYTUB"])
                                            && ObiektMaWartosc(wiersz["PRDOEM"])
                                            && ObiektMaWartosc(wiersz["STNIEP"])
                                            )
                                        {
                                            // This is a UNION of two constant rows: '1' if a
                                            // matching RCA exists in this package, and '2' if a
                                            // matching K_ZUSZWUA queue row exists whose STATUSPT
                                            // is NULL or not 'N'. UNION collapses duplicates, so
                                            // the count is 0, 1 or 2 however many matches exist,
                                            // and only zero matters. The queue half is not limited
                                            // to this package. Payer and person IDs are inserted
                                            // unquoted.
                                            select = "SELECT COUNT(*) FROM " +
                                                    "( " +
                                                    "SELECT '1' AS Id FROM ZUS" + w_typDokRCA_nazwa + " A, DOKUMENT B, KEDU C WHERE " +
                                                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + w_guidKedu + " " +
                                                    "AND A.ID_PL_DRAMERO =" + idPlatnika + " " +
                                                    "AND A.ID_UB_DRAMERO =" + wiersz["ID_UB_DRAMERO"] + " " +
                                                    "AND A.IV_1_1 = '" + wiersz["KODTYTUB"].ToString().Replace("'", "''") + "' " +
                                                    "AND A.IV_1_2 = '" + wiersz["PRDOEM"].ToString().Replace("'", "''") + "' " +
                                                    "AND A.IV_1_3 = '" + wiersz["STNIEP"].ToString().Replace("'", "''") + "' " +
                                                    "UNION " +
                                                    "SELECT '2' AS Id FROM K_ZUSZWUA a WHERE ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N'))  "+
                                                    "AND A.ID_PL_DRAMERO =" + idPlatnika + " " +
                                                    "AND A.ID_UB_DRAMERO =" + wiersz["ID_UB_DRAMERO"] + " " +
                                                    "AND A.IV_1_1 = '" + wiersz["KODTYTUB"].ToString().Replace("'", "''") + "' " +
                                                    "AND A.IV_1_2 = '" + wiersz["PRDOEM"].ToString().Replace("'", "''") + "' " +
                                                    "AND A.IV_1_3 = '" + wiersz["STNIEP"].ToString().Replace("'", "''") + "')";
                                            using (DbCommand cmdWyjasnienie = Connection.CreateCommand())
                                            {
                                                cmdWyjasnienie.CommandText = select;
                                                // Zero means this person has no matching RCA and no
                                                // qualifying queued ZWUA. The ZWPA document is
                                                // flagged once, and its remaining rows are not
                                                // checked.
                                                if (Convert.ToInt32(cmdWyjasnienie.ExecuteScalar()) == 0)
                                                {
                                                    DataRow dodajWiersz = raport.NewRow();
                                                    dodajWiersz["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
                                                    dodajWiersz["TYP_DOK"] = dr["TYP_DOK"];
                                                    raport.Rows.Add(dodajWiersz);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                dr.Close();
            }
            if (raport.Rows.Count > 0)
            {
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                i_sKlasaBledu,
                "69003801", 
                "Przy wyrejestrowaniu płatnika powinny zostać wyrejestrowane osoby zgłoszone przez niego do ubezpieczeń", 
                raport);
                ret = false;
            }

            raport.Dispose();
            raport_bez_ident.Dispose();

            return ret;
        }
        
        /// <summary>
        /// Flags documents listed in UBEZP_IDENT whose ID_UB_DRAMERO, passed to
        /// F_Jest_niewyrejestrowany_członek_rodziny, yields a row with KODSTPOKR '11' or '21',
        /// STNIEP other than '3', and DATAURODZ plus 26 years earlier than now. The outer query
        /// reads all of UBEZP_IDENT without a package filter, and the reported ID_DOKUMENTU and
        /// TYP_DOK come from that table.
        /// </summary>
        public bool XU0039_1(string i_sKlasaBledu)
        {
            DataTable raport = new DataTable();
            raport.Columns.Add("ID_DOKUMENTU", Type.GetType("System.Int64"));
            raport.Columns.Add("TYP_DOK", Type.GetType("System.Int64"));

            // This buffer is passed by ref to the lookup and cleared before each call.
            DataTable raport_bez_ident = new DataTable();

            string select = "SELECT ID_UB_DRAMERO, ID_DOKUMENTU, TYP_DOK FROM UBEZP_IDENT";
            using (DbCommand cmdIdent = Connection.CreateCommand())
            {
                cmdIdent.CommandText = select;
                DbDataReader drIdent = cmdIdent.ExecuteReader();
                if (drIdent.HasRows)
                {
                    while (drIdent.Read())
                    {
                        // Rows of UBEZP_IDENT without an ID_UB_DRAMERO are skipped.
                        if (ObiektMaWartosc(drIdent["ID_UB_DRAMERO"]))
                        {
                            Int64 idUbDramero = Convert.ToInt64(drIdent["ID_UB_DRAMERO"]);
                            raport_bez_ident.Rows.Clear();
                            if (F_Jest_niewyrejestrowany_członek_rodziny(idUbDramero, ref raport_bez_ident))
                            {
                                // brak_bledu becomes false at the first qualifying row, so the
                                // document is reported once however many rows qualify.
                                bool brak_bledu = true;
                                foreach (DataRow wiersz in raport_bez_ident.Rows)
                                {
                                    var kodStopniaPokrewienstwa = wiersz["KODSTPOKR"].ToString();
                                    // Both codes are compared as exact strings produced by
                                    // ToString, so a padded value such as "11 " does not match.
                                    if (kodStopniaPokrewienstwa.Equals("11") || kodStopniaPokrewienstwa.Equals("21"))
                                    {
                                        var znacznikNiepelnosprawnosci = wiersz["STNIEP"].ToString();
                                        if (!znacznikNiepelnosprawnosci.Equals("3"))
                                        {
                                            DateTime dateTime = Convert.ToDateTime(wiersz["DATAURODZ"]);
                                            // The comparison is strict and uses the current time
                                            // of day. For a birth date stored at midnight, adding
                                            // 26 years gives midnight of the 26th birthday, which
                                            // is already earlier than DateTime.Now during that
                                            // day. The row therefore qualifies on the birthday
                                            // itself.
                                            if (dateTime.AddYears(26).CompareTo(DateTime.Now) < 0)
                                            {
                                                brak_bledu = false;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (!brak_bledu)
                                {
                                    DataRow dodajWiersz = raport.NewRow();
                                    dodajWiersz["ID_DOKUMENTU"] = drIdent["ID_DOKUMENTU"];
                                    dodajWiersz["TYP_DOK"] = drIdent["TYP_DOK"];
                                    raport.Rows.Add(dodajWiersz);
                                }
                            }
                        }
                    }
                }
                drIdent.Close();
            }

            // No flag is set here; the result is derived from the row count below.
            if (raport.Rows.Count > 0)
            {
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU,
                i_sKlasaBledu,
                "69003901",
                "Należy wyrejestrować członków rodziny ubezpieczonego, którzy ukończyli 26 rok życia.",
                raport);
            }

            // The result is true only when no document was flagged.
            bool ret = raport.Rows.Count == 0;

            raport.Dispose();
            raport_bez_ident.Dispose();

            return ret;
        }
    }

   
}
