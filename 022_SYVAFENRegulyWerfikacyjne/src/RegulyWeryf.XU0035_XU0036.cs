/*
 * Two cross-document rules check one KEDU set, named by RegulySkrosneGuidKEDU, for correction
 * reports that repeat data already stored. XU0035_1 compares section III blocks of ZUSRCA and
 * ZUSRZA documents with UBEZP_SKLAD rows, and XU0036_1 compares ZUSRSA_III blocks with UBEZP_SWIAD
 * rows. Each first reads the set's header values (ID_NUMER, ID_OKRES, ID_PL_DRAMERO, TKL) over
 * Connection. It stops with true unless exactly one header row exists, the number is non-zero and
 * f_NumerJestWPrzedzIdentCechaPlat returns false for it with "NR_POCZ". It then runs one SQL query
 * that returns document and block locations, copies them into the table from
 * f_TablicaMiejscaZBlokiem, and passes a non-empty table to f_Tab_bZapiszBlad under its own error
 * code.
 */
using System;
using System.Xml.Serialization;
using SYVAFEN.BAZAINFO;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Security;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Returns true when the rule does not apply or finds nothing, and false after errors for
        /// repeated blocks are written. Every early return below gives true, so an unreadable or
        /// ambiguous header lets the rule pass.
        /// </summary>
        public bool XU0035_1(string i_sKlasaBledu)
        {
			// When SprawdzZerowoscNrPodtokumentu returns false, the whole rule is skipped with a
			// pass.
			if (!SprawdzZerowoscNrPodtokumentu())
				return true;

			bool Wynik0000 = true;
			Int64 I_ID_PL_DRAMERO;
			string I_ID_NUMER, SQL;
			// The KEDU GUID is formatted for this connection and spliced into every query below as
			// a literal, which keeps all subqueries inside the same set.
			string GuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string TKL;

			// Collects one row per offending block (document id, TYP, block id). It stays empty
			// when nothing repeats and is handed to f_Tab_bZapiszBlad at the end.
			DataTable Tab_bZapiszBlad0000 = f_TablicaMiejscaZBlokiem();

			SQL = "SELECT A.I_1_1 AS ID_NUMER, A.ID_PL_DRAMERO ID_PL_DRAMERO, A.TKL TKL "
				+ "FROM ZUSRCA A, DOKUMENT B, KEDU C "
				+ "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU
				+ " UNION "
				+ "SELECT A.I_1_1, A.ID_PL_DRAMERO, A.TKL TKL "
				+ "FROM ZUSRZA A, DOKUMENT B, KEDU C "
				+ "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU;

			using (var dApaterSprawdzaniaPier = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
			{
                // The adapter is built with the SQL above, but its command text is replaced here
                // before Fill. The query that runs is therefore this one, which also returns I_1_2
                // as ID_OKRES.
                dApaterSprawdzaniaPier.SelectCommand.CommandText = "SELECT A.I_1_1 AS ID_NUMER, A.I_1_2 AS ID_OKRES, A.ID_PL_DRAMERO AS ID_PL_DRAMERO, A.TKL TKL "
                    + "FROM ZUSRCA A, DOKUMENT B, KEDU C "
                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU
                    + " UNION "
                    + "SELECT A.I_1_1, A.I_1_2, A.ID_PL_DRAMERO, A.TKL TKL "
                    + "FROM ZUSRZA A, DOKUMENT B, KEDU C "
                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU;

                using (var dTablicaSprawdzaniaPier = new DataTable())
                {
                    dApaterSprawdzaniaPier.Fill(dTablicaSprawdzaniaPier);
                    // UNION removes identical header rows from ZUSRCA and ZUSRZA. One row means
                    // every document in the set has the same number, period, ID_PL_DRAMERO and
                    // TKL. No rows, or two or more differing rows, make the rule pass.
                    if (dTablicaSprawdzaniaPier.Rows.Count != 1)
                        return true;

                    // A missing number, period or ID_PL_DRAMERO means there is nothing to compare
                    // against, so the rule passes.
                    if (!ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]) ||
                        !ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_OKRES"]) ||
                        !ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]))
                        return true;

                    I_ID_NUMER = Convert.ToString(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]);
                    Convert.ToDateTime(dTablicaSprawdzaniaPier.Rows[0]["ID_OKRES"]);
                    I_ID_PL_DRAMERO = Convert.ToInt64(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]);
                    // Single quotes are doubled because TKL is spliced into the SQL text as a
                    // quoted literal below; a'b becomes a''b.
                    TKL = dTablicaSprawdzaniaPier.Rows[0]["TKL"].ToString().Replace("'", "''");
                }

				// A zero number ends the rule with a pass before Convert.ToInt32 is reached.
				if (SparawdzZerowoscNumeru(I_ID_NUMER))
					return true;

				// Convert.ToInt32 throws if the number text is not an integer within Int32 range.
				int NummerUb0000 = Convert.ToInt32(I_ID_NUMER);

				// When f_NumerJestWPrzedzIdentCechaPlat returns true for this number and
				// ID_PL_DRAMERO under NR_POCZ, the rule is skipped.
				if (f_NumerJestWPrzedzIdentCechaPlat(NummerUb0000, I_ID_PL_DRAMERO, "NR_POCZ"))
					return true;

                // Nrb and Typ go into the TYP column of each result row, so a flagged block
                // records its source: 5 for ZUSRCA_III blocks and 642 for ZUSRZA_III blocks.
                Int32 Nrb = 5;
                Int32 Typ = 642;
				// WYNIK0 lists every section III block with ID_UB_DRAMERO > 0 in the set's ZUSRCA
				// and ZUSRZA documents. WYNIK keeps the (ID_UB_DRAMERO, III_B_1_1, III_B_1_2,
				// III_B_1_3) groups whose block count equals two other counts. The first is the
				// number of distinct UBEZP_SKLAD rows (TYP 5 or 9, same TKL1) that match a block
				// field by field. The second is the total number of such stored rows for that
				// person and title. The outer join returns the blocks of each qualifying group.
				SQL = "SELECT ID_DOKUMENTU,TYP, ID_BLOKU "
					+ "FROM ( "
					+ "     SELECT A0.ID_DOKUMENTU, " + Nrb + "     AS TYP, D0.ID_BLOKU, D0.ID_UB_DRAMERO AS UB_ID, D0.III_B_1_1 AS KOD_TYTUB, D0.III_B_1_2 AS EM_I_RENT, D0.III_B_1_3 AS NIEPEL "
					+ "     FROM ZUSRCA_III D0, ZUSRCA A0, DOKUMENT B0, KEDU C0 "
					+ "     WHERE D0.ID_UB_DRAMERO > 0 AND D0.GUIDDOKUMENT = A0.GUIDDOKUMENT AND A0.GUIDDOKUMENT = B0.GUIDDOKUMENT AND "
					+ "      B0.GUIDKEDU = C0.GUIDKEDU AND C0.GUIDKEDU = " + GuidKEDU
					+ "   UNION All "
					+ "     SELECT A0.ID_DOKUMENTU, " + Typ + "     AS TYP, D0.ID_BLOKU, D0.ID_UB_DRAMERO AS UB_ID, D0.III_B_1_1 AS KOD_TYTUB, D0.III_B_1_2 AS EM_I_RENT, D0.III_B_1_3 AS NIEPEL "
					+ "     FROM ZUSRZA_III D0, ZUSRZA A0, DOKUMENT B0, KEDU C0 "
					+ "     WHERE D0.ID_UB_DRAMERO > 0 AND D0.GUIDDOKUMENT = A0.GUIDDOKUMENT AND A0.GUIDDOKUMENT = B0.GUIDDOKUMENT AND "
					+ "      B0.GUIDKEDU = C0.GUIDKEDU AND C0.GUIDKEDU = " + GuidKEDU + ") WYNIK0, "

					+ "(SELECT GUIDKEDU, ID_UB_DRAMERO, KOD_TYTUB, EM_I_RENT, NIEPEL, COUNT(*) AS CNT "
					+ " FROM ( "
					+ " SELECT C.GUIDKEDU, D.ID_UB_DRAMERO, D.III_B_1_1 AS KOD_TYTUB, D.III_B_1_2 AS EM_I_RENT, D.III_B_1_3 AS NIEPEL "
					+ " FROM ZUSRCA_III D, ZUSRCA A, DOKUMENT B, KEDU C "
					+ " WHERE D.ID_UB_DRAMERO is not null AND D.ID_UB_DRAMERO > 0 AND "
					+ " D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + GuidKEDU
					+ " UNION ALL "
					+ " SELECT C.GUIDKEDU, D.ID_UB_DRAMERO, D.III_B_1_1, D.III_B_1_2, D.III_B_1_3 "
					+ " FROM ZUSRZA_III D, ZUSRZA A, DOKUMENT B, KEDU C "
					+ " WHERE D.ID_UB_DRAMERO is not null AND D.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND "
					+ " A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + GuidKEDU + ") UNIA1 "

					+ " GROUP BY UNIA1.ID_UB_DRAMERO, UNIA1.KOD_TYTUB, UNIA1.EM_I_RENT, UNIA1.NIEPEL "
					+ " HAVING COUNT(*)="

					+ "( SELECT CASE WHEN COUNT(DISTINCT ID)=COUNT(DISTINCT ID_FIZ) THEN COUNT(DISTINCT ID) ELSE -1 END "
					+ " FROM ( "
					+ " SELECT U.ID, 'Z' || D.GUIDDOKUMENT || D.ID_BLOKU AS ID_FIZ "

					+ " FROM ZUSRCA_III D, ZUSRCA A, DOKUMENT B, KEDU C, UBEZP_SKLAD U "
					+ " WHERE U.TYP IN (5,9) AND U.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND"
					+ " C.GUIDKEDU = UNIA1.GUIDKEDU AND D.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND D.III_B_1_1 = U.III_B_1_1 AND D.III_B_1_2 = U.III_B_1_2 AND D.III_B_1_3 = U.III_B_1_3 AND "
					+ " UNIA1.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND UNIA1.KOD_TYTUB = U.III_B_1_1 AND UNIA1.EM_I_RENT = U.III_B_1_2 AND UNIA1.NIEPEL = U.III_B_1_3 AND "
					+ " TKL1='" + TKL + "'" +
					" AND (\tifnull(D.III_B_2, '0')\t=\tifnull(U.III_B_2, '0')\t) " +
					" AND (\tifnull(D.III_B_4, 0)\t=\tifnull(U.III_B_4, 0)\t) " +
					" AND (\tifnull(D.III_B_5, 0)\t=\tifnull(U.III_B_5, 0)\t) " +
					" AND (\tifnull(D.III_B_6, 0)\t=\tifnull(U.III_B_6, 0)\t) " +
					" AND (\tifnull(D.III_C_1, 0)\t=\tifnull(U.III_C_1, 0)\t) " +
					" AND (\tifnull(D.III_B_7, 0)\t=\tifnull(U.III_B_7, 0)\t) " +
					" AND (\tifnull(D.III_B_8, 0)\t=\tifnull(U.III_B_8, 0)\t) " +
					" AND (\tifnull(D.III_B_9, 0)\t=\tifnull(U.III_B_9, 0)\t) " +
					" AND (\tifnull(D.III_B_10, 0)\t=\tifnull(U.III_B_10, 0)\t) " +
					" AND (\tifnull(D.III_B_11, 0)\t=\tifnull(U.III_B_11, 0)\t) " +
					" AND (\tifnull(D.III_B_12, 0)\t=\tifnull(U.III_B_12, 0)\t) " +
					" AND (\tifnull(D.III_B_13, 0)\t=\tifnull(U.III_B_13, 0)\t) " +
					" AND (\tifnull(D.III_B_14, 0)\t=\tifnull(U.III_B_14, 0)\t) " +
					" AND (\tifnull(D.III_B_15, 0)\t=\tifnull(U.III_B_15, 0)\t) " +
					" AND (\tifnull(D.III_B_16, 0)\t=\tifnull(U.III_B_16, 0)\t) " +
					" AND (\tifnull(D.III_B_17, 0)\t=\tifnull(U.III_B_17, 0)\t) " +
					" AND (\tifnull(D.III_B_18, 0)\t=\tifnull(U.III_B_18, 0)\t) " +
					" AND (\tifnull(D.III_B_19, 0)\t=\tifnull(U.III_B_19, 0)\t) " +
					" AND (\tifnull(D.III_B_20, 0)\t=\tifnull(U.III_B_20, 0)\t) " +
					" AND (\tifnull(D.III_B_21, 0)\t=\tifnull(U.III_B_21, 0)\t) " +
					" AND (\tifnull(D.III_B_22, 0)\t=\tifnull(U.III_B_22, 0)\t) " +
					" AND (\tifnull(D.III_B_23, 0)\t=\tifnull(U.III_B_23, 0)\t) " +
					" AND (\tifnull(D.III_B_24, 0)\t=\tifnull(U.III_B_24, 0)\t) " +
					" AND (\tifnull(D.III_B_25, 0)\t=\tifnull(U.III_B_25, 0)\t) " +
					" AND (\tifnull(D.III_B_26, 0)\t=\tifnull(U.III_B_26, 0)\t) " +
					" AND (\tifnull(D.III_B_27, 0)\t=\tifnull(U.III_B_27, 0)\t) " +
					" AND (\tifnull(D.III_B_28, 0)\t=\tifnull(U.III_PPK, 0)\t) " +
					" AND (\tifnull(D.III_B_29, 0)\t=\tifnull(U.III_B_28, 0)\t) " +
					" AND (\tifnull(D.III_C_1, 0)\t=\tifnull(U.III_C_1, 0)\t) " +
					" AND (\tifnull(D.III_C_2, 0)\t=\tifnull(U.III_C_2, 0)\t) " +
					" AND (\tifnull(D.III_C_3, 0)\t=\tifnull(U.III_C_3, 0)\t) " +
					" AND (\tifnull(D.III_C_4, 0)\t=\tifnull(U.III_C_4, 0)\t) " +
					" AND (\tifnull(D.III_C_5, 0)\t=\tifnull(U.III_C_5, 0)\t) " +
					" AND (\tifnull(D.III_D_1, 0)\t=\tifnull(U.III_D_1, 0)\t) " +
					" AND (\tifnull(D.III_D_2, 0)\t=\tifnull(U.III_D_2, 0)\t) " +
					" AND (\tifnull(D.III_D_3, 0)\t=\tifnull(U.III_D_3, 0)\t) " +
					" AND (\tifnull(D.III_D_4, 0)\t=\tifnull(U.III_D_4, 0)\t) " +
					" AND (\tifnull(D.III_B_3_1, 0)\t=\tifnull(U.III_B_3_1, 0)\t) " +
					" AND (\tifnull(D.III_B_3_2, 0)\t=\tifnull(U.III_B_3_2, 0)\t) " +
					" AND (\t(CASE WHEN D.III_E_1 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_1, 0)\t) " +
					" AND (\tifnull(D.III_E_2, 0)\t=\tifnull(U.III_E_2, 0)\t) " +
					" AND (\tifnull(D.III_E_3, 0)\t=\tifnull(U.III_E_3, 0)\t) " +
					" AND (\tifnull(D.III_E_4, 0)\t=\tifnull(U.III_E_4, 0)\t) " +
					" AND (\t(CASE WHEN D.III_E_5 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_5, 0)\t) " +
					" AND (\tifnull(D.III_E_6, 0)\t=\tifnull(U.III_E_6, 0)\t) " +
					" AND (\tifnull(D.III_E_7, 0)\t=\tifnull(U.III_E_7, 0)\t) " +
					" AND (\tifnull(D.III_E_8, 0)\t=\tifnull(U.III_E_8, 0)    ) " +
					" AND (\t(CASE WHEN D.III_E_9 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_9, 0)\t) " +
					" AND (\tifnull(D.III_E_10, 0)\t=\tifnull(U.III_E_10, 0)\t) " +
					" AND (\tifnull(D.III_E_11, 0)\t=\tifnull(U.III_E_11, 0)\t) " +
					" AND (\t(CASE WHEN D.III_E_12 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_12, 0)\t) " +
					" AND (\tifnull(D.III_E_13, 0)\t=\tifnull(U.III_E_13, 0)\t) " +
					" AND (\t(CASE WHEN D.III_E_14 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_14, 0)\t) " +
					" AND (\tifnull(D.III_E_15, 0)\t=\tifnull(U.III_E_15, 0)\t) " +
					" AND (\tifnull(D.III_E_16, 0)\t=\tifnull(U.III_E_16, 0)\t) " +
					" AND (\tifnull(D.III_E_17, 0)\t=\tifnull(U.III_E_17, 0)\t) " +
					" AND (\t(CASE WHEN D.III_E_18 IS NOT NULL THEN 'X' ELSE 0 END)\t=\tifnull(U.III_E_18, 0)\t) " +
					" AND (\tifnull(D.III_E_19, 0)\t=\tifnull(U.III_E_19, 0)\t) " +
					" AND (\tifnull(D.III_E_20, 0)\t=\tifnull(U.III_E_20, 0)\t) " +
					" AND (\tifnull(D.III_F_1, 0)\t=\tifnull(U.III_F_1, 0)\t) " +
					" AND (\tifnull(D.III_F_2, 0)\t=\tifnull(U.III_F_2, 0)\t) " +
					" AND (\tifnull(D.III_F_3, 0)\t=\tifnull(U.III_F_3, 0)\t) " +
					" AND (\tifnull(D.III_F_4, 0)\t=\tifnull(U.III_F_4, 0)\t) " +
					" AND (\tifnull(D.III_F_5, 0)\t=\tifnull(U.III_F_5, 0)\t) " +
					" AND (\tifnull(D.III_F_6, 0)\t=\tifnull(U.III_F_6, 0)\t) " +
					" AND (\tifnull(D.III_F_7, 0)\t=\tifnull(U.III_F_7, 0)\t) " +
					" AND (\tifnull(D.III_F_8, 0)\t=\tifnull(U.III_F_8, 0)\t) " +
					" AND (\tifnull(D.III_F_9, 0)\t=\tifnull(U.III_F_9, 0)\t) " +
					" AND (\tifnull(D.III_F_10, 0)\t=\tifnull(U.III_F_10, 0)\t) " +
					" AND (\tifnull(D.III_F_11, 0)\t=\tifnull(U.III_F_11, 0)\t) " +
					" AND (\tifnull(D.III_F_12, 0)\t=\tifnull(U.III_F_12, 0)\t) " +
					" AND (\tifnull(D.III_F_13, 0)\t=\tifnull(U.III_F_13, 0)\t) " +
					" AND (\tifnull(D.III_F_14, 0)\t=\tifnull(U.III_F_14, 0)\t) " +
					" AND (\tifnull(D.III_F_15, 0)\t=\tifnull(U.III_F_15, 0)\t) " +
					" AND (\tifnull(D.III_F_16, 0)\t=\tifnull(U.III_F_16, 0)\t) " +
					" AND (\tifnull(D.III_F_17, 0)\t=\tifnull(U.III_F_17, 0)\t) " +
					" AND (\tifnull(D.III_F_18, 0)\t=\tifnull(U.III_F_18, 0)\t) " +
					" AND (\tifnull(D.III_F_19, 0)\t=\tifnull(U.III_F_19, 0)\t) " +
					" AND (\tifnull(D.III_F_20, 0)\t=\tifnull(U.III_F_20, 0)\t) " +
					" AND (\tifnull(D.III_F_21, 0)\t=\tifnull(U.III_F_21, 0)\t) " +
					" AND (\tifnull(D.III_F_22, 0)\t=\tifnull(U.III_F_22, 0)\t) " +
					" AND (\tifnull(D.III_F_23, 0)\t=\tifnull(U.III_F_23, 0)\t) " +
					" AND (\tifnull(D.III_F_24, 0)\t=\tifnull(U.III_F_24, 0)\t) " +
					" AND (\tifnull(D.III_F_25, 0)\t=\tifnull(U.III_F_25, 0)\t) " +
					" AND (\tifnull(D.III_F_26, 0)\t=\tifnull(U.III_F_26, 0)\t) " +
					" AND (\tifnull(D.III_F_27, 0)\t=\tifnull(U.III_F_27, 0)\t) " +
					" UNION SELECT U.ID, 'C' || D.GUIDDOKUMENT || D.ID_BLOKU AS ID_FIZ " +
					" FROM ZUSRZA_III D, ZUSRZA A, DOKUMENT B, KEDU C, UBEZP_SKLAD U " +
					" WHERE U.TYP IN (5,9) AND U.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND" +
					" C.GUIDKEDU = UNIA1.GUIDKEDU AND D.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND D.III_B_1_1 = U.III_B_1_1 AND D.III_B_1_2 = U.III_B_1_2 AND D.III_B_1_3 = U.III_B_1_3 AND " +
					" UNIA1.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND UNIA1.KOD_TYTUB = U.III_B_1_1 AND UNIA1.EM_I_RENT = U.III_B_1_2 AND UNIA1.NIEPEL = U.III_B_1_3 AND " +
					" TKL1='" + TKL + "'" +
					" AND (\tifnull(D.III_B_2, 0)\t=\tifnull(U.III_C_1, 0)\t) " +
					" AND (\tifnull(D.III_B_3, 0)\t=\tifnull(U.III_C_2, 0)\t) " +
					" AND (\tifnull(D.III_B_4, 0)\t=\tifnull(U.III_C_3, 0)\t) " +
					" AND (\tifnull(D.III_B_5, 0)\t=\tifnull(U.III_C_4, 0)\t) " +
					" AND (\tifnull(D.III_B_6, 0)\t=\tifnull(U.III_C_5, 0)\t) " +
					") UNIA2 "
                    + " ) AND COUNT(*)="
                    + "( SELECT COUNT(*) "
                    + " FROM UBEZP_SKLAD U1 "
                    + " WHERE " +
					"	U1.ID_UB_DRAMERO > 0 " +
					"	AND UNIA1.ID_UB_DRAMERO = U1.ID_UB_DRAMERO " +
					"	AND UNIA1.KOD_TYTUB = U1.III_B_1_1 " +
					"	AND UNIA1.EM_I_RENT = U1.III_B_1_2 " +
					"	AND UNIA1.NIEPEL = U1.III_B_1_3 " +
					"	AND U1.TKL1='" + TKL + "'" +
					"	AND U1.TYP IN (5,9) " +
					" ) " +
					" ) WYNIK " +

                    "WHERE WYNIK0.UB_ID = WYNIK.ID_UB_DRAMERO " +
                    " AND WYNIK0.KOD_TYTUB = WYNIK.KOD_TYTUB " +
                    " AND WYNIK0.EM_I_RENT = WYNIK.EM_I_RENT " +
                    " AND WYNIK0.NIEPEL = WYNIK.NIEPEL ";

                // In the field match, ifnull turns NULL into 0 (or '0' for III_B_2) on both sides,
                // so two empty fields count as equal. The CASE terms turn a filled block field
                // into 'X' for comparison with the stored value. ZUSRZA blocks compare
                // III_B_2..III_B_6 with stored III_C_1..III_C_5, and ZUSRCA's III_B_28 and
                // III_B_29 are compared with III_PPK and III_B_28. The CASE yields -1 when
                // distinct stored ids and distinct blocks (ID_FIZ, prefixed 'Z' or 'C') differ in
                // number. COUNT(*) is never -1, so such groups never qualify.
                using (var dCommand0000 = Connection.CreateCommand())
                {
                    dCommand0000.CommandText = SQL;

                    // Example: one person and title have two blocks in the set, and UBEZP_SKLAD
                    // holds two rows with that TKL1 and TYP 5, each matching a different block.
                    // That gives distinct ids 2, distinct ID_FIZ 2, total 2 and group count 2, so
                    // both blocks are returned. If one stored row matched both blocks, 1 id
                    // against 2 ID_FIZ gives -1 and nothing is flagged.
                    using (var dReader0000 = dCommand0000.ExecuteReader())
                    {
                        if (dReader0000.HasRows)
                        {
                            f_TablicaMiejscaZBlokiemBezKlucza();
                            while (dReader0000.Read())
                            {
                                // Rows.Add with an object array fills columns by position, so the
                                // order ID_DOKUMENTU, TYP, ID_BLOKU must match the column order of
                                // the table from f_TablicaMiejscaZBlokiem.
                                Object[] RowWiersz = { dReader0000["ID_DOKUMENTU"], dReader0000["TYP"], dReader0000["ID_BLOKU"] };
                                Tab_bZapiszBlad0000.Rows.Add(RowWiersz);
                            }
                        }
                        dReader0000.Close();
                    }
                }
            }


			// An empty table means no group of blocks repeated the stored data, so Wynik0000 stays
			// true.
			if (Tab_bZapiszBlad0000.Rows.Count > 0)
			{
				// All collected blocks are reported under code 69003501 with one shared message,
				// and the result becomes false.
				f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003501", "W komplecie korygującym znajdują się powtórzone raporty.", Tab_bZapiszBlad0000);
				Wynik0000 = false;
			}
			Tab_bZapiszBlad0000.Dispose();
			return Wynik0000;
        }

		/// <summary>
		/// Runs the same kind of check for ZUSRSA documents against UBEZP_SWIAD. Unlike XU0035_1,
		/// it has no SprawdzZerowoscNrPodtokumentu gate. It reads the header twice: first number,
		/// TKL and ID_PL_DRAMERO for the zero and NR_POCZ tests, then number, period and
		/// ID_PL_DRAMERO.
		/// </summary>
		public bool XU0036_1(string i_sKlasaBledu)
        {
			bool Wynik0000 = true; 
			string SQL;
			string GuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			Int64 I_ID_PL_DRAMERO;
			string I_ID_NUMER;
			string TKL;
			Int32 NummerUb;

			// 8 is written into the TYP column of every flagged ZUSRSA_III block.
			int NrbOSINSWIAD0000 = 8;

			DataTable Tab_bZapiszBlad0000 = f_TablicaMiejscaZBlokiem();

			// DISTINCT collapses documents with identical headers, so a single row means the whole
			// set agrees on number, TKL and ID_PL_DRAMERO.
			SQL = "SELECT DISTINCT A.I_1_1 AS ID_NUMER, TKL, ID_PL_DRAMERO "
				+ "FROM ZUSRSA A, DOKUMENT B, KEDU C "
				+ "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU;


			using (var dApaterSprawdzaniaPier = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
			{
                using (var dTablicaSprawdzaniaPier = new DataTable())
                {
                    dApaterSprawdzaniaPier.Fill(dTablicaSprawdzaniaPier);
                    if (dTablicaSprawdzaniaPier.Rows.Count != 1)
                        return true;

                    if (!ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]) ||
						!ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]))
                        return true;

					// The conversion runs before the zero test, so a number that is not an Int32
					// throws here instead of passing.
					NummerUb = Convert.ToInt32(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]);
                    I_ID_NUMER = NummerUb.ToString();
					// Quotes are doubled for splicing into the SQL literal below, as in XU0035_1.
					TKL = dTablicaSprawdzaniaPier.Rows[0]["TKL"].ToString().Replace("'", "''");
					I_ID_PL_DRAMERO = Convert.ToInt64(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]);
                }

                if (SparawdzZerowoscNumeru(I_ID_NUMER))
                    return true;

				// When f_NumerJestWPrzedzIdentCechaPlat returns true under NR_POCZ, the rule is
				// skipped before any block query runs.
				if (f_NumerJestWPrzedzIdentCechaPlat(NummerUb, I_ID_PL_DRAMERO, "NR_POCZ"))
					return true;

                // The same adapter is reused with a query that adds I_1_2 as ID_OKRES. The second
                // read must again give exactly one row with number, period and ID_PL_DRAMERO
                // filled, or the rule passes.
                dApaterSprawdzaniaPier.SelectCommand.CommandText = "SELECT DISTINCT A.I_1_1 AS ID_NUMER, A.I_1_2 AS ID_OKRES, A.ID_PL_DRAMERO " 
                    + "FROM ZUSRSA A, DOKUMENT B, KEDU C " 
                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " + " C.GUIDKEDU=" + GuidKEDU;

                using (var dTablicaSprawdzaniaPier = new DataTable())
                {
                    dApaterSprawdzaniaPier.Fill(dTablicaSprawdzaniaPier);
                    if (dTablicaSprawdzaniaPier.Rows.Count != 1)
                        return true;

                    if (!ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]) ||
                        !ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_OKRES"]) ||
                        !ObiektMaWartosc(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]))
                        return true;

                    I_ID_NUMER = Convert.ToString(dTablicaSprawdzaniaPier.Rows[0]["ID_NUMER"]);
                    Convert.ToDateTime(dTablicaSprawdzaniaPier.Rows[0]["ID_OKRES"]);
                    I_ID_PL_DRAMERO = Convert.ToInt64(dTablicaSprawdzaniaPier.Rows[0]["ID_PL_DRAMERO"]);
                }


                // Returns the set's ZUSRSA_III blocks whose (ID_UB_DRAMERO, III_B_1_1, III_B_1_2,
                // III_B_1_3) group meets two conditions. Its block count must equal the number of
                // distinct UBEZP_SWIAD ids with the same TKL1 that match a block on
                // III_B_2..III_B_6. It must also equal the count of all UBEZP_SWIAD rows for that
                // person, title and TKL1. NULL matches only NULL, there is no TYP filter and no -1
                // one-to-one test. Example: two blocks and two matching stored rows give 2 = 2 =
                // 2, so both are flagged; a third stored row makes the total 3 and nothing is
                // flagged.
                SQL = "SELECT A0.ID_DOKUMENTU, " +
					NrbOSINSWIAD0000 + " AS TYP, D0.ID_BLOKU " +
					" FROM ZUSRSA_III D0, ZUSRSA A0, DOKUMENT B0, KEDU C0, " +
					"(select ID_UB_DRAMERO AS UB_ID, III_B_1_1 AS KOD_TYTUB, III_B_1_2 AS EM_I_RENT, III_B_1_3 AS NIEPEL, C1.GUIDKEDU AS GUID_KEDU " +
					"FROM ZUSRSA_III D1, ZUSRSA A1, DOKUMENT B1, KEDU C1 " +
					//-- Zwracane sa id zgłedszeń ubezpieczonych, gdzie wszsytkie tytuły podstawowe i dodatkowe sa 
					//-- ustalone takie same
					"WHERE " +
					" D1.ID_UB_DRAMERO is not null AND " +
					" D1.ID_UB_DRAMERO > 0 AND D1.GUIDDOKUMENT = A1.GUIDDOKUMENT AND A1.GUIDDOKUMENT = B1.GUIDDOKUMENT AND B1.GUIDKEDU = C1.GUIDKEDU AND C1.GUIDKEDU = " + GuidKEDU +
					"GROUP BY D1.ID_UB_DRAMERO, D1.III_B_1_1 , D1.III_B_1_2 , D1.III_B_1_3 " +
					//-- liczba zgłoszeń w kedzie dla danego ub z tym samym tytule podstawowym dodatkowym musi sie rownac 
					//-- liczbie dla kedu gdzie ub nie jest istotny 
					"HAVING COUNT(*)= " +
					"(SELECT COUNT(DISTINCT ID) FROM ZUSRSA_III D, ZUSRSA A, DOKUMENT B, KEDU C, UBEZP_SWIAD U " +
					"WHERE U.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = C1.GUIDKEDU AND" +
					" D.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND D.III_B_1_1 = U.III_B_1_1 AND D.III_B_1_2 = U.III_B_1_2 AND D.III_B_1_3 = U.III_B_1_3 AND " +
					" D1.ID_UB_DRAMERO = U.ID_UB_DRAMERO AND D1.III_B_1_1 = U.III_B_1_1 AND D1.III_B_1_2 = U.III_B_1_2 AND D1.III_B_1_3 = U.III_B_1_3 AND TKL1='" + TKL + "' " +
					"AND ((D.III_B_5 IS NULL AND U.III_B_5 IS NULL) OR (D.III_B_5 = U.III_B_5)) " +
					"AND ((D.III_B_6 IS NULL AND U.III_B_6 IS NULL) OR (D.III_B_6 = U.III_B_6)) " +
					"AND ((D.III_B_2 IS NULL AND U.III_B_2 IS NULL) OR (D.III_B_2 = U.III_B_2)) " +
					"AND ((D.III_B_3 IS NULL AND U.III_B_3 IS NULL) OR (D.III_B_3 = U.III_B_3)) " +
					"AND ((D.III_B_4 IS NULL AND U.III_B_4 IS NULL) OR (D.III_B_4 = U.III_B_4)) " +
					" " +
					") " +
					//-- ile jest zgłoszeń dla kedu ogólnie
					"AND COUNT(*)=" +
					"(SELECT count(*) " +
					"FROM  UBEZP_SWIAD U1 " +
					"WHERE " +
					" U1.ID_UB_DRAMERO > 0 AND D1.ID_UB_DRAMERO = U1.ID_UB_DRAMERO AND D1.III_B_1_1 = U1.III_B_1_1 AND D1.III_B_1_2 = U1.III_B_1_2 AND D1.III_B_1_3 = U1.III_B_1_3 AND "
					+ " U1.TKL1='" + TKL + "' " +
					")" +
					" ) " +
					" WYNIK " +
					" WHERE D0.ID_UB_DRAMERO > 0 AND D0.GUIDDOKUMENT = A0.GUIDDOKUMENT AND A0.GUIDDOKUMENT = B0.GUIDDOKUMENT AND " +
					" B0.GUIDKEDU = C0.GUIDKEDU AND C0.GUIDKEDU = " + GuidKEDU + " AND D0.ID_UB_DRAMERO = WYNIK.UB_ID " +
					" AND D0.III_B_1_1 = WYNIK.KOD_TYTUB " +
					" AND D0.III_B_1_2 = WYNIK.EM_I_RENT " +
					" AND D0.III_B_1_3 = WYNIK.NIEPEL " +
					"ORDER BY D0.ID_UB_DRAMERO, D0.III_B_1_1, D0.III_B_1_2, D0.III_B_1_3 ";


                using (var dCommand0000 = Connection.CreateCommand())
                {
                    dCommand0000.CommandText = SQL;

                    using (var dReader0000 = dCommand0000.ExecuteReader())
                    {
                        if (dReader0000.HasRows)
                        {
                            f_TablicaMiejscaZBlokiemBezKlucza();
                            while (dReader0000.Read())
                            {
                                // Columns are filled by name here, so the table's column order
                                // does not matter for this rule.
                                DataRow RowWiersz = Tab_bZapiszBlad0000.NewRow();
                                RowWiersz["ID_DOKUMENTU"] = dReader0000["ID_DOKUMENTU"];
                                RowWiersz["TYP"] = dReader0000["TYP"];
                                RowWiersz["ID_BLOKU"] = dReader0000["ID_BLOKU"];
                                Tab_bZapiszBlad0000.Rows.Add(RowWiersz);
                            }
                        }
                        dReader0000.Close();
                    }
                }
            }


			// Rows arrive in the query's ORDER BY sequence, grouped by person and title codes, and
			// are reported under code 69003601.
			if (Tab_bZapiszBlad0000.Rows.Count > 0)
			{
				f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003601", "W komplecie korygującym znajdują się powtórzone raporty.", Tab_bZapiszBlad0000);
			}

			Tab_bZapiszBlad0000.Dispose();
			return Wynik0000;
        }
    }
}
