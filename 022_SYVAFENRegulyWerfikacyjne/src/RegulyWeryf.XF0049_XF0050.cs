/*
 * Runs cross-document checks over the documents of one KEDU batch. Each check builds SQL by
 * concatenating three things: the batch GUID literal, table names taken from enTypDokumentu names,
 * and numeric type codes. The SQL runs on the shared Connection, with adapters made by
 * RegulySkrosneBazyObj. Offending documents are gathered as rows of document ID plus type code and
 * passed to f_Tab_bZapiszBlad or f_Sql_bZapiszBlad with a fixed error code. The IWA duplicate
 * checks first find repeated key groups with a reader, then run one detail query per group. The
 * ZUA, ZZA and ZWUA checks match in a single union query, and the last check compares document
 * counts across many types.
 */
#define VersionStandardowa

using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Data;

using SYVAFEN.STALEWERYFIKACJI;

using SYVAFEN.NARZEDZIA;



namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Finds IWA documents of the current batch with I_1_1 equal to 999 that share both the
        /// period I_1_2 and the fill date VII_1 with another such document. It returns true if any
        /// were found. A grouping query lists the repeated (period, date) pairs, and for each pair
        /// a second query adds the matching document IDs to DocGUIDs. DocGUIDs is then passed on
        /// under error code 65004901.
        /// </summary>
        public Boolean XF0049_1(String i_sKlasaBledu)
        {
                // Replaced by the row-count test once the table is built, so this initial true is
                // not what a normal run returns.
                Boolean sPowtorzone = true;
                // The batch GUID becomes text that is spliced directly after "C.GUIDKEDU =" in
                // every query, so it must already be a complete literal for this connection.
                string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);
                // Used two ways: its name gives the table ZUSIWA and its numeric value fills the
                // TYP column of the collected rows.
                var typ = enTypDokumentu.IWA;
                DateTime d_Okr;
                DateTime d_DatWyp;

            // One table collects the rows of every detail query; its ID_DOKUMENTU and TYP columns
            // come from the first Fill.
            using (DataTable DocGUIDs = new DataTable())
            {
            using (DbCommand dbComm = Connection.CreateCommand())
            {
            // Returns one row per (period, fill date) pair that occurs in more than one IWA row of
            // this batch with I_1_1 = 999. A pair seen only once produces no row.
            dbComm.CommandText = "SELECT A.I_1_2 AS Okr, A.VII_1 As DatWyp FROM " +
                "ZUS" + typ.ToString() + " A, DOKUMENT B, KEDU C WHERE " +
                "A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + " AND A.I_1_1 = 999 " +
                @"GROUP BY Okr, DatWyp HAVING COUNT(*) > 1";

            DbDataReader rdr = dbComm.ExecuteReader(); // reader używamy, bo data adapter niestety nie pobiera pusztych wartości

            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    // A group whose period ObiektMaWartosc rejects is skipped entirely, and the
                    // same holds below for the fill date, so a pair with an empty part never
                    // reaches a detail query.
                    object tmp_d_Okr = (object)rdr.GetValue(0);
                    if (ObiektMaWartosc(tmp_d_Okr))
                    {
                        d_Okr = Convert.ToDateTime(tmp_d_Okr);
  
                        object tmp_d_DatWyp = (object)rdr.GetValue(1);
                        if (ObiektMaWartosc(tmp_d_DatWyp))
                        {
                            d_DatWyp = Convert.ToDateTime(tmp_d_DatWyp);

                            // A fresh adapter is made per group and its empty select text is
                            // replaced below. The reader is still open while this runs, so the
                            // connection has to accept a second command during an open reader.
                            using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                            {
                            DbCommand sel = da.SelectCommand;
                            // Re-selects the documents of this batch for one group. The period is
                            // compared by its date part only and the fill date by its full
                            // DateTime.ToString() text, both as quoted literals.
                            sel.CommandText =
                            "SELECT DISTINCT A.ID_DOKUMENTU, " + ((short)typ).ToString() + @" AS TYP "
                                                 + " FROM ZUS" + typ.ToString() + " A, DOKUMENT B, KEDU C WHERE " +
                                                 "A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + @" AND A.I_1_1 = 999 " +
                                                 "AND A.I_1_2 = '" + d_Okr.Date.ToString() + "' AND A.VII_1 = '" + d_DatWyp.ToString() + "'";

                            // Fill appends, so after the loop DocGUIDs holds the documents of all
                            // groups. For example, groups of two and three documents give five
                            // rows.
                            da.Fill(DocGUIDs);
                            }
                        }
                    }
                }
            }
            rdr.Close();
            }

                // Called even when DocGUIDs is empty.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65004901", "Powtórzona data wypełnienia zgłoszenia", DocGUIDs);
                // True means at least one repeated document was found and passed on.
                sPowtorzone = DocGUIDs.Rows.Count > 0;
            }

            return sPowtorzone;
        }


        /// <summary>
        /// Finds IWA documents of the current batch whose I_1_1 value (anything but 999) repeats
        /// together with the same period I_1_2. It returns true if any were found. It uses the same
        /// two-step reader and detail-query scheme as XF0049_1 and reports under 65004902.
        /// </summary>
        public Boolean XF0049_2(String i_sKlasaBledu)
        {
                Boolean sPowtorzone = true;
                string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);
                var typ = enTypDokumentu.IWA;
                DateTime d_Okr;
                int iNumZgl;

            using (DataTable DocGUIDs = new DataTable())
            {
                using (DbCommand dbComm = Connection.CreateCommand())
                {
                // Groups by I_1_1 and period, keeping pairs seen more than once; rows with 999 are
                // excluded here, which is the case XF0049_1 checks.
                dbComm.CommandText = "SELECT A.I_1_2 AS Okr, A.I_1_1 As Num FROM " + "ZUS" + typ.ToString() + " A, DOKUMENT B, KEDU C WHERE " + "A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + @" AND A.I_1_1 <> 999 GROUP BY Num, Okr HAVING COUNT(*) > 1";

            DbDataReader rdr = dbComm.ExecuteReader(); // reader używamy, bo data adapter niestety nie pobiera pusztych wartości

            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    object tmp_d_Okr = (object)rdr.GetValue(0);
                    if (ObiektMaWartosc(tmp_d_Okr))
                    {
                        d_Okr = Convert.ToDateTime(tmp_d_Okr);

                        object tmp_d_Num = (object)rdr.GetValue(1);
                        if (ObiektMaWartosc(tmp_d_Num))
                        {
                            // Convert.ToInt16 throws OverflowException for values outside -32768
                            // to 32767, and that exception leaves the method uncaught.
                            iNumZgl = Convert.ToInt16(tmp_d_Num);

                            using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                            {
                            DbCommand sel = da.SelectCommand;
                            // The detail query needs no 999 filter of its own, because the number
                            // it compares against comes from a group that already excluded 999.
                            sel.CommandText =
                                "SELECT DISTINCT A.ID_DOKUMENTU, " + ((short)typ).ToString() + @" AS TYP "
                                                    + " FROM ZUS" + typ.ToString() + @" A, DOKUMENT B, KEDU C WHERE "
                                                    + @"A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU + @" "
                                                    + @"AND A.I_1_2 = '" + d_Okr.Date.ToString() + "' AND A.I_1_1 = " + iNumZgl.ToString();
                            // Appends to DocGUIDs, so rows from every group accumulate as in
                            // XF0049_1.
                            da.Fill(DocGUIDs);
                            }
                        }
                    }
                }
            }
            rdr.Close();
                }

                // Called even when no group was found.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65004902", "Powtórzony numer zgłoszenia", DocGUIDs);


                sPowtorzone = DocGUIDs.Rows.Count > 0;
            }
                return sPowtorzone;
        }

        /// <summary>
        /// Flags ZUA and ZZA documents that repeat another ZUA or ZZA entry for the same person and
        /// the same V_1_1 to V_1_3 values. Matches are sought within the current tables and against
        /// k_ZUSZUA and k_ZUSZZA rows whose STATUSPT is not 'N'. Hits are reported under 69002504
        /// with an empty description, and the method returns true if any were found.
        /// </summary>
        public Boolean XU0025_4(String i_sKlasaBledu)
        {

                Boolean wynik = true;
                string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

                using (DataTable DocGUIDs = new DataTable())
                {

                using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                {
                // First pass, joined on ID_UB_DRAMERO, in six blocks: ZUA against other ZUA, ZUA
                // against k_ZUSZUA, ZUA against ZZA reported from each side, ZZA against other
                // ZZA, and ZZA against k_ZUSZZA. Only the same-table blocks exclude a.ID_DOKUMENTU
                // = a1.ID_DOKUMENTU, so a document never matches itself. Coalesce(trim(x),0) makes
                // a NULL field equal another NULL field, where plain equality would fail. The
                // ZUA-ZZA blocks compare ZUA VII_1 and IX_1 with ZZA VI_1 and VII_1.
                da.SelectCommand.CommandText = @"SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZUA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZUA  a, ZUSZUA a1   WHERE " +
                    @" a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +

                    @"  AND Coalesce(trim(a.VI_1),0) =  Coalesce(trim(a1.VI_1),0) " +
                    @"  AND  Coalesce(trim(a.VI_2),0) =  Coalesce(trim(a1.VI_2),0) " +
                    @"  AND  Coalesce(trim(a.VI_3),0) =  Coalesce(trim(a1.VI_3),0) " +
                    @"  AND  Coalesce(trim(a.VI_4),0) =  Coalesce(trim(a1.VI_4),0) " +
                    @"  AND  Coalesce(trim(a.VII_1),0) =  Coalesce(trim(a1.VII_1),0) " +
                    @"  AND  Coalesce(trim(a.VIII_1),0) =  Coalesce(trim(a1.VIII_1),0) " +
                    @"  AND  Coalesce(trim(a.VIII_2),0) =  Coalesce(trim(a1.VIII_2),0) " +
                    @"  AND  Coalesce(trim(a.VIII_3),0) =  Coalesce(trim(a1.VIII_3),0) " +
                    @"  AND  Coalesce(trim(a.VIII_4),0) =  Coalesce(trim(a1.VIII_4),0) " +
                    @"  AND  Coalesce(trim(a.VIII_5),0) =  Coalesce(trim(a1.VIII_5),0) " +
                    @"  AND  Coalesce(trim(a.VIII_6),0) =  Coalesce(trim(a1.VIII_6),0) " +
                    @"  AND  Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.IX_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZUA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZUA  a , k_ZUSZUA a1   WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +

                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VI_2),0) = Coalesce(trim(a1.VI_2),0) " +
                    @"  AND Coalesce(trim(a.VI_3),0) = Coalesce(trim(a1.VI_3),0) " +
                    @"  AND Coalesce(trim(a.VI_4),0) = Coalesce(trim(a1.VI_4),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  AND Coalesce(trim(a.VIII_1),0) = Coalesce(trim(a1.VIII_1),0) " +
                    @"  AND Coalesce(trim(a.VIII_2),0) = Coalesce(trim(a1.VIII_2),0) " +
                    @"  AND Coalesce(trim(a.VIII_3),0) = Coalesce(trim(a1.VIII_3),0) " +
                    @"  AND Coalesce(trim(a.VIII_4),0) = Coalesce(trim(a1.VIII_4),0) " +
                    @"  AND Coalesce(trim(a.VIII_5),0) = Coalesce(trim(a1.VIII_5),0) " +
                    @"  AND Coalesce(trim(a.VIII_6),0) = Coalesce(trim(a1.VIII_6),0) " +
                    @"  AND  Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.IX_1),0) " +
                    @"  AND a1.STATUSPT <> 'N' " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZUA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZUA  a, ZUSZZA a1   WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a1.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZZA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZUA  a , ZUSZZA a1   WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZZA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZZA  a, ZUSZZA a1   WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZZA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZZA  a, k_ZUSZZA a1  WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  AND a1.STATUSPT <> 'N' ";

                // The blocks above join on ID_UB_DRAMERO, which never matches when it is NULL. This
                // condition covers that case: it identifies the person by III_1, or, when III_1
                // differs, by all of III_3 to III_6.
                string sWarunek1 = "" +
                    @"  a.ID_UB_DRAMERO is NULL AND  a1.ID_UB_DRAMERO is NULL AND ((a.III_1 = a1.III_1) OR (a.III_3 = a1.III_3 AND a.III_4 = a1.III_4 AND  a.III_5 = a1.III_5 AND a.III_6 = a1.III_6))"
                    ;

                // Type codes for the second pass; the TYP column records which table each returned
                // ID belongs to.
                string sTyp1 = ((short)enTypDokumentu.ZUA).ToString();
                string sTyZZA = ((short)enTypDokumentu.ZZA).ToString();

                // Second pass: the same six blocks with sWarunek1 in place of the ID_UB_DRAMERO
                // join. UNION drops rows repeated across blocks, so a ZUA document that matches
                // both another ZUA and a k_ZUSZUA row still yields one (ID, TYP) row.
                da.SelectCommand.CommandText +=
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyp1 + @" AS TYP "
                    + @"  FROM ZUSZUA  a, ZUSZUA a1   WHERE " +
                    @"  " + sWarunek1 + @" AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +

                    @"  AND Coalesce(trim(a.VI_1),0) =  Coalesce(trim(a1.VI_1),0) " +
                    @"  AND  Coalesce(trim(a.VI_2),0) =  Coalesce(trim(a1.VI_2),0) " +
                    @"  AND  Coalesce(trim(a.VI_3),0) =  Coalesce(trim(a1.VI_3),0) " +
                    @"  AND  Coalesce(trim(a.VI_4),0) =  Coalesce(trim(a1.VI_4),0) " +
                    @"  AND  Coalesce(trim(a.VII_1),0) =  Coalesce(trim(a1.VII_1),0) " +
                    @"  AND  Coalesce(trim(a.VIII_1),0) =  Coalesce(trim(a1.VIII_1),0) " +
                    @"  AND  Coalesce(trim(a.VIII_2),0) =  Coalesce(trim(a1.VIII_2),0) " +
                    @"  AND  Coalesce(trim(a.VIII_3),0) =  Coalesce(trim(a1.VIII_3),0) " +
                    @"  AND  Coalesce(trim(a.VIII_4),0) =  Coalesce(trim(a1.VIII_4),0) " +
                    @"  AND  Coalesce(trim(a.VIII_5),0) =  Coalesce(trim(a1.VIII_5),0) " +
                    @"  AND  Coalesce(trim(a.VIII_6),0) =  Coalesce(trim(a1.VIII_6),0) " +
                    @"  AND  Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.IX_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyp1 + @" AS TYP "
                    + @"  FROM ZUSZUA  a , k_ZUSZUA a1   WHERE " +
                    @"  " + sWarunek1 + @"  " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VI_2),0) = Coalesce(trim(a1.VI_2),0) " +
                    @"  AND Coalesce(trim(a.VI_3),0) = Coalesce(trim(a1.VI_3),0) " +
                    @"  AND Coalesce(trim(a.VI_4),0) = Coalesce(trim(a1.VI_4),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  AND Coalesce(trim(a.VIII_1),0) = Coalesce(trim(a1.VIII_1),0) " +
                    @"  AND Coalesce(trim(a.VIII_2),0) = Coalesce(trim(a1.VIII_2),0) " +
                    @"  AND Coalesce(trim(a.VIII_3),0) = Coalesce(trim(a1.VIII_3),0) " +
                    @"  AND Coalesce(trim(a.VIII_4),0) = Coalesce(trim(a1.VIII_4),0) " +
                    @"  AND Coalesce(trim(a.VIII_5),0) = Coalesce(trim(a1.VIII_5),0) " +
                    @"  AND Coalesce(trim(a.VIII_6),0) = Coalesce(trim(a1.VIII_6),0) " +
                    @"  AND  Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.IX_1),0) " +
                    @"  AND a1.STATUSPT <> 'N' " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyp1 + @" AS TYP " +
                    @"  FROM ZUSZUA  a, ZUSZZA a1   WHERE " +
                    @"  " + sWarunek1 + @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"   union " +
                    @"   SELECT DISTINCT a1.ID_DOKUMENTU ," + sTyZZA + @" AS TYP " +
                    @"  FROM ZUSZUA  a , ZUSZZA a1   WHERE   " + sWarunek1 + @" " +
                    @"  AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.IX_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyZZA + @" AS TYP " +
                    @"  FROM ZUSZZA  a, ZUSZZA a1  WHERE " +
                    @"  " + sWarunek1 + @" AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyZZA + @" AS TYP " +
                    @"  FROM ZUSZZA  a, k_ZUSZZA a1  WHERE " +
                    @"  " + sWarunek1 + @"   AND a.V_1_1 = a1.V_1_1 AND a.V_1_2 = a1.V_1_2 AND  a.V_1_3 = a1.V_1_3 " +
                    @"  AND Coalesce(trim(a.VI_1),0) = Coalesce(trim(a1.VI_1),0) " +
                    @"  AND Coalesce(trim(a.VII_1),0) = Coalesce(trim(a1.VII_1),0) " +
                    @"  AND a1.STATUSPT <> 'N' ";

                // A single Fill runs the whole union.
                da.Fill(DocGUIDs);
                }
                // Called even when DocGUIDs is empty, with an empty description.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69002504", "", DocGUIDs);

                wynik = DocGUIDs.Rows.Count > 0;
                }
                return wynik;
        }
        /// <summary>
        /// Applies the XU0025_4 scheme to ZWUA alone, reporting under 69002505. A ZWUA document is
        /// flagged when another ZWUA document, or a k_ZUSZWUA row with STATUSPT not 'N', has the
        /// same IV_1_1 to IV_1_3 and matching IV_2, IV_3 and V_1. The person must also match, by
        /// ID_UB_DRAMERO or, when both IDs are NULL, by sWarunek1.
        /// </summary>
        public Boolean XU0025_6(String i_sKlasaBledu)
        {

                Boolean wynik = true;
                string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);

                using (DataTable DocGUIDs = new DataTable())
                {

                using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                {
                // The self-join excludes the same document, while the k_ZUSZWUA block does not
                // need to.
                da.SelectCommand.CommandText = @"SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZWUA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZWUA  a, ZUSZWUA a1   WHERE " +
                    @" a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.IV_1_1 = a1.IV_1_1 AND a.IV_1_2 = a1.IV_1_2 AND  a.IV_1_3 = a1.IV_1_3 " +

                    @"  AND  Coalesce(trim(a.IV_2),0) =  Coalesce(trim(a1.IV_2),0) " +
                    @"  AND  Coalesce(trim(a.IV_3),0) =  Coalesce(trim(a1.IV_3),0) " +
                    @"  AND  Coalesce(trim(a.V_1),0) = Coalesce(trim(a1.V_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + ((short)enTypDokumentu.ZWUA).ToString() + @" AS TYP "
                    + @"  FROM ZUSZWUA  a , k_ZUSZWUA a1   WHERE " +
                    @"  " +
                    @"   a.ID_UB_DRAMERO = a1.ID_UB_DRAMERO " +
                    @"   AND a.IV_1_1 = a1.IV_1_1 AND a.IV_1_2 = a1.IV_1_2 AND  a.IV_1_3 = a1.IV_1_3 " +
                    @"  AND  Coalesce(trim(a.IV_2),0) =  Coalesce(trim(a1.IV_2),0) " +
                    @"  AND  Coalesce(trim(a.IV_3),0) =  Coalesce(trim(a1.IV_3),0) " +
                    @"  AND  Coalesce(trim(a.V_1),0) = Coalesce(trim(a1.V_1),0) " +
                    @"  AND  a1.STATUSPT <> 'N' ";

                // Second pass for rows with no ID_UB_DRAMERO. It matches on III_1, or on III_3 to
                // III_6 together, because NULL never equals NULL in the join above.
                string sWarunek1 = "" +
                    @"  a.ID_UB_DRAMERO is NULL AND  a1.ID_UB_DRAMERO is NULL AND ((a.III_1 = a1.III_1) OR (a.III_3 = a1.III_3 AND a.III_4 = a1.III_4 AND  a.III_5 = a1.III_5 AND a.III_6 = a1.III_6))"
                    ;

                string sTyp1 = ((short)enTypDokumentu.ZWUA).ToString();

                // Appends the NULL-ID variants of both blocks; UNION keeps each (ID, TYP) pair
                // once across all four blocks.
                da.SelectCommand.CommandText +=
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyp1 + @" AS TYP "
                    + @"  FROM ZUSZWUA  a, ZUSZWUA a1   WHERE " +
                    @"  " + sWarunek1 + @" AND a.ID_DOKUMENTU <> a1.ID_DOKUMENTU " +
                    @"   AND a.IV_1_1 = a1.IV_1_1 AND a.IV_1_2 = a1.IV_1_2 AND  a.IV_1_3 = a1.IV_1_3 " +

                    @"  AND  Coalesce(trim(a.IV_2),0) =  Coalesce(trim(a1.IV_2),0) " +
                    @"  AND  Coalesce(trim(a.IV_3),0) =  Coalesce(trim(a1.IV_3),0) " +
                    @"  AND  Coalesce(trim(a.V_1),0) = Coalesce(trim(a1.V_1),0) " +
                    @"  union " +
                    @"  SELECT DISTINCT a.ID_DOKUMENTU ," + sTyp1 + @" AS TYP "
                    + @"  FROM ZUSZWUA  a , k_ZUSZWUA a1   WHERE " +
                    @"  " + sWarunek1 + @"  " +
                    @"   AND a.IV_1_1 = a1.IV_1_1 AND a.IV_1_2 = a1.IV_1_2 AND  a.IV_1_3 = a1.IV_1_3 " +
                    @"  AND  Coalesce(trim(a.IV_2),0) =  Coalesce(trim(a1.IV_2),0) " +
                    @"  AND  Coalesce(trim(a.IV_3),0) =  Coalesce(trim(a1.IV_3),0) " +
                    @"  AND  Coalesce(trim(a.V_1),0) = Coalesce(trim(a1.V_1),0) " +
                    @"  AND a1.STATUSPT <> 'N' ";


                // One Fill runs both passes together.
                da.Fill(DocGUIDs);
                }

                // Called even when DocGUIDs is empty, with an empty description.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69002505", "", DocGUIDs);

                wynik = DocGUIDs.Rows.Count > 0;
                }
                return wynik;
        }

        /// <summary>
        /// Flags RPA documents of the given batch that share both I_1_1 and I_1_2 with another RPA
        /// document of that batch. It returns whatever f_Sql_bZapiszBlad returns for the SQL.
        /// Unlike the other checks here, it takes the batch GUID as a parameter and hands over SQL
        /// text rather than a filled table.
        /// </summary>
        public bool XF0023_3(Guid i_guidKEDU, string i_sKlasaBledu)
        {
            string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(i_guidKEDU, Connection);

            int enTyp = (int)enTypDokumentu.RPA;
            string sKodBledu = "65002303";
            string sOpisBledu = "Nie powinien istnieć więcej niż jeden raport DRAMERO RPA z takim samym Identyfikatorem raportu. " +
                                "Wszystkie bloki wielokrotne (tj. za wszystkich ubezpieczonych, za których zostały wypełnione) powinny być podpięte do jednego dokumentu DRAMERO RPA.";

            // Both sides are limited to the batch, and b.GUIDDOKUMENT != b1.GUIDDOKUMENT keeps a
            // document from matching itself; rows with NULL I_1_1 or I_1_2 never match. For
            // example, three RPA documents with identical I_1_1 and I_1_2 give three IDs, each
            // listed once because of DISTINCT. The second column is the RPA code with no alias.
            string sSql =
                "SELECT DISTINCT " +
                "a.ID_DOKUMENTU, " +
                enTyp + " " +
                "FROM ZUSRPA a, ZUSRPA a1, DOKUMENT b, DOKUMENT b1, KEDU c " +
                "WHERE c.GUIDKEDU = " + sGuidKEDU + " " +
                "AND c.GUIDKEDU = b.GUIDKEDU AND c.GUIDKEDU = b1.GUIDKEDU " +
                "AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND b1.GUIDDOKUMENT = a1.GUIDDOKUMENT " +
                "AND b.GUIDDOKUMENT != b1.GUIDDOKUMENT " +
                "AND a.I_1_1 = a1.I_1_1 AND a.I_1_2 = a1.I_1_2 AND a.I_1_1 IS NOT NULL AND a.I_1_2 IS NOT NULL";

            return f_Sql_bZapiszBlad(i_guidKEDU, sSql, i_sKlasaBledu, sKodBledu, sOpisBledu);
        }

        /// <summary>
        /// When the batch contains OSW documents, checks whether it also holds documents of the
        /// listed types. If so, every collected row, OSW rows included, goes to f_Tab_bZapiszBlad
        /// under 65005002 and that call's result is returned; otherwise the method returns true.
        /// </summary>
        public bool XF0050_2(string sKlasaBledu)
        {
            string sGuidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.RegulySkrosneGuidKEDU, this.Connection);
            string sKodBledu = "65005002";
            String sOpisBledu = this.sOpis_65005002;
            // Returned unchanged when the batch has no OSW documents, or has OSW documents and
            // nothing of the listed types.
            bool sWybrakowane = true;

            // Types queried after OSW, one ZUS<name> table each; their order only sets the order
            // of rows added to dts.
            var typy = new enTypDokumentu[] {
                                    enTypDokumentu.ZCNA,
                                    enTypDokumentu.ZFA,
                                    enTypDokumentu.ZIPA,
                                    enTypDokumentu.ZIUA,
                                    enTypDokumentu.ZUA,
                                    enTypDokumentu.ZZA,
                                    enTypDokumentu.ZWUA,
                                    enTypDokumentu.ZPA,
                                    enTypDokumentu.ZAA,
                                    enTypDokumentu.ZSWA,
                                    enTypDokumentu.RCA,
                                    enTypDokumentu.IWA,
                                    enTypDokumentu.RSA,
                                    enTypDokumentu.RCA,
                                    enTypDokumentu.DRA,
                                    enTypDokumentu.ZWPA,
                                    enTypDokumentu.RPA,
                                    enTypDokumentu.ZBA,
                                    enTypDokumentu.AKP,
                                    enTypDokumentu.AKU
                                             };

            // OSW is queried first; temp_typ is later set to each listed type only to supply the
            // RODZAJ code.
            var temp_typ = enTypDokumentu.OSW;

            string sSql =
                @"SELECT a.ID_DOKUMENTU, " + (short)temp_typ + @" AS RODZAJ FROM ZUS" + temp_typ.ToString() + @" a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU " +
                @"AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sGuidKEDU;

            using (DataTable dts = new DataTable())
            {
            int iSqlCount;
            // One adapter serves every query; only its select text is swapped per type.
            using (DbDataAdapter dba = this.RegulySkrosneBazyObj.CreateDataAdapter(sSql, Connection))
            {
                DataTable temp_dts = new DataTable();
                dba.Fill(temp_dts);
                // The OSW row count is the threshold for the final comparison.
                iSqlCount = temp_dts.Rows.Count;
                // With no OSW rows, no other type is queried and dts stays empty, so the final
                // test is 0 > 0 and the method returns true.
                if (iSqlCount > 0)
                {
                    // Copies the OSW rows into dts; temp_dts keeps them until cleared below.
                    dts.Merge(temp_dts);
                    foreach (var typ in typy)
                    {
                        temp_typ = typ;
                        
                        dba.SelectCommand.CommandText =
                            @"SELECT a.ID_DOKUMENTU, " + (short)temp_typ + @" AS RODZAJ FROM ZUS" + typ.ToString() + @" a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU " +
                            @"AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sGuidKEDU;

                        // Clear drops the previous rows but keeps the columns, so each Merge adds
                        // only the current type's rows.
                        temp_dts.Clear();

                        dba.Fill(temp_dts);
                        if (temp_dts.Rows.Count > 0)
                        {
                            dts.Merge(temp_dts);
                        }
                    }
                }
            }
            // Any rows beyond the OSW count came from the other types. For example, two OSW
            // documents and one ZUA document give three rows against a count of two, so all three
            // are reported.
            if (dts.Rows.Count > iSqlCount)
            {
                sWybrakowane = f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, sKlasaBledu, sKodBledu, sOpisBledu, dts);
            }
            }
            return sWybrakowane;
        }
    } // end of RegulyWeryf
}
