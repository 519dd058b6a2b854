/*
 * Validation rules for a contribution declaration. Each rule takes field values as strings and
 * returns 0 when it passes or does not apply, and -1 when it reports an error. The tax-form rules
 * XM0143_2, XM0144_1, XM0144_2, XM0145_2 and XM0146_2 share one path: check filled fields, read a
 * start date and a maximum correction date through fs_DajParamW, and parse the period and fill
 * date. They then ask f_czyPierwszorazowy and f_czyIstniejePotwierdzonyWniosekOZwrot, test the
 * title code against three groups from sl_dajIdGrupy, and query UBEZP_DG_ZDROWOTNA for a
 * FORMA_PODATKOWA row. XP0388_11 and XM0164_1 reuse only the group test. Every query runs on the
 * shared Connection through RegulySkrosneBazyObj, scoped by ID_PL_DRAMERO and ID_UB_DRAMERO, with
 * codes bound by DodajParametrZdr.
 */
using System;
using System.Data;
using System.Data.Common;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Returns -1 when the form field is empty, the correction window is still open, a current
        /// DG_ROCZNEZDR row exists for the settlement year, and UBEZP_DG_ZDROWOTNA already holds a
        /// FORMA_PODATKOWA '1' row for this title, EMRE and STNIEP code in the period. Every other
        /// path returns 0.
        /// </summary>
        public long XM0143_2(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres,
                             string i_sKod_tyt_ub,
                             string i_sKod_emre,
                             string i_sKod_stniep,
                             string i_sForma_skala,
                             string i_sKwota_dochodu,
                             string i_sPodstawa_skala,
                             string i_sSkladka_skala,
                             string i_sData_wypelnienia)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostają wypełnione i 
            // niewypełnione jest pole forma rozliczeniowa środków [X41663].
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_skala) > 0)
            {
                // A blank number or period, or a nonzero POMINSPACJE result for the form field,
                // ends the rule with 0 rather than -1. An incomplete declaration therefore never
                // fails here.
                return 0;
            }

            // Sprawdź datę od kiedy sprawdzamy form opodatkowania
            string ls_param_D;
            // The start date is looked up as of the current clock, not the declared period. A
            // failed lookup disables the rule with 0 instead of reporting an error.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_formaOdatek_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_formaOdatek_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                // Both parses are exact: the parameter must read yyyy-MM-dd and the period MMyyyy.
                // So "03" followed by a four-digit year Y becomes the first of March of Y, while a
                // slash or dash form fails. Either failure ends the rule with 0.
                return 0;
            }

            // Sprawdź maksymalną datę korekty
            string ls_param_Dmax;
            // The date passed to the lookup depends on the period. For a January period whose year
            // differs from the start date's year, it is the period itself. Otherwise it is the
            // period plus one year. Example with a start year S: period 01/Y with Y ≠ S looks up 1
            // January Y, period 05/Y looks up 1 May Y+1, and period 01/S looks up 1 January S+1.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? ldt_okresPrzelicz : ldt_okresPrzelicz.AddYears(1), out ls_param_Dmax))
            {
                return 0;
            }

            DateTime ldt_dataMaxKorykta;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_Dmax, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_dataMaxKorykta))
            {
                // The maximum correction parameter must also be stored as yyyy-MM-dd. If it is
                // not, the rule silently returns 0 and can never fire.
                return 0;
            }

            // The fill date starts as today. A parsed ddMMyyyy value replaces it only when it is
            // later, so the compared value is the later of the two. A declaration dated ten days
            // ago is judged as of today, one dated five days ahead keeps that future date, and an
            // empty or unparsable value counts as today.
            DateTime ldt_dataWypelnienia = DateTime.Now.Date;
            DateTime ldt_temp;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_temp))
            {
                ldt_dataWypelnienia = DateTime.Now.Date > ldt_temp ? DateTime.Now.Date : ldt_temp;
            }

            // Both lookups run before the gate below, so they are made even when the period turns
            // out to be too early. The refund year follows the same January rule as the correction
            // lookup: period 01/Y with Y different from the start year asks about Y-1, and any
            // other period asks about its own year.
            bool lb_czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Sprawdź czy jest potwierdzony wniosek o zwrot eks 501
            bool lb_czyExistPotwierdzony = f_czyIstniejePotwierdzonyWniosekOZwrot(ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? (ldt_okresPrzelicz.AddYears(-1).Year.ToString()) : ldt_okresPrzelicz.Year.ToString());

            // Rebuilds the period as "yyyy-MM-01" for the group lookups and the strftime
            // comparison. It relies on the MMyyyy layout already accepted by the exact parse:
            // month in characters 0-1 and year in characters 2-5. Example: "03" + Y gives
            // "Y-03-01".
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy przerwa z podstawowej zdrowotnej, wyjątkowej zdrowotnej lub bez opodatkowania
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Wykonaj regułę walidacyjną tylko, gdy dokument nie jest pierwszorazowy
            if (!lb_czyPierwszorazowy && ldt_okresPrzelicz >= ldt_formaOdatek_od && ldt_dataWypelnienia <= ldt_dataMaxKorykta && !lb_czyExistPotwierdzony)
            {
                // The gate needs four things: a non-first-time document, a period on or after the
                // start date, a fill date no later than the maximum correction date (equality
                // still passes), and no confirmed refund request. Inside it, a break means the
                // title code sits in ZDR_DZGOSP, ZDR_DZGOSP_WYJ or ZDR_DZBEZOPOD for the period.
                // The || chain stops at the first matching group, so later groups are not queried.
                if (lb_czyJestPrzerwa)
                {
                    // Sprawdź czy jest wniosek o zmianę na ryczałt 301
                    string ls_sql = "SELECT * FROM DG_ROCZNEZDR A " +
                                    "WHERE  A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' " +
                                    " AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.ROK = " + (ldt_okresPrzelicz.Month == 1 ? (ldt_okresPrzelicz.Year - 1) : ldt_okresPrzelicz.Year) + " AND A.AKTUALNY = '1'";
                    // The annual query subtracts one from the year for every January period,
                    // whatever the start year. This differs from the January rule used for the
                    // parameter lookups. Example: 01/Y checks ROK Y-1 and 05/Y checks ROK Y. Only
                    // rows with AKTUALNY '1' count.
                    DataTable ldt_roczneZdr = new DataTable();
                    // The adapter is disposed right after Fill. If the shared Connection is
                    // closed, DbDataAdapter.Fill opens it for the read and closes it again.
                    using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                    {
                        adapter.Fill(ldt_roczneZdr);
                    }
                    // Without a current annual row the rule passes, so the per-period tax-form
                    // lookup only happens once such a row exists. Any row count above zero is
                    // enough.
                    if (ldt_roczneZdr.Rows.Count > 0)
                    {

                        // strftime reduces OKRES to its date part before comparing with ls_okres.
                        // A stored period matches only when it falls on the first day of the
                        // month, whatever its time of day.
                        ls_sql = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                                "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tytulu " +
                                " AND A.KOD_EMRE = @kod_emre " +
                                " AND A.KOD_STNIEP = @kod_stniep " +
                                " AND strftime('%Y-%m-%d', A.OKRES) = '" + ls_okres + "' AND A.FORMA_PODATKOWA = '1' ORDER BY A.ID_ZAPIS desc";
                        DataTable ldt_zdrowotna = new DataTable();
                        using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                        {
                            // The three codes are added to SelectCommand before Fill runs. The
                            // names must match the @ placeholders in the SQL text, and a null code
                            // is sent as an empty string.
                            DodajParametrZdr(adapter, "@kod_tytulu", i_sKod_tyt_ub);
                            DodajParametrZdr(adapter, "@kod_emre", i_sKod_emre);
                            DodajParametrZdr(adapter, "@kod_stniep", i_sKod_stniep);
                            adapter.Fill(ldt_zdrowotna);
                        }
                        // Any matching row, however many, gives -1: a FORMA_PODATKOWA '1' record
                        // exists for the period while the declared form field was left empty. The
                        // ordering does not matter in this branch.
                        if (ldt_zdrowotna.Rows.Count > 0)
                        {
                            return -1;
                        }

                    }
                }
            }

            // Reached whenever a guard, the gate, the break test or either lookup finds nothing to
            // report.
            return 0;
        }

        /// <summary>
        /// Counterpart of XM0143_2 for a filled form field. It requires a FORMA_PODATKOWA '2' row
        /// for the period and checks that the newest such row carries the same income, base and
        /// contribution as the declaration. A missing row or any differing amount returns -1.
        /// </summary>
        public long XM0144_1(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres,
                             string i_sKod_tyt_ub,
                             string i_sKod_emre,
                             string i_sKod_stniep,
                             string i_sForma_liniowy,
                             string i_sKwota_dochodu,
                             string i_sPodstawa_liniowy,
                             string i_sSkladka_liniowy,
                             string i_sData_wypelnienia)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostaną wypełnione i 
            // wypełnione jest pole forma rozliczeniowa środków [X41663].
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_liniowy) == 0)
            {
                // Opposite of XM0143_2's guard: here an empty form field, or a blank number or
                // period, makes the rule return 0.
                return 0;
            }

            // Sprawdź datę od kiedy sprawdzamy form opodatkowania
            string ls_param_D;
            // The start-date lookup and its failure handling match XM0143_2, so both rules open
            // and close on the same parameter.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_formaOdatek_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_formaOdatek_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                // An unparsable parameter or period returns 0. For example, a period written with
                // a separator never reaches the database checks.
                return 0;
            }

            // Sprawdź maksymalną datę korekty
            string ls_param_Dmax;
            // The extra parentheses do not change the meaning, because ?: binds more loosely than
            // &&. The lookup date is the same as in XM0143_2: the January period itself when its
            // year differs from the start year, otherwise the period plus one year.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", (ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year) ? ldt_okresPrzelicz : ldt_okresPrzelicz.AddYears(1), out ls_param_Dmax))
            {
                return 0;
            }

            DateTime ldt_dataMaxKorykta;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_Dmax, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_dataMaxKorykta))
            {
                // A maximum correction parameter that does not parse as yyyy-MM-dd makes the rule
                // pass.
                return 0;
            }

            // As in XM0143_2, the fill date is the later of today and the declared ddMMyyyy date.
            // An unreadable declared date falls back to today.
            DateTime ldt_dataWypelnienia = DateTime.Now.Date;
            DateTime ldt_temp;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_temp))
            {
                ldt_dataWypelnienia = DateTime.Now.Date > ldt_temp ? DateTime.Now.Date : ldt_temp;
            }

            // The refund year uses the same January rule as the lookup date above, so both are
            // about the same settlement year.
            bool lb_czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Sprawdź czy jest potwierdzony wniosek o zwrot eks 501
            bool lb_czyExistPotwierdzony = f_czyIstniejePotwierdzonyWniosekOZwrot((ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year) ? (ldt_okresPrzelicz.AddYears(-1).Year.ToString()) : ldt_okresPrzelicz.Year.ToString());

            // Same yyyy-MM-01 reconstruction as the other rules. It must stay identical, because
            // the strftime comparison below matches on this exact text.
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy przerwa z podstawowej zdrowotnej, wyjątkowej zdrowotnej lub bez opodatkowania
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Wykonaj regułę walidacyjną tylko, gdy dokument nie jest pierwszorazowy
            if (!lb_czyPierwszorazowy && ldt_okresPrzelicz >= ldt_formaOdatek_od && ldt_dataWypelnienia <= ldt_dataMaxKorykta && !lb_czyExistPotwierdzony)
            {

                // The gate is the same as XM0143_2's. Only a non-first-time document in an open
                // correction window, with no confirmed refund and with a break group match,
                // reaches the queries.
                if (lb_czyJestPrzerwa)
                {

                    // Sprawdź czy jest wniosek o zmianę na liniowy 302
                    string ls_sql = "SELECT * FROM DG_ROCZNEZDR A " +
                                    "WHERE  A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' " +
                                    " AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.ROK = " + (ldt_okresPrzelicz.Month == 1 ? (ldt_okresPrzelicz.Year - 1) : ldt_okresPrzelicz.Year) + " AND A.AKTUALNY = '1'";
                    // The ROK filter takes the previous year for any January period, as in
                    // XM0143_2. No current annual row means nothing is compared and the rule
                    // passes.
                    DataTable ldt_roczneZdr = new DataTable();
                    using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                    {
                        adapter.Fill(ldt_roczneZdr);
                    }
                    if (ldt_roczneZdr.Rows.Count > 0)
                    {

                        // FORMA_PODATKOWA '2' is filtered, and ORDER BY ID_ZAPIS desc puts the row
                        // with the highest ID_ZAPIS first. Only that first row is read for the
                        // amount comparison below.
                        ls_sql = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                                "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tytulu " +
                                " AND A.KOD_EMRE = @kod_emre " +
                                " AND A.KOD_STNIEP = @kod_stniep " +
                                " AND strftime('%Y-%m-%d', A.OKRES) = '" + ls_okres + "' AND A.FORMA_PODATKOWA = '2' ORDER BY A.ID_ZAPIS desc";
                        DataTable ldt_zdrowotna = new DataTable();
                        using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                        {
                            DodajParametrZdr(adapter, "@kod_tytulu", i_sKod_tyt_ub);
                            DodajParametrZdr(adapter, "@kod_emre", i_sKod_emre);
                            DodajParametrZdr(adapter, "@kod_stniep", i_sKod_stniep);
                            adapter.Fill(ldt_zdrowotna);
                        }
                        // Reversed from XM0143_2: the form field is filled here, so having no '2'
                        // record for the period is itself the error.
                        if (ldt_zdrowotna.Rows.Count == 0)
                        {
                            return -1;
                        }

                        // Sprawdź wartości w bazie danych
                        var ldt_dochod = ldt_zdrowotna.Rows[0]["DOCHOD"];
                        // A SQL NULL arrives from the DataRow indexer as DBNull.Value rather than
                        // null. DBNull.ToString() yields an empty string, so such a column falls
                        // through to a failed parse and is treated as 0.
                        var ldt_podstawa = ldt_zdrowotna.Rows[0]["PODSTAWA"];
                        var ldt_skladka = ldt_zdrowotna.Rows[0]["SKLADKA"];

                        string ls_dochod = ldt_dochod != null ? ldt_dochod.ToString() : "";
                        string ls_podstawa = ldt_podstawa != null ? ldt_podstawa.ToString() : "";
                        string ls_skladka = ldt_skladka != null ? ldt_skladka.ToString() : "";

                        // These zero starts are overwritten by TryParse, which also writes 0 on
                        // failure. A failed parse therefore always compares as 0.
                        decimal ld_dochod = 0;
                        decimal ld_podstawa = 0;
                        decimal ld_skladka = 0;

                        // Only a decimal point is allowed, under the invariant culture. "1234.56"
                        // parses to 1234.56, but a minus sign, a thousands separator, surrounding
                        // spaces or a comma decimal fail and leave 0. Multiplying by 100 turns
                        // 1234.56 into 123456.
                        decimal.TryParse(ls_dochod, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out ld_dochod);
                        ld_dochod = ld_dochod * 100;
                        decimal.TryParse(ls_podstawa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out ld_podstawa);
                        ld_podstawa = ld_podstawa * 100;
                        decimal.TryParse(ls_skladka, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out ld_skladka);
                        ld_skladka = ld_skladka * 100;

                        // All three comparisons use exact double equality against atof of the
                        // declared strings. For a stored PODSTAWA of 5000.00, the declared base
                        // must give exactly 500000. A mismatch in any one of income, base or
                        // contribution returns -1.
                        if ((double)ld_dochod != atof(i_sKwota_dochodu) || (double)ld_podstawa != atof(i_sPodstawa_liniowy) || (double)ld_skladka != atof(i_sSkladka_liniowy))
                        {
                            return -1;
                        }
                    }
                }
            }

            // Passing cases end here: a guard not met, a closed gate, no break, no annual row, or
            // all three amounts equal.
            return 0;
        }

        /// <summary>
        /// Same shape as XM0143_2, but the error comes from an existing FORMA_PODATKOWA '2' row
        /// while the form field is empty. The income, base and contribution arguments do not take
        /// part in the result.
        /// </summary>
        public long XM0144_2(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres,
                             string i_sKod_tyt_ub,
                             string i_sKod_emre,
                             string i_sKod_stniep,
                             string i_sForma_liniowy,
                             string i_sKwota_dochodu,
                             string i_sPodstawa_liniowy,
                             string i_sSkladka_liniowy,
                             string i_sData_wypelnienia)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostaną wypełnione i 
            // niewypełnione jest pole forma rozliczeniowa środków [X41663].
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sForma_liniowy) > 0)
            {
                // Applies only when the number and period are filled and POMINSPACJE reports zero
                // for the form field.
                return 0;
            }

            // Sprawdź datę od kiedy sprawdzamy form opodatkowania
            string ls_param_D;
            // The start date is read as of the current clock. A failed lookup ends the rule with
            // 0.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_formaOdatek_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_formaOdatek_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                // The period must parse exactly as MMyyyy and the parameter as yyyy-MM-dd, or the
                // rule passes.
                return 0;
            }

            // Sprawdź maksymalną datę korekty
            string ls_param_Dmax;
            // Same January exception as the other rules: a January period in a year other than the
            // start year looks up its own date, and all other periods look up one year later.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? ldt_okresPrzelicz : ldt_okresPrzelicz.AddYears(1), out ls_param_Dmax))
            {
                return 0;
            }

            DateTime ldt_dataMaxKorykta;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_Dmax, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_dataMaxKorykta))
            {
                // An unreadable maximum correction date makes the rule pass instead of failing.
                return 0;
            }

            DateTime ldt_dataWypelnienia = DateTime.Now.Date;
            DateTime ldt_temp;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_temp))
            {
                // The later of today and the declared fill date is used. An earlier declared date
                // never narrows the correction window.
                ldt_dataWypelnienia = DateTime.Now.Date > ldt_temp ? DateTime.Now.Date : ldt_temp;
            }

            // The refund check year is the period's year, or the previous year for a January
            // period whose year differs from the start year.
            bool lb_czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Sprawdź czy jest potwierdzony wniosek o zwrot eks 501
            bool lb_czyExistPotwierdzony = f_czyIstniejePotwierdzonyWniosekOZwrot(ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? ldt_okresPrzelicz.AddYears(-1).Year.ToString() : ldt_okresPrzelicz.Year.ToString());

            // The month is characters 0-1 and the year characters 2-5 of the MMyyyy period, giving
            // "yyyy-MM-01".
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy przerwa z podstawowej zdrowotnej, wyjątkowej zdrowotnej lub bez opodatkowania
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Wykonaj regułę walidacyjną tylko, gdy dokument nie jest pierwszorazowy
            if (!lb_czyPierwszorazowy && ldt_okresPrzelicz >= ldt_formaOdatek_od && ldt_dataWypelnienia <= ldt_dataMaxKorykta && !lb_czyExistPotwierdzony)
            {
                // The break test covers ZDR_DZGOSP, ZDR_DZGOSP_WYJ and ZDR_DZBEZOPOD. All three
                // lookups run before the gate, but their result only matters once the gate is
                // open.
                if (lb_czyJestPrzerwa)
                {
                    // Sprawdź czy jest wniosek o zmianę na liniowy 302
                    string ls_sql = "SELECT * FROM DG_ROCZNEZDR A " +
                                    "WHERE  A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' " +
                                    " AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.ROK = " + (ldt_okresPrzelicz.Month == 1 ? (ldt_okresPrzelicz.Year - 1) : ldt_okresPrzelicz.Year) + " AND A.AKTUALNY = '1'";
                    // The current annual row is required before the period lookup; for a January
                    // period the ROK filter takes the previous year.
                    DataTable ldt_roczneZdr = new DataTable();
                    using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                    {
                        adapter.Fill(ldt_roczneZdr);
                    }

                    // An empty result ends the rule with 0.
                    if (ldt_roczneZdr.Rows.Count > 0)
                    {

                        // Apart from the FORMA_PODATKOWA value '2', this query matches XM0143_2's,
                        // including the strftime comparison on the first day of the month.
                        ls_sql = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                                "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tytulu " +
                                " AND A.KOD_EMRE = @kod_emre " +
                                " AND A.KOD_STNIEP = @kod_stniep " +
                                " AND strftime('%Y-%m-%d', A.OKRES) = '" + ls_okres + "' AND A.FORMA_PODATKOWA = '2' ORDER BY A.ID_ZAPIS desc";
                        DataTable ldt_zdrowotna = new DataTable();
                        using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                        {
                            DodajParametrZdr(adapter, "@kod_tytulu", i_sKod_tyt_ub);
                            DodajParametrZdr(adapter, "@kod_emre", i_sKod_emre);
                            DodajParametrZdr(adapter, "@kod_stniep", i_sKod_stniep);
                            adapter.Fill(ldt_zdrowotna);
                        }
                        // Any '2' record for this title, EMRE and STNIEP code in the period, while
                        // the form field is empty, returns -1.
                        if (ldt_zdrowotna.Rows.Count > 0)
                        {
                            return -1;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 when the title code belongs to group ZDR_PODLEGA_NIEPLACI for the period and
        /// the declared health base is positive. It uses no parameters, no dates and no first-time
        /// check.
        /// </summary>
        public long XP0388_11(string i_sIdentyfikator_okres,
                              string i_sKod_tyt_ub,
                              string i_sPodstawa_zdr)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostaną wypełnione.
            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sPodstawa_zdr) == 0)
            {
                // All three fields must give a nonzero POMINSPACJE result, or the rule returns 0.
                return 0;
            }

            // The period is not parsed first here, so this relies on the MMyyyy layout directly.
            // Substring(2, 4) reads characters up to index 5 and needs at least six characters.
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool lb_czyJestZidPlacUb = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_PODLEGA_NIEPLACI"), ls_okres);

            // A zero or negative base passes even for a title in the group. For example, atof of
            // "0" gives 0, which is not greater than 0.
            if (lb_czyJestZidPlacUb && atof(i_sPodstawa_zdr) > 0)
            {
                return -1;
            }

            // Reached when the title code is outside the group or the base is not positive.
            return 0;
        }

        /// <summary>
        /// Year-settlement rule. It returns -1 for a qualifying period when all four base fields
        /// are empty or zero, yet some other amount or form field is not, and the title code falls
        /// in one of the three break groups.
        /// </summary>
        public long XM0164_1(string i_sKod_tyt,
                                     string i_sPrawo_em_rent,
                                     string i_sSt_niep,
                                     string i_sIdentyfikator_okres,
                                     string i_sData_wypelnienia,
                                     string i_sPodst_EmRent,
                                     string i_sPodst_Ch,
                                     string i_sPodst_W,
                                     string i_sPodst_Z,
                                     string i_sE_Ubezp,
                                     string i_sR_Ubezp,
                                     string i_sCH_Ubezp,
                                     string i_sW_Ubezp,
                                     string i_sZ_Ubezp,
                                     string i_sE_Platnik,
                                     string i_sR_Platnik,
                                     string i_sCH_Platnik,
                                     string i_sW_Platnik,
                                     string i_sZ_Platnik,
                                     string i_sE_BP,
                                     string i_sR_BP,
                                     string i_sCH_BP,
                                     string i_sW_BP,
                                     string i_sZ_BP,
                                     string i_sE_PFRON,
                                     string i_sR_PFRON,
                                     string i_sCH_PFRON,
                                     string i_sW_PFRON,
                                     string i_sE_FK,
                                     string i_sR_FK,
                                     string i_sCH_FK,
                                     string i_sW_FK,
                                     string i_sZ_FK,
                                     string i_sSw_z_chorobow,
                                     string i_sWyn_z_chorobow,
                                     string i_sSw_z_wypadkow,
                                     string i_sSw_z_bp,
                                     string i_sSkl_FP,
                                     string i_sSkl_FGsP,
                                     string i_sSkl_FEP,
                                     string i_sE_SumySkl,
                                     string i_sR_SumySkl,
                                     string i_sCH_SumySkl,
                                     string i_sW_SumySkl,
                                     string i_sEiR_SumySkl,
                                     string i_sSuma_EiR_ub,
                                     string i_sSuma_EiR_pl,
                                     string i_sSuma_EiR_BP,
                                     string i_sSuma_EiR_PFRON,
                                     string i_sSuma_EiR_FK,
                                     string i_sCHiW_SumySkl,
                                     string i_sSuma_CHiW_ub,
                                     string i_sSuma_CHiW_pl,
                                     string i_sSuma_CHiW_BP,
                                     string i_sSuma_CHiW_PFRON,
                                     string i_sSuma_CHiW_FK,
                                     string i_sKwota_skladek_spol,
                                     string i_sLaczna_kw_do_potr,
                                     string i_sKwota_do_zwrotu,
                                     string i_sKwota_do_zapl,
                                     string i_sKwota_skladek_zdrow,
                                     string i_sKwota_wynag_zdrow,
                                     string i_sKwota_do_zapl_zdr,
                                     string i_sKwota_FPiFGsP,
                                     string i_sInfo_o_przekrocz,
                                     string i_sForma_wg_skali,
                                     string i_sForma_liniowy,
                                     string i_sForma_karta,
                                     string i_sForma_ryczalt,
                                     string i_sBez_formy,
                                     string i_sRozliczenie_rok)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostają wypełnione.
            if (POMINSPACJE(i_sKod_tyt) == 0 ||
                    POMINSPACJE(i_sPrawo_em_rent) == 0 ||
                    POMINSPACJE(i_sSt_niep) == 0 ||
                    POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                    POMINSPACJE(i_sRozliczenie_rok) == 0)
            {
                // The five mandatory fields include i_sRozliczenie_rok. Any one of them blank ends
                // the rule with 0 before anything else is evaluated.
                return 0;
            }
            // Evaluated once, before the parameter lookup. It is true only when
            // b_AllNumbersEmptyOrZero accepts the whole array of contribution, sum, amount and
            // form fields. The four base fields are not in this array; they are checked separately
            // below.
            bool lb_czyWszystkoEmptyLubZero = b_AllNumbersEmptyOrZero(new string[] {
                                                                                        i_sE_Ubezp,
                                                                                        i_sR_Ubezp,
                                                                                        i_sCH_Ubezp,
                                                                                        i_sW_Ubezp,
                                                                                        i_sE_Platnik,
                                                                                        i_sR_Platnik,
                                                                                        i_sCH_Platnik,
                                                                                        i_sW_Platnik,
                                                                                        i_sZ_Platnik,
                                                                                        i_sE_BP,
                                                                                        i_sR_BP,
                                                                                        i_sCH_BP,
                                                                                        i_sW_BP,
                                                                                        i_sZ_BP,
                                                                                        i_sE_PFRON,
                                                                                        i_sR_PFRON,
                                                                                        i_sCH_PFRON,
                                                                                        i_sW_PFRON,
                                                                                        i_sE_FK,
                                                                                        i_sR_FK,
                                                                                        i_sCH_FK,
                                                                                        i_sW_FK,
                                                                                        i_sZ_FK,
                                                                                        i_sSw_z_chorobow,
                                                                                        i_sWyn_z_chorobow,
                                                                                        i_sSw_z_wypadkow,
                                                                                        i_sSw_z_bp,
                                                                                        i_sSkl_FP,
                                                                                        i_sSkl_FGsP,
                                                                                        i_sSkl_FEP,
                                                                                        i_sE_SumySkl,
                                                                                        i_sR_SumySkl,
                                                                                        i_sCH_SumySkl,
                                                                                        i_sW_SumySkl,
                                                                                        i_sEiR_SumySkl,
                                                                                        i_sSuma_EiR_ub,
                                                                                        i_sSuma_EiR_pl,
                                                                                        i_sSuma_EiR_BP,
                                                                                        i_sSuma_EiR_PFRON,
                                                                                        i_sSuma_EiR_FK,
                                                                                        i_sCHiW_SumySkl,
                                                                                        i_sSuma_CHiW_ub,
                                                                                        i_sSuma_CHiW_pl,
                                                                                        i_sSuma_CHiW_BP,
                                                                                        i_sSuma_CHiW_PFRON,
                                                                                        i_sSuma_CHiW_FK,
                                                                                        i_sKwota_skladek_spol,
                                                                                        i_sLaczna_kw_do_potr,
                                                                                        i_sKwota_do_zwrotu,
                                                                                        i_sKwota_wynag_zdrow,
                                                                                        i_sKwota_FPiFGsP,
                                                                                        i_sForma_wg_skali,
                                                                                        i_sForma_liniowy,
                                                                                        i_sForma_karta,
                                                                                        i_sForma_ryczalt,
                                                                                        i_sBez_formy});

            // Sprawdź datę od kiedy sprawdzamy rozliczenie roczne
            string ls_param_D;
            // This rule reads ZDR_ROZLICZROK_OD instead of the tax-form start date. The lookup
            // uses the current clock, and a failed lookup returns 0.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_rozliczRok_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_rozliczRok_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                // The parameter must parse as yyyy-MM-dd and the period as MMyyyy, or the rule
                // passes.
                return 0;
            }

            // The "yyyy-MM-01" form here only feeds the group lookups; no query in this rule
            // compares against it.
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy jest przerwa
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                                     fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                                     fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Applies only to a period no earlier than the parameter date and in the same month of
            // the year. Example: with a parameter of 2024-04-01, 042024 and 042025 qualify, while
            // 032025 is a different month. April periods of earlier years are excluded by the
            // first condition.
            if (ldt_okresPrzelicz >= ldt_rozliczRok_od && ldt_okresPrzelicz.Month == ldt_rozliczRok_od.Month)
            {
                // Sprawdź czy pola podstaw wymiaru są puste lub zerowe
                if (b_AllNumbersEmptyOrZero(new string[] { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z }))
                {
                    // The error needs three things together: every base empty or zero, at least
                    // one other value nonzero, and a break. Example: all four bases "0", E_Ubezp
                    // "12.34" and the title in ZDR_DZGOSP give -1. If E_Ubezp were also zero, the
                    // rule returns 0.
                    if (!lb_czyWszystkoEmptyLubZero)
                    {
                        // When the title code is in none of the three break groups, the mismatch
                        // between bases and amounts is not reported.
                        if (lb_czyJestPrzerwa)
                        {
                            // Wyślij błąd
                            return -1;
                        }
                    }
                }
            }

            // All non-qualifying periods and non-matching combinations return 0.
            return 0;
        }

        /// <summary>
        /// Differs from XM0143_2 in four ways. The correction lookup always uses the period plus
        /// one year, the refund year is always the period's year, and the error path opens only
        /// when the fill date is past the maximum correction date or a refund is confirmed. It also
        /// requires a positive base and looks for FORMA_PODATKOWA '4'.
        /// </summary>
        public long XM0145_2(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres,
                             string i_sKod_tyt,
                             string i_sPrawo_EmRent,
                             string i_sSt_niep,
                             string i_sForma_ryczalt,
                             string i_sSuma_przychodow,
                             string i_sDeklaracja,
                             string i_sKwota_przychodow,
                             string i_sPodstawa_ryczalt,
                             string i_sSkladka_ryczalt,
                             string i_sData_wypelnienia,
                             string i_sPodst_EmRent,
                             string i_sPodst_Ch,
                             string i_sPodst_W,
                             string i_sPodst_Z)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostają wypełnione, a pole forma rozliczeniowa środków [X41663] nie jest wypełnione.
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt) == 0 || POMINSPACJE(i_sForma_ryczalt) > 0)
            {
                // The title code is mandatory here as well. A nonzero POMINSPACJE result for the
                // form field makes the rule not apply.
                return 0;
            }

            // Sprawdź datę od kiedy sprawdzamy form opodatkowania
            string ls_param_D;
            // The start date comes from the same ZDR_FORMAOPODAT_OD parameter as the other
            // tax-form rules.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_formaOdatek_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_formaOdatek_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                // Exact parsing of both dates; a failure means 0.
                return 0;
            }

            // Sprawdź maksymalną datę korekty
            string ls_param_Dmax;
            // There is no January exception here. Period 01/Y looks up 1 January Y+1, just as 05/Y
            // looks up 1 May Y+1.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", ldt_okresPrzelicz.AddYears(1), out ls_param_Dmax))
            {
                return 0;
            }

            DateTime ldt_dataMaxKorykta;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_Dmax, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_dataMaxKorykta))
            {
                // An unreadable maximum correction date makes the rule return 0.
                return 0;
            }

            DateTime ldt_dataWypelnienia = DateTime.Now.Date;
            DateTime ldt_temp;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_temp))
            {
                // The later of today and the declared date, as in the other rules. An unparsable
                // declared date counts as today.
                ldt_dataWypelnienia = DateTime.Now.Date > ldt_temp ? DateTime.Now.Date : ldt_temp;
            }

            // The refund request is checked for the period's own year, with no January adjustment.
            bool lb_czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Sprawdź czy jest potwierdzony wniosek o zwrot eks 501
            bool lb_czyExistPotwierdzony = f_czyIstniejePotwierdzonyWniosekOZwrot(ldt_okresPrzelicz.Year.ToString());

            // The "yyyy-MM-01" string feeds both the break groups and the strftime filter, so the
            // two must agree on format.
            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy przerwa z podstawowej zdrowotnej, wyjątkowej zdrowotnej lub bez opodatkowania
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Wykonaj regułę walidacyjną tylko, gdy dokument nie jest pierwszorazowy
            if (!lb_czyPierwszorazowy)
            {
                // At least one of the four bases must be positive. All zero, negative or empty
                // bases end the rule with 0.
                if (atof(i_sPodst_EmRent) > 0 || atof(i_sPodst_Ch) > 0 || atof(i_sPodst_W) > 0 || atof(i_sPodst_Z) > 0)
                {
                    // Periods before the start date are never checked.
                    if (ldt_okresPrzelicz >= ldt_formaOdatek_od)
                    {

                        // This is the inverse of XM0143_2's window test. The rule continues when
                        // the fill date is strictly after the maximum correction date, or when a
                        // refund is confirmed. A fill date equal to the maximum correction date
                        // with no refund passes.
                        if (ldt_dataWypelnienia > ldt_dataMaxKorykta || lb_czyExistPotwierdzony)
                        {

                            // Only a title code in one of the three break groups leads to the
                            // database lookup.
                            if (lb_czyJestPrzerwa)
                            {
                                // Sprawdź czy jest wniosek na ryczałt menu 145
                                string ls_sql = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                                                "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tytulu " +
                                                " AND A.KOD_EMRE = @kod_emre " +
                                                " AND A.KOD_STNIEP = @kod_stniep " +
                                                " AND strftime('%Y-%m-%d', A.OKRES) = '" + ls_okres + "' AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";
                                // Looks for any FORMA_PODATKOWA '4' row with the same title, EMRE
                                // and STNIEP codes in the period; no annual DG_ROCZNEZDR row is
                                // required first.
                                DataTable ldt_zdrowotna = new DataTable();
                                using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                                {
                                    // The EMRE placeholder takes i_sPrawo_EmRent and the STNIEP
                                    // placeholder takes i_sSt_niep, so argument order decides what
                                    // is matched.
                                    DodajParametrZdr(adapter, "@kod_tytulu", i_sKod_tyt);
                                    DodajParametrZdr(adapter, "@kod_emre", i_sPrawo_EmRent);
                                    DodajParametrZdr(adapter, "@kod_stniep", i_sSt_niep);
                                    adapter.Fill(ldt_zdrowotna);
                                }
                                // Any existing row returns -1 while the form field is empty.
                                if (ldt_zdrowotna.Rows.Count > 0)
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
        /// Same flow as XM0145_2, with two differences. The lookup date and refund year use the
        /// January exception of XM0143_2, and the error looks for a FORMA_PODATKOWA '1' row.
        /// </summary>
        public long XM0146_2(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres,
                             string i_sKod_tyt,
                             string i_sPrawo_EmRent,
                             string i_sSt_niep,
                             string i_sForma_skala,
                             string i_sKwota_dochodu,
                             string i_sPodstawa_skala,
                             string i_sSkladka_skala,
                             string i_sData_wypelnienia,
                             string i_sPodst_EmRent,
                             string i_sPodst_Ch,
                             string i_sPodst_W,
                             string i_sPodst_Z)
        {
            // Regula obowiązuje tylko, gdy wszystkie pola obligatoryjne zostają wypełnione i 
            // niewypełnione jest pole forma rozliczeniowa środków [X41663].
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt) == 0 || POMINSPACJE(i_sForma_skala) > 0)
            {
                // The number, period and title code must be filled, and POMINSPACJE must report
                // zero for the form field.
                return 0;
            }

            // Sprawdź datę od kiedy sprawdzamy form opodatkowania
            string ls_param_D;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out ls_param_D))
            {
                return 0;
            }

            DateTime ldt_formaOdatek_od;
            DateTime ldt_okresPrzelicz;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_D, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_formaOdatek_od) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_okresPrzelicz))
            {
                return 0;
            }

            // Sprawdź maksymalną datę korekty
            string ls_param_Dmax;
            // For a January period whose year differs from the start year, the period itself is
            // the lookup date; other periods use one year later.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? ldt_okresPrzelicz : ldt_okresPrzelicz.AddYears(1), out ls_param_Dmax))
            {
                return 0;
            }

            DateTime ldt_dataMaxKorykta;

            // Konwersja na DateTime
            if (!DateTime.TryParseExact(ls_param_Dmax, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out ldt_dataMaxKorykta))
            {
                return 0;
            }

            DateTime ldt_dataWypelnienia = DateTime.Now.Date;
            DateTime ldt_temp;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out ldt_temp))
            {
                // The fill date is never earlier than today, so an old declared date only moves
                // closer to the correction limit.
                ldt_dataWypelnienia = DateTime.Now.Date > ldt_temp ? DateTime.Now.Date : ldt_temp;
            }

            // The refund year is the previous year for a January period outside the start year,
            // and otherwise the period's year.
            bool lb_czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // Sprawdź czy jest potwierdzony wniosek o zwrot eks 501
            bool lb_czyExistPotwierdzony = f_czyIstniejePotwierdzonyWniosekOZwrot(ldt_okresPrzelicz.Month == 1 && ldt_okresPrzelicz.Year != ldt_formaOdatek_od.Year ? ldt_okresPrzelicz.AddYears(-1).Year.ToString() : ldt_okresPrzelicz.Year.ToString());

            string ls_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // Sprawdź czy przerwa z podstawowej zdrowotnej, wyjątkowej zdrowotnej lub bez opodatkowania
            bool lb_czyJestPrzerwa = fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), ls_okres) ||
                fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), ls_okres);

            // Wykonaj regułę walidacyjną tylko, gdy dokument nie jest pierwszorazowy
            if (!lb_czyPierwszorazowy)
            {
                // Any positive base among the four lets the check continue; atof decides
                // positivity.
                if (atof(i_sPodst_EmRent) > 0 || atof(i_sPodst_Ch) > 0 || atof(i_sPodst_W) > 0 || atof(i_sPodst_Z) > 0)
                {
                    if (ldt_okresPrzelicz >= ldt_formaOdatek_od)
                    {

                        // Continues only once the correction window has closed or a refund is
                        // confirmed, mirroring XM0145_2.
                        if (ldt_dataWypelnienia > ldt_dataMaxKorykta || lb_czyExistPotwierdzony)
                        {
                            // Without a break group match for the title code, the rule returns 0.
                            if (lb_czyJestPrzerwa)
                            {
                                // Sprawdź czy jest wniosek na skalę 346
                                string ls_sql = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                                                "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tytulu " +
                                                " AND A.KOD_EMRE = @kod_emre " +
                                                " AND A.KOD_STNIEP = @kod_stniep " +
                                                " AND strftime('%Y-%m-%d', A.OKRES) = '" + ls_okres + "' AND A.FORMA_PODATKOWA = '1' ORDER BY A.ID_ZAPIS desc";
                                // Any FORMA_PODATKOWA '1' row for the same codes and period
                                // counts; ordering and row count do not matter.
                                DataTable ldt_zdrowotna = new DataTable();
                                using (var adapter = RegulySkrosneBazyObj.CreateDataAdapter(ls_sql, Connection))
                                {
                                    DodajParametrZdr(adapter, "@kod_tytulu", i_sKod_tyt);
                                    DodajParametrZdr(adapter, "@kod_emre", i_sPrawo_EmRent);
                                    DodajParametrZdr(adapter, "@kod_stniep", i_sSt_niep);
                                    adapter.Fill(ldt_zdrowotna);
                                }
                                if (ldt_zdrowotna.Rows.Count > 0)
                                {
                                    // Reports the error while the form field is empty and such a
                                    // row exists.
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
        /// Adds one named parameter to the adapter's SelectCommand. It must be called before Fill
        /// so the value is present when the command runs.
        /// </summary>
        private static void DodajParametrZdr(DbDataAdapter adapter, string nazwa, string wartosc)
        {
            // The parameter is created through the command, so its type belongs to the same
            // provider as the adapter.
            DbParameter parametr = adapter.SelectCommand.CreateParameter();
            parametr.ParameterName = nazwa;
            // A null value becomes an empty string, so a null code still binds. The query then
            // compares the column with "".
            parametr.Value = wartosc ?? string.Empty;
            adapter.SelectCommand.Parameters.Add(parametr);
        }
    }
}
