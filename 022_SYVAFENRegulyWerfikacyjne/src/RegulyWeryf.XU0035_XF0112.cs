/*
 * Implements five cross-document verification rules of RegulyWeryf over the document set
 * identified by RegulySkrosneGuidKEDU, plus a helper that binds named command parameters. Each
 * rule formats that GUID for the current Connection and concatenates it into SQL that joins a
 * document table to DOKUMENT and KEDU. It reads the matching rows into DataTables and, for any
 * offending document or block, passes a table of ID_DOKUMENTU, TYP and, where present, ID_BLOKU
 * with an error code and message to f_Tab_bZapiszBlad. Values read from one query feed follow-up
 * queries as parameters through DodajParametr, while the KEDU key is always spliced in as text.
 * XU0035_2 returns false when it records an error, XU0053_3, XF0107_1 and XF0108_1 return true
 * whatever they find, and XF0112_2 returns the result of f_Tab_bZapiszBlad when it reports. The
 * SQL relies on SQLite features such as ifnull, strftime and the || operator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SYVAFEN.NARZEDZIA;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Creates a provider-specific parameter through the command itself, so the helper works
        /// for whatever DbConnection type Connection is. The name must match the placeholder in the
        /// SQL text, including its '@' prefix.
        /// </summary>
        private static void DodajParametr(DbCommand polecenie, string nazwa, object wartosc)
        {
            DbParameter parametr = polecenie.CreateParameter();
            parametr.ParameterName = nazwa;
            // The value is stored as an object. Strings and the double sum in XF0107_1 and
            // XF0108_1 keep their CLR type, and the provider chooses the database type from it.
            parametr.Value = wartosc;
            polecenie.Parameters.Add(parametr);
        }

        /// <summary>
        /// Reports blocks of a single ZUSRPA report whose insured-person data repeat, field for
        /// field, what UBEZP_RPA already holds for the same TKL. Returns false when such blocks are
        /// found and true otherwise. Every exit before the second query passes the rule without
        /// recording anything.
        /// </summary>
        public bool XU0035_2(string i_sKlasaBledu)
        {
            // Gate check: when SprawdzZerowoscNrPodtokumentu returns false, the rule does not
            // apply and passes at once.
            if (!SprawdzZerowoscNrPodtokumentu())
            {
                return true;
            }
            
            // Starts as passed and becomes false only when the comparison query below yields at
            // least one block.
            bool vWynik;

            vWynik = true;

            long idPl;
            string numerStr, sqlQuery;

            // The formatted KEDU key is inserted into both queries as literal SQL text. It is
            // formatted with Connection passed in, so its text must suit that connection's SQL
            // dialect.
            string Klucz = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            string TKL;
            // Receives one row per offending block as ID_DOKUMENTU, TYP, ID_BLOKU. Rows are added
            // positionally, so the column order of the table from f_TablicaMiejscaZBlokiem must
            // match those three values.
            DataTable vTabInfo = f_TablicaMiejscaZBlokiem();

            #region Pobranie danych do weryfikacji

            // Reads the number (I_1_1), ID_PL_DRAMERO and TKL of every ZUSRPA document in this
            // KEDU set. The rule only continues when exactly one such document exists.
            sqlQuery =
                "SELECT " +
                    "A.I_1_1 AS ID_NUMER, " +
                    "A.ID_PL_DRAMERO ID_PL_DRAMERO, " +
                    "A.TKL TKL " +
                "FROM " +
                    "ZUSRPA A, " +
                    "DOKUMENT B, " +
                    "KEDU C " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND  C.GUIDKEDU=" + Klucz;

            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery, Connection))
            {
                // Sets the same query text already given to CreateDataAdapter, so the adapter's
                // select command runs sqlQuery.
                da.SelectCommand.CommandText = sqlQuery;

                using (DataTable tab_da = new DataTable())
                {
                    da.Fill(tab_da);

                    // w dokumencie mamy wiecej niż 1 powtorzenie
                    if (tab_da.Rows.Count != 1)
                    {
                        // Zero or several ZUSRPA rows end the rule as passed. For example, two
                        // reports in one set return true here without any further checks.
                        return true;
                    }
                    // A missing number or payer identifier also passes the rule, because neither
                    // could be converted below.
                    if (!ObiektMaWartosc(tab_da.Rows[0]["ID_NUMER"]) || !ObiektMaWartosc(tab_da.Rows[0]["ID_PL_DRAMERO"]))
                    {
                        return true;
                    }

                    // Values are copied out before the table is disposed. TKL is later bound as
                    // the @TKL parameter of the comparison query.
                    numerStr= Convert.ToString(tab_da.Rows[0]["ID_NUMER"]);
                    idPl = Convert.ToInt64(tab_da.Rows[0]["ID_PL_DRAMERO"]);
                    TKL = tab_da.Rows[0]["TKL"].ToString();
                }
            }

            // When SparawdzZerowoscNumeru returns true for the number, the check ends as passed
            // before any integer conversion.
            if (SparawdzZerowoscNumeru(numerStr))
            {
                return true;
            }
            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // above Int32.MaxValue, so the number must be a plain integer by this point.
            int numer = Convert.ToInt32(numerStr);

            // When f_NumerJestWPrzedzIdentCechaPlat returns true for this number, payer and the
            // "NR_POCZ" argument, the rule passes without running the comparison query.
            if (f_NumerJestWPrzedzIdentCechaPlat(numer, idPl, "NR_POCZ"))
            {
                return true;
            }

            #endregion

            #region Uzupełnieneie TablicaMiejscaZBlokiemBezKlucza

            // Inlined into the SELECT list as the constant TYP column of every result row.
            int iTyp = 27;
            // WYNIK0 lists each ZUSRPA_III block of this set with ID_UB_DRAMERO above zero, with
            // its key of ID_UB_DRAMERO and III_A_5_1 to III_A_5_3. WYNIK groups the same blocks by
            // that key. A group survives only if its block count equals both the number of
            // UBEZP_RPA rows with that key and TKL and the number of those rows that match a block
            // on every III_B to III_F field. Example: two blocks and two stored rows, each
            // matching one block, give 2 = 2 = 2, and both blocks are reported. A third stored row
            // makes the last count 3 and drops the group.
            sqlQuery =
                @"
                SELECT ID_DOKUMENTU,TYP, ID_BLOKU FROM 
                (
                     SELECT 
                        A0.ID_DOKUMENTU, 
                        " + iTyp + @"
                         AS TYP, 
                        D0.ID_BLOKU, D0.ID_UB_DRAMERO AS UB_ID, D0.III_A_5_1 AS KOD_TYTUB, D0.III_A_5_2 AS EM_I_RENT, D0.III_A_5_3 AS NIEPEL
                      FROM ZUSRPA_III D0, ZUSRPA A0, DOKUMENT B0, KEDU C0
                     WHERE D0.ID_UB_DRAMERO > 0 AND D0.GUIDDOKUMENT = A0.GUIDDOKUMENT AND A0.GUIDDOKUMENT = B0.GUIDDOKUMENT AND 
                      B0.GUIDKEDU = C0.GUIDKEDU AND C0.GUIDKEDU = " + Klucz + @") WYNIK0,
                        
                        (SELECT GUIDKEDU, ID_UB_DRAMERO, KOD_TYTUB, EM_I_RENT, NIEPEL, COUNT(*) AS CNT 
                        FROM
                        ( SELECT C.GUIDKEDU, D.ID_UB_DRAMERO, D.III_A_5_1 AS KOD_TYTUB, D.III_A_5_2 AS EM_I_RENT, D.III_A_5_3 AS NIEPEL
                        FROM
                        ZUSRPA_III D, ZUSRPA A, DOKUMENT B, KEDU C
                        WHERE D.ID_UB_DRAMERO is not null AND D.ID_UB_DRAMERO > 0 AND 
                        D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = 
                        B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + Klucz + @") UNIA1
                        GROUP BY UNIA1.ID_UB_DRAMERO, UNIA1.KOD_TYTUB, UNIA1.EM_I_RENT, UNIA1.NIEPEL
                        HAVING 
                        COUNT(*)=(
                                    SELECT CASE WHEN COUNT(DISTINCT ID)=COUNT(DISTINCT ID_FIZ) THEN COUNT(DISTINCT ID) ELSE -1 END
                                     FROM (
                                                SELECT 
                                                U.ID,
                                                 'Z' || D.GUIDDOKUMENT || D.ID_BLOKU AS ID_FIZ
                                                FROM
                                                ZUSRPA_III D, ZUSRPA A, DOKUMENT B, KEDU C, UBEZP_RPA U
                                                WHERE U.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = 
                                                B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = UNIA1.GUIDKEDU AND
                                                D.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND
                                                D.III_A_5_1 = U.III_KOD_UBEZP AND
                                                D.III_A_5_2 = U.III_PRAWO_DO_EME AND 
                                                D.III_A_5_3 = U.III_KOD_STOPNIA_NIEP AND 
                                                UNIA1.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND
                                                UNIA1.KOD_TYTUB = U.III_KOD_UBEZP AND
                                                UNIA1.EM_I_RENT = U.III_PRAWO_DO_EME AND 
                                                UNIA1.NIEPEL = U.III_KOD_STOPNIA_NIEP
                                                AND U.TKL=@TKL
                                                AND (	ifnull(D.III_B_1, '0')	LIKE	ifnull(U.III_PRZY_ROK_E_1, '0')	) 
                                                 AND (	ifnull(D.III_B_2, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_E_1, 0)	) 
                                                 AND (	ifnull(D.III_B_3, 0)	LIKE	ifnull(U.III_PRZY_ROK_E_2, 0)	) 
                                                 AND (	ifnull(D.III_B_4, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_E_2, 0)	) 
                                                 AND (	ifnull(D.III_B_5, 0)	LIKE	ifnull(U.III_PRZY_ROK_E_3, 0)	) 
                                                 AND (	ifnull(D.III_B_6, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_E_3, 0)	) 
                                                 AND (	ifnull(D.III_C_1, 0)	LIKE	ifnull(U.III_PRZY_ROK_W_1, 0)	) 
                                                 AND (	ifnull(D.III_C_2, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_W_1, 0)	) 
                                                 AND (	ifnull(D.III_C_3, 0)	LIKE	ifnull(U.III_PRZY_ROK_W_2, 0)	) 
                                                 AND (	ifnull(D.III_C_4, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_W_2, 0)	) 
                                                 AND (	ifnull(D.III_C_5, 0)	LIKE	ifnull(U.III_PRZY_ROK_W_3, 0)	) 
                                                 AND (	ifnull(D.III_C_6, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_W_3, 0)	) 
                                                 AND (	ifnull(D.III_D_1, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_N_B, 0)	) 
                                                 AND (	ifnull(D.III_E_1, 0)	LIKE	ifnull(U.III_PRZY_ROK_N_1, 0)	) 
                                                 AND (	ifnull(D.III_E_2, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_N_1, 0)	) 
                                                 AND (	ifnull(D.III_E_3, 0)	LIKE	ifnull(U.III_PRZY_ROK_N_2, 0)	) 
                                                 AND (	ifnull(D.III_E_4, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_N_2, 0)	) 
                                                 AND (	ifnull(D.III_E_5, 0)	LIKE	ifnull(U.III_PRZY_ROK_N_3, 0)	) 
                                                 AND (	ifnull(D.III_E_6, 0)	LIKE	ifnull(U.III_PRZY_KWOTA_N_3, 0)	) 
                                                 AND (	ifnull(D.III_F_1, 0)	LIKE	ifnull(U.III_NAU_OKRES_OD_1, 0)	) 
                                                 AND (	ifnull(D.III_F_2, 0)	LIKE	ifnull(U.III_NAU_OKRES_DO_1, 0)	) 
                                                 AND (	ifnull(D.III_F_3_1, 0)	LIKE	ifnull(U.III_NAU_LICZ_W_C_1, 0)	) 
                                                 AND (	ifnull(D.III_F_3_2, 0)	LIKE	ifnull(U.III_NAU_MIAN_W_C_1, 0)	) 
                                                 AND (	ifnull(D.III_F_4, 0)	LIKE	ifnull(U.III_NAU_OKRES_OD_2, 0)	) 
                                                 AND (	ifnull(D.III_F_5, 0)	LIKE	ifnull(U.III_NAU_OKRES_DO_2, 0)	) 
                                                 AND (	ifnull(D.III_F_6_1, 0)	LIKE	ifnull(U.III_NAU_LICZ_W_C_2, 0)	) 
                                                 AND (	ifnull(D.III_F_6_2, 0)	LIKE	ifnull(U.III_NAU_MIAN_W_C_2, 0)	) 
                                    ) UNIA2
                        ) AND
                        COUNT(*)=(
                        SELECT COUNT(*) 
                        FROM
                        UBEZP_RPA U1
                        WHERE 
                        U1.ID_UB_DRAMERO > 0 
                        AND UNIA1.ID_UB_DRAMERO = U1.ID_UB_DRAMERO 
                        AND UNIA1.KOD_TYTUB = U1.III_KOD_UBEZP 
                        AND UNIA1.EM_I_RENT = U1.III_PRAWO_DO_EME 
                        AND UNIA1.NIEPEL = U1.III_KOD_STOPNIA_NIEP
                        AND U1.TKL=@TKL
                        )
                        ) WYNIK
                    WHERE 	WYNIK0.UB_ID = WYNIK.ID_UB_DRAMERO 
                     AND WYNIK0.KOD_TYTUB = WYNIK.KOD_TYTUB 
                     AND WYNIK0.EM_I_RENT = WYNIK.EM_I_RENT 
                     AND WYNIK0.NIEPEL = WYNIK.NIEPEL
                ";

            // The inner CASE returns -1 when the matched pairs contain unequal numbers of distinct
            // UBEZP_RPA IDs and distinct block identifiers built as 'Z' || GUIDDOKUMENT ||
            // ID_BLOKU. For example, one stored row matching two blocks gives 1 versus 2. Because
            // -1 never equals a group count, such a group is dropped. ifnull turns nulls on both
            // sides into '0' or 0, so a field empty in both places compares equal.
            using (DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = sqlQuery;
                // @TKL occurs in two subqueries, and the single parameter added here binds both.
                // This limits the comparison to UBEZP_RPA rows carrying the report's TKL.
                DodajParametr(Command, "@TKL", TKL);
                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.HasRows)
                    {
                        // Called once, and only when the query produced rows, before those rows
                        // are copied into vTabInfo.
                        f_TablicaMiejscaZBlokiemBezKlucza();
                        
                        while (Reader.Read())
                        {
                            // Each reader row is copied positionally. WYNIK has one row per key
                            // and the join uses the whole key, so each block appears at most once.
                            object[] aDaneWiersza = { 
                                                Reader["ID_DOKUMENTU"], 
                                                Reader["TYP"],
                                                Reader["ID_BLOKU"]
                                            };
                            vTabInfo.Rows.Add(aDaneWiersza);
                        }
                    }
                    // Closes the reader before the command is disposed; the enclosing using would
                    // also dispose it.
                    Reader.Close();
                }
            }
            
            #endregion
            
            // Any block found fails the whole set. The error is recorded with all collected
            // blocks, and the method result becomes false.
            if (vTabInfo.Rows.Count > 0)
            {
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003502", "W komplecie korygującym znajdują się raporty, które zawierają takie same dane, jak raporty przekazane wcześniej do DRAMERO." +
                    "Komplet korygujący powinien składać się wyłącznie z raportów, w których dane uległy zmianie w stosunku do raportów wcześniej przesłanych." +
                    "Nie należy wysyłać raportów, w których dane się nie zmieniły.", 
                    vTabInfo);
                vWynik = false;
            }

            // Released only after f_Tab_bZapiszBlad has been given the table.
            vTabInfo.Dispose();
            return vWynik;
        }

        /// <summary>
        /// Reports ZUSRIA documents of this KEDU set that have a block row with every listed field
        /// empty. Always returns true; a finding is visible only through the record written by
        /// f_Tab_bZapiszBlad.
        /// </summary>
        public bool XU0053_3(string i_sKlasaBledu)
        {
            string Klucz = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // One message covers all block types, because the query does not say which block was
            // empty.
            string sOpis_na_dowolny_komunikat_bledu = "W dokumencie znajduje się pusty blok VI, VII, VIII, IX, X lub XI.";
            // Seven SELECTs, one per block table (ZUSRIA_V, VI, VII, VIII, IX, XI and X), each
            // treat a column as empty when it is NULL or blank after TRIM. UNION removes duplicate
            // (ID_DOKUMENTU, TYP) pairs, so a document with several empty blocks is listed once.
            // The ZUSRIA_X part also requires ID_BLOKU >= 0 and tests X_2 to X_14 only.
            string sqlQuery =
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_V D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.V_1 IS NULL OR TRIM(D.V_1) = '') " +
                    "AND (D.V_2 IS NULL OR TRIM(D.V_2) = '') " +
                    "AND (D.V_3 IS NULL OR TRIM(D.V_3) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_VI D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.VI_1 IS NULL OR TRIM(D.VI_1) = '') " +
                    "AND (D.VI_2 IS NULL OR TRIM(D.VI_2) = '') " +
                    "AND (D.VI_3 IS NULL OR TRIM(D.VI_3) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_VII D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.VII_1 IS NULL OR TRIM(D.VII_1) = '') " +
                    "AND (D.VII_2 IS NULL OR TRIM(D.VII_2) = '') " +
                    "AND (D.VII_3 IS NULL OR TRIM(D.VII_3) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_VIII D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.VIII_1 IS NULL OR TRIM(D.VIII_1) = '') " +
                    "AND (D.VIII_2 IS NULL OR TRIM(D.VIII_2) = '') " +
                    "AND (D.VIII_3_1 IS NULL OR TRIM(D.VIII_3_1) = '') " +
                    "AND (D.VIII_3_2 IS NULL OR TRIM(D.VIII_3_2) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_IX D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.IX_1 IS NULL OR TRIM(D.IX_1) = '') " +
                    "AND (D.IX_2 IS NULL OR TRIM(D.IX_2) = '') " +
                    "AND (D.IX_3_1 IS NULL OR TRIM(D.IX_3_1) = '') " +
                    "AND (D.IX_3_2 IS NULL OR TRIM(D.IX_3_2) = '') " +
                    "AND (D.IX_4 IS NULL OR TRIM(D.IX_4) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_XI D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND (D.XI_1 IS NULL OR TRIM(D.XI_1) = '') " +
                    "AND (D.XI_2 IS NULL OR TRIM(D.XI_2) = '') " +
                    "AND (D.XI_3 IS NULL OR TRIM(D.XI_3) = '') " +
                    "AND (D.XI_4_1 IS NULL OR TRIM(D.XI_4_1) = '') " +
                    "AND (D.XI_4_2 IS NULL OR TRIM(D.XI_4_2) = '') " +

                "UNION " +
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    28 +
                    " AS TYP " +
                "FROM " +
                    "ZUSRIA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRIA_X D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz + " " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND D.ID_BLOKU >= 0 " +
                    "AND (D.X_2 IS NULL OR TRIM(D.X_2) = '') " +
                    "AND (D.X_3 IS NULL OR TRIM(D.X_3) = '') " +
                    "AND (D.X_4 IS NULL OR TRIM(D.X_4) = '') " +
                    "AND (D.X_5_1 IS NULL OR TRIM(D.X_5_1) = '') " +
                    "AND (D.X_5_2 IS NULL OR TRIM(D.X_5_2) = '') " +
                    "AND (D.X_6 IS NULL OR TRIM(D.X_6) = '') " +
                    "AND (D.X_7 IS NULL OR TRIM(D.X_7) = '') " +
                    "AND (D.X_8 IS NULL OR TRIM(D.X_8) = '') " +
                    "AND (D.X_9 IS NULL OR TRIM(D.X_9) = '') " +
                    "AND (D.X_10 IS NULL OR TRIM(D.X_10) = '') " +
                    "AND (D.X_11 IS NULL OR TRIM(D.X_11) = '') " +
                    "AND (D.X_12 IS NULL OR TRIM(D.X_12) = '') " +
                    "AND (D.X_13 IS NULL OR TRIM(D.X_13) = '') " +
                    "AND (D.X_14 IS NULL OR TRIM(D.X_14) = '')";
            // DataAdapter próbujący pobrać dane
            
            using (DbDataAdapter tab_da = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery, Connection))
            {
                // A plain table whose columns come from the query: ID_DOKUMENTU and TYP only, with
                // no ID_BLOKU, unlike the tables built by f_TablicaMiejscaZBlokiem.
                DataTable tab_bLokalna = new DataTable();
                tab_da.Fill(tab_bLokalna);

                if (tab_bLokalna.Rows.Count > 0)
                {
                    // Recorded only when at least one document was found; the return value of
                    // f_Tab_bZapiszBlad is ignored.
                    f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "66000203", sOpis_na_dowolny_komunikat_bledu, tab_bLokalna);
                }
            }

            // The rule's outcome is carried by the recorded error, not by this value.
            return true;
        }
        /// <summary>
        /// Błędna kwota przychodu wypłaconego w danym miesiącu, ale należnego za inny rok kalendarzowy
        /// </summary>
        public bool XF0107_1(string i_sKlasaBledu)
        {
            // For each insured-person key, compares the summed III_B_2, III_B_4 and III_B_6 of
            // this set's ZUSRPA_III blocks with the summed III_B_4 of matching rows. Those rows
            // come from ZUSRCA_III in the same set and from UBEZP_SKLAD. A block is reported when
            // either source sums lower. The key is formatted once and reused in both queries.
            string Klucz = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // Komunikat dowolny
            string sOpis = "Błędna kwota przychodu wypłaconego w danym miesiącu, ale należnego za inny rok kalendarzowy";

            // Wyszukanie prawidłowo wypełnionych bloków
            string sqlQuery =
                "SELECT " + // wziąłem wszystkie bloki, by zminimalizować ilość selectów
                    "A.ID_DOKUMENTU, " +
                    27 +
                    " AS TYP, " +
                    "D.ID_BLOKU, " +
                    "D.ID_UB_DRAMERO idUb, " +
                    "D.III_A_5_1 kod, " +
                    "D.III_A_5_2 em, " +
                    "D.III_A_5_3 niep, " +      
                    "sum(D.III_B_2) b2, " +
                    "sum(D.III_B_4) b4, " +
                    "sum(D.III_B_6) b6, " +
                    "D.TKL tkl " +
                "FROM " +
                    "ZUSRPA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRPA_III D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Klucz +
                " GROUP BY ID_DOKUMENTU, idUb, kod, em, niep";


            // Collects reported groups as ID_DOKUMENTU, TYP, ID_BLOKU, matching the three values
            // added per offending group below.
            DataTable tab_bLokalna = f_TablicaMiejscaZBlokiem();

            using (DbDataAdapter tab_da = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery, Connection))
            {
                using (DataTable tab_info = new DataTable())
                {
                    // define columns
                    tab_info.Columns.Add("b2", typeof(decimal));
                    // The sum columns are declared as decimal before Fill, so the adapter stores
                    // the aggregated values in these typed columns. Fill creates every other
                    // column from the query.
                    tab_info.Columns.Add("b4", typeof(decimal));
                    tab_info.Columns.Add("b6", typeof(decimal));
                    tab_da.Fill(tab_info);

                    // No blocks in the set means nothing to compare, so the rule passes without
                    // recording.
                    if (tab_info.Rows.Count == 0)
                    {
                        return true;
                    }

                    foreach (DataRow row in tab_info.Rows)
                    {
                        // przenoszę z ZUSRPA_III wartosci kluczowe
                        string idUb = row["idUb"].ToString();
                        string kod = row["kod"].ToString();
                        string em = row["em"].ToString();
                        string niep = row["niep"].ToString();
                        // A NULL sum, as when every III_B_2 value of the group is empty, arrives
                        // as DBNull and becomes an empty string here before atof parses it.
                        string b2 = row["b2"].ToString();
                        string b4 = row["b4"].ToString();
                        string b6 = row["b6"].ToString();
                        string tkl = row["tkl"].ToString();
                        
                        // jak obliczam sume to mogę zmienić jako stringi
                        double b246;
                        // Example: b2 = 1000, b4 = 250.50 and b6 = 0 give b246 = 1250.5, which
                        // becomes the @suma parameter.
                        b246 = atof(b2) + atof(b4) + atof(b6);

                        // poszukuje w crpa czy mam pasujący wiersz

                        string sqlQuery2 =
                        "SELECT " +
                            "A.ID_UB_DRAMERO idUb, " +
                            "A.III_B_1_1 kod, " +
                            "A.III_B_1_2 em, " +
                            "A.III_B_1_3 niep, " +
                            "sum(A.III_B_4) b4, " +
                            "A.TKL tkl " +
                        "FROM " +
                            "ZUSRCA_III A, " +
                            "DOKUMENT B, " +
                            "KEDU C " +
                        "WHERE " +
                            "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                            "AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + Klucz + " " +
                            "AND TKL = @tkl " +
                            "AND kod = @kod " +
                            "AND em = @em " +
                            "AND niep = @niep " +
                            "AND idUb = @idUb" +
                        " GROUP BY idUb, kod, em, niep " +
                        " HAVING b4 < @suma" +
                        " UNION SELECT " +
                            "A.ID_UB_DRAMERO idUb, " +
                            "A.III_B_1_1 kod, " +
                            "A.III_B_1_2 em, " +
                            "A.III_B_1_3 niep, " +
                            "sum(A.III_B_4) b4, " +
                            "A.TKL tkl " +
                        "FROM " +
                            "UBEZP_SKLAD A " +
                        "WHERE " +
                            "TKL = @tkl " +
                            "AND kod = @kod " +
                            "AND em = @em " +
                            "AND niep = @niep " +
                            "AND idUb = @idUb" +
                        " GROUP BY idUb, kod, em, niep " +
                        " HAVING b4 < @suma";

                        // The second query has two parts. One reads ZUSRCA_III rows of the same
                        // KEDU set, the other reads UBEZP_SKLAD rows with no set filter. Both are
                        // filtered by the same TKL and key, grouped by that key, and kept only
                        // when summed III_B_4 is below @suma. Example: @suma = 1250.5 and a
                        // ZUSRCA_III sum of 1200 return a row, so the block is reported; a sum of
                        // 1300 returns none. WHERE and HAVING use the column aliases, which SQLite
                        // resolves to the aliased columns.
                        using (DbDataAdapter tab_crpa = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery2, Connection))
                        {
                            // Key values are bound as the strings read from the first query's row,
                            // and @suma as the double computed above. Each placeholder occurs in
                            // both UNION parts.
                            DodajParametr(tab_crpa.SelectCommand, "@tkl", tkl);
                            DodajParametr(tab_crpa.SelectCommand, "@kod", kod);
                            DodajParametr(tab_crpa.SelectCommand, "@em", em);
                            DodajParametr(tab_crpa.SelectCommand, "@niep", niep);
                            DodajParametr(tab_crpa.SelectCommand, "@idUb", idUb);
                            DodajParametr(tab_crpa.SelectCommand, "@suma", b246);

                            using (DataTable crpa_table = new DataTable())
                            {
                                tab_crpa.Fill(crpa_table);

                                // Neither source has a lower sum for this key, so the group passes
                                // and the loop moves to the next one.
                                if (crpa_table.Rows.Count == 0)
                                {
                                    continue;
                                }

                                // The group's identifiers from the first query are copied
                                // positionally into the result table.
                                object[] aDaneWiersza = { 
                                                    row["ID_DOKUMENTU"], 
                                                    row["TYP"],
                                                    row["ID_BLOKU"]
                                                };
                                tab_bLokalna.Rows.Add(aDaneWiersza);
                            }
                        }
                    }
                }
            }

            if (tab_bLokalna.Rows.Count > 0)
            {
                // All offending groups are reported together in one record with code 61210701.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61210701", sOpis, tab_bLokalna);
            }
            // Returns true even when an error was recorded.
            return true;
        }

        /// <summary>
        /// Błędna kwota przychodu wypłaconego w danym miesiącu, ale należnego za inny rok kalendarzowy
        /// </summary>
        public bool XF0108_1(string i_sKlasaBledu)
        {
            // Follows the same procedure as XF0107_1, but sums III_C_2, III_C_4 and III_C_6 of the
            // ZUSRPA_III blocks. These sums are compared with the summed III_B_6 of ZUSRCA_III and
            // UBEZP_SKLAD rows, and findings are reported with code 61210801.
            string Klucz = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            string sOpis = "Błędna kwota przychodu wypłaconego w danym miesiącu, ale należnego za inny rok kalendarzowy";

            // One row per document and key. As in XF0107_1, ID_BLOKU and TKL are taken from one
            // row of each group.
            string sqlQuery =
                "SELECT " + // wziąłem wszystkie bloki, by zminimalizować ilość selectów
                    "A.ID_DOKUMENTU, " +
                    27 +
                    " AS TYP, " +
                    "D.ID_BLOKU, " +
                    "D.ID_UB_DRAMERO idUb, " +
                    "D.III_A_5_1 kod, " +
                    "D.III_A_5_2 em, " +
                    "D.III_A_5_3 niep, " +
                    "sum(D.III_C_2) c2, " +
                    "sum(D.III_C_4) c4, " +
                    "sum(D.III_C_6) c6, " +
                    "D.TKL tkl " +
                "FROM " +
                    "ZUSRPA A, " +
                    "DOKUMENT B, " +
                    "KEDU C, " +
                    "ZUSRPA_III D " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND A.GUIDDOKUMENT = D.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = "+ Klucz +
                " GROUP BY ID_DOKUMENTU, idUb, kod, em, niep";

            // Receives the offending groups as ID_DOKUMENTU, TYP, ID_BLOKU.
            DataTable tab_bLokalna = f_TablicaMiejscaZBlokiem();

            using (DbDataAdapter tab_da = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery, Connection))
            {
                using (DataTable tab_info = new DataTable())
                {
                    // define columns
                    tab_info.Columns.Add("c2", typeof(decimal));
                    // The c sums get decimal columns before Fill, as in XF0107_1.
                    tab_info.Columns.Add("c4", typeof(decimal));
                    tab_info.Columns.Add("c6", typeof(decimal));
                    tab_da.Fill(tab_info);

                    // An empty set passes without any comparison.
                    if (tab_info.Rows.Count == 0)
                    {
                        return true;
                    }

                    foreach (DataRow row in tab_info.Rows)
                    {
                        string idUb = row["idUb"].ToString();
                        string kod = row["kod"].ToString();
                        string em = row["em"].ToString();
                        string niep = row["niep"].ToString();
                        // A NULL sum arrives as DBNull and becomes an empty string before atof.
                        string c2 = row["c2"].ToString();
                        string c4 = row["c4"].ToString();
                        string c6 = row["c6"].ToString();
                        string tkl = row["tkl"].ToString();

                        // jak obliczam sume to mogę zmienić jako stringi
                        double b246;
                        // b246 holds the sum of the three III_C values here; for example, 400 + 0
                        // + 100 gives 500 as @suma.
                        b246 = atof(c2) + atof(c4) + atof(c6);

                        // poszukuje w crpa czy mam pasujący wiersz

                        string sqlQuery2 =
                        "SELECT " +
                            "A.ID_UB_DRAMERO idUb, " +
                            "A.III_B_1_1 kod, " +
                            "A.III_B_1_2 em, " +
                            "A.III_B_1_3 niep, " +
                            "sum(A.III_B_6) b6, " +
                            "A.TKL tkl " +
                        "FROM " +
                            "ZUSRCA_III A, " +
                            "DOKUMENT B, " +
                            "KEDU C " +
                        "WHERE " +
                            "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                            "AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + Klucz + " " +
                            "AND TKL = @tkl " +
                            "AND kod = @kod " +
                            "AND em = @em " +
                            "AND niep = @niep " +
                            "AND idUb = @idUb" +
                        " GROUP BY idUb, kod, em, niep " +
                        " HAVING b6 < @suma" +
                        " UNION SELECT " +
                            "A.ID_UB_DRAMERO idUb, " +
                            "A.III_B_1_1 kod, " +
                            "A.III_B_1_2 em, " +
                            "A.III_B_1_3 niep, " +
                            "sum(A.III_B_6) b6, " +
                            "A.TKL tkl " +
                        "FROM " +
                            "UBEZP_SKLAD A " +
                        "WHERE " +
                            "TKL = @tkl " +
                            "AND kod = @kod " +
                            "AND em = @em " +
                            "AND niep = @niep " +
                            "AND idUb = @idUb" +
                        " GROUP BY idUb, kod, em, niep " +
                        " HAVING b6 < @suma";

                        // A group is returned only when its summed III_B_6 is below @suma. For
                        // example, @suma = 500 and a stored sum of 450 report the block, while 520
                        // does not.
                        using (DbDataAdapter tab_crpa = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery2, Connection))
                        {
                            // Bound the same way as in XF0107_1, with string keys and the double
                            // sum.
                            DodajParametr(tab_crpa.SelectCommand, "@tkl", tkl);
                            DodajParametr(tab_crpa.SelectCommand, "@kod", kod);
                            DodajParametr(tab_crpa.SelectCommand, "@em", em);
                            DodajParametr(tab_crpa.SelectCommand, "@niep", niep);
                            DodajParametr(tab_crpa.SelectCommand, "@idUb", idUb);
                            DodajParametr(tab_crpa.SelectCommand, "@suma", b246);

                            using (DataTable crpa_table = new DataTable())
                            {
                                tab_crpa.Fill(crpa_table);

                                if (crpa_table.Rows.Count == 0)
                                {
                                    // No lower III_B_6 sum in either source, so this group passes.
                                    continue;
                                }

                                object[] aDaneWiersza = { 
                                                    row["ID_DOKUMENTU"], 
                                                    row["TYP"],
                                                    row["ID_BLOKU"]
                                                };
                                // The offending group's identifiers are added positionally as
                                // ID_DOKUMENTU, TYP, ID_BLOKU.
                                tab_bLokalna.Rows.Add(aDaneWiersza);
                            }
                        }
                    }
                }
            }

            if (tab_bLokalna.Rows.Count > 0)
            {
                // Written only when at least one group was found; the return value is ignored.
                f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61210801", sOpis, tab_bLokalna);
            }
            // Returns true even when an error was recorded.
            return true;
        }

        /// <summary>
        /// Pierwszorazowy raport DRA cz. II należy przekazywać razem z deklaracją rozliczeniową z kodem tytułu 0590 oraz 0592.(ID)
        /// </summary>
        public bool XF0112_2(string i_sKlasaBledu)
        {
            // Checks the first ZUSDRA2 document of this set. When its number is 1 or 40, a ZUSDRA
            // declaration must exist in the same set with the same insured and payer identifiers
            // and the same year. Its title code must also be found in the dictionary with group
            // "3" for a period covering the declaration date.
            string Key = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // Komunikat dowolny
            string sOpis = "Pierwszorazowy DRAMERO DRA cz. II należy przekazywać razem z deklaracją rozliczeniową z kodem tytułu 0590 lub 0592.";

            // Reads the identifiers, number and year of every ZUSDRA2 document; TYP 29 is added
            // for the error table.
            string sqlQuery =
                "SELECT " +
                    "A.ID_DOKUMENTU, " +
                    29 +
                    " AS TYP, " +
                    "A.ID_UB_DRAMERO idUb, " +
                    "A.ID_PL_DRAMERO idPl, " +
                    "A.I_1 numer, " +
                    "A.I_2 rok " +
                "FROM " +
                "ZUSDRA2 A, " +
                    "DOKUMENT B, " +
                    "KEDU C " +
                "WHERE " +
                    "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                    "AND C.GUIDKEDU = " + Key;

            // DataAdapter próbujący pobrać dane

            using (DbDataAdapter tab_da = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery, Connection))
            {
                // Columns come from the query; after the removals below, only ID_DOKUMENTU, TYP
                // and rok remain for reporting.
                DataTable tab_bLokalna = new DataTable();
                tab_da.Fill(tab_bLokalna);

                // Only the first row's values drive the check, but every row stays in the table
                // passed to f_Tab_bZapiszBlad.
                if (tab_bLokalna.Rows.Count > 0)
                {
                    // pobieram dane
                    string idUb = tab_bLokalna.Rows[0]["idUb"].ToString();
                    string idPl = tab_bLokalna.Rows[0]["idPl"].ToString();
                    string numer = tab_bLokalna.Rows[0]["numer"].ToString();
                    string rok = tab_bLokalna.Rows[0]["rok"].ToString();

                    // usuwam ich z tablicy, tak by nie wylogowywać ich w zupełnie nie swim temacie
                    tab_bLokalna.Columns.Remove("idUb");
                    tab_bLokalna.Columns.Remove("idPl");
                    tab_bLokalna.Columns.Remove("numer");

                    // DBNull.ToString() gives an empty string, so a NULL identifier also counts as
                    // empty and is reported at once.
                    if (idUb == "" || idPl == "")
                    {
                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111202", sOpis, tab_bLokalna);
                    }

                    // 1 - pierwszy raport

                    if (atol(numer) == 1 || atol(numer) == 40)
                    {
                        // Reached only when the number parses to 1 or 40; any other number falls
                        // through to the final return true. Selects ZUSDRA documents of this set
                        // with the same ID_UB_DRAMERO and ID_PL_DRAMERO whose I_2_2 year, as
                        // strftime('%Y') text, equals rok.
                        string sqlQuery2 =
                        "SELECT " +
                            "A.ID_DOKUMENTU, " +
                            "A.X_1_1 kodTyt, " +
                            "A.I_2_2 okres " +
                        "FROM " +
                        "ZUSDRA A, " +
                            "DOKUMENT B, " +
                            "KEDU C " +
                        "WHERE " +
                            "A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                            "AND B.GUIDKEDU = C.GUIDKEDU " +
                            "AND C.GUIDKEDU = " + Key +
                            " AND ID_UB_DRAMERO = @idUb" +
                            " AND ID_PL_DRAMERO = @idPl" +
                            " AND strftime('%Y', A.I_2_2) = @rok";

                        using (DbDataAdapter tab_da2 = RegulySkrosneBazyObj.CreateDataAdapter(sqlQuery2, Connection))
                        {
                            // rok is bound as text to match strftime's text output. An I_2_2 value
                            // that strftime cannot read yields NULL and never matches.
                            DodajParametr(tab_da2.SelectCommand, "@idUb", idUb);
                            DodajParametr(tab_da2.SelectCommand, "@idPl", idPl);
                            DodajParametr(tab_da2.SelectCommand, "@rok", rok);

                            DataTable Tab_OdpZDRA2 = new DataTable();
                            tab_da2.Fill(Tab_OdpZDRA2);

                            // jezeli nie istnieje zadna deklaracja rozliczeniowa
                            if (Tab_OdpZDRA2.Rows.Count == 0)
                            {
                                // The return value of f_Tab_bZapiszBlad becomes the rule's result.
                                return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111202", sOpis, tab_bLokalna);
                            }

                            // dla każdej takiej deklaracji rozliczeniowej
                            foreach (DataRow row in Tab_OdpZDRA2.Rows)
                            {
                                string kodTyt = row["kodTyt"].ToString();
                                string okres = row["okres"].ToString();
                                // DateTime.Parse uses the current culture and throws
                                // FormatException when okres cannot be read as a date.
                                DateTime x = DateTime.Parse(okres);

                                // okres ten sam rok i kod tytułu 0590 lub 0592
                                if (x.Year.ToString() != rok)
                                {
                                    // Rows are checked in returned order. The first row whose
                                    // parsed year differs from rok ends the check with the error,
                                    // even if a later row could have matched.
                                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111202", sOpis, tab_bLokalna);
                                }

                                // Conditions for the dictionary lookup. Insert(0) puts
                                // GRP_ID_GRUPY first and GRP_KOD_TYT_UB second, followed by the
                                // two period bounds. Together they require the title code, group
                                // "3", and a period that starts on or before and ends on or after
                                // the declaration date.
                                List<cWarunek> slowTab = new List<cWarunek>();

                                slowTab.Insert(0, new cWarunek("GRP_KOD_TYT_UB",eOperator.rowny, kodTyt));
                                slowTab.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                                // Both bounds receive the declaration date as yyyy-MM-dd text.
                                slowTab.Add(new cWarunek("GRP_OKRES_OD",eOperator.mniejszy_rowny, x.ToString("yyyy-MM-dd")));
                                slowTab.Add(new cWarunek("GRP_OKRES_DO",eOperator.wiekszy_rowny_data, x.ToString("yyyy-MM-dd")));

                                // The first declaration whose conditions match a row of the
                                // dictionary named by fb_NazwaSlownika(10065) passes the whole
                                // rule.
                                if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), slowTab))
                                { // jezeli mamy pasujacy kodtyt
                                    
                                    return true;
                                } 
                            }
                            // No declaration matched the dictionary, so the error is recorded and
                            // its result returned.
                            return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111202", sOpis, tab_bLokalna);
                        } // using od da2
                    }
                }    
            } // using od da
            // Also reached when the first ZUSDRA2 number is neither 1 nor 40.
            return true; // nie ma raportow
        }
    }
}
