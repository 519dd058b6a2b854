/*
 * Holds cross-checking validation rules, each returning 0 when a declaration passes or when a rule
 * does not apply, and -1 when it fails. Each rule first tests its input fields with POMINSPACJE,
 * SparawdzZerowoscNumeru or atol, then reads dated parameters by name through fs_DajParamW, and
 * may query the database through RegulySkrosneBazyObj and the shared Connection. Queries are
 * scoped by the instance's ID_PL_DRAMERO and ID_UB_DRAMERO, and several rules look up a title code
 * in dictionary 10065 under group "3". Rules share no state with each other, so they can be called
 * in any order. When a needed parameter or dictionary entry cannot be read, most rules return 0,
 * so the check passes quietly.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;
using SYVAFEN.BAZAINFO;
using System.Globalization;
using SlownikiXml_ns;




namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region IRegulyWeryf Members

        /// <summary>
        /// Fails (-1) when the title code is in dictionary group 3 but PLATN_MDG has no row for the
        /// year before the date taken from the two date fields. For example, a date of 2023-05-10
        /// requires a row with ROK_DNI_DZIAL = 2022. If no date can be derived, or the code is not
        /// in group 3, it returns 0.
        /// </summary>
        public long XM0043_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1)
        {


            DateTime oData;
            // f_DajNajnizszaDate returns false when it cannot give a date from the supplied
            // strings, and the rule then passes without touching the database.
            if (f_DajNajnizszaDate(out oData, new string[] { i_sDataVI1, i_sDataVII1 }))
            {
                List<cWarunek> lWarunki = new List<cWarunek>();
                // Both conditions must match one dictionary row. The title code condition is
                // inserted at index 0 after the group condition, so it ends up first in the list.
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki))
                {

                    // The year is the year of the derived date minus one. The IDs are numeric
                    // fields formatted into the SQL text.
                    String sSQL = "SELECT A.ID AS A FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                    + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                    + " AND A.ROK_DNI_DZIAL = " + oData.AddYears(-1).Year.ToString();
                    using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        da.Fill(dt);
                        // Only whether a row exists matters here, not what it contains.
                        if (dt.Rows.Count == 0)
                            return (-1);
                    }
                }
            }

            return 0;

        }

        /// <summary>
        /// Uses the same group-3 gate as XM0043_2 but takes the date from six fields. It fails when
        /// a previous-year PLATN_MDG row exists with fewer than 60 LICZBA_DNI_DZIAL days. With no
        /// such row, or a row of 60 days or more, it returns 0.
        /// </summary>
        public long XM0043_3(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1, string i_sDataVIII2, string i_sDataVIII4, string i_sDataVIII6, string i_sDataIX1)
        {

            DateTime oData;
            if (f_DajNajnizszaDate(out oData, new string[] { i_sDataVI1, i_sDataVII1, i_sDataVIII2, i_sDataVIII4, i_sDataVIII6, i_sDataIX1 }))
            {
                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki))
                {

                    String sSQL = "SELECT A.ID AS A FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                    + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                    + " AND A.ROK_DNI_DZIAL = " + oData.AddYears(-1).Year.ToString()
                    + " AND A.LICZBA_DNI_DZIAL < 60"
                    ;
                    using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        da.Fill(dt);
                        // The sense is the reverse of XM0043_2: a matching row with
                        // LICZBA_DNI_DZIAL below 60 is the failure.
                        if (dt.Rows.Count > 0)
                            return (-1);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Has the same logic and query as XM0043_3, but derives the date only from the two fields
        /// VI1 and VII1.
        /// </summary>
        public long XM0043_4(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1)
        {

            DateTime oData;
            if (f_DajNajnizszaDate(out oData, new string[] { i_sDataVI1, i_sDataVII1 }))
            {
                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki))
                {
                    String sSQL = "SELECT A.ID AS A FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                    + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                    + " AND A.ROK_DNI_DZIAL = " + oData.AddYears(-1).Year.ToString()
                    + " AND A.LICZBA_DNI_DZIAL < 60";
                    using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                            return (-1);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies only when the first-time field is non-empty according to POMINSPACJE. It then
        /// needs at least one PLATN_OSWRIA row with STATUS_OSW 'Z' for the payer, and no
        /// K_DOKZR_ZUSOSW row with II_ODWOLANIEOSWIAD filled. The first check that fails returns
        /// -1, so the second query does not run when the first fails.
        /// </summary>
        public long XA0017_1(string i_sPierwszorazowe)
        {
            if (POMINSPACJE(i_sPierwszorazowe) > 0)
            {
                String sSQL = "SELECT A.ID AS A FROM PLATN_OSWRIA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.STATUS_OSW = 'Z'";
                using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count == 0)
                        return (-1);
                }

                // The second query runs only after a 'Z' statement was found. Any row with
                // II_ODWOLANIEOSWIAD set fails the rule.
                sSQL = "SELECT A.ID AS A FROM K_DOKZR_ZUSOSW A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.II_ODWOLANIEOSWIAD IS NOT NULL";
                using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                        return (-1);
                }
            }
            return 0;
        }

        /// <summary>
        /// Fails when no insurance title code valid for the given year can be found, or when none
        /// of the codes found is in dictionary group 3. It passes (0) when the document row lacks
        /// any of the columns ID_PL_DRAMERO, ID_UB_DRAMERO, III_1 or III_2, when the year is not an
        /// integer, or when III_1 and III_2 both parse to zero.
        /// </summary>
        public long XM0060_1(string i_sRok)
        {
            // m_DokRow may come from tables without these columns. Indexing a missing column would
            // throw, so the rule exits first.
            if (!m_DokRow.Table.Columns.Contains("ID_PL_DRAMERO"))
                return 0;
            if (!m_DokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
                return 0;

            Int64 iID_PL_DRAMERO;
            Int64 iID_UB_DRAMERO;
            Int64 iRok;
            if (!Int64.TryParse(i_sRok, out iRok))
                return 0;

            if (!m_DokRow.Table.Columns.Contains("III_1"))
                return 0;
            if (!m_DokRow.Table.Columns.Contains("III_2"))
                return 0;
            // A value that is empty or not numeric is treated as zero rather than as an error.
            if (!Int64.TryParse(m_DokRow["III_1"].ToString(), out iID_PL_DRAMERO))
                iID_PL_DRAMERO = 0;
            if (!Int64.TryParse(m_DokRow["III_2"].ToString(), out iID_UB_DRAMERO))
                iID_UB_DRAMERO = 0;


            // The rule is skipped only when both identifiers are zero. One non-zero value is
            // enough to continue.
            if ((iID_PL_DRAMERO == 0) && (iID_UB_DRAMERO == 0))
                return 0;

            if (POMINSPACJE(i_sRok) > 0)
            {
                // The first branch takes codes from UBEZP_PODLEGANIE whose period overlaps the
                // year and whose start date is not the same as its end date. For year 2023, a row
                // from 2021-03-01 with an open end qualifies. The two UNION branches add codes
                // from K_ZUSZUA and K_ZUSZZA rows with STATUSPT 'Z' and I_1 set, for any year.
                // UNION also removes duplicate codes. The year is pasted in trimmed and unquoted,
                // and strftime assumes an SQLite connection.
                String sSQL = "SELECT A.KODTYTUB AS kod_tyt FROM UBEZP_PODLEGANIE A"
                + " WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                + " AND A.DATAOD is not A.DATADO"
                + " AND CAST(strftime('%Y', A.DATAOD) AS INTEGER) <= " + i_sRok.Trim() + " AND (A.DATADO IS NULL OR CAST(strftime('%Y', A.DATADO) AS INTEGER) >= " + i_sRok.Trim() + ")"
                + " UNION SELECT A.V_1_1 AS kod_tyt FROM K_ZUSZUA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND I_1 IS NOT NULL "
                + " AND A.STATUSPT = 'Z'"
                + " UNION SELECT A.V_1_1 AS kod_tyt FROM K_ZUSZZA A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND I_1 IS NOT NULL "
                + " AND A.STATUSPT = 'Z'"
                ;
                using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);
                    ///// Sprawdzenie czy istnieje wcześniejsze zgłoszenie osoby do ubezpieczenia:
                    if (dt.Rows.Count == 0)
                        return (-1);
                    // One code in group 3 is enough to pass. The loop keeps going after a match
                    // but cannot clear the flag once it is set.
                    Boolean bCzyZgloPos = false;
                    foreach (DataRow oRow in dt.Rows)
                    {
                        // A database null arrives as DBNull, not null, so it passes this test.
                        // Convert.ToString then gives an empty code, which is looked up like any
                        // other.
                        if (oRow["kod_tyt"] != null)
                        {
                            String sKodTyt = Convert.ToString(oRow["kod_tyt"]);
                            List<cWarunek> lWarunki = new List<cWarunek>();
                            lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));
                            lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, sKodTyt));
                            if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki))
                            {
                                bCzyZgloPos = true;
                            }
                        }
                    }
                    if (!bCzyZgloPos)
                        return (-1);
                }
            }
            return 0;

        }


        /// <summary>
        /// For a title code known in group 3 with a non-zero pension base, the rule fails when at
        /// least one of the sickness, accident or health bases is also non-zero and the pension
        /// base is at or above SR_PODSTAWA_60. For example, with base "450000" (4500.00) and a
        /// parameter of 4000.00 the rule fails.
        /// </summary>
        public long XM0054_1(string i_sIdentOkres, string i_sKodTyt, string i_sPodstawaEm, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdr)
        {
            if ((POMINSPACJE(i_sKodTyt) > 0) && fb_CzyIstniejeKodTytZid(i_sKodTyt, "3", ""))
            {
                // SparawdzZerowoscNumeru returning true makes the rule not apply. So a zero or
                // empty pension base passes, and so do all three other bases being zero.
                if (!SparawdzZerowoscNumeru(i_sPodstawaEm))
                {
                    if (!SparawdzZerowoscNumeru(i_sPodstChor) || !SparawdzZerowoscNumeru(i_sPodstWyp) || !SparawdzZerowoscNumeru(i_sPodstZdr))
                    {
                        DateTime dData;
                        String sPodstChor;
                        // The period must be exactly month then year, as in "052023". Any other
                        // form skips the rule.
                        if (DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dData))
                        {
                            // The parameter is read for the date of the reporting period, so the
                            // limit that applies is the one for that month.
                            if (!fs_DajParamW("SR_PODSTAWA_60", "C", dData, out sPodstChor))
                                return 0;
                            Double dSR_PODSTAWA_60;
                            Double dPodstawaEMfor30;
                            if (Double.TryParse(sPodstChor, out dSR_PODSTAWA_60) && Double.TryParse(i_sPodstawaEm, out dPodstawaEMfor30))
                            {
                                // Amounts arrive in grosze, so dividing by 100 gives zloty.
                                // Equality with the parameter already fails the rule.
                                if (((dPodstawaEMfor30 / 100.0) >= dSR_PODSTAWA_60))
                                    return -1;
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Fails when a positive income and a positive base are reported, the base in zloty is
        /// above SR_PODSTAWA_60 for the year, and the year is before the year of MDG_PLUS_MC_OD. It
        /// also fails in that same year when the number is 1 to 39. In all other cases it returns
        /// 0.
        /// </summary>
        public long XM0058_1(string i_sRok, string i_sPrzychod, string i_sPodstawa, string i_sNumer)
        {

            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sNumer) > 0) && !SparawdzZerowoscNumeru(i_sPrzychod) && !SparawdzZerowoscNumeru(i_sPodstawa))
            {
                ///wartość miesięcznego przychodu minimalnego nie może być wyższa od 60% przeciętnego wynagrodzenia w danym roku
                String sSR_PODSTAWA_60;
                // DateTime.ParseExact throws rather than returning false when the year is not four
                // digits. The exception leaves this method.
                if (!fs_DajParamW("SR_PODSTAWA_60", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sSR_PODSTAWA_60))
                    return (0);

                String sMDG_PLUS_MC_OD;
                // This parameter is read at the current date, not at the declared year, and must
                // be in yyyy-MM-dd form or the rule passes.
                if (!fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out sMDG_PLUS_MC_OD))
                    return (0);

                DateTime dMDG_PLUS_MC_OD;
                if (!DateTime.TryParseExact(sMDG_PLUS_MC_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dMDG_PLUS_MC_OD))
                    return (0);


                Double dSR_PODSTAWA_60;
                Double dPrzychod;
                Double dPodstawa;
                if (Double.TryParse(sSR_PODSTAWA_60, out dSR_PODSTAWA_60) && Double.TryParse(i_sPrzychod, out dPrzychod) && Double.TryParse(i_sPodstawa, out dPodstawa))
                {
                    // In a year before the start year any number is checked. In the start year
                    // only numbers 1 to 39 are checked, so number 40 in that year passes.
                    if ((atol(i_sRok) < dMDG_PLUS_MC_OD.Year) || (atol(i_sRok) == dMDG_PLUS_MC_OD.Year && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40))
                        if (((dPrzychod / 100.0) > 0.0) && ((dPodstawa / 100.0) > 0.0) && ((dPodstawa / 100.0) > dSR_PODSTAWA_60))
                            return (-1);
                }
            }
            return (0);
        }

        /// <summary>
        /// Recomputes the pension base from the previous year's income and PLATN_MDG activity days.
        /// It fails when the reported base differs by even one grosz. It applies only up to the
        /// MDG_PLUS_ROK_OD year and for numbers 1 to 39. It passes when there is no previous-year
        /// row, a parameter is unreadable, or the day count rounds to zero.
        /// </summary>
        public long XM0057_1(string i_sRok, string i_sPrzychod, string i_sPodstawa, string i_sNumer)
        {

            if ((POMINSPACJE(i_sRok) > 0) && !SparawdzZerowoscNumeru(i_sPodstawa)
                && (POMINSPACJE(i_sPrzychod) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                // The query reads the days of activity from the year before i_sRok. ExecuteScalar
                // returns the first column of the first row.
                String sSQL = "SELECT A.LICZBA_DNI_DZIAL AS dni FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
            + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
            + " AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1).ToString();


                using (System.Data.Common.DbCommand cmd = RegulySkrosneBazyObj.CreateCommand(sSQL, Connection))
                {
                    object res = cmd.ExecuteScalar();


                    // Without a previous-year row there is nothing to recompute from, so the rule
                    // passes.
                    if (!ObiektZBazyJestNull(res))
                    {
                        String sMDG_WSPOLCZ;
                        if (!fs_DajParamW("MDG_WSPOLCZ", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sMDG_WSPOLCZ))
                            return (0);
                        String sMIN_PODSTAWA_30;
                        if (!fs_DajParamW("MIN_PODSTAWA_30", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sMIN_PODSTAWA_30))
                            return (0);
                        String sMDG_PLUS_ROK_OD;
                        if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                            return (0);

                        int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);
                        // The condition uses less than or equal, so this rule covers years up to
                        // and including the start year. The rules from XM0071 on cover years after
                        // it.
                        if ((atol(i_sRok) <= iMDG_PLUS_ROK_OD) && (atol(i_sNumer) >= 1 && atol(i_sNumer) < 40))
                        {
                            //wykonanie obliczeń
                            Decimal dLICZBA_DNI_DZIAL;
                            Decimal dPodstawaEMfromRok;
                            Decimal dDzielona;
                            Decimal dMDG_WSPOLCZ;
                            Decimal dMIN_PODSTAWA_30;
                            if (Decimal.TryParse(sMDG_WSPOLCZ, out dMDG_WSPOLCZ)
                                && Decimal.TryParse(sMIN_PODSTAWA_30, out dMIN_PODSTAWA_30)
                                )
                            {
                                // Days are rounded to a whole number, with halves rounded away
                                // from zero. The zero test below is needed because the next steps
                                // divide by this value.
                                dLICZBA_DNI_DZIAL = Decimal.Round(Convert.ToDecimal(res), MidpointRounding.AwayFromZero);
                                if (dLICZBA_DNI_DZIAL == 0)
                                    return (0);
                                // The base is computed as income / 100 / days * 30 * MDG_WSPOLCZ,
                                // rounding to two decimals after each step. For example, "3650000"
                                // gives 36500.00, over 365 days that is 3000.00 for 30 days, and
                                // with a coefficient of 0.5 it is 1500.00. Convert.ToDecimal uses
                                // the current culture and throws on text it cannot read.
                                dDzielona = Decimal.Round(Convert.ToDecimal(i_sPrzychod) / 100, 2, MidpointRounding.AwayFromZero);
                                dDzielona = Decimal.Round(dDzielona / dLICZBA_DNI_DZIAL * 30, 2, MidpointRounding.AwayFromZero);
                                dPodstawaEMfromRok = Decimal.Round(dDzielona * dMDG_WSPOLCZ, 2, MidpointRounding.AwayFromZero);
                                // The result is raised to MIN_PODSTAWA_30 when it falls below that
                                // minimum, so a low income still yields the minimum base.
                                dPodstawaEMfromRok = (dPodstawaEMfromRok > dMIN_PODSTAWA_30 ? dPodstawaEMfromRok : dMIN_PODSTAWA_30);
                                dPodstawaEMfromRok = Decimal.Round(dPodstawaEMfromRok, 2, MidpointRounding.AwayFromZero);
                                Decimal dPodstawaEMfor30 = Decimal.Round(Convert.ToDecimal(i_sPodstawa) / 100, 2, MidpointRounding.AwayFromZero);
                                // The reported base must match exactly. In the example above it
                                // would have to be "150000".
                                if ((dPodstawaEMfor30 != dPodstawaEMfromRok))
                                    return (-1);
                            }
                        }
                    }
                }
            }

            return (0);
        }

        /// <summary>
        /// For years up to the MDG_PLUS_ROK_OD year with numbers 1 to 39, the income and dochód
        /// fields must all be left empty. Filling any one of the seven fails the rule. Other years
        /// and numbers pass.
        /// </summary>
        public long XM0070_1(string i_sRok, string i_sDochod, string i_sPrzychodKP, string i_sDochodKP, string i_sPrzychodR, string i_sDochodR, string i_sPrzychodO, string i_sDochodO, string i_sNumer)
        {
            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);

                int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);
                if (atol(i_sRok) <= iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40)
                {
                    if ((POMINSPACJE(i_sPrzychodKP) > 0)
                        || (POMINSPACJE(i_sDochodKP) > 0)
                        || (POMINSPACJE(i_sPrzychodR) > 0)
                        || (POMINSPACJE(i_sDochodR) > 0)
                        || (POMINSPACJE(i_sPrzychodO) > 0)
                        || (POMINSPACJE(i_sDochodO) > 0)
                        || POMINSPACJE(i_sDochod) > 0)
                        return -1;
                }
            }
            return (0);
        }

        /// <summary>
        /// Applies to years after MDG_PLUS_ROK_OD with numbers 1 to 39, or to that year with
        /// numbers 40 to 49. It fails when KP dochód does not equal KP income times
        /// MDG_PLUS_KARTA_WSPOL, rounded to grosze. For example, income "1000000" (10000.00) with a
        /// coefficient of 0.25 requires dochód "250000".
        /// </summary>
        public long XM0071_1(string i_sRok, string i_sPrzychodKP, string i_sDochodKP, string i_sNumer)
        {


            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);

                int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);
                if ((atol(i_sRok) > iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40)
                    || (atol(i_sRok) == iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50))
                {
                    String sKARTA_WSPOL;
                    if (!fs_DajParamW("MDG_PLUS_KARTA_WSPOL", "C", DateTime.Now, out sKARTA_WSPOL))
                        return (0);
                    Decimal dKARTA_WSPOL;
                    // Parsing allows only digits and a decimal point, so a sign, spaces or an
                    // empty field throw. The empty catch turns any such exception into a pass.
                    try
                    {
                        //wykonanie obliczeń
                        dKARTA_WSPOL = Decimal.Parse(sKARTA_WSPOL,
                         System.Globalization.NumberStyles.AllowDecimalPoint,
                         System.Globalization.CultureInfo.InvariantCulture
                                        );
                        Decimal dDochodKP,
                             dPrzychodKP;
                        ///// Konwersja na [zl](PLN) przy zaokragleniu na dwa miejsca po przecinku
                        dDochodKP = Decimal.Round(Decimal.Parse(i_sDochodKP,
                                               System.Globalization.NumberStyles.AllowDecimalPoint,
                                               System.Globalization.CultureInfo.InvariantCulture
                                                              ) / 100, 2, MidpointRounding.AwayFromZero);
                        dPrzychodKP = Decimal.Round(Decimal.Parse(i_sPrzychodKP,
                                     System.Globalization.NumberStyles.AllowDecimalPoint,
                                     System.Globalization.CultureInfo.InvariantCulture
                                                               ) / 100, 2, MidpointRounding.AwayFromZero);
                        // Both amounts are first converted to zloty and rounded to two decimals.
                        // The product is rounded the same way before the exact comparison.
                        if ((dDochodKP) != (Decimal.Round(dPrzychodKP * dKARTA_WSPOL, 2, MidpointRounding.AwayFromZero)))
                            return -1;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            return (0);
        }

        /// <summary>
        /// Has the same year and number window and the same check as XM0071_1, but for the
        /// flat-rate (R) pair, using MDG_PLUS_RYCZALT_WSPOL. Unparsable values pass because of the
        /// catch.
        /// </summary>
        public long XM0071_2(string i_sRok, string i_sPrzychodR, string i_sDochodR, string i_sNumer)
        {
            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);

                int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);
                if (((atol(i_sRok) > iMDG_PLUS_ROK_OD) && (atol(i_sNumer) >= 1 && atol(i_sNumer) < 40))
                    || ((atol(i_sRok) == iMDG_PLUS_ROK_OD) && (atol(i_sNumer) >= 40 && atol(i_sNumer) < 50)))
                {
                    String sRYCZALT_WSPOL;
                    if (!fs_DajParamW("MDG_PLUS_RYCZALT_WSPOL", "C", DateTime.Now, out sRYCZALT_WSPOL))
                        return (0);


                    Decimal dRYCZALT_WSPOL;
                    try
                    {
                        //wykonanie obliczeń
                        dRYCZALT_WSPOL = Decimal.Parse(sRYCZALT_WSPOL,
                         System.Globalization.NumberStyles.AllowDecimalPoint,
                         System.Globalization.CultureInfo.InvariantCulture
                                        );
                        Decimal dDochodR, dPrzychodR;

                        dDochodR = Decimal.Round(Decimal.Parse(i_sDochodR,
                           System.Globalization.NumberStyles.AllowDecimalPoint,
                           System.Globalization.CultureInfo.InvariantCulture
                              ) / 100, 2, MidpointRounding.AwayFromZero);
                        dPrzychodR = Decimal.Round(Decimal.Parse(i_sPrzychodR,
                                     System.Globalization.NumberStyles.AllowDecimalPoint,
                                     System.Globalization.CultureInfo.InvariantCulture
                              ) / 100, 2, MidpointRounding.AwayFromZero);
                        // The comparison is exact after rounding half away from zero, so a
                        // one-grosz difference fails.
                        if ((dDochodR) != (Decimal.Round(dPrzychodR * dRYCZALT_WSPOL, 2, MidpointRounding.AwayFromZero)))
                            return -1;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            return (0);
        }

        /// <summary>
        /// For identifier 1 in years after MDG_PLUS_ROK_OD, or identifier 40 in that year, this
        /// rule requires income, dochód and a positive base. It also requires at least one complete
        /// non-negative pair among KP, R and O.
        /// </summary>
        public long XM0046_5(string i_sIdentyfikator, string i_sRok,
        string i_sPrzychod, string i_sPodstawa, string i_sDochod,
        string i_sPrzychodKP, string i_sDochodKP,
        string i_sPrzychodR, string i_sDochodR,
        string i_sPrzychodO, string i_sDochodO)
        {
            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sIdentyfikator) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);
                // && binds tighter than ||, so this reads as (later year and id 1) or (start year
                // and id 40). Other identifiers pass.
                if (atol(i_sRok) > atol(sMDG_PLUS_ROK_OD) && (atol(i_sIdentyfikator) == 1)
                || atol(i_sRok) == atol(sMDG_PLUS_ROK_OD) && (atol(i_sIdentyfikator) == 40))
                {
                    // Each of these checks returns on its own. The first empty required field
                    // fails the rule.
                    if ((POMINSPACJE(i_sPrzychod) == 0)
                    || (POMINSPACJE(i_sDochod) == 0))
                        return -1;
                    if ((POMINSPACJE(i_sPodstawa) == 0) || (!(atof(i_sPodstawa) > 0)))
                        return -1;
                    // A pair is complete when both fields are non-empty and both are >= 0. The
                    // nesting tries KP, then R, then O, and fails only when none of the three is
                    // complete.
                    if ((POMINSPACJE(i_sPrzychodKP) == 0) || (POMINSPACJE(i_sDochodKP) == 0)
                     || (!(atof(i_sPrzychodKP) >= 0)) || (!(atof(i_sDochodKP) >= 0)))
                    {
                        if ((POMINSPACJE(i_sPrzychodR) == 0) || (POMINSPACJE(i_sDochodR) == 0)
                         || (!(atof(i_sPrzychodR) >= 0)) || (!(atof(i_sDochodR) >= 0)))
                        {
                            if ((POMINSPACJE(i_sPrzychodO) == 0) || (POMINSPACJE(i_sDochodO) == 0)
                             || (!(atof(i_sPrzychodO) >= 0)) || (!(atof(i_sDochodO) >= 0)))
                                return -1;
                        }
                    }
                }
            }
            return (0);
        }

        /// <summary>
        /// For identifiers 2 to 39 in years after MDG_PLUS_ROK_OD, or 41 to 49 in that year, this
        /// rule fails when every amount is empty. Otherwise it fails only when both flags below are
        /// set. For example, income, dochód and base all "0" with only KP filled leave bCzyKodKP03
        /// false, so the rule passes even though the base is not positive.
        /// </summary>
        public long XM0046_6(string i_sIdentyfikator, string i_sRok,
        string i_sPrzychod, string i_sPodstawa, string i_sDochod,
        string i_sPrzychodKP, string i_sDochodKP,
        string i_sPrzychodR, string i_sDochodR,
        string i_sPrzychodO, string i_sDochodO)
        {
            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sIdentyfikator) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);
                // The ranges exclude 1 and 40, which XM0046_5 handles instead.
                if (atol(i_sRok) > atol(sMDG_PLUS_ROK_OD) && atol(i_sIdentyfikator) > 1 && atol(i_sIdentyfikator) < 40
                || (atol(i_sRok) == atol(sMDG_PLUS_ROK_OD) && atol(i_sIdentyfikator) > 40 && atol(i_sIdentyfikator) < 50))
                {
                    // This needs all nine fields empty. A single filled field lets the rule go on
                    // to the flag checks.
                    if (POMINSPACJE(i_sPrzychod) == 0
                        && POMINSPACJE(i_sPodstawa) == 0
                        && POMINSPACJE(i_sDochod) == 0
                        && POMINSPACJE(i_sPrzychodKP) == 0
                        && POMINSPACJE(i_sDochodKP) == 0
                        && POMINSPACJE(i_sPrzychodR) == 0
                        && POMINSPACJE(i_sDochodR) == 0
                        && POMINSPACJE(i_sPrzychodO) == 0
                        && POMINSPACJE(i_sDochodO) == 0
                        )
                        return (-1);
                    Boolean bCzyKodKP03 = false;
                    // The flag is set when a main field is empty or non-zero, or when every one of
                    // the KP, R and O pairs has a non-zero value.
                    if (POMINSPACJE(i_sPrzychod) == 0
                         || POMINSPACJE(i_sDochod) == 0
                         || POMINSPACJE(i_sPodstawa) == 0
                         || atof(i_sPrzychod) != 0
                         || atof(i_sDochod) != 0
                         || atof(i_sPodstawa) != 0
                         || ((atof(i_sPrzychodKP) != 0 || atof(i_sDochodKP) != 0)
                          && (atof(i_sPrzychodR) != 0 || atof(i_sDochodR) != 0)
                          && (atof(i_sPrzychodO) != 0 || atof(i_sDochodO) != 0)
                         )
                         )
                    {
                        bCzyKodKP03 = true;
                    }
                    // The error flag gathers the XM0046_5 conditions without returning early. It
                    // is set for an empty main field, a base that is not positive, or no complete
                    // non-negative pair.
                    Boolean bCzyBlad = false;
                    if (POMINSPACJE(i_sPrzychod) == 0
                         || POMINSPACJE(i_sDochod) == 0
                         || POMINSPACJE(i_sPodstawa) == 0)
                    {
                        bCzyBlad = true;
                    }

                    if ((POMINSPACJE(i_sPodstawa) == 0) || (!(atof(i_sPodstawa) > 0)))
                    {
                        bCzyBlad = true;
                    }


                    if (POMINSPACJE(i_sPrzychodKP) == 0 || POMINSPACJE(i_sDochodKP) == 0
                     || (!(atof(i_sPrzychodKP) >= 0)) || (!(atof(i_sDochodKP) >= 0)))
                    {
                        if (POMINSPACJE(i_sPrzychodR) == 0 || POMINSPACJE(i_sDochodR) == 0
                            || (!(atof(i_sPrzychodR) >= 0)) || (!(atof(i_sDochodR) >= 0)))
                        {
                            if (POMINSPACJE(i_sPrzychodO) == 0 || POMINSPACJE(i_sDochodO) == 0)
                            {
                                bCzyBlad = true;
                            }
                            else if (!(atof(i_sPrzychodO) >= 0) || !(atof(i_sDochodO) >= 0))
                            {
                                bCzyBlad = true;
                            }
                        }
                    }

                    // Only the combination of both flags fails the rule, so neither condition on
                    // its own returns -1.
                    if (bCzyKodKP03 && bCzyBlad)
                    {
                        return (-1);
                    }
                }
            }
            return (0);
        }

        /// <summary>
        /// For a full-year previous period, fails when income in zloty is above
        /// MDG_PLUS_LIMIT_PRZYCHOD for the year. It applies to years after MDG_PLUS_ROK_OD with
        /// numbers 1 to 39, or to that year with numbers 40 to 49.
        /// </summary>
        public long XM0049_3(string i_sRok, string i_sPrzychod, string i_sNumer, string i_sLiczbaDniDzial = "")
        {

            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sPrzychod) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);
                int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);

                // A day count passed by the caller is used as given. The empty default fails to
                // parse, so the count is then read from PLATN_MDG for the previous year.
                bool bCzyLiczbaPrzekazana = double.TryParse(i_sLiczbaDniDzial, out double iLiczbaDnuDzial);

                if (!bCzyLiczbaPrzekazana)
                {
                    string sSQL = "SELECT A.LICZBA_DNI_DZIAL AS dni FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                         + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                         + " AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1).ToString();

                    using (System.Data.Common.DbCommand cmd = RegulySkrosneBazyObj.CreateCommand(sSQL, Connection))
                    {
                        object res = cmd.ExecuteScalar();
                        if (!ObiektZBazyJestNull(res))
                        {
                            // Math.Round without a mode rounds halves to even, so 182.5 becomes
                            // 182.
                            iLiczbaDnuDzial = Math.Round(Convert.ToDouble(res));
                        }
                        else
                        {
                            // With no previous-year row and no passed count, the rule passes.
                            return 0;
                        }
                    }
                }

                String sMDG_PLUS_LIMIT_PRZYCHOD;
                if (!fs_DajParamW("MDG_PLUS_LIMIT_PRZYCHOD", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sMDG_PLUS_LIMIT_PRZYCHOD))
                    return (0);
                // Double.Parse with invariant culture and only a decimal point allowed throws on a
                // malformed parameter. That exception leaves the method.
                Double dPrzychod = Double.Parse(sMDG_PLUS_LIMIT_PRZYCHOD,
                                                System.Globalization.NumberStyles.AllowDecimalPoint,
                                                System.Globalization.CultureInfo.InvariantCulture
                                                );

                int YearDays;
                // The length of the year is taken from the previous year, the same year the day
                // count refers to. For example, a declaration for 2025 compares against 366,
                // because 2024 is a leap year.
                if (f_bCzyRokPrzestepny(atol(i_sRok) - 1))
                    YearDays = 366;
                else
                    YearDays = 365;

                if ((atol(i_sRok) > iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40) || (atol(i_sRok) == iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50))
                {
                    // The full limit applies only when the day count equals the length of that
                    // year exactly. Other counts are left to XM0049_4.
                    if (YearDays == iLiczbaDnuDzial
                        && Math.Round(atof(i_sPrzychod) / 100.0, 2) > dPrzychod)
                        return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// The counterpart of XM0049_3 for a partial previous year. The limit is scaled by days
        /// worked over days in that year, and income above the scaled limit fails the rule.
        /// </summary>
        public long XM0049_4(string i_sRok, string i_sPrzychod, string i_sNumer, string i_sLiczbaDniDzial = "")
        {

            if ((POMINSPACJE(i_sRok) > 0) && (POMINSPACJE(i_sPrzychod) > 0) && (POMINSPACJE(i_sNumer) > 0))
            {
                String sMDG_PLUS_ROK_OD;
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sMDG_PLUS_ROK_OD))
                    return (0);
                int iMDG_PLUS_ROK_OD = atol(sMDG_PLUS_ROK_OD);

                bool bCzyLiczbaPrzekazana = double.TryParse(i_sLiczbaDniDzial, out double iLiczbaDnuDzial);

                if (!bCzyLiczbaPrzekazana)
                {
                    string sSQL = "SELECT A.LICZBA_DNI_DZIAL AS dni FROM PLATN_MDG A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                         + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                         + " AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1).ToString();

                    using (System.Data.Common.DbCommand cmd = RegulySkrosneBazyObj.CreateCommand(sSQL, Connection))
                    {
                        object res = cmd.ExecuteScalar();
                        if (!ObiektZBazyJestNull(res))
                        {
                            iLiczbaDnuDzial = Math.Round(Convert.ToDouble(res));
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                String sMDG_PLUS_LIMIT_PRZYCHOD;
                if (!fs_DajParamW("MDG_PLUS_LIMIT_PRZYCHOD", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sMDG_PLUS_LIMIT_PRZYCHOD))
                    return (0);
                Double dPrzychod = Double.Parse(sMDG_PLUS_LIMIT_PRZYCHOD,
                                                System.Globalization.NumberStyles.AllowDecimalPoint,
                                                System.Globalization.CultureInfo.InvariantCulture
                                                );

                int YearDays;
                if (f_bCzyRokPrzestepny(atol(i_sRok) - 1))
                    YearDays = 366;
                else
                    YearDays = 365;

                if ((atol(i_sRok) > iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40) || (atol(i_sRok) == iMDG_PLUS_ROK_OD && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50))
                {
                    // An exact full-year count skips this rule, since XM0049_3 covers that case.
                    if (YearDays != iLiczbaDnuDzial)
                    {
                        // For example, a limit of 120000.00 over a 365-day year with 73 days gives
                        // 24000.00. Income "2500000" (25000.00) would then fail.
                        double dSkalaZmniejszenia = Math.Round(dPrzychod / YearDays * iLiczbaDnuDzial, 2);
                        if (Math.Round(atof(i_sPrzychod) / 100.0, 2) > dSkalaZmniejszenia)
                            return -1;
                    }
                }
            }
            return 0;
        }

        #endregion
    }
}
