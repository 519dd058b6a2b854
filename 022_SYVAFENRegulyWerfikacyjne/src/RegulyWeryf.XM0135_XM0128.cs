/*
 * Implements health-insurance verification rules for the IRegulyWeryf interface. Each rule returns
 * 0 when the record passes and -1 when it is flagged. Most rules share a preamble: they return 0
 * when key fields are empty, read the date parameter ZDR_ROZLICZROK_OD, parse it and the MMyyyy
 * period, and test whether the insurance title code belongs to any of three groups on the first
 * day of the period. Most act only when the period falls in the parameter's month, on or after the
 * parameter date. Rules that need history query UBEZP_DG_ZDROWOTNA or UBEZP_INNE through the
 * class's Connection, using the current ID_PL_DRAMERO and often ID_UB_DRAMERO, which
 * fv_DodajParametr binds. The paired _1/_2 rules split on whether a tax-form field is filled: a
 * filled field requires a matching row and an empty field forbids one.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml.XPath;
using SYVAFEN.BAZAINFO;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;
using x = SYVAFEN.STALEWERYFIKACJI;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    // ////////////////////////////////////////////////
    // Interfejs obsługi REGUŁY WERYFIKACYJNE       //
    // ////////////////////////////////////////////////

    // IREGULYWERYF
    public partial class RegulyWeryf : IRegulyWeryf
    {
        // ==================================================
        // METODY INTERFEJSU IREGULYWERYF
        // ==================================================
        public long XM0135_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok)
        {
            // Checks the settlement year. It returns -1 only when the year is filled, the period
            // is in the parameter's month on or after the parameter date, the title code is in one
            // of the three groups, and the year is not the period year minus one. Example: with
            // parameter 2023-02-01 and period 022024, a year of 2022 gives -1 and 2023 gives 0.
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            // The parameter is looked up as of the current moment. If the lookup fails, the rule
            // returns 0 rather than flagging, so a missing setting turns the check off.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            // Both strings must match their formats exactly, and DateTimeStyles.None rejects
            // surrounding spaces, so a padded period such as ' 022024' ends the check with 0.
            // Parsing MMyyyy yields the first day of that month.
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            // Rearranges MMyyyy into the first day of the period month: 022024 becomes 2024-02-01.
            // This string is the date handed to fb_CzyIstniejeKodTytZid.
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            // True when the title code belongs to ZDR_DZGOSP, ZDR_DZGOSP_WYJ or ZDR_DZBEZOPOD on
            // the period date. The || stops at the first match, so the remaining groups are not
            // looked up once one hits.
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));
            // The period must be on or after the parameter date and in the same month. With
            // parameter 2023-02-15, period 022024 (2024-02-01) qualifies. Period 022023
            // (2023-02-01) is skipped because it is earlier than the parameter, and 032024 is
            // skipped because its month differs.
            if ((POMINSPACJE(i_sRozliczenie_rok) > 0)
                && (param_okr >= param_date)
                && (param_okr.Month == param_date.Month))
            {
                // atol turns the year text into a number, which is compared with the period year
                // minus one: for period 022024 the expected year is 2024 - 1 = 2023.
                if ((cur_rok_istnieje_kwota_skupkezne)
                    && ((atol(i_sRozliczenie_rok) != (param_okr.Year - 1))))
                    return -1;
            }
            return 0;
        }

        /// <summary>
        /// Flags a record whose amount to pay and amount to refund are both positive in the
        /// parameter month. The title code is not consulted. If any of the three inputs is empty,
        /// the result is 0. Example: period 022024 with a February parameter and amounts 120 and 35
        /// gives -1; a zero in either amount gives 0.
        /// </summary>
        public long XM0125_1(string i_sIdentyfikator_okres, string i_sKwota_do_doplaty, string i_sKwota_do_zwrotu)
        {
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0)
                || (POMINSPACJE(i_sKwota_do_doplaty) == 0)
                || (POMINSPACJE(i_sKwota_do_zwrotu) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            // Only the month is compared here, not the full date. With parameter 2023-02-15,
            // period 022023 still qualifies, although the rules that also test param_okr >=
            // param_date would skip it. atof reads each amount, and both must be above zero.
            if ((param_okr.Month == param_date.Month)
                && (atof(i_sKwota_do_doplaty) > 0)
                && (atof(i_sKwota_do_zwrotu) > 0)) return -1;
            return 0;
        }

        /// <summary>
        /// Range check on the identifier number that runs only when the settlement year is filled.
        /// No parameter or database access is involved.
        /// </summary>
        public long XM0160_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sRozliczenieRok)
        {
            if (POMINSPACJE(i_sRozliczenieRok) <= 0) return 0;
            if (POMINSPACJE(i_sIdentyfikator_numer) > 0)
            {
                // atol converts the number text, and the bounds are inclusive: 0 and 39 pass,
                // while 40 gives -1. An empty number is not checked.
                if ((atol(i_sIdentyfikator_numer) < 0) || (atol(i_sIdentyfikator_numer) > 39)) return -1;
            }
            return 0;
        }

        /// <summary>
        /// Flags a person who has an identifier number from 1 to 39, an empty settlement year and a
        /// grouped title code in the parameter month, when the payer has a yearly
        /// health-contribution row for the previous year. A qualifying row is tax form 1 or 2 dated
        /// from February of the previous year through January of the period year, or form 4 in the
        /// previous calendar year. A death recorded up to the following month exempts the person
        /// before that query runs.
        /// </summary>
        public long XM0161_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenieRok)
        {
            if ((POMINSPACJE(i_sIdentyfikator_numer) == 0) || (POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            // This rule covers only records whose settlement year is empty; a filled year passes
            // at once.
            if (POMINSPACJE(i_sRozliczenieRok) > 0) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Rebuilds the period start as a DateTime from the string built above, so that a month
            // can be added to it.
            DateTime cur_okr_date = DateTime.ParseExact(fscur_year_01_01_str, "yyyy-MM-dd", culture);
            // The comparison limit is the first day of the month after the period: period 022024
            // gives 2024-03-01.
            DateTime fm_rep = cur_okr_date.AddMonths(1);
            string fsdate = fm_rep.ToString("yyyy-MM-dd");
            // strftime('%Y-%m-01', ...) cuts each death date down to its month, so a death dated
            // 2024-03-20 becomes 2024-03-01 and still matches the limit 2024-03-01 for period
            // 022024. A NULL date becomes 3000-01-01 and never matches, and a match in either date
            // column is enough. The ids are bound as parameters, while the limit date is joined
            // into the text.
            string SQL_QUERY = @" SELECT * FROM UBEZP_INNE A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND (strftime('%Y-%m-01', IFNULL(A.DATA_ZGONU,'3000-01-01')) <= '" + fsdate + "' OR strftime('%Y-%m-01', IFNULL(A.DATA_AKT_DATY_ZGONU,'3000-01-01')) <= '" + fsdate + "')";
            DataTable ds = new DataTable();
            // Both ids come from the class's ID_PL_DRAMERO and ID_UB_DRAMERO, not from the method
            // arguments. The adapter is disposed after Fill, and the rows remain in the DataTable.
            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
            // JEŻELI OSOBA JEST ZMARŁA W BIEŻĄCYM MIESIĄCU OBSŁUGI BIEŻĄCEGO PŁATNIKA TO NALEŻY POMINĄĆ PRZYPISANIE 
            // METODY, BO JEST TO OSOBA ZMARLA I NIE MA SENSU PO RAZ KOLEJNY WYWOŁYWANIE TEJ METODY
            if (ds.Rows.Count > 0) return 0;
            // ============ JEŻELI BIEŻĄCY ROK ROZLICZENIOWY ============
            if ((atol(i_sIdentyfikator_numer) >= 1) && (atol(i_sIdentyfikator_numer) <= 39))
            {
                // Same gate as the other rules: the period is on or after the parameter date, in
                // its month, with a grouped title code. Outside this gate the rule passes even if
                // history rows exist.
                if ((param_okr >= param_date) && (param_okr.Month == param_date.Month) && (cur_rok_istnieje_kwota_skupkezne))
                {
                    // Two windows are derived from the period year Y. Forms 1 and 2 use
                    // (Y-1)-02-01 to Y-01-31, and form 4 uses the calendar year Y-1. For period
                    // 022024 these are 2023-02-01 to 2024-01-31 and 2023-01-01 to 2023-12-31.
                    string fsyear_start01_01 = (param_okr.Year - 1).ToString() + "-01-01";
                    string fsyear_end31_12 = (param_okr.Year - 1).ToString() + "-12-31";
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    // Filters by payer only, so a row for any insured person of the payer triggers
                    // the flag. Dates compare as yyyy-MM-dd text, which sorts in date order. An
                    // OKRES value that strftime cannot read becomes NULL and is left out.
                    string SQL_QUERY1 = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND ((strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + "' AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2')) OR (strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start01_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end31_12 + @"' AND A.FORMA_PODATKOWA = '4'))";
                    DataTable ds1 = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY1, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); da.Fill(ds1); }
                    // One matching row is enough; the contents of the rows are never read.
                    if (ds1.Rows.Count > 0) return -1;
                }
            }
            return 0;
        }


        public long XM0129_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_skala)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 tytuł ubezpieczenie 
            //zdrowotnego inny niż: "31","33","34","79","84","89" lub jeżeli nie występują żadne tytuły ubezpieczenia
            //zdrowotnego lub wartość pola zmiana_styczen ma wartość 'T'.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Runs only when zmiana_styczen is empty and forma_skala is filled, in the parameter
            // month on or after the parameter date. XM0129_2 requires forma_skala to be empty, so
            // for a given record at most one of the pair reaches its query.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_skala) > 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    // The window runs from February of the previous year to January of the period
                    // year, with both ends inclusive: period 022024 gives 2023-02-01 to
                    // 2024-01-31.
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    // Filters by payer only, with no insured-person filter. XM0130 and XM0131 also
                    // filter by ID_UB_DRAMERO.
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + @"' AND A.FORMA_PODATKOWA = '1'";                    
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); da.Fill(ds); }
                    // A filled forma_skala requires at least one form '1' row for the payer in
                    // that window; finding none gives -1.
                    if (ds.Rows.Count == 0) return -1;
                }
            }
            return 0;
        }

        public long XM0129_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_skala)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 
            //tytuł ubezpieczenie zdrowotnego inny niż: "31","33","34","79","84","89" lub 
            //jeżeli nie występują żadne tytuły ubezpieczenia zdrowotnego lub wartość pola 
            //zmiana_styczen ma wartość 'T' lub wartość pola forma_skala.podjel ma wartość INICJ.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Mirror of XM0129_1 in which forma_skala must be empty. The conditions on
            // zmiana_styczen, the date and the month are the same.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_skala) == 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + @"' AND A.FORMA_PODATKOWA = '1'";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); da.Fill(ds); }
                    // With forma_skala empty, an existing form '1' row in the window is the error,
                    // the reverse of XM0129_1.
                    if (ds.Rows.Count > 0) return -1;
                }
            }
            return 0;
        }

        public long XM0130_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_liniowy)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 tytuł ubezpieczenie 
            //zdrowotnego inny niż: "31","33","34","79","84","89" lub jeżeli nie występują żadne tytuły ubezpieczenia
            //zdrowotnego lub wartość pola zmiana_styczen ma wartość 'T'.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Same gate as XM0129_1, but keyed on forma_liniowy: zmiana_styczen empty,
            // forma_liniowy filled, and the period in the parameter month on or after the
            // parameter date.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_liniowy) > 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    // Looks for form '2' rows of this payer and insured person from February of
                    // the previous year to January of the period year, e.g. 2023-02-01 to
                    // 2024-01-31 for period 022024.
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + @"' AND A.FORMA_PODATKOWA = '2'";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
                    // A filled forma_liniowy without such a row yields -1.
                    if (ds.Rows.Count == 0) return -1;
                }
            }
            // Every path that does not hit a flag condition ends here with 0.
            return 0;
        }

        public long XM0130_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_liniowy)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 
            //tytuł ubezpieczenie zdrowotnego inny niż: "31","33","34","79","84","89" lub 
            //jeżeli nie występują żadne tytuły ubezpieczenia zdrowotnego lub wartość pola 
            //zmiana_styczen ma wartość 'T' lub wartość pola forma_liniowy.podjel ma wartość INICJ.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Counterpart of XM0130_1, taken when forma_liniowy is empty; the query window and
            // filters are the same.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_liniowy) == 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + @"' AND A.FORMA_PODATKOWA = '2'";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
                    // An existing form '2' row contradicts the empty field and gives -1.
                    if (ds.Rows.Count > 0) return -1;
                }
            }
            return 0;
        }


        public long XM0131_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_ryczalt)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 tytuł ubezpieczenie 
            //zdrowotnego inny niż: "31","33","34","79","84","89" lub jeżeli nie występują żadne tytuły ubezpieczenia
            //zdrowotnego lub wartość pola zmiana_styczen ma wartość 'T'.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Same gate as the other pairs, keyed on forma_ryczalt being filled.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_ryczalt) > 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    // Form '4' uses the whole previous calendar year instead of the
                    // February-to-January window: period 022024 gives 2023-01-01 to 2023-12-31.
                    string fsyear_start01_01 = (param_okr.Year - 1).ToString() + "-01-01";
                    string fsyear_end31_12 = (param_okr.Year - 1).ToString() + "-12-31";
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start01_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end31_12 + @"' AND A.FORMA_PODATKOWA = '4'";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
                    // A filled forma_ryczalt without a form '4' row in that year yields -1.
                    if (ds.Rows.Count == 0) return -1;
                }
            }
            return 0;
        }

        public long XM0131_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sZmiana_styczen, string i_sForma_ryczalt)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 
            //tytuł ubezpieczenie zdrowotnego inny niż: "31","33","34","79","84","89" lub 
            //jeżeli nie występują żadne tytuły ubezpieczenia zdrowotnego lub wartość pola 
            //zmiana_styczen ma wartość 'T' lub wartość pola forma_ryczalt.podjel ma wartość INICJ.
            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Taken when forma_ryczalt is empty; the other conditions match XM0131_1.
            if ((POMINSPACJE(i_sZmiana_styczen) == 0) && (POMINSPACJE(i_sForma_ryczalt) == 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    string fsyear_start01_01 = (param_okr.Year - 1).ToString() + "-01-01";
                    string fsyear_end31_12 = (param_okr.Year - 1).ToString() + "-12-31";
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start01_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end31_12 + @"' AND A.FORMA_PODATKOWA = '4'";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
                    // Any form '4' row for this person in the previous calendar year is an error
                    // here.
                    if (ds.Rows.Count > 0) return -1;
                }
            }
            return 0;
        }


        public long XM0128_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen)
        {
            //Weryfikacja wartości pola pomijana, jeżeli u osoby występuje co najmniej 1 tytuł ubezpieczenie zdrowotnego inny 
            //niż: "31","33","34","79","84","89" lub jeżeli nie występują żadne tytuły ubezpieczenia zdrowotnego.

            //IDENTYFIKATOR.OKRES=MMYYYY
            if ((POMINSPACJE(i_sIdentyfikator_okres) == 0) || (POMINSPACJE(i_sKod_tyt_ub) == 0)) return 0;
            string fsParam;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out fsParam)) return 0;
            DateTime param_date;
            DateTime param_okr;
            if ((!DateTime.TryParseExact(fsParam, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out param_date))
                || (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out param_okr))) return 0;
            string fscur_year_01_01_str = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool cur_rok_istnieje_kwota_skupkezne = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), fscur_year_01_01_str))
                || (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), fscur_year_01_01_str));

            // Unlike the paired rules, both the settlement year and zmiana_styczen must be filled.
            // Only their presence is tested; their contents are not compared.
            if ((POMINSPACJE(i_sRozliczenie_rok) > 0) && (POMINSPACJE(i_sZmiana_styczen) > 0) && (param_okr >= param_date) && (param_okr.Month == param_date.Month))
            {
                if (cur_rok_istnieje_kwota_skupkezne)
                {
                    // Both windows are built: for period 022024, form 2 uses 2023-02-01 to
                    // 2024-01-31 and form 4 uses 2023-01-01 to 2023-12-31.
                    string fsyear_start02_01 = (param_okr.Year - 1).ToString() + "-02-01";
                    string fsyear_end01_31 = param_okr.Year.ToString() + "-01-31";
                    string fsyear_start01_01 = (param_okr.Year - 1).ToString() + "-01-01";
                    string fsyear_end31_12 = (param_okr.Year - 1).ToString() + "-12-31";
                    // A row of either kind for this payer and insured person satisfies the rule.
                    // Form '1' is not accepted here, unlike the payer-wide query in XM0161_1.
                    string SQL_QUERY = @" SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE A.ID_PL_DRAMERO = @ID_PL_DRAMERO AND A.ID_UB_DRAMERO = @ID_UB_DRAMERO AND ((strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start02_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end01_31 + @"' AND (A.FORMA_PODATKOWA = '2')) OR (strftime('%Y-%m-%d', A.OKRES) >= '" + fsyear_start01_01 + @"' AND strftime('%Y-%m-%d', A.OKRES) <= '" + fsyear_end31_12 + @"' AND A.FORMA_PODATKOWA = '4'))";
                    DataTable ds = new DataTable();
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL_QUERY, Connection)) { fv_DodajParametr(da.SelectCommand, "@ID_PL_DRAMERO", ID_PL_DRAMERO); fv_DodajParametr(da.SelectCommand, "@ID_UB_DRAMERO", ID_UB_DRAMERO); da.Fill(ds); }
                    // Finding no row in either window gives -1.
                    if (ds.Rows.Count == 0) return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds one named parameter to the adapter's select command. The name is passed with its
        /// '@' prefix so that it matches the placeholders in the SQL text.
        /// </summary>
        private static void fv_DodajParametr(DbCommand cmd, string nazwa, object wartosc)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = nazwa;
            // Every value is bound as a string through Convert.ToString, so a null object becomes
            // an empty string rather than DBNull.
            p.Value = Convert.ToString(wartosc);
            cmd.Parameters.Add(p);
        }

    }
}
