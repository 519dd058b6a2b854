/*
 * Implements one group of field verification rules. Each public method receives the values of a
 * declaration row as strings and returns -1 when its rule is broken. It returns 0 when the rule
 * holds, does not apply, or its inputs or parameters are missing or cannot be parsed. Some rules
 * only check which fields are filled, using POMINSPACJE greater than zero as "filled". Others read
 * date parameters through fs_DajParamW, or query Connection to compare the row with earlier
 * months. The tables they read are DOKROZL_DEKLARACJA or UBEZP_SKLAD, chosen by the table name of
 * m_DokRow, and UBEZP_DG_ZDROWOTNA. Title codes are tested against the groups ZDR_DZGOSP,
 * ZDR_DZGOSP_WYJ and ZDR_DZBEZOPOD, and periods are MMyyyy strings.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// W pozycji XM0116.1 Poz.17 wartość wykazana w poz. 17 nie może być mniejsza niż wartość wykazana w poz. 17 deklaracji za ostatni pełny miesiąc poprzedzający miesiąc, którego deklaracja dotyczy.
        /// </summary>
        public long XM0116_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych)
        {
            // The rule applies only when identifier, period, form and current income sum are
            // filled and both the declaration and the amount fields are empty; any other
            // combination passes with 0.
            if (POMINSPACJE(i_sIdentNumer) > 0 && POMINSPACJE(i_sIdentOkres) > 0 && POMINSPACJE(i_sFormaRycz) > 0 && POMINSPACJE(i_sSumaPrzych) > 0 &&
                POMINSPACJE(i_sDeklracja) == 0 && POMINSPACJE(i_sKwotaPrzych) == 0)
            {
                // The document table name switches every later query between the
                // DOKROZL_DEKLARACJA column set (prefixes XI/X) and the UBEZP_SKLAD column set
                // (III_E/III_B, plus the insured-person filter).
                bool isRZA = m_DokRow.Table.TableName == "ZUSDRA";

                // The previous month is taken from the first two characters of the period, e.g.
                // "032024" gives 3 - 1 = "2"; January gives 0 and the rule is skipped, so no
                // comparison crosses into the prior year.
                string predecOkres = (atol(i_sIdentOkres.Substring(0, 2)) - 1).ToString();
                if (atol(predecOkres) == 0)
                {	// grudzien?
                    return 0;
                }

                // Characters 3 to 6 must be all digits because the year is concatenated straight
                // into SQL text and date strings below.
                if (!i_sIdentOkres.Substring(2, 4).All(char.IsDigit))
                {
                    return 0;
                }

                // Both variables receive the zero-padded previous month followed by the year, e.g.
                // "2" and "2024" become "022024".
                string porownOkres = predecOkres = (predecOkres.Length == 1 ? ('0' + predecOkres) : predecOkres) + i_sIdentOkres.Substring(2, 4);

                string cechaPlatnika;
                using (var cmd = Connection.CreateCommand())
                {
                    // The payer feature selects which record-number range applies to this
                    // identifier; a missing row falls back to "0".
                    cmd.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO;
                    var res = cmd.ExecuteScalar();
                    if (res == null)
                    {
                        cechaPlatnika = "0";
                    }
                    else
                    {
                        cechaPlatnika = Convert.ToString(res);
                    }
                }

                // Converting to int and back drops leading zeros, so "05" and "5" query the same
                // range.
                int ident = Convert.ToInt32(i_sIdentNumer);
                // NR_POCZ and NR_KON bound the two-character id taken from TKL1 positions 9-10;
                // First() throws if the helper yields an empty sequence.
                string ileJestRekordow = sl_DajDajPrzedzIdentCechaPlatKolumna("", ident.ToString(), ident.ToString(), "", "", cechaPlatnika, "NR_POCZ").First();
                string ileJestRekoFinal = sl_DajDajPrzedzIdentCechaPlatKolumna("", ident.ToString(), ident.ToString(), "", "", cechaPlatnika, "NR_KON").First();

                string tblColPrefix = isRZA ? "XI" : "III_E";
                string tblColPrefi2 = isRZA ? "X" : "III_B";

                // Reads previous-month rows of this payer whose _12 column is non-zero, matching
                // substr(TKL1,1,7) against "yyyy-MM" such as "2024-02". Highest id comes first.
                // The id bounds are compared as text.
                string SQLReqUbepPrzedJAkisDok = " SELECT A.TKL1 TKL1, substr(A.TKL1, 9, 2) id, substr(A.TKL1, 1, 7) okres, "
                    + " A." + tblColPrefix + "_14 deklaracja, A." + tblColPrefi2 + "_1_1 kodTyt, " + tblColPrefix + "_13 sumPrzych"
                    + " FROM " + (isRZA ? "DOKROZL_DEKLARACJA" : "UBEZP_SKLAD") + " A WHERE id >= '" + ileJestRekordow + "' AND id <= '" + ileJestRekoFinal + "'"
                    + (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'"))
                    + " AND A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND okres = '" + porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "' AND ifnull(A." + tblColPrefix + "_12, 0) != 0 ORDER BY id desc";

                // -1 marks "no previous value found" for both lookups below.
                double sumaPrzepisana = -1;
                DataTable recesky = new DataTable();
                using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLReqUbepPrzedJAkisDok, Connection))
                {
                    cmd_da.Fill(recesky);
                }
                // Only the first row, in descending id order, whose title code belongs to one of
                // the three groups supplies the previous sum (_13); later rows are ignored.
                foreach (DataRow rekordRecesky in recesky.Rows)
                {
                    string predecKodTyt = rekordRecesky["kodTyt"].ToString();
                    string porOwnOKRESKalend = porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "-01";
                    // Group membership is checked as of the first day of the previous month, e.g.
                    // "2024-02-01"; the || chain stops at the first group that matches.
                    if (fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), porOwnOKRESKalend) ||
                        fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), porOwnOKRESKalend) ||
                        fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), porOwnOKRESKalend))
                    {
                        sumaPrzepisana = atof(rekordRecesky["sumPrzych"].ToString());
                        break;
                    }
                }

                // Fallback: the latest form-4 entry in UBEZP_DG_ZDROWOTNA from the same year,
                // dated on or before the first day of the previous month.
                if (sumaPrzepisana == -1)
                {
                    SQLReqUbepPrzedJAkisDok = " SELECT A.SUMA_PRZYCH_BIEZ sumPrzych FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                        (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                        " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + i_sIdentOkres.Substring(2, 4) +
                        " AND strftime('%Y-%m-%d', A.OKRES) <= '" + porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "-01' AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";
                    DataTable predecOKRES = new DataTable();
                    using (DbDataAdapter cmd_poprzed = RegulySkrosneBazyObj.CreateDataAdapter(SQLReqUbepPrzedJAkisDok, Connection))
                    {
                        cmd_poprzed.Fill(predecOKRES);
                    }
                    if (predecOKRES.Rows.Count > 0)
                    {
                        sumaPrzepisana = atof(predecOKRES.Rows[0]["sumPrzych"].ToString());
                    }
                }
                // With no earlier figure from either source there is nothing to compare, so the
                // row passes.
                if (sumaPrzepisana == -1)
                {	// brak danych o deklaracji
                    return 0;
                }
                // The entered sum is in hundredths, so "1250000" is 12500.00; against a previous
                // 13000.00 the rule returns -1, against 12500.00 it passes.
                if ((double)(atof(i_sSumaPrzych) / 100.0) < sumaPrzepisana)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same preconditions as XM0116_1. It fails when the row reports a current income sum but
        /// the latest earlier same-year form-4 record was not of the current-sum kind, unless that
        /// record marks a new business activity.
        /// </summary>
        public long XM0112_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych)
        {
            if (POMINSPACJE(i_sIdentNumer) > 0 && POMINSPACJE(i_sIdentOkres) > 0 && POMINSPACJE(i_sFormaRycz) > 0 && POMINSPACJE(i_sSumaPrzych) > 0 &&
                POMINSPACJE(i_sDeklracja) == 0 && POMINSPACJE(i_sKwotaPrzych) == 0)
            {
                bool isRZA = m_DokRow.Table.TableName == "ZUSDRA";
                // January has no earlier month in the same year to compare with.
                if (atol(i_sIdentOkres.Substring(0, 2)) == 1)	// piewrszy miesiąc roku
                {
                    return 0;
                }
                if (!i_sIdentOkres.Substring(2, 4).All(char.IsDigit))
                {
                    return 0;
                }
                // Latest (highest ID_ZAPIS) form-4 record of the same year dated before the first
                // day of the current month. It must carry either a non-negative current sum, or a
                // previous-year declaration together with a non-negative previous-year income.
                string SQLReqUbepPrzedJAkisDok = " SELECT A.OKRES okres, A.SUMA_PRZYCH_BIEZ suma, A.DEKL_ROKPOPRZ deklaracja, A.PRZYCH_ROKPOPRZ kwotaPrzych FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                    (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                    " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + i_sIdentOkres.Substring(2, 4) +
                    " AND strftime('%Y-%m-%s', A.OKRES) < '" + i_sIdentOkres.Substring(2, 4) + "-" + i_sIdentOkres.Substring(0, 2) + "-01' AND A.FORMA_PODATKOWA = '4' " +
                    " AND (A.SUMA_PRZYCH_BIEZ >= 0 OR A.DEKL_ROKPOPRZ IS NOT NULL AND A.PRZYCH_ROKPOPRZ >= 0) ORDER BY A.ID_ZAPIS desc";

                DataTable recesky = new DataTable();
                using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLReqUbepPrzedJAkisDok, Connection))
                {
                    cmd_da.Fill(recesky);
                }
                // Only the single most recent record decides; no earlier record means the rule
                // passes.
                if (recesky.Rows.Count > 0)
                {
                    DataRow wiadomoscRecesky = recesky.Rows[0];
                    string porOwnOKRESKalend = wiadomoscRecesky["okres"].ToString();
                    double bezSumaPrzych = atof(wiadomoscRecesky["suma"].ToString());
                    // A null previous-year income becomes -1 so the shape test below can tell
                    // "absent" from a real amount.
                    double sumaPrzych = ObiektZBazyJestNull(wiadomoscRecesky["kwotaPrzych"]) ? -1.0 : atof(wiadomoscRecesky["kwotaPrzych"].ToString());
                    string deklaracja = wiadomoscRecesky["deklaracja"].ToString();

                    // Compares the earlier record's period with the first day of the current
                    // month, e.g. "2024-03-01".
                    bool isDGNew = f_bCzyNowaDzialanoscGospodarcza(porOwnOKRESKalend, i_sIdentOkres.Substring(2, 4) + "-" + i_sIdentOkres.Substring(0, 2) + "-01");
                    if (atof(i_sSumaPrzych) >= 0.0)
                    {
                        // An earlier record with a non-negative sum, empty declaration and no
                        // previous-year income is the same kind as this row and passes. Any other
                        // shape returns -1, unless the activity counts as new.
                        if (!(bezSumaPrzych >= 0.0 && deklaracja == "" && sumaPrzych == -1.0))
                        {	// jest ta kwota
                            if (!isDGNew)
                            {
                                return -1;
                            }

                        }
                    }
                }
            }
            return 0;
        }
        /// <param name="i_sIdentNumer">numer wiersza</param>
        /// <param name="i_sIdentOkres">okres wiersza</param>
        /// <param name="i_sFormaRycz">czy jest forma ryczałtowa</param>
        /// <param name="i_sSumaPrzych">suma przychodow rycz - tego informuje PU</param>
        /// <param name="i_sDeklracja">deklaracja rozliczenia podatkowego</param>
        /// <param name="i_sKwotaPrzych">kwota przychodów rycz</param>
        public long XM0113_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych)
        {
            // XM0113_1 is the mirror of XM0112_1 for the declaration path. It applies only when
            // the current sum is empty and both declaration and amount are filled.
            if (POMINSPACJE(i_sIdentNumer) > 0 && POMINSPACJE(i_sIdentOkres) > 0 && POMINSPACJE(i_sFormaRycz) > 0 && POMINSPACJE(i_sSumaPrzych) == 0 &&
                POMINSPACJE(i_sDeklracja) > 0 && POMINSPACJE(i_sKwotaPrzych) > 0)
            {
                bool isRZA = m_DokRow.Table.TableName == "ZUSDRA";
                if (atol(i_sIdentOkres.Substring(0, 2)) == 1)	// piewrszy miesiąc roku
                {
                    return 0;
                }
                if (!i_sIdentOkres.Substring(2, 4).All(char.IsDigit))
                {
                    return 0;
                }
                // Uses the same lookup as XM0112_1: the latest earlier same-year form-4 record
                // that carries either kind of figure.
                string SQLReqUbepPrzedJAkisDok = " SELECT A.OKRES okres, A.SUMA_PRZYCH_BIEZ suma, A.DEKL_ROKPOPRZ deklaracja, A.PRZYCH_ROKPOPRZ kwotaPrzych FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                    (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                    " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + i_sIdentOkres.Substring(2, 4) +
                    " AND strftime('%Y-%m-%s', A.OKRES) < '" + i_sIdentOkres.Substring(2, 4) + "-" + i_sIdentOkres.Substring(0, 2) + "-01' AND A.FORMA_PODATKOWA = '4'" +
                    " AND (A.SUMA_PRZYCH_BIEZ >= 0 OR A.DEKL_ROKPOPRZ IS NOT NULL AND A.PRZYCH_ROKPOPRZ >= 0) ORDER BY A.ID_ZAPIS desc";

                DataTable recesky = new DataTable();
                using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLReqUbepPrzedJAkisDok, Connection))
                {
                    cmd_da.Fill(recesky);
                }
                if (recesky.Rows.Count > 0)
                {
                    DataRow wiadomoscRecesky = recesky.Rows[0];
                    string porOwnOKRESKalend = wiadomoscRecesky["okres"].ToString();
                    double sumaPrzych = ObiektZBazyJestNull(wiadomoscRecesky["kwotaPrzych"]) ? -1.0 : atof(wiadomoscRecesky["kwotaPrzych"].ToString());
                    // Both figures are mapped to -1 when null, so "sum is null" is expressed as
                    // bezSumaPrzych == -1.
                    double bezSumaPrzych = ObiektZBazyJestNull(wiadomoscRecesky["suma"]) ? -1.0 : atof(wiadomoscRecesky["suma"].ToString());
                    // Here the comparison date carries a midnight time part, e.g. "2024-03-01
                    // 00:00:00".
                    bool isDGNew = f_bCzyNowaDzialanoscGospodarcza(porOwnOKRESKalend, i_sIdentOkres.Substring(2, 4) + "-" + i_sIdentOkres.Substring(0, 2) + "-01 00:00:00");
                    if (atof(i_sKwotaPrzych) >= 0.0)
                    {	// ryczałt
                        // An earlier record with a previous-year income and no current sum matches
                        // this row's path. Anything else fails unless the activity counts as new.
                        if (!(sumaPrzych >= 0.0 && bezSumaPrzych == -1))
                        {	// jest ta kwota
                            if (!isDGNew)
                            {
                                return -1;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Fails when a row with a filled period, a filled form and a non-zero income follows a
        /// month for which no business-activity record can be found. This is checked only after the
        /// date held in ZDR_FORMAOPODAT_OD.
        /// </summary>
        public long XM0114_1(string i_sIdentOkres, string i_sForma, string i_sDochod)
        {
            if (POMINSPACJE(i_sIdentOkres) == 0)
            {
                return 0;
            }
            if (POMINSPACJE(i_sForma) == 0)
            {
                return 0;
            }
            if (atol(i_sDochod) == 0)
            {
                return 0;
            }

            string odKiedyForma;
            // The parameter is read as of the current system date; without it the rule does not
            // apply.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            DateTime dataOD;
            DateTime dataBiez;
            // The period must parse as MMyyyy with the shared culture, giving the first day of
            // that month, e.g. "032024" gives 2024-03-01.
            if (!DateTime.TryParseExact(odKiedyForma, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOD) ||
                !DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, DateTimeStyles.None, out dataBiez))
            {
                return 0;
            }
            // Strictly after the start date: with a start of 2022-01-01, period "012022" passes
            // unchecked and "022022" is checked.
            if (dataBiez <= dataOD)
            {
                return 0;
            }
            if (atol(i_sDochod) == 0)
            {
                return 0;
            }


            bool isRZA = m_DokRow.Table.TableName == "ZUSDRA";
            // AddMonths crosses the year boundary, so "012024" compares against "122023", unlike
            // the January skip in the other rules.
            DateTime poprzMieciac = dataBiez.AddMonths(-1);
            string poprzOkres = poprzMieciac.ToString("MMyyyy");

            // Previous-month rows count only if column _1 or _5 is non-zero and the title code
            // belongs to one of the three groups.
            string tblColPrefix = isRZA ? "XI" : "III_E";
            string tblColPrefi2 = isRZA ? "X" : "III_B";
            // szukamy w dokrozl_deklaracja i ubezp_sklad
            string SQLreqDeklPrzedJAkisDok = " SELECT A.TKL1 TKL1, substr(A.TKL1, 9, 2) id, substr(A.TKL1, 1, 7) okres, "
                + " A." + tblColPrefix + "_14 deklaracja, A." + tblColPrefi2 + "_1_1 kodTyt, " + tblColPrefix + "_13 sumPrzych"
                + " FROM " + (isRZA ? "DOKROZL_DEKLARACJA" : "UBEZP_SKLAD") + " A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                " AND okres = '" + poprzOkres.Substring(2, 4) + "-" + poprzOkres.Substring(0, 2) + "' AND (ifnull(A." + tblColPrefix + "_1, 0) != 0 OR ifnull(A." + tblColPrefix + "_5, 0) != 0) ORDER BY id desc";
            bool jestPoprzKwota = false;
            DataTable recesky = new DataTable();
            using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLreqDeklPrzedJAkisDok, Connection))
            {
                cmd_da.Fill(recesky);
            }
            // One matching row is enough; the loop stops at the first.
            foreach (DataRow rekordRecesky in recesky.Rows)
            {
                string predecKodTyt = rekordRecesky["kodTyt"].ToString();
                string porOwnOKRESKalend = poprzOkres.Substring(2, 4) + "-" + poprzOkres.Substring(0, 2) + "-01";
                if (fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), porOwnOKRESKalend) ||
                       fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), porOwnOKRESKalend) ||
                       fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), porOwnOKRESKalend))
                {
                    jestPoprzKwota = true;
                    break;
                }
            }

            // Fallback: any UBEZP_DG_ZDROWOTNA entry for exactly the first day of the previous
            // month with tax form '1' or '2'.
            if (!jestPoprzKwota)
            {
                SQLreqDeklPrzedJAkisDok = " SELECT A.SUMA_PRZYCH_BIEZ sumPrzych FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                    (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                    " AND strftime('%Y-%m-%d', A.OKRES) = '" + poprzOkres.Substring(2, 4) + "-" + poprzOkres.Substring(0, 2) + "-01' AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2') ORDER BY A.ID_ZAPIS desc";

                DataTable ushcody = new DataTable();
                using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLreqDeklPrzedJAkisDok, Connection))
                {
                    cmd_da.Fill(ushcody);
                }
                if (ushcody.Rows.Count > 0)
                {	// sa dane 
                    jestPoprzKwota = true;
                }
            }

            // Neither source holds a previous-month record, so the row is rejected.
            if (!jestPoprzKwota)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// W pozycji XM0115.1 Poz.15 pierwszym miesiącu korzystania ze zwolnienia z prowadzenia działalności po zakończeniu 
        /// okresu uzyskiwania przychodów wartość zawarta w tej pozycji winna być tożsama z wartością wykazaną w poz. 16 deklaracji.
        /// </summary>
        public long XM0115_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych)
        {
            if (POMINSPACJE(i_sIdentOkres) == 0)
            {
                return 0;
            }
            // Applies only to rows with a filled form, an empty current sum, and both a
            // declaration and an amount filled.
            if (POMINSPACJE(i_sFormaRycz) == 0 || POMINSPACJE(i_sSumaPrzych) != 0 || POMINSPACJE(i_sDeklracja) <= 0 || POMINSPACJE(i_sKwotaPrzych) <= 0)
            {
                return 0;
            }
            string odKiedyForma;
            // Only the presence of the parameter gates the rule; its date value is not read here.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }

            bool isRZA = m_DokRow.Table.TableName == "ZUSDRA";

            // Same previous-month derivation as XM0116_1: "032024" becomes "022024", and January
            // skips the rule.
            string predecOkres = (atol(i_sIdentOkres.Substring(0, 2)) - 1).ToString();
            if (atol(predecOkres) == 0)
            {	// grudzien?
                return 0;
            }
            if (!i_sIdentOkres.Substring(2, 4).All(char.IsDigit))
            {
                return 0;
            }
            string porownOkres = predecOkres = (predecOkres.Length == 1 ? ('0' + predecOkres) : predecOkres) + i_sIdentOkres.Substring(2, 4);

            string tblColPrefix = isRZA ? "XI" : "III_E";
            string tblColPrefi2 = isRZA ? "X" : "III_B";
            // Previous-month declaration rows with non-zero _12, empty _13 and both _14 and _15
            // filled. These are declaration-path entries whose _15 holds the amount to compare.
            string SQLreqDeklPrzedJAkisSkr = " SELECT A.TKL1 TKL1, substr(A.TKL1, 9, 2) id, substr(A.TKL1, 1, 7) okres, "
                + " A." + tblColPrefix + "_14 deklaracja, A." + tblColPrefi2 + "_1_1 kodTyt, " + tblColPrefix + "_15 kwotaPrzych"
                + " FROM " + (isRZA ? "DOKROZL_DEKLARACJA" : "UBEZP_SKLAD") + " A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                " AND okres = '" + porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "'"
                + " AND ifnull(A." + tblColPrefix + "_12, 0) != 0 AND A." + tblColPrefix + "_13 IS NULL"
                + " AND A." + tblColPrefix + "_14 IS NOT NULL AND A." + tblColPrefix + "_15 IS NOT NULL"
                + " ORDER BY id desc";

            DataTable cmd_predec = new DataTable();
            using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLreqDeklPrzedJAkisSkr, Connection))
            {
                cmd_da.Fill(cmd_predec);
            }
            // The first row, by descending id, whose title code is in one of the groups decides
            // the result outright; later rows are not consulted.
            foreach (DataRow squt in cmd_predec.Rows)
            {	// jest ta kwota	
                string predecKodTyt = squt["kodTyt"].ToString();
                string porOwnOKRESKalend = porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "-01";
                if (fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), porOwnOKRESKalend) ||
                    fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), porOwnOKRESKalend) ||
                    fb_CzyIstniejeKodTytZid(predecKodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), porOwnOKRESKalend))
                {
                    double predecKwota = atof(squt["kwotaPrzych"].ToString());	// z deklaracji
                    // The entered amount is in hundredths, so "1250000" is 12500.00. It must equal
                    // the stored amount exactly, and 12500.00 against 12500.01 returns -1.
                    double czerpanyObecn = atof(i_sKwotaPrzych) / 100.0;	// co podaje w kwota przychodów w RZA
                    if (predecKwota == czerpanyObecn)
                    {
                        return 0;
                    }
                    return -1;
                }
            }
            // Fallback: the latest same-year form-4 record up to the first day of the previous
            // month that has no current sum but has both a declaration and a previous-year income.
            string SQLreqDeklPrzedJAkisDok = " SELECT A.PRZYCH_ROKPOPRZ kwotaPrzych FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                (isRZA ? "" : (" AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'")) +
                " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + i_sIdentOkres.Substring(2, 4) +
                " AND strftime('%Y-%m-%d', A.OKRES) <= '" + porownOkres.Substring(2, 4) + "-" + porownOkres.Substring(0, 2) + "-01' AND A.FORMA_PODATKOWA = '4'"
                + " AND A.SUMA_PRZYCH_BIEZ IS NULL AND A.DEKL_ROKPOPRZ IS NOT NULL AND A.PRZYCH_ROKPOPRZ IS NOT NULL" +
                " ORDER BY A.ID_ZAPIS desc";
            DataTable recesky = new DataTable();
            using (DbDataAdapter cmd_da = RegulySkrosneBazyObj.CreateDataAdapter(SQLreqDeklPrzedJAkisDok, Connection))
            {
                cmd_da.Fill(recesky);
            }
            if (recesky.Rows.Count > 0)
            {	// jakas kwota jest
                double predecKwota = atof(recesky.Rows[0]["kwotaPrzych"].ToString());	// z deklaracji
                double czerpanyObecn = atof(i_sKwotaPrzych) / 100.0;	// co podaje w kwota przychodów w RZA
                if (predecKwota == czerpanyObecn)
                {
                    return 0;
                }
                return -1;
            }
            // With no earlier declaration-path amount there is nothing to match, so the row
            // passes.
            return 0;
        }

        /// <summary>
        /// From the start date plus the month count in ZDR_LMC_RYCZALT_URZAD onward, a row with a
        /// filled form and empty sum must carry both declaration and amount.
        /// </summary>
        public long XM0108_2(string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych, string i_sIdentOkres)
        {
            if (POMINSPACJE(i_sIdentOkres) == 0)
            {
                return 0;
            }
            string odKiedyForma;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            string petlaStymulatora;
            // The second parameter is read as a string and converted to a whole number of months.
            if (!fs_DajParamW("ZDR_LMC_RYCZALT_URZAD", "S", DateTime.Now, out petlaStymulatora))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            DateTime dataOD;
            DateTime dataBiez;
            if (!DateTime.TryParseExact(odKiedyForma, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOD) ||
                !DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, DateTimeStyles.None, out dataBiez))
            {
                return 0;
            }
            // The month count shifts the start date, e.g. 2022-01-01 plus "12" gives 2023-01-01;
            // period "122022" is then skipped and "012023" is checked.
            int kiePetla = atol(petlaStymulatora);
            dataOD = dataOD.AddMonths(kiePetla);

            if (dataBiez < dataOD)
            {
                return 0;
            }

            // A filled form without a current sum means the declaration path is used, which needs
            // both remaining fields.
            if (POMINSPACJE(i_sFormaRycz) > 0 && POMINSPACJE(i_sSumaPrzych) == 0)
            {
                if (POMINSPACJE(i_sDeklracja) <= 0 || POMINSPACJE(i_sKwotaPrzych) <= 0)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <param name="i_sKwotaPrzych">współczynnik zerowy</param>
        public long XM0108_3(string i_sFormaRycz, string i_sSumaPrzych, string i_sDeklracja, string i_sKwotaPrzych, string i_sIdentOkres)
        {
            if (POMINSPACJE(i_sIdentOkres) == 0)
            {
                return 0;
            }
            string odKiedyForma;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            string petlaStymulatora;
            if (!fs_DajParamW("ZDR_LMC_RYCZALT_URZAD", "S", DateTime.Now, out petlaStymulatora))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            DateTime dataOD;
            DateTime dataBiez;
            if (!DateTime.TryParseExact(odKiedyForma, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOD) ||
                !DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, DateTimeStyles.None, out dataBiez))
            {
                return 0;
            }
            int kiePetla = atol(petlaStymulatora);
            dataOD = dataOD.AddMonths(kiePetla);

            // XM0108_3 is the complement of XM0108_2 and covers only periods before the shifted
            // start date.
            if (dataBiez >= dataOD)
            {
                return 0;
            }

            // Before the shifted date both fields may be empty together. Since the sum is already
            // empty, the inner test fails only when exactly one of declaration and amount is
            // filled.
            if (POMINSPACJE(i_sFormaRycz) > 0 && POMINSPACJE(i_sSumaPrzych) == 0)
            {
                if (POMINSPACJE(i_sDeklracja) <= 0 || POMINSPACJE(i_sKwotaPrzych) <= 0)
                {
                    if (POMINSPACJE(i_sSumaPrzych) != 0 || POMINSPACJE(i_sDeklracja) != 0 || POMINSPACJE(i_sKwotaPrzych) != 0)
                    {
                        return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A field may be filled only when the tax form is filled.
        /// </summary>
        public long XM0110_11(string i_sFormaOpodat, string i_sPole)
        {
            if (POMINSPACJE(i_sFormaOpodat) == 0 && POMINSPACJE(i_sPole) > 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Same check as XM0110_11 for a different field.
        /// </summary>
        public long XM0110_12(string i_sFormaOpodat, string i_sPole)
        {
            if (POMINSPACJE(i_sFormaOpodat) == 0 && POMINSPACJE(i_sPole) > 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Same check as XM0110_11 for a different field.
        /// </summary>
        public long XM0110_13(string i_sFormaOpodat, string i_sPole)
        {
            if (POMINSPACJE(i_sFormaOpodat) == 0 && POMINSPACJE(i_sPole) > 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Once a tax form is filled, all six listed fields must be filled; a single empty one
        /// gives -1.
        /// </summary>
        public long XM0110_15(string i_sFormaOpodat, string i_sPole5, string i_sPole7, string i_sPole8, string i_sPole9, string i_sPole10, string i_sPole11)
        {
            if (POMINSPACJE(i_sFormaOpodat) > 0)
            {
                if (POMINSPACJE(i_sPole5) == 0 || POMINSPACJE(i_sPole7) == 0 || POMINSPACJE(i_sPole8) == 0 || POMINSPACJE(i_sPole9) == 0 || POMINSPACJE(i_sPole10) == 0 || POMINSPACJE(i_sPole11) == 0)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same all-or-fail check as XM0110_15 for another six fields.
        /// </summary>
        public long XM0110_16(string i_sFormaOpodat, string i_sPole13, string i_sPole14, string i_sPole15, string i_sPole16, string i_sPole17, string i_sPole18)
        {
            if (POMINSPACJE(i_sFormaOpodat) > 0)
            {
                if (POMINSPACJE(i_sPole13) == 0 || POMINSPACJE(i_sPole14) == 0 || POMINSPACJE(i_sPole15) == 0 || POMINSPACJE(i_sPole16) == 0 || POMINSPACJE(i_sPole17) == 0 || POMINSPACJE(i_sPole18) == 0)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same all-or-fail check as XM0110_15 for another six fields.
        /// </summary>
        public long XM0110_17(string i_sFormaOpodat, string i_sPole20, string i_sPole21, string i_sPole22, string i_sPole23, string i_sPole24, string i_sPole25)
        {
            if (POMINSPACJE(i_sFormaOpodat) > 0)
            {
                if (POMINSPACJE(i_sPole20) == 0 || POMINSPACJE(i_sPole21) == 0 || POMINSPACJE(i_sPole22) == 0 || POMINSPACJE(i_sPole23) == 0 || POMINSPACJE(i_sPole24) == 0 || POMINSPACJE(i_sPole25) == 0)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// When any annual-settlement field is filled in the month set by ZDR_ROZLICZROK_OD, the
        /// title code must belong to one of the three groups.
        /// </summary>
        public long XM0124_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic,
                             string i_sForma_skala, string i_sForma_liniowy, string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)
            {
                return 0;
            }
            string odKiedyForma;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            DateTime dataOD;
            DateTime dataBiez;
            if (!DateTime.TryParseExact(odKiedyForma, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dataBiez))
            {
                return 0;
            }

            string porOwnOKRESKalend = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            // Membership is tested as of the first day of the row's period, e.g. "042024" gives
            // "2024-04-01".
            bool jestKodTytu = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), porOwnOKRESKalend) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), porOwnOKRESKalend) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), porOwnOKRESKalend);

            if (POMINSPACJE(i_sRozliczenie_rok) > 0 || POMINSPACJE(i_sZmiana_styczen) > 0 || POMINSPACJE(i_sZmiana_lipic) > 0 || POMINSPACJE(i_sForma_skala) > 0 ||
                POMINSPACJE(i_sForma_liniowy) > 0 || POMINSPACJE(i_sForma_ryczalt) > 0 || POMINSPACJE(i_sLaczna_kwota_do_doplaty) > 0 || POMINSPACJE(i_sLaczna_kwota_do_zwrotu) > 0)
            {
                // Only the calendar month of the start date is checked, in its own and every later
                // year: with a start of 2023-04-01, "042024" is checked and "052024" is not.
                if (dataBiez >= dataOD && dataBiez.Month == dataOD.Month)
                {
                    if (!jestKodTytu)
                    {
                        return -1;
                    }
                }
            }
            return 0;
        }

        public long XM0133_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic,
                             string i_sForma_skala, string i_sForma_liniowy, string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu)
        {
            // Unlike XM0124_1, an empty title code skips the rule here.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0)
            {
                return 0;
            }
            string odKiedyForma;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out odKiedyForma))
            {	// nie ma parametru niczego weryfikuj
                return 0;
            }
            DateTime dataOD;
            DateTime dataBiez;
            if (!DateTime.TryParseExact(odKiedyForma, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataOD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dataBiez))
            {
                return 0;
            }

            string porOwnOKRESKalend = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool jestKodTytu = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), porOwnOKRESKalend) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), porOwnOKRESKalend) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), porOwnOKRESKalend);
            if (POMINSPACJE(i_sRozliczenie_rok) > 0 || POMINSPACJE(i_sZmiana_styczen) > 0 || POMINSPACJE(i_sZmiana_lipic) > 0 || POMINSPACJE(i_sForma_skala) > 0 ||
                POMINSPACJE(i_sForma_liniowy) > 0 || POMINSPACJE(i_sForma_ryczalt) > 0 || POMINSPACJE(i_sLaczna_kwota_do_doplaty) > 0 || POMINSPACJE(i_sLaczna_kwota_do_zwrotu) > 0)
            {
                if (dataBiez >= dataOD && dataBiez.Month == dataOD.Month)
                {
                    // For a title code in the groups, the settlement section has to be complete;
                    // for other codes XM0124_1 covers the case.
                    if (jestKodTytu)
                    {	// Deklaracja określa z jakiej formy podatkowej korzystamy
                        // Complete means the settlement year is filled, at least one of the three
                        // tax forms is marked, and at least one of the surcharge or refund totals
                        // is given; any gap returns -1.
                        if (POMINSPACJE(i_sRozliczenie_rok) == 0 || (POMINSPACJE(i_sForma_skala) == 0 && POMINSPACJE(i_sForma_liniowy) == 0 && POMINSPACJE(i_sForma_ryczalt) == 0) ||
                          (POMINSPACJE(i_sLaczna_kwota_do_doplaty) == 0 && POMINSPACJE(i_sLaczna_kwota_do_zwrotu) == 0))
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }

    }
}
