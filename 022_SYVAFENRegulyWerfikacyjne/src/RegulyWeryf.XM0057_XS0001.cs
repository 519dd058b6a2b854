/*
 * Holds the verification rules of RegulyWeryf. Each rule takes declaration fields as strings and
 * returns 0 when the rule holds or does not apply, and a nonzero code when it is broken. The code
 * is -1 for every rule except XP0220_3. Several rules read dated parameters through fs_DajParamW
 * and query the database over the shared Connection, using the ID_PL_DRAMERO and ID_UB_DRAMERO
 * values or the current document row m_DokRow. Empty fields, failed parameter lookups, missing
 * rows and unparsable values mostly end a rule early with 0, so incomplete data passes rather than
 * failing.
 */
#define ON_ERROR_BREAK
#define WYMAGALNY_KWALIFIKUSER
#define PPK20210303

using System;
using System.Globalization;
using SYVAFEN.BAZAINFO;
using System.Collections.Generic;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.TABLEINDEX;
using System.Data;
using System.Data.Common;
using SlownikiXml_ns;
using System.Linq;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    /// <summary>
	/// Silnik reguł weryfikujących
	/// </summary>
	public partial class RegulyWeryf : IRegulyWeryf 
	{
        #region Kody reguł

        /// <summary>
        /// Checks the declared base against an MDG-plus base worked out from the income and the
        /// previous year's count of activity days. Both the income and the declared base arrive in
        /// hundredths. The rule returns -1 only when the rounded amounts differ. Every missing
        /// input, lookup failure, parse failure or number outside the window returns 0.
        /// </summary>
        public long XM0057_2(String i_sRok, String i_sDochod, String i_sPodstawa, String i_sNumer)
        {

            // The rule applies only when POMINSPACJE is positive for the year, income and number,
            // and SparawdzZerowoscNumeru does not report the base as zero.
            if (POMINSPACJE(i_sRok) > 0
                && !SparawdzZerowoscNumeru(i_sPodstawa)
                && POMINSPACJE(i_sDochod) > 0
                && POMINSPACJE(i_sNumer) > 0)
            {
                // Reads the day count of the year before the declared one for the current payer
                // and insured. For example, rok 2023 queries ROK_DNI_DZIAL = 2022.
                String sSql = "SELECT A.LICZBA_DNI_DZIAL AS dni FROM PLATN_MDG A " +
                    "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO +
                    " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ROK_DNI_DZIAL = " + (atol(i_sRok) - 1);
                using (DbCommand cmd = RegulySkrosneBazyObj.CreateCommand(sSql, this.Connection))
                {
                    Object obj = cmd.ExecuteScalar();

                    // No stored day count for that year means there is nothing to compare, so the
                    // rule passes.
                    if (!ObiektZBazyJestNull(obj))
                    {
                        String sWspolczynnikMDG = "";
                        String sPodstawaMin = "";
                        String sPodstawaMax = "";
                        String sRokMDGPlusOd = "";

                        // DateTime.ParseExact with "yyyy" yields 1 January of the declared year,
                        // so the three amounts are read as of that date. The start year is read as
                        // of today. The lookups short-circuit, and the first one that fails
                        // returns 0.
                        if (!fs_DajParamW("MDG_PLUS_WSPOLCZ", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sWspolczynnikMDG)
                            || !fs_DajParamW("MIN_PODSTAWA_30", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sPodstawaMin)
                            || !fs_DajParamW("SR_PODSTAWA_60", "C", DateTime.ParseExact(i_sRok, "yyyy", culture), out sPodstawaMax)
                            || !fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sRokMDGPlusOd))
                        {
                            return 0;
                        }

                        int iRokMDGPlusOd = atol(sRokMDGPlusOd);

                        // Only two windows are checked: numbers 1 to 39 in years after the start
                        // year, and numbers 40 to 49 in the start year itself. With a start year
                        // of 2022, rok 2023 numer 01 and rok 2022 numer 41 are checked, but rok
                        // 2022 numer 01 is not.
                        if ((atol(i_sRok) > iRokMDGPlusOd && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40) ||
                            (atol(i_sRok) == iRokMDGPlusOd && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50)
                            )
                        {
                            decimal decWspolczynnikMDG = 0; //wspołczynnik MDG
                            decimal decPodstawaMin = 0; //Podstawa Min
                            decimal decPodstawaMax = 0; //Podstawa max

                            // AllowDecimalPoint with the invariant culture accepts a period as the
                            // separator but no sign or group separators. If any parameter fails to
                            // parse, the check is skipped.
                            if (Decimal.TryParse(sWspolczynnikMDG, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decWspolczynnikMDG)
                                && Decimal.TryParse(sPodstawaMin, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decPodstawaMin)
                                && Decimal.TryParse(sPodstawaMax, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decPodstawaMax))
                            {

                                // Income is stored in hundredths, so "600000" becomes 6000.00.
                                // Decimal.Parse throws on non-numeric text, and nothing here
                                // catches it.
                                Decimal decDochodPrac = Decimal.Parse(i_sDochod, CultureInfo.InvariantCulture) / 100;
                                // The stored day count is rounded to two places before it is used
                                // as a divisor.
                                Decimal decLiczbaDniDzialalnosciRok = Decimal.Round(Convert.ToDecimal(obj), 2, MidpointRounding.AwayFromZero);
                                if (decLiczbaDniDzialalnosciRok == 0)
                                {
                                    return 0;
                                }
                                // Daily income is scaled to a 30-day month. For example, an income
                                // of 60000.00 over 300 days of activity gives 60000.00 * 30 / 300
                                // = 6000.00. A stored day count of zero skips the check.
                                Decimal decPodstawaMDGPlus = Decimal.Round((decDochodPrac * 30) / decLiczbaDniDzialalnosciRok, 2, MidpointRounding.AwayFromZero);
                                // The coefficient is applied to the monthly figure and the product
                                // is rounded to two places again.
                                Decimal decPodstawaMDGPlusWsp = Decimal.Round((decPodstawaMDGPlus * decWspolczynnikMDG), 2, MidpointRounding.AwayFromZero);
                                // This clamps the base to the minimum and then to the maximum.
                                // With a minimum of 1000.00 and a maximum of 5000.00, 3000.00
                                // stays, 750.00 becomes 1000.00 and 6200.00 becomes 5000.00.
                                // Because the maximum is applied last, it wins if the minimum
                                // exceeds it.
                                Decimal decWyliczonaPodstawaMDGPlus = (decPodstawaMDGPlusWsp > decPodstawaMin ? decPodstawaMDGPlusWsp : decPodstawaMin);
                                decWyliczonaPodstawaMDGPlus = (decWyliczonaPodstawaMDGPlus < decPodstawaMax ? decWyliczonaPodstawaMDGPlus : decPodstawaMax);
                                decWyliczonaPodstawaMDGPlus = Decimal.Round(decWyliczonaPodstawaMDGPlus, 2, MidpointRounding.AwayFromZero);

                                // The declared base is also in hundredths. It must match the
                                // computed base exactly after both are rounded to two places.
                                Decimal decPodstawDekWsk = Decimal.Round(Decimal.Parse(i_sPodstawa, CultureInfo.InvariantCulture) / 100, 2, MidpointRounding.AwayFromZero);
                                if (decPodstawDekWsk != decWyliczonaPodstawaMDGPlus)
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Within the same year and number window as XM0057_2, total income must equal the sum of
        /// its three parts. The values come from atof and are compared with exact equality, without
        /// rounding.
        /// </summary>
        public long XM0072_1(String i_sRok, String i_sDochod, String i_sDochodKP, String i_sDochodR, String i_sDochodO, String i_sNumer)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                String sRokMDGPlusOd = "";

                // Only the start year parameter is needed here. If the lookup fails, the rule
                // passes.
                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sRokMDGPlusOd))
                {
                    return 0;
                }

                int iRokMDGPlusOd = atol(sRokMDGPlusOd);

                if ((atol(i_sRok) > iRokMDGPlusOd && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40) ||
                    (atol(i_sRok) == iRokMDGPlusOd && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50))
                {
                    if (atof(i_sDochod) != (atof(i_sDochodKP) + atof(i_sDochodR) + atof(i_sDochodO)))
                    {
                        return -1;
                    }
                }
            }

            return 0;

        }

        /// <summary>
        /// Applies the same rule as XM0072_1 to revenue: the total must equal the sum of its three
        /// parts in the same year and number window.
        /// </summary>
        public long XM0072_2(String i_sRok, String i_sPrzychod, String i_sPrzychodKP, String i_sPrzychodR, String i_sPrzychodO, String i_sNumer)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                String sRokMDGPlusOd = "";

                if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sRokMDGPlusOd))
                {
                    return 0;
                }

                int iRokMDGPlusOd = atol(sRokMDGPlusOd);

                if ((atol(i_sRok) > iRokMDGPlusOd && atol(i_sNumer) >= 1 && atol(i_sNumer) < 40) ||
                    (atol(i_sRok) == iRokMDGPlusOd && atol(i_sNumer) >= 40 && atol(i_sNumer) < 50))
                {
                    if (atof(i_sPrzychod) != (atof(i_sPrzychodKP) + atof(i_sPrzychodR) + atof(i_sPrzychodO)))
                    {
                        return -1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// For numbers 40 to 48, the rule fails if PLATN_DRA2RCA2 already holds a row for this
        /// payer and year whose declaration ID is at or above this number. For example, numer 42
        /// fails when 42 or 45 is stored. Number 49 falls outside the upper bound.
        /// </summary>
        public long XM0062_3(String i_sNumer, String i_sRok)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                int numer = atol(i_sNumer);
                if (numer >= 40 && numer < 49)
                {
                    // Single quotes in the year are doubled so the SQL literal stays closed. The
                    // column and the year are compared through TRIM.
                    String sql = "SELECT * FROM PLATN_DRA2RCA2 A WHERE A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO.ToString() +
                       " AND A.I_ROK_PODST_SKL = TRIM('" + i_sRok.Replace("'", "''") + "') AND A.I_ID_DEKLARACJI >= " + numer.ToString();

                    DbDataAdapter adapt = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);
                    using (adapt)
                    {
                        DataTable tab = new DataTable();
                        adapt.Fill(tab);
                        // Only the presence of a row matters. The row contents are never read.
                        if (tab.Rows.Count > 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// For numbers 41 to 49, an earlier declaration with an ID from 40 up to this number minus
        /// one must already be stored for this payer and year. For example, numer 43 needs one of
        /// 40, 41 or 42. Number 40 itself is not checked.
        /// </summary>
        public long XM0046_7(String i_sNumer, String i_sRok)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sNumer) > 0)
            {
                int numer = atol(i_sNumer);
                if (numer > 40 && numer < 50)
                {
                    String sql = "SELECT * FROM PLATN_DRA2RCA2 A WHERE A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO.ToString() +
                       " AND A.I_ROK_PODST_SKL = TRIM('" + i_sRok.Replace("'", "''") + "') AND A.I_ID_DEKLARACJI >= 40 "  + 
                       " AND A.I_ID_DEKLARACJI < "+ numer.ToString();

                    DbDataAdapter adapt = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);
                    using (adapt)
                    {
                        DataTable tab = new DataTable();
                        adapt.Fill(tab);
                        if (tab.Rows.Count == 0)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Income may not exceed revenue. Both are in hundredths, and equal amounts pass. Parsing
        /// allows only a decimal point, so a minus sign or other text throws.
        /// </summary>
        public long XM0073_1(String i_sPrzychod, String i_sDochod)
        {
            if (POMINSPACJE(i_sDochod) > 0 && POMINSPACJE(i_sPrzychod) > 0)
            {
                decimal decPrzychod = decimal.Parse(i_sPrzychod, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) / 100;
                decimal decDochod = decimal.Parse(i_sDochod, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) / 100;
                if (decDochod > decPrzychod)
                {
                    return -1;
                }
            }
            return 0;

        }

        /// <summary>
        /// A non-empty code must pass fb_WRFKodSprawdzArkusze against dictionary 10010 with 0 as
        /// the third argument. An empty code passes.
        /// </summary>
        public long XP0138_3(String i_skodPracyWszczWar)
        {
            if (POMINSPACJE(i_skodPracyWszczWar) > 0
                && !fb_WRFKodSprawdzArkusze(10010, i_skodPracyWszczWar, 0))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The four fields go together: either all are present according to EXIST or none are. Any
        /// mix, such as a date without a code, returns -1.
        /// </summary>
        public long XA0003_2(String i_sDataRozw, String i_sKodWygas, String i_sKodPodst, String i_sStrona)
        {
            if (EXIST(i_sDataRozw) || EXIST(i_sKodWygas) || EXIST(i_sKodPodst) || EXIST(i_sStrona))
            {
                if (!EXIST(i_sDataRozw) || !EXIST(i_sKodWygas) || !EXIST(i_sKodPodst) || !EXIST(i_sStrona))
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Applies from the period where sl_PrzeksztalcDate_MMRRRR reaches 202001. The result of
        /// f_String_bTryParseKwota is not checked, so only the amount it writes out decides. Any
        /// positive amount fails.
        /// </summary>
        public long XH0005_1(String i_sOkres, String i_sKwota)
        {
            if (POMINSPACJE(i_sOkres) > 0 && POMINSPACJE(i_sKwota) > 0 &&
                sl_PrzeksztalcDate_MMRRRR(i_sOkres) >= 202001L)
            {
                double decKwota = 0;
                f_String_bTryParseKwota(i_sKwota, out decKwota);

                if (decKwota > 0)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// When a termination date is given, the rule fails if the query finds any row for this
        /// payer and insured with STATUSPT other than 'N' under the current KEDU.
        /// </summary>
        public long XH0002_2(String i_sDataRozwiazania)
        {
            if (POMINSPACJE(i_sDataRozwiazania) > 0)
            {
                // The formatted GUID is placed into the SQL text without quotes, so it must come
                // back as a complete literal for this connection.
                String GUID = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, Connection);
                String sSql = "SELECT A.ID_DOKUMENTU FROM K_ZUSZWUA A, DOKUMENT B, KEDU C, ZUSRIA E " +
                    "WHERE E.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "+
                     GUID +
                     " AND A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO +
                     "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO +
                     "' AND A.STATUSPT <> 'N'";

                DbDataAdapter adapt = RegulySkrosneBazyObj.CreateDataAdapter(sSql, Connection);
                using (adapt)
                {
                    DataTable tab = new DataTable();
                    adapt.Fill(tab);
                    if (tab.Rows.Count > 0)
                    {
                        return -1;
                    }
                }
            }

            return 0;

        }

        /// <summary>
        /// Compares the three declared benefit amounts with the UBEZP_SKLAD rows whose TKL1 equals
        /// the document's TKL, but only when the period is the TKL month. A series of early exits
        /// returns 0 before any query runs.
        /// </summary>
        public long XH0004_1(String i_sOkres, String i_sNumer, String i_sZasilekRodzinny, String i_sZasilekWychow, String i_sZasilekPieleg, String i_sLacznaZasilkow,
            String i_sPodstEm, String i_sPodstCh, String i_sPodstW, String i_sPodstZ,
            String i_sE_Ubezp, String i_sR_Ubezp, String i_sCH_Ubezp, String i_sW_Ubezp, String i_sZ_Ubezp,
            String i_sE_Platnik, String i_sR_Platnik, String i_sCH_Platnik, String i_sW_Platnik, String i_sZ_Platnik,
            String i_sE_BP, String i_sR_BP, String i_sCH_BP, String i_sW_BP, String i_sZ_BP,
            String i_sE_PFRON, String i_sR_PFRON, String i_sCH_PFRON, String i_sW_PFRON,
            String i_sE_FK, String i_sR_FK, String i_sCH_FK, String i_sW_FK, String i_sZ_FK,
            String i_sKwotaObciazenia,
            String i_sPPK, String i_sLaczkaKwSkladek, String i_sFormaSkala, String i_sFormaLiniowa, String i_sFormaKarta,
            String i_sFormaRyczalt, String i_sBezFormy)
        {
            //Ignorujemy CZP
            if (atol(Daj_PODNR_KOMPLETU()) > 0)
            {
                return 0;
            }

            // A document row that has a TKL column holding DBNull skips the rule. Its TKL value is
            // used later both for the query and for the month comparison.
            if (this.m_DokRow.Table.Columns.Contains("TKL") && this.m_DokRow["TKL"] == DBNull.Value)
            {
                return 0;
            }

            if (SparawdzZerowoscNumeru(i_sNumer))
            {
                return 0;
            }

            if (POMINSPACJE(i_sNumer) == 0 || POMINSPACJE(i_sOkres) == 0)
            {
                return 0;
            }

            // A nonzero result from sl_PoprawnaData_MMRRRR is treated as an unusable period, and
            // the rule passes.
            if (sl_PoprawnaData_MMRRRR(i_sOkres) != 0)
            {
                return 0;
            }

            string sCecha;
            // Reads the payer attribute needed for the line-range lookup. If no payer row exists,
            // ExecuteScalar returns null and "0" is used.
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + this.ID_PL_DRAMERO;
                object obj = cmd.ExecuteScalar();
                if (obj == null)
                    sCecha = "0";
                else
                    sCecha = Convert.ToString(obj);
            }

            // Convert.ToInt32 throws on a non-numeric number. The number is passed as both ends of
            // the range, and First() throws if the lookup returns no element.
            int Numer = Convert.ToInt32(i_sNumer);
            string FirstLine = sl_DajDajPrzedzIdentCechaPlatKolumna("", Numer.ToString(), Numer.ToString(), "", "", sCecha, "NR_POCZ").First();
            string LastLine = sl_DajDajPrzedzIdentCechaPlatKolumna("", Numer.ToString(), Numer.ToString(), "", "", sCecha, "NR_KON").First();
            // The comparison runs if any taxation-form field is filled. Otherwise it runs only
            // when all three of these hold: some amount is nonzero, the number differs from the
            // first line number, and the period is at or before 200912.
            if (POMINSPACJE(i_sFormaSkala) > 0
                || POMINSPACJE(i_sFormaLiniowa) > 0
                || POMINSPACJE(i_sFormaKarta) > 0
                || POMINSPACJE(i_sFormaRyczalt) > 0
                || POMINSPACJE(i_sBezFormy) > 0
                || (!b_AllNumbersEmptyOrZero(new string[] {
                    i_sZasilekRodzinny, i_sZasilekWychow, i_sZasilekPieleg, i_sLacznaZasilkow,
                    i_sPodstEm, i_sPodstCh, i_sPodstW, i_sPodstZ,
                    i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp,
                    i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik,
                    i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP,
                    i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON,
                    i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK,
                    i_sKwotaObciazenia, i_sPPK })
                && atol(i_sNumer) != atol(FirstLine)
                && sl_PrzeksztalcDate_MMRRRR(i_sOkres) <= 200912))
            {
                String sPodstawaKZOD = this.m_DokRow["TKL"].ToString();
                // The three benefit columns are aliased so the loop below can read them as KZrodz,
                // KZwych and KZpiel. Rows are limited to this payer, this insured and the exact
                // TKL1 value.
                String sSql = " SELECT A.ID_UB_DRAMERO idUb, A.TKL1 TKL1, A.III_D_1 KZrodz, A.III_D_2 KZwych, A.III_D_3 KZpiel, substr(A.TKL1, 9, 2) id " +
                    "FROM UBEZP_SKLAD A WHERE " +
                    "TKL1 = '" + sPodstawaKZOD.Replace("'", "''") +
                    "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO +
                    "' AND A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO +
                    "' ORDER BY id desc";


                DataTable UbezpieczeniSkladkowe = new DataTable();
                DbDataAdapter adapt = RegulySkrosneBazyObj.CreateDataAdapter(sSql, Connection);
                using (adapt)
                {
                    adapt.Fill(UbezpieczeniSkladkowe);
                }

                // The first seven characters of TKL parse as yyyy-MM and the period parses as
                // MMyyyy. Both give the first day of the month, so TKL "2009-05…" matches period
                // "052009". Any other format throws.
                DateTime dtKZOD = DateTime.ParseExact(sPodstawaKZOD.Substring(0, 7), "yyyy-MM", culture);
                DateTime dtOKRES = DateTime.ParseExact(i_sOkres, "MMyyyy", culture);
                if (dtKZOD == dtOKRES)
                {
                    // Every returned row must carry all three amounts. Decimal.TryParse here uses
                    // the current culture and leaves 0 on failure, so an empty field compares as
                    // 0. For example, a declared 12345 becomes 123.45 and must equal KZrodz
                    // exactly.
                    foreach (DataRow row in UbezpieczeniSkladkowe.Rows)
                    {

                        decimal decKZrodz;
                        decimal decKZwych;
                        decimal decKZpiel;
                        decimal decZasRodz;
                        decimal decZasWych;
                        decimal decZasPiel;
                        Decimal.TryParse(i_sZasilekRodzinny, out decZasRodz);
                        Decimal.TryParse(i_sZasilekWychow, out decZasWych);
                        Decimal.TryParse(i_sZasilekPieleg, out decZasPiel);

                        Decimal.TryParse(row["KZrodz"].ToString(), out decKZrodz);
                        Decimal.TryParse(row["KZwych"].ToString(), out decKZwych);
                        Decimal.TryParse(row["KZpiel"].ToString(), out decKZpiel);

                        if ((decZasRodz / 100 != decKZrodz) ||
                            (decZasWych / 100 != decKZwych) ||
                            (decZasPiel / 100 != decKZpiel)
                             )
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies when the group WYM_KOD_ZAWODU exists and dictionary 10065 holds a row for that
        /// group and insurance title code that is valid for the current month. In that case the
        /// occupation code must give a POMINSPACJE value of 6, otherwise the rule returns -1.
        /// </summary>
        public long XP0168_3(String i_sKodTytUb, String i_sKodZawodu, String i_sZgloszenie)
        {
            if (POMINSPACJE(i_sKodTytUb) > 0
                && POMINSPACJE(i_sZgloszenie) > 0
                )
            {
                string idGrupy = sl_dajIdGrupy("WYM_KOD_ZAWODU");
                // An empty group ID means the group was not found, and the rule passes.
                if (idGrupy != "")
                {
                    // Validity is measured against today's month, not the declaration date. The
                    // row must start on or before the first day of that month and end after its
                    // last day.
                    string wTerminieWaznosci = DateTime.Now.ToString("yyyy-MM-dd");

                    List<cWarunek> wr = new List<cWarunek>();
                    wr.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, idGrupy));
                    wr.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTytUb));
                    wr.Add(new cWarunek("GRP_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(wTerminieWaznosci)));
                    wr.Add(new cWarunek("GRP_DATA_DO", eOperator.wiekszy, DateLastDayInMonth(wTerminieWaznosci)));
                    bool b_IstniejeWSlowniku = SlownikiXml.CzyIstniejeWierszW(
                        fb_NazwaSlownika(10065),
                        wr
                        );

                    if (b_IstniejeWSlowniku && POMINSPACJE(i_sKodZawodu) != 6)
                    {
                        return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A filled occupation code returns -1 unless it is both found in dictionary 10004 and
        /// gives a POMINSPACJE value of 6. An empty code passes.
        /// </summary>
        public long XP0167_1(String i_sKod_wykonywanego_zawodu, String i_sData_wypelnienia)
        {
            if (POMINSPACJE(i_sKod_wykonywanego_zawodu) > 0)
            {
                bool b_IstniejeWSlowniku = fb_WRFKodSprawdzArkusze(10004,
                    i_sKod_wykonywanego_zawodu,
                    sl_iPrzeksztalcDateDlaSlownika("123")
                    );

                bool b_Inny = POMINSPACJE(i_sKod_wykonywanego_zawodu) == 6;

                if (!b_IstniejeWSlowniku || !b_Inny)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// When the base is positive, this requires a usable previous-year day count in PLATN_MDG
        /// for the IDs in the document row. Unlike XM0057_2, it reads the IDs from m_DokRow rather
        /// than from the fields. It fails when there is no row, a non-integer value or zero days.
        /// </summary>
        public long XM0059_1(string i_sRok, string i_sPrzychod, string i_sPodstawa)
        {
            // A document row without both ID columns cannot be matched to PLATN_MDG, so the rule
            // passes.
            if (!this.m_DokRow.Table.Columns.Contains("ID_PL_DRAMERO"))
            {
                return 0;
            }

            if (!this.m_DokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
            {
                return 0;
            }


            long lPrzychod;
            long lPodstawa;
            long lRok;

            // A non-integer year skips the rule. Unparsable amounts are treated as 0, and a base
            // of 0 or less also skips it.
            if (!long.TryParse(i_sRok, out lRok))
            {
                return 0;
            }

            if (!long.TryParse(i_sPrzychod, out lPrzychod))
            {
                lPrzychod = 0;
            }

            if (!long.TryParse(i_sPodstawa, out lPodstawa))
            {
                lPodstawa = 0;
            }

            if (lPodstawa <= 0)
            {
                return 0;
            }

            int iUbezpieczonyID;
            int iPlatnik;
            // The IDs are parsed to int before they are formatted into SQL, so only digits reach
            // the statement. A non-integer ID passes the rule.
            if (!int.TryParse(this.m_DokRow["ID_UB_DRAMERO"].ToString(), out iUbezpieczonyID))
            {
                return 0;
            }

            if(!int.TryParse(this.m_DokRow["ID_PL_DRAMERO"].ToString(), out iPlatnik))
            {
                return 0;
            }

            // Queries the year before the declared one. For example, rok 2024 reads ROK_DNI_DZIAL
            // 2023.
            String sSql = String.Format(
                "SELECT LICZBA_DNI_DZIAL FROM PLATN_MDG WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1} AND ROK_DNI_DZIAL={2}",
                iUbezpieczonyID,
                iPlatnik,
                (lRok - 1)
                );


            Obiekty obi = new Obiekty();
            DbCommand command = obi.CreateCommand(sSql, this.Connection);

            // ExecuteScalar returns null when there is no row. A DBNull value gives empty text,
            // int.TryParse then fails, and the rule also returns -1.
            Object oRes = command.ExecuteScalar();
            if (oRes == null)
            {
                return -1;
            }

            int iLiczbaDni;
            if (!int.TryParse(oRes.ToString(), out iLiczbaDni))
            {
                return -1;
            }

            if (iLiczbaDni == 0)
            {
                return -1;
            }

            return 0;

        }


        /// <summary>
        /// Like XM0059_1 it reads the previous year's day count for the document-row IDs, but
        /// missing or null data passes. It fails only when fewer than 60 days are stored: 59 fails
        /// and 60 passes.
        /// </summary>
        public long XM0059_2(string i_sRok, string i_sPodstawa)
        {
            if (!this.m_DokRow.Table.Columns.Contains("ID_PL_DRAMERO"))
            {
                return 0;
            }

            if (!this.m_DokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
            {
                return 0;
            }

            long lPodstawa;
            long lRok;

            if (!long.TryParse(i_sRok, out lRok))
            {
                return 0;
            }

            if (!long.TryParse(i_sPodstawa, out lPodstawa))
            {
                lPodstawa = 0;
            }

            if (lPodstawa <= 0)
            {
                return 0;
            }

            int iUbezpieczonyID;
            int iPlatnik;
            if (!int.TryParse(this.m_DokRow["ID_UB_DRAMERO"].ToString(), out iUbezpieczonyID))
            {
                return 0;
            }

            if (!int.TryParse(this.m_DokRow["ID_PL_DRAMERO"].ToString(), out iPlatnik))
            {
                return 0;
            }

            // The IS NOT NULL filter makes a null count behave like a missing row, and both return
            // 0.
            String sSql = String.Format(
                "SELECT LICZBA_DNI_DZIAL FROM PLATN_MDG WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1} AND LICZBA_DNI_DZIAL IS NOT NULL AND ROK_DNI_DZIAL={2}",
                iUbezpieczonyID,
                iPlatnik,
                (lRok - 1)
                );

            Obiekty obi = new Obiekty();
            DbCommand command = obi.CreateCommand(sSql, this.Connection);

            Object oRes = command.ExecuteScalar();
            if (oRes == null)
            {
                return 0;
            }

            int iLiczbaDni;
            if (!int.TryParse(oRes.ToString(), out iLiczbaDni))
            {
                return 0;
            }

            if (iLiczbaDni < 60)
            {
                return -1;
            }

            return 0;

        }

        /// <summary>
        /// For periods after 200912, any of the four benefit amounts that parses as a nonzero
        /// integer returns the code 61022001 instead of -1. Values that do not parse as int are
        /// ignored.
        /// </summary>
        public long XP0220_3(string i_sIdentyfikator___okres, string i_sKwota_wyplaconego_zasilku_rodzinnego, string i_sKwota_wyplaconego_zasilku_wychowawczego, string i_sKwota_wyplaconego_zasilku_pielegnacyjnego, string i_sLaczna_kwota_wyplaconych_zasilkow)
        {
            if (sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres) > 200912)
            {
                int iKwota;
                if (int.TryParse(i_sKwota_wyplaconego_zasilku_rodzinnego, out iKwota)
                    && iKwota != 0)
                    return 61022001;
                if (int.TryParse(i_sKwota_wyplaconego_zasilku_wychowawczego, out iKwota)
                    && iKwota != 0)
                    return 61022001;
                if (int.TryParse(i_sKwota_wyplaconego_zasilku_pielegnacyjnego, out iKwota)
                    && iKwota != 0)
                    return 61022001;
                if (int.TryParse(i_sLaczna_kwota_wyplaconych_zasilkow, out iKwota)
                    && iKwota != 0)
                    return 61022001;
            }
            return 0;
        }

        /// <summary>
        /// For periods before the ZDR_FORMAOPODAT_OD date, the health base must reach
        /// MIN_PODSTAWA_ZDR multiplied by the number of overlapping PLATN_SPOLKA rows plus one. It
        /// applies only to title codes starting with "05", apart from four exempt codes.
        /// </summary>
        public long XS0001_1(string i_sKod_tytulu, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string Identyfikator_numer, string i_sIdentyfikator_okres, string i_sPodstawa_wymiaru_skladki_zdrowotnej)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sKod_tytulu) == 0 ||
                POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) == 0 ||
                POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) == 0 ||
                POMINSPACJE(i_sPodstawa_wymiaru_skladki_zdrowotnej) == 0)
            {
                return 0;
            }
            string sDataOd;
            // The start date is read as of today in yyyy-MM-dd form. This rule covers only periods
            // strictly before it, and XS0001_2 covers periods on or after it.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sDataOd))
            {
                return 0;
            }


            DateTime dtOd;
            DateTime dtOkres;


            if (!DateTime.TryParseExact(sDataOd, "yyyy-MM-dd", culture, DateTimeStyles.None, out dtOd)
                || !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dtOkres))
            {
                return 0;
            }

            if (dtOkres >= dtOd)
            {
                return 0;
            }

            // The base is in hundredths, so 350000 becomes 3500.00. A base of zero or below
            // passes.
            double dSkladka = atof(i_sPodstawa_wymiaru_skladki_zdrowotnej) / 100;

            if (dSkladka <= 0)
            {
                return 0;
            }

            if (this.ID_UB_DRAMERO == 0 || this.ID_PL_DRAMERO == 0)
            {
                return 0;
            }
            //Test czy płatnik jeszcze istnieje
            String sSqlPlatnik = String.Format("SELECT ID_UB_DRAMERO FROM PLATN_SPOLKA WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1}", this.ID_UB_DRAMERO, this.ID_PL_DRAMERO);

            Obiekty obiPlatnik = new Obiekty();
            DbCommand cmdPlatnik = obiPlatnik.CreateCommand(sSqlPlatnik, this.Connection);
            Object oPlatnikRes = cmdPlatnik.ExecuteScalar();
            // No PLATN_SPOLKA row for this insured and payer means there is no company relation to
            // check, so the rule passes.
            if (oPlatnikRes == null)
            {
                return 0;
            }

            decimal decIloscUbAW = 0.0m;

            String[] kodTytulyMin = { "0511", "0543", "0544", "0545" };


            // Only title codes beginning with "05" are checked. The exact, case-sensitive matches
            // 0511, 0543, 0544 and 0545 are exempt.
            if (!i_sKod_tytulu.Substring(0, 2).Equals("05"))
            {
                return 0;
            }

            foreach (String minTytul in kodTytulyMin)
            {
                if (i_sKod_tytulu.Equals(minTytul))
                {
                    return 0;
                }
            }
            DateTime dtOkresPocz = new DateTime();
            DateTime dtOkresKonic = new DateTime();


            // Turns the period into its first and last day. If that fails, the rule passes.
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref dtOkresPocz, ref dtOkresKonic))
            {
                return 0;
            }

            String sOkresPocz = dtOkresPocz.ToString("yyyy-MM-dd");
            String sOkresKonic = dtOkresKonic.ToString("yyyy-MM-dd");

            // An empty list from repl_DajPodleganieKolumnaERCWZ for this title, pension right and
            // disability degree within the period ends the check with 0.
            List<String> KodyTytulow = repl_DajPodleganieKolumnaERCWZ(i_sKod_tytulu, i_sPrawo_do_emerytury_i_renty, i_sKod_stopnia_niepelnosprawnosci, dtOkresPocz, dtOkresKonic, true);
            if (KodyTytulow.Count == 0)
            {
                return 0;
            }
            String sParamValue;
            if (!fs_DajParamW("MIN_PODSTAWA_ZDR", "C", dtOkresPocz, out sParamValue))
            {
                return 0;
            }

            // If parsing fails, TryParse leaves 0. The threshold is then 0 and the rule cannot
            // fail, because the base is already known to be positive.
            decimal.TryParse(sParamValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decIloscUbAW);

            // Counts the rows whose range overlaps the period: each starts on or before its last
            // day and ends on or after its first day, or is open-ended. Dates are compared as
            // yyyy-MM-dd text.
            String sIloscUb = String.Format("SELECT count(ID_UB_DRAMERO) FROM PLATN_SPOLKA WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1} " +
                " AND DATAOD <= '" + sOkresKonic + "' AND (DATADO >= '" + sOkresPocz + "' OR DATADO IS NULL)"
                , this.ID_UB_DRAMERO, this.ID_PL_DRAMERO);
            int iIlUb = 0;
            Obiekty obiIlUb = new Obiekty();
            DbCommand cmdIlUb = obiIlUb.CreateCommand(sIloscUb, this.Connection);
            Object oIleUbRes = cmdIlUb.ExecuteScalar();
            if (oIleUbRes == null)
            {
                return 0;
            }
            iIlUb = Convert.ToInt32(oIleUbRes);
            if (iIlUb == 0)
            {
                return 0;
            }

            // The threshold is the minimum times the row count plus one. With a minimum of 300.00
            // and 2 rows, the base must be at least 900.00, so 899.99 fails. The double base is
            // cast to decimal for the comparison.
            if ((decimal)dSkladka < (decIloscUbAW * (iIlUb + 1)))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// For periods on or after the ZDR_FORMAOPODAT_OD date and title codes in the group
        /// ZDR_WIELOKROT, a declaration that fills only the no-form field must have a base of at
        /// least SPM_4 times the overlapping PLATN_SPOLKA row count. Unlike XS0001_1, one is not
        /// added to the count.
        /// </summary>
        public long XS0001_2(string i_sIdentyfikator_okres, string i_sFormaWgSkali, string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_sPodstawaBezFormy,
            string i_sKodTyt)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sPodstawaBezFormy) == 0)
            {
                return 0;
            }
            String sDataOd;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sDataOd))
            {
                return 0;
            }
            DateTime dtOd;
            DateTime dtOkres;
            if (!DateTime.TryParseExact(sDataOd, "yyyy-MM-dd", culture, DateTimeStyles.None, out dtOd)
                || !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dtOkres))
            {
                return 0;
            }

            // This mirrors XS0001_1: periods before the start date pass here.
            if (dtOkres < dtOd)
            {
                return 0;
            }

            double dSkladka = atof(i_sPodstawaBezFormy) / 100;
            if (dSkladka <= 0)
            {
                return 0;
            }

            if (this.ID_UB_DRAMERO == 0 || this.ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            //Test czy płatnik jeszcze istnieje
            String sSqlPlatnik = String.Format("SELECT ID_UB_DRAMERO FROM PLATN_SPOLKA WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1}", this.ID_UB_DRAMERO, this.ID_PL_DRAMERO);

            Obiekty obiPlatnik = new Obiekty();
            DbCommand cmdPlatnik = obiPlatnik.CreateCommand(sSqlPlatnik, this.Connection);
            Object oPlatnikRes = cmdPlatnik.ExecuteScalar();
            if (oPlatnikRes == null)
            {
                return 0;
            }

            DateTime dtOkresPocz = new DateTime();
            DateTime dtOkresKonic = new DateTime();


            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref dtOkresPocz, ref dtOkresKonic))
            {
                return 0;
            }

            String sOkresPocz = dtOkresPocz.ToString("yyyy-MM-dd");
            String sOkresKonic = dtOkresKonic.ToString("yyyy-MM-dd");

            String sParamValue;
            if (!fs_DajParamW("SPM_4", "C", dtOkresPocz, out sParamValue))
            {
                return 0;
            }

            decimal decIloscUbAW = 0.0m;
            // If parsing fails, the threshold is 0 and the final comparison cannot fail.
            decimal.TryParse(sParamValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decIloscUbAW);
            double dIloscubAW = (double)decIloscUbAW;   //zysk aktualnej minimalnej podstawy

            String sIloscUb = String.Format("SELECT count(ID_UB_DRAMERO) FROM PLATN_SPOLKA WHERE ID_UB_DRAMERO={0} AND ID_PL_DRAMERO={1} " +
                " AND DATAOD <= '" + sOkresKonic + "' AND (DATADO >= '" + sOkresPocz + "' OR DATADO IS NULL)"
                , this.ID_UB_DRAMERO, this.ID_PL_DRAMERO);
            int iIlUb = 0;
            Obiekty obiIlUb = new Obiekty();
            DbCommand cmdIlUb = obiIlUb.CreateCommand(sIloscUb, this.Connection);
            Object oIleUbRes = cmdIlUb.ExecuteScalar();
            if (oIleUbRes == null)
            {
                return 0;
            }
            // A count of 0 makes the iIlUb >= 1 condition below false, so the rule passes.
            iIlUb = Convert.ToInt32(oIleUbRes);

            // TryParseExact above has already accepted the MMyyyy period, so it is six characters
            // long and "032024" becomes "2024-03-01".
            String sOkresPoczKonic = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_WIELOKROT"), sOkresPoczKonic))
            {
                // All four taxation-form fields must be empty and the no-form field filled. With
                // SPM_4 at 1000.00 and 1 overlapping row, a base of 999.99 fails. The comparison
                // is done in double.
                if (POMINSPACJE(i_sFormaWgSkali) == 0
                    && POMINSPACJE(i_sFormaLiniowy) == 0
                    && POMINSPACJE(i_sFormaKarta) == 0
                    && POMINSPACJE(i_sFormaRyczalt) == 0
                    && POMINSPACJE(i_sBezformy) != 0
                    && iIlUb >= 1
                    && dSkladka < (dIloscubAW * iIlUb))
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion
    }

}
