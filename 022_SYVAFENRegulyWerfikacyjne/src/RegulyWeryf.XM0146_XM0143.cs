/*
 * Verification rules for health-contribution tax-form data in a declaration. Each public method
 * takes the form fields as strings and returns 0 when the check passes or does not apply, and -1
 * when it fails. Each rule first checks that its key fields are present. It then reads the dated
 * parameters ZDR_FORMAOPODAT_OD and/or ZDR_MAX_DATA_KOREKTA through fs_DajParamW, works out the
 * effective fill date, and asks f_czyPierwszorazowy, f_czyIstniejePotwierdzonyWniosekOZwrot and
 * fb_CzyIstniejeKodTytZid whether the case is in scope. In-scope cases are compared with the
 * newest UBEZP_DG_ZDROWOTNA row; in some rules this happens only after a current DG_ROCZNEZDR row
 * for the year is found. All rules share the instance members ID_PL_DRAMERO, ID_UB_DRAMERO,
 * Connection, RegulySkrosneBazyObj and culture, and the two private helpers bind the three code
 * parameters that every UBEZP_DG_ZDROWOTNA query needs.
 */
using System;
using System.Data;
using System.Data.Common;


namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region RegułyWeryfikacyjne dla drukopisu ZDR
        /// <summary>
        /// Weryfikuje poprawność formy podatkowej-skali podatkowej
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sKod_tyt_ub">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKod_emre">Kod emerytalno-rentowy</param>
        /// <param name="i_sKod_stniep">Kod szczególnego tytułu</param>
        /// <param name="i_sForma_skala">Wybrana forma skali podatkowej</param>
        /// <param name="i_sKwota_dochodu">Kwota dochodu</param>
        /// <param name="i_sPodstawa_skala">Podstawa wymiaru składki</param>
        /// <param name="i_sSkladka_skala">Składka zdrowotna</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0146_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub,
            string i_sKod_emre, string i_sKod_stniep,
            string i_sForma_skala, string i_sKwota_dochodu, string i_sPodstawa_skala,
            string i_sSkladka_skala, string i_sData_wypelnienia)
        {
            // The rule applies only when number, period, title code and chosen form are all given.
            // A zero from POMINSPACJE on any of them ends the check as passed (0), so an unfilled
            // form section is never reported by this rule.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sForma_skala) == 0)
                return 0;

            #region pobranie zaalokowanych parametrow
            String Data_Od;
            // The parameter is looked up for the current moment. If it cannot be read, the rule is
            // skipped with 0 rather than failing the declaration.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out Data_Od))
                return 0;
            DateTime Data_Od_DT, okres;
            // Both dates must parse exactly: the parameter as yyyy-MM-dd and the period as MMyyyy,
            // so "032024" becomes 1 March 2024. Because of &&, a bad parameter skips the period
            // parse, and either failure passes with 0.
            if (!(DateTime.TryParseExact(Data_Od, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Od_DT) &&
                DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;

            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // This is the date at which the correction deadline is looked up. For a January period
            // in a year other than the start date's year it is the period itself; otherwise it is
            // one year after the period. Example with start 2022-01-01: period 012023 asks at
            // 2023-01-01, period 052023 asks at 2024-05-01, and period 012022 (same year as the
            // start) asks at 2023-01-01.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.Month == 1 && okres.Year != Data_Od_DT.Year ? okres : okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            // A deadline that is not in yyyy-MM-dd form skips the rule with 0, just like a missing
            // one.
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;
            #endregion
            // Read before any scope decision, but only used after the start-date test below.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The effective fill date is the later of today and the declared fill date. An empty
            // or malformed ddMMyyyy value leaves today. Example: declared 15012024 while today is
            // 20 Jan 2024 gives 20 Jan 2024; a declared date in the future wins over today.
            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // Rebuilds the period as yyyy-MM-01 text, so "032024" becomes "2024-03-01". The exact
            // MMyyyy parse above guarantees six characters, so the Substring calls stay in range.
            // The string feeds both the group lookups and the SQL date filter.
            string Okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // True when the title code belongs, for this period, to at least one of the three
            // groups whose ids sl_dajIdGrupy returns. The || stops at the first group that
            // matches, so the remaining lookups are not made.
            bool CzyPobor = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), Okres);

            // The year checked for a confirmed refund request follows the same January rule as the
            // deadline. Period 012023 with start year 2022 checks "2022"; any other period checks
            // its own year.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Month == 1 && okres.Year != Data_Od_DT.Year ? (okres.AddYears(-1)).Year.ToString() : okres.Year.ToString());
            // First-time declarations and periods before the start date are out of scope and pass.
            if (pierwszyraz || okres < Data_Od_DT)
                return 0;

            // Amounts are compared only when the code is in one of the groups and either the
            // effective fill date is after the deadline or a confirmed request exists; otherwise
            // the rule returns 0. XM0143_1 handles the case of a fill date on or before the
            // deadline with no confirmed request.
            if (!(Data_WYP > Data_Maks_Korekty_DT || potwierdzonyWniosek) || !CzyPobor)
                return 0;

            // Selects rows for this payer and insured person with the three codes bound as
            // parameters and FORMA_PODATKOWA '1'. strftime renders OKRES as yyyy-MM-dd so it can
            // equal the Okres text. Sorting by ID_ZAPIS descending puts the highest-numbered
            // record first.
            string zapytanie = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                               " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO +
                               " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO +
                               " AND A.KOD_TYTULU = @KOD_TYTULU " +
                               " AND A.KOD_EMRE = @KOD_EMRE " +
                               " AND A.KOD_STNIEP = @KOD_STNIEP " +
                               " AND strftime('%Y-%m-%d', A.OKRES) = '" + Okres + "'" +
                               " AND A.FORMA_PODATKOWA = '1' ORDER BY A.ID_ZAPIS desc";

            DataTable dt = new DataTable();

            // The adapter is created by RegulySkrosneBazyObj on the shared Connection and disposed
            // after Fill; the filled DataTable remains usable.
            using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                // The parameters must be attached before Fill, because the query text carries only
                // the @KOD_ placeholders and not the code values.
                DodajParametryKodow(da.SelectCommand, i_sKod_tyt_ub, i_sKod_emre, i_sKod_stniep);
                da.Fill(dt);
            }
            // No stored record for this form, codes and period fails the rule.
            if (dt.Rows.Count == 0)
                return -1;

            object objdochod, objpodstawa, objskladka;
            // Only the first row, the one with the highest ID_ZAPIS, is compared; older records
            // for the same period are ignored.
            objdochod = dt.Rows[0]["DOCHOD"];
            objpodstawa = dt.Rows[0]["PODSTAWA"];
            objskladka = dt.Rows[0]["SKLADKA"];

            String S_Dochod, S_Podstawa, S_Skladka;
            // A database NULL comes back as DBNull, whose ToString gives an empty string, so that
            // column ends up as text that fails to parse below.
            S_Dochod = objdochod != null ? objdochod.ToString() : "";
            S_Podstawa = objpodstawa != null ? objpodstawa.ToString() : "";
            S_Skladka = objskladka != null ? objskladka.ToString() : "";

            Decimal DOCHOD;
            // TryParse with AllowDecimalPoint and the invariant culture accepts digits with an
            // optional '.' point only; a sign, thousands separator or empty text fails and leaves
            // 0. The value is then scaled by 100, so "1234.56" becomes 123456.
            Decimal.TryParse(S_Dochod, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out DOCHOD);
            DOCHOD = DOCHOD * 100;
            Decimal PODSTAWA;
            Decimal.TryParse(S_Podstawa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out PODSTAWA);
            PODSTAWA = PODSTAWA * 100;
            Decimal SKLADKA;
            Decimal.TryParse(S_Skladka, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out SKLADKA);
            SKLADKA = SKLADKA * 100;

            // Each scaled value is converted to double and must equal exactly what atof yields for
            // the matching form field; any single difference fails with -1. Example: stored
            // PODSTAWA 4000.00 passes only if atof of the form's base gives 400000.
            if (Decimal.ToDouble(DOCHOD) != atof(i_sKwota_dochodu) || Decimal.ToDouble(PODSTAWA) != atof(i_sPodstawa_skala) || Decimal.ToDouble(SKLADKA) != atof(i_sSkladka_skala))
                return -1L;

            // All three amounts match the newest stored record.
            return 0L;
        }
        /// <summary>
        /// Weryfikuje poprawność formy podatkowej-stawki liniowej
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sKod_tyt_ub">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKod_emre">Kod emerytalno-rentowy</param>
        /// <param name="i_sKod_stniep">Kod szczególnego tytułu</param>
        /// <param name="i_sForma_liniowy">Forma podatkowa- wybrana stawka liniowa</param>
        /// <param name="i_sKwota_dochodu">Kwota dochodu</param>
        /// <param name="i_sPodstawa_liniowy">Podstawa wymiaru składki</param>
        /// <param name="i_sSkladka_liniowy">Składka zdrowotna</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0147_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub,
            string i_sKod_emre, string i_sKod_stniep,
            string i_sForma_liniowy, string i_sKwota_dochodu, string i_sPodstawa_liniowy,
            string i_sSkladka_liniowy, string i_sData_wypelnienia)
        {
            // Same presence rule as XM0146_1, with the linear-form field taking the place of the
            // scale field.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sForma_liniowy) == 0)
                return 0;
            #region pobranie zaalokowanych parametrow
            String Data_Od;
            // Start date is read for the current moment, as in XM0146_1, and a missing or
            // unreadable value skips the rule.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out Data_Od))
                return 0;
            DateTime Data_Od_DT, okres;
            if (!(DateTime.TryParseExact(Data_Od, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Od_DT) &&
                DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;

            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // Deadline lookup date uses the same January exception, so period 012023 with start
            // year 2022 asks at the period itself.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.Month == 1 && okres.Year != Data_Od_DT.Year ? okres : okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;
            #endregion
            // A first-time declaration makes the rule pass below, whatever the dates.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            // Effective fill date: the later of today and a parseable declared date.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // Same yyyy-MM-01 period text, used for group membership and the SQL filter.
            string Okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // The code must belong to one of the same three groups checked by the other rules.
            bool CzyPobor = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), Okres);

            // Request year: the previous year for a January period outside the start year, else
            // the period's own year.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Month == 1 && okres.Year != Data_Od_DT.Year ? (okres.AddYears(-1)).Year.ToString() : okres.Year.ToString());
            // Periods before the start date and first-time declarations pass without reading the
            // database.
            if (pierwszyraz || okres < Data_Od_DT)
                return 0;

            // Same timing gate as XM0146_1: late filling or a confirmed request, plus group
            // membership.
            if (!(Data_WYP > Data_Maks_Korekty_DT || potwierdzonyWniosek) || !CzyPobor)
                return 0;

            // Identical to the query in XM0146_1 except that it selects FORMA_PODATKOWA '2', so
            // this rule compares the form fields with a different set of stored records.
            string zapytanie = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                               " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO +
                               " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO +
                               " AND A.KOD_TYTULU = @KOD_TYTULU " +
                               " AND A.KOD_EMRE = @KOD_EMRE " +
                               " AND A.KOD_STNIEP = @KOD_STNIEP " +
                               " AND strftime('%Y-%m-%d', A.OKRES) = '" + Okres + "'" +
                               " AND A.FORMA_PODATKOWA = '2' ORDER BY A.ID_ZAPIS desc";

            DataTable dt = new DataTable();

            // The adapter and its command live only for this Fill.
            using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                // Binds the codes for the @KOD_ placeholders; without them the query could not run
                // with its parameters.
                DodajParametryKodow(da.SelectCommand, i_sKod_tyt_ub, i_sKod_emre, i_sKod_stniep);
                da.Fill(dt);
            }
            // Missing stored record for this form value fails with -1.
            if (dt.Rows.Count == 0)
                return -1;

            object objdochod, objpodstawa, objskladka;
            // The newest record by ID_ZAPIS supplies the income, base and contribution values.
            objdochod = dt.Rows[0]["DOCHOD"];
            objpodstawa = dt.Rows[0]["PODSTAWA"];
            objskladka = dt.Rows[0]["SKLADKA"];

            String S_Dochod, S_Podstawa, S_Skladka;
            // DBNull columns turn into empty text and therefore into 0 after parsing.
            S_Dochod = objdochod != null ? objdochod.ToString() : "";
            S_Podstawa = objpodstawa != null ? objpodstawa.ToString() : "";
            S_Skladka = objskladka != null ? objskladka.ToString() : "";

            Decimal DOCHOD;
            // A failed parse leaves 0 before scaling, so an unreadable stored amount only matches
            // a form value that atof turns into 0.
            Decimal.TryParse(S_Dochod, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out DOCHOD);
            DOCHOD = DOCHOD * 100;
            Decimal PODSTAWA;
            Decimal.TryParse(S_Podstawa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out PODSTAWA);
            PODSTAWA = PODSTAWA * 100;
            Decimal SKLADKA;
            Decimal.TryParse(S_Skladka, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out SKLADKA);
            SKLADKA = SKLADKA * 100;

            // Exact double equality of hundredths: stored 250.75 becomes 25075 and must equal atof
            // of the form field.
            if (Decimal.ToDouble(DOCHOD) != atof(i_sKwota_dochodu) || Decimal.ToDouble(PODSTAWA) != atof(i_sPodstawa_liniowy) || Decimal.ToDouble(SKLADKA) != atof(i_sSkladka_liniowy))
                return -1L;

            // All compared amounts agree.
            return 0L;
        }
        #endregion

        #region RegułyWeryfikacyjne dla drukopisu R
        /// <summary>
        /// Weryfikuje poprawność formy podatkowej ryczałt
        /// </summary>
        /// <param name="i_sForma_ryczalt">Forma podatkowa- ryczałt</param>
        /// <param name="i_sSuma_przychodow">Suma przychodów</param>
        /// <param name="i_sDeklaracja_oplacania">Deklarowana kwota</param>
        /// <param name="i_sKwota_przychodow">Kwota przychodów</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0108_4(string i_sForma_ryczalt,
            string i_sSuma_przychodow, string i_sDeklaracja_oplacania, string i_sKwota_przychodow,
            string i_sIdentyfikator_okres, string i_sData_wypelnienia, string i_sIdentyfikator_numer)
        {
            // No title code is needed because this rule reads nothing from UBEZP_DG_ZDROWOTNA; a
            // missing number, period or lump-sum field passes.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_ryczalt) == 0)
                return 0;

            DateTime okres;
            // Only the period is parsed. ZDR_FORMAOPODAT_OD is not read, so this rule has no
            // start-date limit.
            if (!(DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;
            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // The deadline is always looked up one year after the period, without the January
            // exception of XM0146_1; period 012023 asks at 2024-01-01.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            // An unreadable deadline skips the rule with 0.
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;

            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            // Effective fill date is the later of today and the declared date, or today if the
            // declared value does not parse.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // Unlike the other rules, a first-time declaration is what brings this rule into
            // scope.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The request year is always the period's own year here.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Year.ToString());

            // Acts only on first-time declarations filled after the deadline or backed by a
            // confirmed request; every other case returns 0.
            if (pierwszyraz && (Data_WYP > Data_Maks_Korekty_DT || potwierdzonyWniosek))
            {
                // When the income sum is filled the rule passes. When it is empty, both the
                // declared amount and the income amount must be present, otherwise -1.
                if (POMINSPACJE(i_sSuma_przychodow) == 0)
                {
                    if ((POMINSPACJE(i_sDeklaracja_oplacania) == 0 || POMINSPACJE(i_sKwota_przychodow) == 0))
                        return -1;
                }
            }


            // Passed, or out of scope.
            return 0L;
        }
        /// <summary>
        /// Weryfikuje poprawność formy podatkowej ryczałt- bieżący rok
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sKod_tyt_ub">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKod_emre">Kod emerytalno-rentowy</param>
        /// <param name="i_sKod_stniep">Kod szczególnego tytułu</param>
        /// <param name="i_sForma_ryczalt">Forma podatkowa- ryczałt</param>
        /// <param name="i_sSuma_przychodow">Suma przychodów</param>
        /// <param name="i_sDeklaracja">Deklarowana kwota</param>
        /// <param name="i_sKwota_przychodow">Kwota przychodów</param>
        /// <param name="i_sPodstawa_ryczalt">Podstawa wymiaru składki</param>
        /// <param name="i_sSkladka_ryczalt">Składka zdrowotna</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0142_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub,
            string i_sKod_emre, string i_sKod_stniep,
            string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja,
            string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia)
        {
            // The title code is not among the required fields, though it is used below for the
            // group lookups and the query parameters.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_ryczalt) == 0)
                return 0;
            #region pobranie zaalokowanych parametrow
            String Data_Od;
            // A missing start-date parameter skips the rule.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out Data_Od))
                return 0;
            DateTime Data_Od_DT, okres;
            // Both the parameter date and the MMyyyy period must parse; otherwise 0.
            if (!(DateTime.TryParseExact(Data_Od, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Od_DT) &&
                DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;

            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // Deadline lookup always one year after the period, as in XM0108_4.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            // A deadline in any other format than yyyy-MM-dd skips the rule.
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;
            #endregion
            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            // The later of today and the declared fill date counts.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // Repeat declarations only are compared below.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The request year is the period's own year, with no January exception.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Year.ToString());
            // Period text for the group lookups and the date filter, e.g. "112023" gives
            // "2023-11-01".
            string Okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Group membership is checked for the period, stopping at the first group that
            // matches.
            bool CzyPobor = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), Okres);

            // Compared only for a repeat declaration whose period is on or after the start date,
            // filled on or before the deadline, with no confirmed request and a title code in one
            // of the groups; every other case passes with 0.
            if (!pierwszyraz && okres >= Data_Od_DT && Data_WYP <= Data_Maks_Korekty_DT && !potwierdzonyWniosek && CzyPobor)
            {
                // The monthly record is compared only when this payer and insured person have a
                // DG_ROCZNEZDR row for the period's year with AKTUALNY '1'; without one the rule
                // passes.
                string zapytanie = "SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                                " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                                " AND A.ROK = " + okres.Year +
                                " AND A.AKTUALNY = '1'";

                DataTable dt = new DataTable();

                // This query has no parameters, since everything in it is literal text.
                using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    da.Fill(dt);
                // Without a current annual row, the rule skips straight to passing.
                if (dt.Rows.Count > 0)
                {
                    // Reads records stored with FORMA_PODATKOWA '4' for the same codes and period,
                    // highest ID_ZAPIS first.
                    zapytanie = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                                       " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO +
                                       " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO +
                                       " AND A.KOD_TYTULU = @KOD_TYTULU " +
                                       " AND A.KOD_EMRE = @KOD_EMRE " +
                                       " AND A.KOD_STNIEP = @KOD_STNIEP " +
                                       " AND strftime('%Y-%m-%d', A.OKRES) = '" + Okres + "'" +
                                       " AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";

                    DataTable dt1 = new DataTable();

                    using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    {
                        // The codes are bound before Fill, as in the other rules.
                        DodajParametryKodow(da.SelectCommand, i_sKod_tyt_ub, i_sKod_emre, i_sKod_stniep);
                        da.Fill(dt1);
                    }

                    // A current annual row but no monthly record for this form fails with -1.
                    if (dt1.Rows.Count == 0)
                        return -1;

                    object objSuma_przychodow, objDeklaracja_oplacania, objKwota_przychodow, objpodstawa, objskladka;
                    // Five columns are read from the newest record: current income sum,
                    // previous-year declaration, previous-year income, base and contribution.
                    objSuma_przychodow = dt1.Rows[0]["SUMA_PRZYCH_BIEZ"];
                    objDeklaracja_oplacania = dt1.Rows[0]["DEKL_ROKPOPRZ"];
                    objKwota_przychodow = dt1.Rows[0]["PRZYCH_ROKPOPRZ"];
                    objpodstawa = dt1.Rows[0]["PODSTAWA"];
                    objskladka = dt1.Rows[0]["SKLADKA"];
                    String S_Suma_przychodow, S_Deklaracja, S_Kwota_przychodow, S_Podstawa, S_Skladka;
                    // DBNull columns become empty text; for the declaration this empty text is
                    // compared directly below.
                    S_Suma_przychodow = objSuma_przychodow != null ? objSuma_przychodow.ToString() : "";
                    S_Deklaracja = objDeklaracja_oplacania != null ? objDeklaracja_oplacania.ToString() : "";
                    S_Kwota_przychodow = objKwota_przychodow != null ? objKwota_przychodow.ToString() : "";
                    S_Podstawa = objpodstawa != null ? objpodstawa.ToString() : "";
                    S_Skladka = objskladka != null ? objskladka.ToString() : "";

                    Decimal Suma_przychodow;
                    // Scaled by 100 after an invariant-culture parse, so "98765.40" becomes
                    // 9876540; unparseable text gives 0.
                    Decimal.TryParse(S_Suma_przychodow, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out Suma_przychodow);
                    Suma_przychodow = Suma_przychodow * 100;

                    Decimal Kwota_przychodow;
                    Decimal.TryParse(S_Kwota_przychodow, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out Kwota_przychodow);
                    Kwota_przychodow = Kwota_przychodow * 100;

                    Decimal PODSTAWA;
                    Decimal.TryParse(S_Podstawa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out PODSTAWA);
                    PODSTAWA = PODSTAWA * 100;

                    Decimal SKLADKA;
                    Decimal.TryParse(S_Skladka, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out SKLADKA);
                    SKLADKA = SKLADKA * 100;

                    // DEKL_ROKPOPRZ is compared as raw text with ordinal string equality, without
                    // parsing or scaling, so "1" and "01" differ. The four amounts are compared as
                    // scaled doubles. Any mismatch fails with -1.
                    if (Decimal.ToDouble(Suma_przychodow) != atof(i_sSuma_przychodow) || !(S_Deklaracja.Equals(i_sDeklaracja))
                        || Decimal.ToDouble(Kwota_przychodow) != atof(i_sKwota_przychodow) || Decimal.ToDouble(PODSTAWA) != atof(i_sPodstawa_ryczalt) || Decimal.ToDouble(SKLADKA) != atof(i_sSkladka_ryczalt))
                        return -1L;


                }
            }

            // Passed, or out of scope.
            return 0L;
        }
        /// <summary>
        /// Weryfikuje poprawność formy podatkowej ryczałt- poprzedni rok
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sKod_tyt_ub">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKod_emre">Kod emerytalno-rentowy</param>
        /// <param name="i_sKod_stniep">Kod szczególnego tytułu</param>
        /// <param name="i_sForma_ryczalt">Forma podatkowa- ryczałt</param>
        /// <param name="i_sSuma_przychodow">Suma przychodów</param>
        /// <param name="i_sDeklaracja">Deklarowana kwota</param>
        /// <param name="i_sKwota_przychodow">Kwota przychodów</param>
        /// <param name="i_sPodstawa_ryczalt">Podstawa wymiaru składki</param>
        /// <param name="i_sSkladka_ryczalt">Składka zdrowotna</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0142_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub,
            string i_sKod_emre, string i_sKod_stniep,
            string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja,
            string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia)
        {
            // The presence test is reversed for the form field: the rule applies only when the
            // lump-sum field is empty (POMINSPACJE gives 0), and a filled field passes with 0.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_ryczalt) > 0)
                return 0;

            #region pobranie zaalokowanych parametrow
            String Data_Od;
            // Start date for the current moment; a missing value skips the rule.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out Data_Od))
                return 0;
            DateTime Data_Od_DT, okres;
            // Start date and MMyyyy period must both parse, else 0.
            if (!(DateTime.TryParseExact(Data_Od, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Od_DT) &&
                DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;

            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // Deadline lookup one year after the period, with no January exception.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            // A deadline that does not parse skips the rule.
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;
            #endregion
            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            // Effective fill date as in the other rules.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // Repeat declarations only.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Confirmed request checked for the period's own year.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Year.ToString());
            // Period text used by the group lookups and the query filter.
            string Okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // At least one of the three groups must contain the title code for this period.
            bool CzyPobor = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), Okres);

            // Same scope gate as XM0142_1: repeat declaration, period on or after the start date,
            // filled by the deadline, no confirmed request, code in a group.
            if (!pierwszyraz && okres >= Data_Od_DT && Data_WYP <= Data_Maks_Korekty_DT && !potwierdzonyWniosek && CzyPobor)
            {
                // The check needs a current annual row for the period's own year before looking at
                // monthly records.
                string zapytanie = "SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                                " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                                " AND A.ROK = " + (okres.Year) +
                                " AND A.AKTUALNY = '1'";

                DataTable dt = new DataTable();

                using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    da.Fill(dt);
                // No current annual row means the rule passes.
                if (dt.Rows.Count > 0)
                {
                    // Same FORMA_PODATKOWA '4' lookup as XM0142_1.
                    zapytanie = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                                       " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO +
                                       " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO +
                                       " AND A.KOD_TYTULU = @KOD_TYTULU " +
                                       " AND A.KOD_EMRE = @KOD_EMRE " +
                                       " AND A.KOD_STNIEP = @KOD_STNIEP " +
                                       " AND strftime('%Y-%m-%d', A.OKRES) = '" + Okres + "'" +
                                       " AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";

                    DataTable dt1 = new DataTable();

                    using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    {
                        // Parameters are added before the adapter fills the table.
                        DodajParametryKodow(da.SelectCommand, i_sKod_tyt_ub, i_sKod_emre, i_sKod_stniep);
                        da.Fill(dt1);
                    }
                    // With the form field empty, any stored '4' record for these codes and period
                    // fails with -1; the stored columns are not read. The rule passes only when no
                    // such record exists.
                    if (dt1.Rows.Count > 0)
                        return -1;

                }
            }

            // Passed, or out of scope.
            return 0L;
        }
        #endregion

        #region RegułyWeryfikacyjne dla skali podatkowej na podstawie PIT
        /// <summary>
        /// Weryfikuje poprawność skali podatkowej
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">Numer programu</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okresu</param>
        /// <param name="i_sKod_tyt_ub">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKod_emre">Kod emerytalno-rentowy</param>
        /// <param name="i_sKod_stniep">Kod szczególnego tytułu</param>
        /// <param name="i_sForma_skala">Wybrana forma skali podatkowej</param>
        /// <param name="i_sKwota_dochodu">Kwota dochodu</param>
        /// <param name="i_sPodstawa_skala">Podstawa wymiaru składki</param>
        /// <param name="i_sSkladka_skala">Składka zdrowotna</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia</param>
        /// <returns>Kod wyniku:
        /// 0-sprawdzenie pozytywne
        /// -1-sprawdzenie niepozytywne
        /// </returns>
        public long XM0143_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub,
            string i_sKod_emre, string i_sKod_stniep,
            string i_sForma_skala, string i_sKwota_dochodu, string i_sPodstawa_skala,
            string i_sSkladka_skala, string i_sData_wypelnienia)
        {
            // The title code is not required here, but an empty one still reaches the group
            // lookups and the query parameters.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_skala) == 0)
                return 0;
            #region pobranie zaalokowanych parametrow
            String Data_Od;
            // A missing start-date parameter skips the rule.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out Data_Od))
                return 0;
            DateTime Data_Od_DT, okres;
            // The period must be exactly MMyyyy and the parameter exactly yyyy-MM-dd.
            if (!(DateTime.TryParseExact(Data_Od, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Od_DT) &&
                DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out okres)))
                return 0;

            String Data_Maks_Korekty;
            DateTime Data_Maks_Korekty_DT;
            // Deadline lookup date uses the January exception of XM0146_1: the period itself for
            // January outside the start year, otherwise one year later.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.Month == 1 && okres.Year != Data_Od_DT.Year ? okres : okres.AddYears(1), out Data_Maks_Korekty))
                return 0;
            // An unreadable deadline skips the rule with 0.
            if (!DateTime.TryParseExact(Data_Maks_Korekty, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out Data_Maks_Korekty_DT))
                return 0;
            #endregion
            DateTime Data_WYP_DT, Data_WYP = DateTime.Now.Date;
            // The later of today and the declared fill date is used.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out Data_WYP_DT))
                Data_WYP = (DateTime.Now.Date > Data_WYP_DT ? DateTime.Now.Date : Data_WYP_DT);

            // First-time declarations are excluded by the gate below.
            bool pierwszyraz = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The request year follows the same January exception as the deadline date.
            bool potwierdzonyWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Month == 1 && okres.Year != Data_Od_DT.Year ? (okres.AddYears(-1)).Year.ToString() : okres.Year.ToString());
            // Period text, e.g. "072024" gives "2024-07-01".
            string Okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // The code must be in at least one of the three groups for the period.
            bool CzyPobor = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), Okres) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), Okres);

            // The start-date test is strict (>), unlike the >= in XM0142_1, so a period equal to
            // the start date is skipped; with start 2022-01-01, period 012022 passes here without
            // a check. The timing part (filled by the deadline, no confirmed request) is the exact
            // opposite of the gate in XM0146_1.
            if (!pierwszyraz && okres > Data_Od_DT && Data_WYP <= Data_Maks_Korekty_DT && !potwierdzonyWniosek && CzyPobor)
            {
                string zapytanie = "SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                                " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                                " AND A.ROK = " + (okres.Month == 1 ? okres.Year - 1 : okres.Year) +
                                " AND A.AKTUALNY = '1'";

                DataTable dt = new DataTable();

                using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    da.Fill(dt);
                // The amounts are compared only when a current annual row exists; otherwise the
                // rule passes.
                if (dt.Rows.Count > 0)
                {
                    // Same FORMA_PODATKOWA '1' records as XM0146_1, so the two rules read the same
                    // stored data under timing conditions that cannot both hold.
                    zapytanie = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                                       " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO +
                                       " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO +
                                       " AND A.KOD_TYTULU = @KOD_TYTULU " +
                                       " AND A.KOD_EMRE = @KOD_EMRE " +
                                       " AND A.KOD_STNIEP = @KOD_STNIEP " +
                                       " AND strftime('%Y-%m-%d', A.OKRES) = '" + Okres + "'" +
                                       " AND A.FORMA_PODATKOWA = '1' ORDER BY A.ID_ZAPIS desc";

                    DataTable dt1 = new DataTable();

                    using (var da = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                    {
                        // Binds the three codes before the adapter runs the query.
                        DodajParametryKodow(da.SelectCommand, i_sKod_tyt_ub, i_sKod_emre, i_sKod_stniep);
                        da.Fill(dt1);
                    }
                    // An annual row with no matching monthly record fails with -1.
                    if (dt1.Rows.Count == 0)
                        return -1;

                    object objdochod, objpodstawa, objskladka;
                    // Only the newest record by ID_ZAPIS is used.
                    objdochod = dt1.Rows[0]["DOCHOD"];
                    objpodstawa = dt1.Rows[0]["PODSTAWA"];
                    objskladka = dt1.Rows[0]["SKLADKA"];

                    String S_Dochod, S_Podstawa, S_Skladka;
                    // DBNull columns become empty text, which parses to 0.
                    S_Dochod = objdochod != null ? objdochod.ToString() : "";
                    S_Podstawa = objpodstawa != null ? objpodstawa.ToString() : "";
                    S_Skladka = objskladka != null ? objskladka.ToString() : "";

                    Decimal DOCHOD;
                    // Invariant-culture parse, then scale by 100; "12.5" gives 1250.
                    Decimal.TryParse(S_Dochod, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out DOCHOD);
                    DOCHOD = DOCHOD * 100;
                    Decimal PODSTAWA;
                    Decimal.TryParse(S_Podstawa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out PODSTAWA);
                    PODSTAWA = PODSTAWA * 100;
                    Decimal SKLADKA;
                    Decimal.TryParse(S_Skladka, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out SKLADKA);
                    SKLADKA = SKLADKA * 100;

                    // Every scaled amount must equal exactly what atof gives for its form field; a
                    // single mismatch fails with -1.
                    if (Decimal.ToDouble(DOCHOD) != atof(i_sKwota_dochodu) || Decimal.ToDouble(PODSTAWA) != atof(i_sPodstawa_skala) || Decimal.ToDouble(SKLADKA) != atof(i_sSkladka_skala))
                        return -1L;

                }
            }
            // Passed, or out of scope.
            return 0L;
        }
        #endregion

        /// <summary>
        /// Dodaje do zapytania parametry z kodami tytułu, emerytalno-rentowym i szczególnym
        /// </summary>
        private static void DodajParametryKodow(DbCommand polecenie, string kodTytulu, string kodEmre, string kodStniep)
        {
            // Binds the codes under the names the queries use. Each name must match its
            // @KOD_TYTULU, @KOD_EMRE or @KOD_STNIEP placeholder, or the value is not substituted.
            DodajParametr(polecenie, "@KOD_TYTULU", kodTytulu);
            DodajParametr(polecenie, "@KOD_EMRE", kodEmre);
            DodajParametr(polecenie, "@KOD_STNIEP", kodStniep);
        }

        /// <summary>
        /// Creates the parameter through the command itself, so it is of the same provider type as
        /// the command. A null value is stored as an empty string, so a missing code is compared
        /// with '' in SQL instead of being sent as a null value.
        /// </summary>
        private static void DodajParametr(DbCommand polecenie, string nazwa, string wartosc)
        {
            DbParameter parametr = polecenie.CreateParameter();
            parametr.ParameterName = nazwa;
            parametr.Value = wartosc ?? "";
            polecenie.Parameters.Add(parametr);
        }
    }
}
