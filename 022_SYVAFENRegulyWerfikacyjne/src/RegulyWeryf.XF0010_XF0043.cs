/*
 * Runs cross-document verification rules over one KEDU set. Each rule builds SQL over the ZUS*
 * tables, joined through DOKUMENT to the KEDU row chosen by RegulySkrosneGuidKEDU or by a passed
 * GUID, then records matches as errors under the caller's error class with a fixed code and
 * message. Uniqueness rules pass a self-join query to f_Sql_bZapiszBlad and return its result. The
 * other rules load rows through RegulySkrosneBazyObj.CreateDataAdapter on the shared Connection,
 * narrow them with follow-up queries or in-memory filters, and give f_Tab_bZapiszBlad a key table
 * of document id, numeric document type and, where relevant, block id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BAZAINFO;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf
    {
        #region XF0010_1
        /// <summary>
        /// Weryfikacja braku raportu składkowego wycofującego i raportu składkowego.
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0010_1(string i_sKlasaBledu)
        {
            // The KEDU GUID is turned into a SQL literal for the connection, so it can be pasted
            // straight into every query below.
            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            int iTyp;

            // Stays true unless at least one conflicting key is recorded; the result of
            // f_Tab_bZapiszBlad is not used for the return value.
            bool cancelled = true;

            // RCA part III columns that define a withdrawing block when every one of them is 0 or
            // NULL, and a contribution block when any one of them is above 0.
            string[] zeroFields = { "III_B_4", "III_B_5", "III_B_6", "III_B_7", "III_B_8", "III_B_9", 
                                      "III_B_10", "III_B_11", "III_B_12", "III_B_13", "III_B_14", "III_B_15", 
                                      "III_B_16", "III_B_17", "III_B_18", "III_B_19", "III_B_20", "III_B_21",
                                      "III_B_22", "III_B_23", "III_B_24", "III_B_25", "III_B_26", "III_B_27",
                                      "III_B_28", "III_B_29", "III_C_1", "III_C_2", "III_C_3", "III_C_4",
                                      "III_C_5", "III_D_1", "III_D_2", "III_D_3", "III_D_4", "III_E_1",
                                      "III_E_5", "III_E_9", "III_E_12", "III_E_18"
                                  };

            // The RZA equivalent of the list above, used for both the withdrawing test and the
            // contribution test on ZUSRZA_III.
            string[] zeroLinearFields = { "III_B_2", "III_B_3", "III_B_4", "III_B_5", "III_B_6", "III_B_7" };
            iTyp = (int)enTypDokumentu.RCA;

            // Candidate withdrawing RCA blocks. The six aliased key columns (insured id, I_1_1,
            // I_1_2 and the three III_B_1 parts) are later matched against contribution blocks.
            // TYP carries the numeric document type so that keys from both report kinds can share
            // one table.
            string sUsunCommand = "SELECT a.ID_DOKUMENTU, " + iTyp.ToString() + " AS TYP"
                + ",d.ID_BLOKU, d.ID_UB_DRAMERO, a.I_1_1 AS ID_NR, a.I_1_2 AS ID_OKRES"
                + ", d.III_B_1_1 AS KOD_TYTUB, d.III_B_1_2 AS EM_I_RENT, d.III_B_1_3 AS NIEPEL"
                + " FROM ZUSRCA_III d, ZUSRCA a, DOKUMENT b, KEDU c WHERE d.GUIDDOKUMENT = a.GUIDDOKUMENT"
                + " AND a.GUIDDOKUMENT = b.GUIDDOKUMENT AND b.GUIDKEDU = c.GUIDKEDU AND c.GUIDKEDU = " + sKEDU;

            // AND-ing one condition per column requires all of them to be empty; for example,
            // III_B_4 = 0 and III_B_5 NULL both pass.
            foreach (string field in zeroFields)
            {
                sUsunCommand = sUsunCommand + " AND (d." + field + " = 0 OR d." + field + " IS NULL)";
            }


            iTyp = (int)enTypDokumentu.RZA;
            string sUsunCommand2 =
                "SELECT a.ID_DOKUMENTU, " + iTyp.ToString() + " AS TYP"
                + ",d.ID_BLOKU, d.ID_UB_DRAMERO, a.I_1_1 AS ID_NR, a.I_1_2 AS ID_OKRES"
                + ", d.III_B_1_1 AS KOD_TYTUB, d.III_B_1_2 AS EM_I_RENT, d.III_B_1_3 AS NIEPEL"
                + " FROM ZUSRZA_III d, ZUSRZA a, DOKUMENT b, KEDU c WHERE d.GUIDDOKUMENT = a.GUIDDOKUMENT"
                + " AND a.GUIDDOKUMENT = b.GUIDDOKUMENT AND b.GUIDKEDU = c.GUIDKEDU AND c.GUIDKEDU = " + sKEDU;

            // The RZA candidate query uses the same aliases as the RCA one, so both fills land in
            // the same columns of dtUsun.
            foreach (string field in zeroLinearFields)
            {
                sUsunCommand2 = sUsunCommand2 + " AND (d." + field + " = 0 OR d." + field + " IS NULL)";
            }

            iTyp = (int)enTypDokumentu.RCA;

            // Contribution-block query for RCA, returning only the three key columns that
            // dtKluczeUsun needs.
            string sSprawdzSkladkiCommand = "SELECT a.ID_DOKUMENTU, " + iTyp.ToString() + " AS TYP"
                + ",d.ID_BLOKU"
                + " FROM ZUSRCA_III d, ZUSRCA a, DOKUMENT b, KEDU c WHERE d.GUIDDOKUMENT = a.GUIDDOKUMENT"
                + " AND a.GUIDDOKUMENT = b.GUIDDOKUMENT AND b.GUIDKEDU = c.GUIDKEDU AND c.GUIDKEDU = " + sKEDU;

            // Starting the group with 1=0 lets every column be appended as " OR ..." without a
            // special first case; the result reads (1=0 OR d.III_B_4 > 0 OR ...), which is true
            // only when some column is positive.
            sSprawdzSkladkiCommand = sSprawdzSkladkiCommand + " AND (1=0";

            foreach (string field in zeroFields)
            {
                sSprawdzSkladkiCommand = sSprawdzSkladkiCommand + " OR d." + field + " > 0";
            }

            sSprawdzSkladkiCommand = sSprawdzSkladkiCommand + ")";

            iTyp = (int)enTypDokumentu.RZA;

            string sSprawdzSkladkiCommand2 = "SELECT  a.ID_DOKUMENTU, " + iTyp.ToString() + " AS TYP"
                + ",d.ID_BLOKU"
                + " FROM ZUSRZA_III d, ZUSRZA a, DOKUMENT b, KEDU c WHERE d.GUIDDOKUMENT = a.GUIDDOKUMENT"
                + " AND a.GUIDDOKUMENT = b.GUIDDOKUMENT AND b.GUIDKEDU = c.GUIDKEDU AND c.GUIDKEDU = " + sKEDU;

            sSprawdzSkladkiCommand2 = sSprawdzSkladkiCommand2 + " AND (1=0";

            foreach (string field in zeroLinearFields)
            {
                sSprawdzSkladkiCommand2 = sSprawdzSkladkiCommand2 + " OR d." + field + " > 0";
            }

            sSprawdzSkladkiCommand2 = sSprawdzSkladkiCommand2 + ")";


            // A single adapter is reused for three commands: the two candidate fills, then the
            // parameterised match query run once per candidate row.
            using (DbDataAdapter sqlDaUsun = this.RegulySkrosneBazyObj.CreateDataAdapter(sUsunCommand, this.Connection))
            {
                // The parameters are created from this adapter's own command so their provider
                // type matches the connection. They are configured and attached only after the two
                // candidate fills.
                System.Data.Common.DbParameter pararubzus = sqlDaUsun.SelectCommand.CreateParameter(),
                                 parairnr = sqlDaUsun.SelectCommand.CreateParameter(),
                                 pariorokres = sqlDaUsun.SelectCommand.CreateParameter(),
                                 parakodtytub = sqlDaUsun.SelectCommand.CreateParameter(),
                                 paraemirent = sqlDaUsun.SelectCommand.CreateParameter(),
                                 paraniepel = sqlDaUsun.SelectCommand.CreateParameter();

                using (DataTable dtUsun = new DataTable(),
                                 dtKluczeUsun = new DataTable())
                {
                    // Reusable three-element key buffer for Rows.Find, in the same order as the
                    // primary key columns.
                    object[] klucz = new object[3];

                    // The key table has Int64 columns named like the query aliases, so ImportRow
                    // copies matching values from both dtUsun rows and match rows.
                    for (int i = 0; i <= 2; i++)
                    {
                        dtKluczeUsun.Columns.Add(new DataColumn());
                        dtKluczeUsun.Columns[i].DataType =
                            System.Type.GetType("System.Int64");
                    }
                    dtKluczeUsun.Columns[0].ColumnName = "ID_DOKUMENTU";
                    dtKluczeUsun.Columns[1].ColumnName = "TYP";
                    dtKluczeUsun.Columns[2].ColumnName = "ID_BLOKU";

                    DataColumn[] colsPK =
                      { dtKluczeUsun.Columns[0],
                  dtKluczeUsun.Columns[1],
                  dtKluczeUsun.Columns[2] };

                    // The composite primary key (document, type, block) lets Rows.Find detect a
                    // block that has already been recorded. Without it, importing a block twice
                    // would fail on the key constraint.
                    dtKluczeUsun.PrimaryKey = colsPK;

                    sqlDaUsun.Fill(dtUsun);

                    sqlDaUsun.SelectCommand.CommandText = sUsunCommand2;

                    // A second Fill on the same table appends the RZA candidates after the RCA
                    // ones.
                    sqlDaUsun.Fill(dtUsun);

                    // The match query unions RCA and RZA contribution blocks of the same insured,
                    // I_1_1, I_1_2 and III_B_1 triplet. A candidate never matches itself within
                    // its own type, because the match requires a positive value in a column that
                    // the candidate has as 0 or NULL.
                    sqlDaUsun.SelectCommand.CommandText = sSprawdzSkladkiCommand + " AND d.ID_UB_DRAMERO = @idubzus "
                        + " AND a.I_1_1 = @idnr "
                        + " AND a.I_1_2 = @idokres "
                        + " AND d.III_B_1_1 = @kodtytub "
                        + " AND d.III_B_1_2 = @emirent "
                        + " AND d.III_B_1_3 = @niepel "
                        + " UNION ALL "
                        + sSprawdzSkladkiCommand2 + " AND d.ID_UB_DRAMERO = @idubzus "
                        + " AND a.I_1_1 = @idnr "
                        + " AND a.I_1_2 = @idokres "
                        + " AND d.III_B_1_1 = @kodtytub "
                        + " AND d.III_B_1_2 = @emirent "
                        + " AND d.III_B_1_3 = @niepel ";

                    // All six keys are bound as strings; their order of addition fixes the indexes
                    // 0 to 5 used in the loop below.
                    pararubzus.ParameterName = "@idubzus";
                    pararubzus.DbType = System.Data.DbType.String;
                    parairnr.ParameterName = "@idnr";
                    parairnr.DbType = System.Data.DbType.String;
                    pariorokres.ParameterName = "@idokres";
                    pariorokres.DbType = System.Data.DbType.String;
                    parakodtytub.ParameterName = "@kodtytub";
                    parakodtytub.DbType = System.Data.DbType.String;
                    paraemirent.ParameterName = "@emirent";
                    paraemirent.DbType = System.Data.DbType.String;
                    paraniepel.ParameterName = "@niepel";
                    paraniepel.DbType = System.Data.DbType.String;

                    sqlDaUsun.SelectCommand.Parameters.Add(pararubzus);
                    sqlDaUsun.SelectCommand.Parameters.Add(parairnr);
                    sqlDaUsun.SelectCommand.Parameters.Add(pariorokres);
                    sqlDaUsun.SelectCommand.Parameters.Add(parakodtytub);
                    sqlDaUsun.SelectCommand.Parameters.Add(paraemirent);
                    sqlDaUsun.SelectCommand.Parameters.Add(paraniepel);

                    // Each candidate reruns the match query with its own key values; dt is fresh
                    // per candidate, so matches from earlier candidates never carry over.
                    foreach (DataRow drF in dtUsun.Rows)
                    {
                        using (DataTable dt = new DataTable())
                        {
                            // ToString on a DBNull value yields an empty string, so a missing key
                            // part is compared against '' in the query.
                            sqlDaUsun.SelectCommand.Parameters[0].Value = drF["ID_UB_DRAMERO"].ToString();
                            sqlDaUsun.SelectCommand.Parameters[1].Value = drF["ID_NR"].ToString();
                            sqlDaUsun.SelectCommand.Parameters[2].Value = drF["ID_OKRES"].ToString();
                            sqlDaUsun.SelectCommand.Parameters[3].Value = drF["KOD_TYTUB"].ToString();
                            sqlDaUsun.SelectCommand.Parameters[4].Value = drF["EM_I_RENT"].ToString();
                            sqlDaUsun.SelectCommand.Parameters[5].Value = drF["NIEPEL"].ToString();

                            sqlDaUsun.Fill(dt);

                            // A candidate is recorded only when it has at least one matching
                            // contribution block; the candidate and its matches are reported
                            // together.
                            if (dt.Rows.Count > 0)
                            {
                                dtKluczeUsun.ImportRow(drF);
                                foreach (DataRow row in dt.Rows)
                                {
                                    klucz[0] = row[0];
                                    klucz[1] = row[1];
                                    klucz[2] = row[2];
                                    // Matches already present, for example blocks shared by two
                                    // candidates, are skipped so the primary key is not violated.
                                    DataRow drUsun = dtKluczeUsun.Rows.Find(klucz);
                                    if (drUsun == null)
                                    {
                                        dtKluczeUsun.ImportRow(row);
                                    }
                                }
                            }
                        }
                    }

                    if (dtKluczeUsun.Rows.Count > 0)
                    {
                        cancelled = false;
                        string s_Tresc = "W jednym komplecie dokumentów rozliczeniowych dla danego ubezpieczonego z danym Kodem tytułu ubezpieczenia nie może wystąpić raport składkowy wycofujący (z samymi zerami lub pustymi polami dotyczącymi składek lub świadczeń)" +
                        " razem z raportem, na którym wykazywane są składki lub świadczenia finansowane z budżetu państwa.";
                        // The whole key table goes out as one error entry under code 65001001,
                        // listing every offending block of both kinds.
                        this.f_Tab_bZapiszBlad(this.RegulySkrosneGuidKEDU, i_sKlasaBledu, "65001001", s_Tresc, dtKluczeUsun);
                    }
                }
            }
            return cancelled;
        }
        #endregion

        #region XF0011_1
        /// <summary>
        /// Weryfikacja unikalności ZUSRZA w komplecie.
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0011_1(string i_sKlasaBledu)
        {
            // The enum name is concatenated into the table names, so RZA gives ZUSRZA. The type
            // number is selected as the second column of each key row.
            string sKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            enTypDokumentu rodzaj = enTypDokumentu.RZA;


            // The self-join pairs each RZA document with a different document in the same set that
            // has the same I_1_1 and I_1_2. Only I_1_1 values above 0 qualify. Because the join is
            // symmetric, both documents of a pair appear, and DISTINCT lists each one once.
            string sSQL = "SELECT DISTINCT a.ID_DOKUMENTU, " + ((int)rodzaj).ToString() + " FROM ZUS" + rodzaj.ToString() + " a, DOKUMENT b, ZUS" + rodzaj.ToString() + " a1, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
                " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
                " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
                " AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2";

            string msgTxt = "Nie powinien istnieć więcej niż jeden raport DRAMERO RZA z takim samym Identyfikatorem raportu." +
                " Wszystkie bloki wielokrotne (tj. za wszystkich ubezpieczonych, za których zostały wypełnione) powinny być podpięte do jednego dokumentu DRAMERO RZA.";
            string kodBledu = "65001101";

            // Running the query and recording its rows is left to f_Sql_bZapiszBlad, whose result
            // this rule returns unchanged.
            return f_Sql_bZapiszBlad(this.RegulySkrosneGuidKEDU, sSQL, i_sKlasaBledu, kodBledu, msgTxt);
        }
        #endregion

        #region XF0011_2
        /// <summary>
        /// Weryfikacja unikalności ZUSRSA w komplecie.
        /// </summary>
        /// <param name="i_guidKEDU"></param>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0011_2(Guid i_guidKEDU, string i_sKlasaBledu)
        {
            // Unlike XF0011_1, this rule takes the KEDU GUID as a parameter instead of reading
            // RegulySkrosneGuidKEDU.
            string sKEDU = GuidFormat.ToString(i_guidKEDU, Connection);
            int iTypDokumentu = (int)enTypDokumentu.RSA;

            // Same pair test as XF0011_1, applied to ZUSRSA; for example, documents 4 and 6
            // sharing I_1_1 and I_1_2 both come back.
            string sSQL = "SELECT DISTINCT a.ID_DOKUMENTU, " + iTypDokumentu.ToString() + " FROM ZUSRSA a, DOKUMENT b, ZUSRSA a1, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
                " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
                " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
                " AND a.I_1_1 > 0 AND a.I_1_2 IS NOT NULL AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2";

            string msgTxt = "Nie powinien istnieć więcej niż jeden raport DRAMERO RSA z takim samym Identyfikatorem raportu." +
                " Wszystkie bloki wielokrotne (tj. za wszystkich ubezpieczonych, za których zostały wypełnione) powinny być podpięte do jednego dokumentu DRAMERO RSA.";
            string kodBledu = "65001102";

            return f_Sql_bZapiszBlad(i_guidKEDU, sSQL, i_sKlasaBledu, kodBledu, msgTxt);
        }
        #endregion

        #region XF0020_2
        /// <summary>
        /// Sprawdzenie duplikowania się pozycji DRAMERO ZCBA
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0020_2(string i_sKlasaBledu)
        {
            // Stays true when no duplicate group is found; otherwise it holds the result of the
            // last f_Tab_bZapiszBlad call.
            bool bResult = true;

            int iRodzajDokumentu = (int)enTypDokumentu.ZCNA;

            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            string kodBledu = "65002002";

            string komunikat = "Dla członka rodziny z określonym numerem PESEL powinien być wypełniony tylko jeden blok zgłoszenia uzyskania lub utraty uprawnień do ubezpieczenia zdrowotnego.";

            // The first pass counts part IV blocks per insured id, IV_A_1 and IV_A_3, ignoring
            // rows where any of the three is NULL; only groups with more than one block are kept.
            string sqlDuplPochodzenie = "SELECT a.ID_UB_DRAMERO IdUb, d.IV_A_1 KodZgl, d.IV_A_3 Psl, COUNT(*) Ilosc" +
                                " FROM ZUSZCNA_IV d, ZUSZCNA a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT" +
                                " AND d.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sKEDU + " AND a.ID_UB_DRAMERO IS NOT NULL AND d.IV_A_1 IS NOT NULL AND d.IV_A_3 IS NOT NULL GROUP BY IdUb, KodZgl, Psl" +
                                " HAVING Ilosc > 1";

            using (DataTable dtDuplDane = new DataTable())
            {
                //pobranie duplikatów
                using (DbDataAdapter sqlDaDupl = this.RegulySkrosneBazyObj.CreateDataAdapter(sqlDuplPochodzenie, this.Connection))
                {
                    sqlDaDupl.Fill(dtDuplDane);
                }

                //jeżeli są duplikaty zapisuję błąd
                if (dtDuplDane.Rows.Count > 0)
                {

                    // One table is reused for every duplicate group and cleared before each group
                    // is filled.
                    using (DataTable dtDane = new DataTable())
                    {
                        foreach (DataRow dr in dtDuplDane.Rows)
                        {
                            // The block query for one group inserts the insured id directly into
                            // the text and binds the two text values as parameters. It returns the
                            // document id, the type number and the block id of each block in that
                            // group.
                            sqlDuplPochodzenie = "SELECT DISTINCT a.ID_DOKUMENTU, " + iRodzajDokumentu.ToString() + ",d.ID_BLOKU FROM ZUSZCNA_IV d, ZUSZCNA a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT" +
                                                 " AND d.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sKEDU +
                                                 " AND a.ID_UB_DRAMERO =" + dr.ItemArray.GetValue(0).ToString() +
                                                 " AND d.IV_A_1 = @kodzgl" +
                                                 " AND d.IV_A_3 = @psl";

                            // Clear drops the previous group's rows but keeps the columns, so each
                            // error entry lists only the blocks of its own group.
                            dtDane.Clear();

                            using (DbDataAdapter sqlDaDane = this.RegulySkrosneBazyObj.CreateDataAdapter(sqlDuplPochodzenie, this.Connection))
                            {
                                DbParameter paraKodZgl = sqlDaDane.SelectCommand.CreateParameter();
                                paraKodZgl.ParameterName = "@kodzgl";
                                paraKodZgl.DbType = System.Data.DbType.String;
                                paraKodZgl.Value = dr.ItemArray.GetValue(1).ToString();
                                sqlDaDane.SelectCommand.Parameters.Add(paraKodZgl);

                                DbParameter paraPsl = sqlDaDane.SelectCommand.CreateParameter();
                                paraPsl.ParameterName = "@psl";
                                paraPsl.DbType = System.Data.DbType.String;
                                paraPsl.Value = dr.ItemArray.GetValue(2).ToString();
                                sqlDaDane.SelectCommand.Parameters.Add(paraPsl);

                                sqlDaDane.Fill(dtDane);
                            }

                            if (dtDane.Rows.Count > 0)
                            {
                                // Each duplicate group is recorded as a separate error entry with
                                // code 65002002.
                                bResult = this.f_Tab_bZapiszBlad(this.RegulySkrosneGuidKEDU, i_sKlasaBledu, kodBledu, komunikat, dtDane);

                            }
                        }
                    }
                }
            }

            return bResult;
        }
        #endregion

        #region XF0020_3
        /// <summary>
        /// Finds ZCNA part IV blocks that are identical to another block in every listed field,
        /// including the insured id, by comparing in memory. It records them under code 65002003
        /// and returns false when any are found, true otherwise.
        /// </summary>
        public bool XF0020_3(string i_sKlasaBledu)
        {
            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            string sDRAMERO;

            enTypDokumentu rodzaj = enTypDokumentu.ZCNA;
            int iRodzajDokumentu = (int)rodzaj;

            sDRAMERO = rodzaj.ToString();



            // MARK starts as the string '0' in every row and is set to "1" once the row is known
            // to belong to a duplicate group. A null ID_UB_DRAMERO becomes -1 so that it can be
            // compared in the filter.
            string sql = "SELECT A.ID_DOKUMENTU, " + iRodzajDokumentu.ToString() + ", D.ID_BLOKU, coalesce(A.ID_UB_DRAMERO,-1) AS ID_UB_DRAMERO, D.IV_A_1 AS RODZ_ZGL, D.IV_A_2 AS DATA_UZYSK, D.IV_A_3 AS PESEL, D.IV_A_4 AS NIP"
                                + ",  D.IV_A_5 AS RODZ_DOK, D.IV_A_6 AS SERNR, D.IV_A_7 AS NAZWISKO, D.IV_A_8 AS IMIE, D.IV_A_9 AS DATA_URODZ, D.IV_A_10 AS KOD_ST_POKR"
                                + ", D.IV_A_11 AS WSP_GOSP, D.IV_A_12 AS NIEPEL, '0' AS MARK FROM ZUS" + sDRAMERO + "_IV D, ZUS" + sDRAMERO
                                + " A, DOKUMENT B, KEDU C WHERE C.GUIDKEDU = B.GUIDKEDU AND B.GUIDDOKUMENT = A.GUIDDOKUMENT AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND C.GUIDKEDU = " + sKEDU;

            // The loaded rows carry the document key in the first three columns and the compared
            // fields after them. MARK selects which rows survive to the error record.
            using (DataTable dtBlokiWielokrotneZBledami = new DataTable())
            {

                // The view wraps the loaded table; its RowFilter is rebuilt for each unmarked row
                // to find that row's identical rows.
                DataView dw = new DataView(dtBlokiWielokrotneZBledami);


                using (DbDataAdapter sqlDaBlok = this.RegulySkrosneBazyObj.CreateDataAdapter(sql, this.Connection))
                {
                    sqlDaBlok.Fill(dtBlokiWielokrotneZBledami);
                }

                foreach (DataRow drZBledem in dtBlokiWielokrotneZBledami.Rows)
                {
                    // Rows already marked belong to a group that has been found, so rebuilding the
                    // filter for them would only mark the same rows again.
                    if (drZBledem["MARK"].ToString() == "1")
                    {
                        continue;
                    }

                    // The filter is a DataView expression rather than SQL: ISNULL and quoted
                    // literals follow DataColumn expression rules.
                    string filtr = "";
                    
                    //warunek dla ID_UB_DRAMERO
                    if (this.ObiektMaWartosc(drZBledem["ID_UB_DRAMERO"]))
                    {
                        // When ObiektMaWartosc accepts the id, it is compared as an unquoted
                        // number.
                        filtr = filtr + "ID_UB_DRAMERO =" + drZBledem["ID_UB_DRAMERO"].ToString();

                    }
                    else
                    {
                        filtr += "ISNULL(ID_UB_DRAMERO, -1) = -1";
                    }

                    // Fields that must all agree for two blocks to count as duplicates; the
                    // document id and block id are deliberately left out.
                    string[] listaPol = new string[] { "RODZ_ZGL", "DATA_UZYSK", "PESEL", "NIP", "RODZ_DOK", "SERNR", "NAZWISKO", "IMIE", "DATA_URODZ", "KOD_ST_POKR", "WSP_GOSP", "NIEPEL" };

                    foreach (string kolumna in listaPol)
                    {
                        if (this.ObiektMaWartosc(drZBledem[kolumna]))
                        {
                            // Doubling apostrophes keeps the literal intact: a surname O'Neil
                            // becomes NAZWISKO='O''Neil'.
                            filtr = filtr + " AND " + kolumna + "='" + drZBledem[kolumna].ToString().Replace("'", "''") + "'";
                        }
                        else if (drZBledem[kolumna].GetType() == System.Type.GetType("System.String"))
                        {
                            // A DBNull value's type is not String, so this branch is reached only
                            // for a string value that ObiektMaWartosc rejects. It matches rows
                            // whose field is NULL or empty.
                            filtr = filtr + " AND ISNULL(" + kolumna + ", '') = ''";
                        }
                        else
                        {
                            if(kolumna == "DATA_UZYSK")
                            {
                                // A missing acquisition date is matched by substituting
                                // DateTime.MinValue in the current culture's string form on both
                                // sides, so rows with a NULL date compare as equal.
                                filtr = filtr + " AND ISNULL(" + kolumna + ", '" + DateTime.MinValue.ToString() + "') = '" + DateTime.MinValue.ToString() + "'";
                            }
                            else
                            {
                                // For other missing values, NULL is replaced by '-1' and compared
                                // as text, so all rows with a NULL value in this field match each
                                // other.
                                filtr = filtr + " AND ISNULL(" + kolumna + ", '-1') = '-1'";
                            }
                        }
                    }

                    dw.RowFilter = filtr;

                    // The view always contains the current row itself, so a count above 1 means at
                    // least one other identical block exists.
                    if (dw.Count > 1)
                    {
                        // Every member of the group is marked, so later iterations skip them and
                        // each group is detected once.
                        foreach (DataRowView drw in dw)
                        {
                            drw["MARK"] = "1";
                        }
                    }
                }

                // Walking backwards lets rows be removed without shifting the indexes still to be
                // visited; after this, only duplicate rows remain.
                for (int i = dtBlokiWielokrotneZBledami.Rows.Count - 1; i >= 0; i--)
                {
                    if (dtBlokiWielokrotneZBledami.Rows[i]["MARK"].ToString() == "0")
                    {
                        dtBlokiWielokrotneZBledami.Rows.Remove(dtBlokiWielokrotneZBledami.Rows[i]);
                    }
                }

                // The remaining rows, with their extra field columns, are passed to the recorder
                // as the key table.
                if (dtBlokiWielokrotneZBledami.Rows.Count > 0)
                {
                    this.f_Tab_bZapiszBlad(this.RegulySkrosneGuidKEDU, i_sKlasaBledu, "65002003",
                        "Dla członka rodziny ubezpieczonego powinien być wypełniony tylko jeden blok uzyskania/utraty uprawnień", dtBlokiWielokrotneZBledami);

                    return false;
                }
            }

            return true;
        }
        #endregion

        #region XF0021_1
        /// <summary>
        /// Weryfikacja unikalności ZUSDRA w komplecie.
        /// </summary>
        /// <param name="i_guidKEDU"></param>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0021_1(Guid i_guidKEDU, string i_sKlasaBledu)
        {
            // DRA documents are identified by I_2_1 and I_2_2 instead of the I_1_* pair used by
            // the report rules.
            string sKEDU = GuidFormat.ToString(i_guidKEDU, this.Connection);

            int iTypDokumentu = (int)enTypDokumentu.DRA;

            string kodBledu = "65002101";

            string msgTxt = "Do jednego zestawu nie może być dołączona za dany okres więcej niż jedna Deklaracja rozliczeniowa DRAMERO DRA o takim samym numerze identyfikatora.";

            // Symmetric self-join over DRA documents in the same set: both documents of each pair
            // sharing I_2_1 and I_2_2 are returned once each.
            string sSQL = "SELECT DISTINCT a.ID_DOKUMENTU, " + iTypDokumentu.ToString() + " FROM ZUSDRA a, ZUSDRA a1, DOKUMENT b, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
                 " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
                 " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
                 " AND a.I_2_1 = a1.I_2_1 AND a.I_2_2 = a1.I_2_2 AND a.I_2_1 IS NOT NULL AND a.I_2_2 IS NOT NULL";

            return f_Sql_bZapiszBlad(i_guidKEDU, sSQL, i_sKlasaBledu, kodBledu, msgTxt);

        }
        #endregion

        #region XF0023_1
        /// <summary>
        /// Weryfikacja unikalności DRAMERO RCA w komplecie.
        /// </summary>
        /// <param name="i_guidKEDU"></param>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0023_1(Guid i_guidKEDU, string i_sKlasaBledu)
        {
            string sKEDU = GuidFormat.ToString(i_guidKEDU, Connection);
            int iTypDokumentu = (int)enTypDokumentu.RCA;

            // Same pair test for RCA. Unlike the RZA and RSA rules, I_1_1 is only required to be
            // non-NULL, not above 0.
            string sSQL = "SELECT DISTINCT a.ID_DOKUMENTU, " + iTypDokumentu.ToString() + " FROM ZUSRCA a, ZUSRCA a1, DOKUMENT b, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
            " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
            " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
            " AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2 AND a.I_1_1 IS NOT NULL AND a.I_1_2 IS NOT NULL";

            string msgTxt = "Nie powinien istnieć więcej niż jeden raport DRAMERO RCA z takim samym Identyfikatorem raportu." +
                " Wszystkie bloki wielokrotne (tj. za wszystkich ubezpieczonych, za których zostały wypełnione) powinny być podpięte do jednego dokumentu DRAMERO RCA.";
            string kodBledu = "65002301";

            return f_Sql_bZapiszBlad(i_guidKEDU, sSQL, i_sKlasaBledu, kodBledu, msgTxt);
        }
        #endregion

        #region XF0040_1
        /// <summary>
        /// Weryfikacja braku raportów w zestawach zawierających raport DRAMERO IWA.
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0040_1(string i_sKlasaBledu)
        {
            // Flags a set that holds at least one IWA document together with any document of the
            // listed types.
            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            string id_bledu = "65004001";
            string msgText = "Informacje DRAMERO IWA należy przekazywać do DRAMERO samodzielnie. Zestaw powinien zawierać tylko informacje DRAMERO IWA.";


            bool result = true;

            //rodzaje dokumentów
            enTypDokumentu[] aRodzajeDokumentu = {    
                enTypDokumentu.RCA,//5
                enTypDokumentu.RSA,//8
                enTypDokumentu.RZA,//642
                enTypDokumentu.ZUA,//27
                enTypDokumentu.DRA,//4
                enTypDokumentu.ZCNA, //1018
                enTypDokumentu.RPA, //1021
                enTypDokumentu.ZWUA,   //49
                enTypDokumentu.ZZA,    //16
                enTypDokumentu.ZCNA, //643
                enTypDokumentu.ZPA, //646
                enTypDokumentu.ZAA,    //25
                enTypDokumentu.ZWPA,   //648
                enTypDokumentu.ZIPA,//645
                enTypDokumentu.ZBA,   //11
                enTypDokumentu.ZSWA,   //637
                enTypDokumentu.ZFA, //644
                enTypDokumentu.ZIUA,    //26
                enTypDokumentu.AKP,   //28
                enTypDokumentu.AKU,   //29
                enTypDokumentu.DOKPL    //30
            };

            // The IWA query runs first; its row count tells the later comparison how many rows in
            // dtPDIWA are IWA documents.
            int iTypDok = (int)enTypDokumentu.IWA;

            string cSQL;

            cSQL = "SELECT a.ID_DOKUMENTU, " + iTypDok.ToString() +
                " AS RODZAJ FROM ZUS" + ((enTypDokumentu)iTypDok).ToString() +
                " a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU" +
                " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sKEDU;

            using (DataTable dtPDIWA = new DataTable())
            {
                // Assigned inside the adapter block and read after it, when deciding whether other
                // documents were merged in.
                int iLiczniwa;

                using (DbDataAdapter sqlDaPDIwa = this.RegulySkrosneBazyObj.CreateDataAdapter(cSQL, this.Connection))
                {

                    using (DataTable dtZestawyIwa = new DataTable())
                    {
                        sqlDaPDIwa.Fill(dtZestawyIwa);

                        iLiczniwa = dtZestawyIwa.Rows.Count;

                        // Other document types are queried only when the set contains an IWA
                        // document; otherwise dtPDIWA stays empty and the rule returns true.
                        if (iLiczniwa > 0)
                        {
                            // The merge brings in the IWA rows along with their ID_DOKUMENTU and
                            // RODZAJ schema, and later merges append to it.
                            dtPDIWA.Merge(dtZestawyIwa);
                            foreach (enTypDokumentu rodzaj in aRodzajeDokumentu)
                            {
                                iTypDok = (int)rodzaj;

                                // The same adapter is reused with a new command per type; the enum
                                // name again supplies the ZUS table suffix.
                                sqlDaPDIwa.SelectCommand.CommandText = "SELECT a.ID_DOKUMENTU, " + iTypDok.ToString() +
                                " AS RODZAJ FROM ZUS" + ((enTypDokumentu)rodzaj).ToString() +
                                " a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU" +
                                " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sKEDU;

                                // The fetch table is cleared before each type, so each Merge adds
                                // only that type's documents.
                                dtZestawyIwa.Clear();

                                sqlDaPDIwa.Fill(dtZestawyIwa);

                                if (dtZestawyIwa.Rows.Count > 0)
                                {
                                    dtPDIWA.Merge(dtZestawyIwa);
                                }
                            }
                        }
                    }
                }

                // Any count above the IWA count means other documents exist. For example, 2 IWA
                // rows plus 1 RCA row gives 3 > 2.
                if (dtPDIWA.Rows.Count > iLiczniwa)
                {

                    // The recorded table lists the IWA documents together with the other
                    // documents, and the recorder's result becomes the return value.
                    result = this.f_Tab_bZapiszBlad(this.RegulySkrosneGuidKEDU, i_sKlasaBledu, id_bledu, msgText, dtPDIWA);
                }
            }

            return result;

        }
        #endregion

        #region XF0043_1
        /// <summary>
        /// Jeżeli jest wypełniony blok "DRAMERO IWA" z numerem informacji DRAMERO IWA = 39, to nie powinien tego raznie zawierać zestaw , ktory zawiera inny blok tego raportu.
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0043_1(string i_sKlasaBledu)
        {
            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            int iTypDok = (int)enTypDokumentu.IWA;

            string kodBledu = "65004301";
            string msgTxt = "Nie powinna istnieć za dany rok więcej niż jedna informacja DRAMERO IWA o numerze 39 z taką samą Datą wypełnienia.";

            // Pairs two different IWA documents in the same set that both have I_1_1 equal to 39,
            // the same I_1_2 and the same VI_1. Under SQL equality a NULL VI_1 on either side
            // never matches, so such pairs are not reported.
            string sqlcmd = "SELECT DISTINCT a.ID_DOKUMENTU, " + iTypDok.ToString() +
                            " AS RODZAJ FROM ZUSIWA a, ZUSIWA a1, DOKUMENT b, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
                            " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
                            " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
                            " AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2 AND a.I_1_1 = 39 AND a.I_1_2 IS NOT NULL" +
                            " AND (a.VI_1 = a1.VI_1)";

            return this.f_Sql_bZapiszBlad(this.RegulySkrosneGuidKEDU, sqlcmd, i_sKlasaBledu, kodBledu, msgTxt); ;
        }
        #endregion

        #region XF0043_2
        /// <summary>
        /// Jeżeli w pliku ZUSIWA.TXT wypełniony jest blok tego raportu o numerze informacji różnym od 39, to nie powinien tego raznie zawierać zestaw
        /// , ktory zawiera inny blok tego raportu.
        /// </summary>
        /// <param name="i_sKlasaBledu"></param>
        /// <returns></returns>
        public bool XF0043_2(string i_sKlasaBledu)
        {
            string sKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

            int iTypDok = (int)enTypDokumentu.IWA;

            string kodBledu = "65004302";
            string msgTxt = "Nie powinna istnieć za dany rok więcej niż jedna informacja DRAMERO IWA z takim samym numerem, chyba że jest to ostatni numer z przedziału.";

            // Same pair test for every I_1_1 other than 39, without comparing VI_1. Duplicates
            // numbered 39 are left to XF0043_1, which also requires equal VI_1.
            string sqlcmd = "SELECT DISTINCT a.ID_DOKUMENTU, " + iTypDok.ToString() +
                            " AS RODZAJ FROM ZUSIWA a, ZUSIWA a1, DOKUMENT b, DOKUMENT b1, KEDU c WHERE c.GUIDKEDU = " + sKEDU +
                            " AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU" +
                            " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT" +
                            " AND a.I_1_2 IS NOT NULL AND a.I_1_1 IS NOT NULL AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2" +
                            " AND a.I_1_1 != 39";


            // Recording is delegated to f_Sql_bZapiszBlad with code 65004302, and its result is
            // returned.
            return this.f_Sql_bZapiszBlad(this.RegulySkrosneGuidKEDU, sqlcmd, i_sKlasaBledu, kodBledu, msgTxt); ;
        }
        #endregion

    }
}
