/*
 * Implements a set of verification rules for yearly health-contribution settlement forms. Each
 * rule is a public method that returns -1 when its condition holds and 0 otherwise, including
 * whenever a required input is blank or a parameter or date cannot be read. Every rule parses the
 * period identifier as MMyyyy and compares it with a date read through fs_DajParamW; most rules
 * act only in the month that matches ZDR_ROZLICZROK_OD. Several rules classify the insurance title
 * code through three group lookups. They then query UBEZP_DG_ZDROWOTNA, UBEZP_PODLEGANIE,
 * DG_ROCZNEZDR or PLATN_MDG for the class's ID_PL_DRAMERO and ID_UB_DRAMERO values, through
 * adapters on the shared Connection or through the shared Command.
 */
using System;
using System.Data;
using System.Data.Common;
using SYVAFEN.BAZAINFO;
using System.Globalization;
using System.Data.Odbc;

namespace SYVAFEN.Reguly_Werfikacyjne
{
public partial class RegulyWeryf : IRegulyWeryf
    {

        #region reguly

        #region 30.0.148.1  -> konieczność wypełnienia deklaracji ZDRAV-4 oraz zdrav-5
        /// <summary>
        /// 30.0.148.1  -> konieczność wypełnienia deklaracji ZDRAV-4 oraz zdrav-5
        /// Miesiąc ostatniego miesiąca roku podatkowego w przypadku przychodu z działalności gospodarczej  lub działalności wykonywanej osobiście, co do której ustawa z dnia 2 lipca 2004 r. o swobodzie  działalności gospodarczej nie stosuje się, dla użytek rozliczenia deklaracji ZDRAV-4 i ZDRAV-5 
        /// -1
        /// </summary>
        public long XM0148_1(string i_sIdentyfikator_okres, 
            string i_sKod_tyt_ub,
            string i_sRozliczenie_rok)
        {
            // A blank period, title code or settlement year ends the rule with 0 before any
            // parameter or database is read.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sKod_tyt_ub) == 0 ||
                POMINSPACJE(i_sRozliczenie_rok) == 0
                ) return (0);

            string sDataOd_param;

            // The reference date comes from parameter ZDR_ROZLICZROK_OD, looked up with the
            // current time. If the lookup fails, the rule passes with 0.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD;

            // TryParseExact with yyyy-MM-dd rejects any other layout of the parameter value, which
            // also ends the rule with 0.
            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            DateTime dIdentyfikatorOkres;

            // MMyyyy yields the first day of that month at midnight, and the comparisons with
            // dDataOD below rely on that.
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // This runs only after the MMyyyy parse succeeded, so the string has six characters.
            // It is reordered into the yyyy-MM-01 form the group lookups take, so digits mmYYYY
            // become YYYY-mm-01.
            string identyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // The title code counts as business income when it belongs to any of the groups
            // ZDR_DZGOSP, ZDR_DZGOSP_WYJ or ZDR_DZBEZOPOD for that month. The || chain stops at
            // the first match.
            bool CzyPrzychodGospodarczy = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator_okres);

            // The check runs only when the period is on or after dDataOD and has the same month.
            // Only Month is compared, so the same month of every later year also qualifies.
            if (dIdentyfikatorOkres >= dDataOD && dIdentyfikatorOkres.Month == dDataOD.Month)
            {
                if (CzyPrzychodGospodarczy)
                {
                    // For a period in year Y the window runs from (Y-1)-01-01 to Y-01-31. That is
                    // January of the previous year through January of the current one, 13 months
                    // in all.
                    var data_od = (dIdentyfikatorOkres.Year -1).ToString() + "-01-01";
                    var data_do = (dIdentyfikatorOkres.Year).ToString() + "-01-31";

                    // The query returns one row per distinct OKRES in the window for this payer
                    // and insured. okres is formatted yyyy-MM-dd so the loop below can match it
                    // against month strings.
                    var sql = " SELECT COUNT(*) as ile, strftime('%Y-%m-%d', A.OKRES) as okres FROM UBEZP_DG_ZDROWOTNA A " +
                        " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' " +
                        " AND   A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                        " AND strftime('%Y-%m-%d', A.OKRES) >= '" + data_od + "' AND strftime('%Y-%m-%d', A.OKRES) <= '" + data_do + "' GROUP BY A.OKRES";

                    DataTable dtG = new DataTable();

                    // The adapter is disposed in finally, so a failing Fill does not keep it. The
                    // exception itself still propagates to the caller.
                    DbDataAdapter da_g = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);

                    try
                    {
                        // The 13 tested after the fill is the window's month count: twelve months
                        // of Y-1 plus January of Y. Grouping is by the full OKRES value, so two
                        // different OKRES values in one month give two rows.
                        da_g.Fill(dtG);
                    }
                    finally
                    {
                        da_g.Dispose();
                    }

                    //czy dostępne dane za wszystkie miesiące z poprzedniego roku
                    if (dtG.Rows.Count == 13) return 0;

                    // brak kompletu miesięcy należy dokonać weryfikacji czy podatnik stał się(przestał być) podatnikiem lub osoba rozliczająca miesiąc mogła być zobowiązana do rozliczenia go (podlegając pod pkt.5 UoSDG) przez część miesiąca

                    //miesiące od stycznia poprzedniego roku do stycznia roku rozliczenia
                    DateTime dt_od = DateTime.ParseExact((dIdentyfikatorOkres.Year - 1).ToString() + "-01-01", "%yyyy-%M-%d", culture);
                    // Both bounds are first days of months, and Equals needs an exact hit.
                    // AddMonths(1) from day 1 keeps landing on day 1, so the loop ends after
                    // visiting January of the current year.
                    DateTime dt_do = DateTime.ParseExact((dIdentyfikatorOkres.Year).ToString() + "-02-01", "%yyyy-%M-%d", culture);

                    // dla wszystkich miesięcy

                    for (; dt_od.Equals(dt_do) == false; dt_od = dt_od.AddMonths(1))
                    {
                        // Select looks for okres equal to this first-of-month string. A month is
                        // treated as missing when no row matches it exactly.
                        var YYYY_MM_DD = dt_od.ToString("yyyy-MM-dd");

                        // miesiące dla którego nie istnieją dane
                        if (dtG.Select("okres = '" + YYYY_MM_DD + "'").Length == 0)
                        {
                            // wybieramy wszystkie podlegania z danego miesiąca
                            string sql_pod = "SELECT " + "A.KODTYTUB AS kod_tyt " +
                                "FROM UBEZP_PODLEGANIE A WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                                " AND A.DATAOD is not A.DATADO AND strftime('%Y-%m-%d', A.DATAOD) <= '" + YYYY_MM_DD + "'" +
                                " AND (A.DATADO IS NULL OR strftime('%Y-%m-%d',DATE(A.DATADO,'-1 day'))  >= '" + YYYY_MM_DD + "')";

                            // sql_pod selects the title codes of coverage periods running on the
                            // month's first day. DATAOD must be on or before it. DATADO must be
                            // null or, shifted back one day, still on or after it, so DATADO acts
                            // as an exclusive end. Rows whose DATAOD equals DATADO are left out.
                            DataTable dtP = new DataTable();

                            DbDataAdapter da_p = RegulySkrosneBazyObj.CreateDataAdapter(sql_pod, Connection);

                            try
                            {
                                da_p.Fill(dtP);
                            }
                            finally
                            {
                                da_p.Dispose();
                            }

                            // This is set when any coverage row active at that month start has a
                            // business-income title code. The group lookups use the missing
                            // month's date, not the form period.
                            bool CzyPrzychodGospodarczy_b = false;

                            foreach (DataRow drow in dtP.Rows)
                            {
                                object kod_tyt_ub = drow["kod_tyt"];
                                // A DBNull value turns into an empty string through ToString and
                                // is then passed to the lookups like any other code.
                                string s_kod_tyt_ub = kod_tyt_ub != null ? kod_tyt_ub.ToString() : "";

                                if (fb_CzyIstniejeKodTytZid(s_kod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), YYYY_MM_DD) ||
                                    fb_CzyIstniejeKodTytZid(s_kod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), YYYY_MM_DD) ||
                                    fb_CzyIstniejeKodTytZid(s_kod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), YYYY_MM_DD))
                                {
                                    CzyPrzychodGospodarczy_b = true;
                                }
                            }

                            if (CzyPrzychodGospodarczy_b)
                            {
                                // One missing month with business-income coverage is enough to
                                // flag the rule. Missing months without such coverage are passed
                                // over.
                                return -1;
                            }
                        }
                    }
                }
            }

            // Reached when the month does not match, the title is not business income, all 13
            // months have data, or no missing month had business-income coverage.
            return 0;
        }

        #endregion



        #region 30.0.158.1  -> Wymagane wypełnienie wniosku o zwrot nadpłaty

        /// <summary>
        /// 30.0.158.1  -> Wymagane wypełnienie wniosku o zwrot nadpłaty
        /// Uwzględnienie wniosku o zwrot, nastąpi po dokonaniu rozliczenia,
        /// tzn. mogą wystąpić różnice pomiędzy wnioskiem, a wyliczonymi kwotami.
        /// -1
        /// </summary>
        public long XM0158_1(   string i_sIdentyfikator_numer,
                                string i_sIdentyfikator_okres,
                                string i_sKod_tyt_ub,
                                string i_sRozliczenie_rok,
                                string i_sZmiana_styczen,
                                string i_sZmiana_lipiec,
                                string i_sForma_skala,
                                string i_sForma_liniowy,
                                string i_sForma_ryczalt,
                                string i_sLaczna_kwota_do_doplaty,
                                string i_sLaczna_kwota_do_zwrotu,
                                string i_sData_wypelnienia,
                                string i_sKod_emre,
                                string i_sSt_niep)
        {
            // i_sRozliczenie_rok is not part of this guard, because a blank value there is one of
            // the conditions the rule looks for below.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sIdentyfikator_numer) == 0 ||
                POMINSPACJE(i_sKod_tyt_ub) == 0
                )  return (0);

            string wypelnienie_formularza_up;

            // This reads the same start-date parameter as the other rules, with the current time
            // as the lookup date.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out wypelnienie_formularza_up))
                return 0;

             DateTime dataup;

             // A parameter value outside yyyy-MM-dd ends the rule with 0, as does a failed period
             // parse below.
             if (!DateTime.TryParseExact(wypelnienie_formularza_up, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dataup))
                return 0;

            DateTime dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            string wypelnienie_korygowania_do;

            // The correction limit ZDR_MAX_DATA_KOREKTA is looked up with the form period rather
            // than the current time. A failed lookup or parse returns 0.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", dIdentyfikatorOkres, out wypelnienie_korygowania_do))
                return 0;

            DateTime datado;
             if (!DateTime.TryParseExact(wypelnienie_korygowania_do, @"yyyy-MM-dd", culture, DateTimeStyles.None, out datado))
               return 0;

            // f_czyPierwszorazowy works from the identifier number, and the rule goes on only when
            // it returns false.
            bool pierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);

            //ustal date wypelnienia formularza

            DateTime dDataWypelnienia = DateTime.Now.Date;

            // A readable ddMMyyyy fill date counts only if it is later than today.
            // dDataWypelnienia is the later of the two, so a back-dated or unreadable fill date is
            // judged as today.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out DateTime dData))
            {
                dDataWypelnienia = DateTime.Now.Date > dData ? DateTime.Now.Date : dData;
            }

            // This looks for a confirmed refund request for the year before the form period.
            bool CzyIstniejePotwierdzonyWniosekOZwrot = f_czyIstniejePotwierdzonyWniosekOZwrot((dIdentyfikatorOkres.Year-1).ToString());

            string identyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // The classification is computed before the gate below but is used only in its
            // innermost condition.
            bool CzyPrzychodGospodarczy = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator_okres);


            // The gate requires a form that is not a first-time one, for a period on or after the
            // start date and in its month.
            if (pierwszorazowy == false && dIdentyfikatorOkres >= dataup && dIdentyfikatorOkres.Month == dataup.Month)
            {
                // Either the fill date is past the correction limit or a confirmed refund request
                // already exists.
                if (dDataWypelnienia > datado || CzyIstniejePotwierdzonyWniosekOZwrot)
                {
                    // A business-income title is required and all eight settlement fields must be
                    // blank. Any filled field ends the rule with 0.
                    if (CzyPrzychodGospodarczy && POMINSPACJE(i_sRozliczenie_rok) == 0 &&
                                                  POMINSPACJE(i_sZmiana_styczen) == 0 &&
                                                  POMINSPACJE(i_sZmiana_lipiec) == 0 &&
                                                  POMINSPACJE(i_sForma_skala) == 0 &&
                                                  POMINSPACJE(i_sForma_liniowy) == 0 &&
                                                  POMINSPACJE(i_sForma_ryczalt) == 0 &&
                                                  POMINSPACJE(i_sLaczna_kwota_do_doplaty) == 0 &&
                                                  POMINSPACJE(i_sLaczna_kwota_do_zwrotu) == 0)
                    {
                        // The query looks for a current (AKTUALNY '1') yearly record of the
                        // previous year for this payer and insured. It must have the same title,
                        // KOD_EMRE and KOD_STNIEP values, and the three ? markers take those
                        // values in that order.
                        var sql = @"SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                  " A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                  " AND A.KOD_TYTULU = ? " +
                                  " AND A.KOD_EMRE = ? " +
                                  " AND A.KOD_STNIEP = ? " +
                                  " AND A.AKTUALNY = '1' " +
                                  " AND A.ROK = " + (dIdentyfikatorOkres.Year - 1).ToString();

                        DataTable dt = new DataTable();

                        DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);

                        try
                        {
                            // Parameters are added in the order of the ? markers, because
                            // DodajParametr gives them no names and they bind by position.
                            DodajParametr(da.SelectCommand, i_sKod_tyt_ub);
                            DodajParametr(da.SelectCommand, i_sKod_emre);
                            DodajParametr(da.SelectCommand, i_sSt_niep);
                            da.Fill(dt);
                        }
                        finally
                        {
                            da.Dispose();
                        }

                        // An existing current record for the previous year, combined with every
                        // settlement field of this form left blank, flags the rule.
                        if (dt.Rows.Count > 0)
                                return -1;
                    }
                }
            }

            return 0;

        }
        #endregion

        #region 30.0.159.1  -> Wymagane wypełnienie wniosku o zwrot nadpłaty - jeśli różnice
        /// <summary>
        /// 30.0.159.1  -> Wymagane wypełnienie wniosku o zwrot nadpłaty
        /// Uwzględnienie wniosku o zwrot, nastąpi po dokonaniu rozliczenia,
        /// tzn. mogą wystąpić różnice pomiędzy wnioskiem, a wyliczonymi kwotami.
        /// -1
        /// </summary>
        public long XM0159_1(string i_sIdentyfikator_numer,
                                string i_sIdentyfikator_okres,
                                string i_sKod_tyt_ub,
                                string i_sRozliczenie_rok,
                                string i_sZmiana_styczen,
                                string i_sZmiana_lipiec,
                                string i_sForma_skala,
                                string i_sDochod_skala,
                                string i_sPodatek_skala,
                                string i_sPodstawa_skala,
                                string i_sSkladka_skala,
                                string i_sSuma_skala,
                                string i_sDoplata_skala,
                                string i_sZwrot_skala,
                                string i_sForma_liniowy,
                                string i_sDochod_liniowy,
                                string i_sPodstawa_liniowy,
                                string i_sSkladka_liniowy,
                                string i_sSuma_liniowy,
                                string i_sDoplata_liniowy,
                                string i_sZwrot_liniowy,
                                string i_sForma_ryczalt,
                                string i_sPrzychod_ryczalt,
                                string i_sPodstawa_ryczalt,
                                string i_sSkladka_ryczalt,
                                string i_sSuma_ryczalt,
                                string i_sDoplata_ryczalt,
                                string i_sZwrot_ryczalt,
                                string i_sLaczna_kwota_do_doplaty,
                                string i_sLaczna_kwota_do_zwrotu,
                                string i_sData_wypelnienia,
                                string i_sKod_emre,
                                string i_sSt_niep)
        {
            // As in XM0158_1, the settlement year is checked later. All amount and form parameters
            // may be blank at this point.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 ||
                POMINSPACJE(i_sIdentyfikator_numer) == 0 ||
                POMINSPACJE(i_sKod_tyt_ub) == 0)  return (0);

            string wypelnienie_formularza_up;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out wypelnienie_formularza_up))
                return 0;

            DateTime dataup;
            if (!DateTime.TryParseExact(wypelnienie_formularza_up, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dataup))
                return 0;

            DateTime dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            string wypelnienie_korygowania_do;

            // The correction limit is looked up with the form period, as in XM0158_1. Any failed
            // lookup or parse returns 0.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", dIdentyfikatorOkres, out wypelnienie_korygowania_do))
                return 0;

            DateTime datado;
            if (!DateTime.TryParseExact(wypelnienie_korygowania_do, @"yyyy-MM-dd", culture, DateTimeStyles.None, out datado))
                return 0;

            //czy to jest pierwszorazowy czy porawiony wniosek
            bool pierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);

            //ustal date wypelnienia formularza

            DateTime dDataWypelnienia = DateTime.Now.Date;

            // As in XM0158_1, the effective fill date is the later of today and a readable
            // ddMMyyyy input.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out DateTime dData))
            {
                dDataWypelnienia = DateTime.Now.Date > dData ? DateTime.Now.Date : dData;
            }

            bool CzyIstniejePotwierdzonyWniosekOZwrot = f_czyIstniejePotwierdzonyWniosekOZwrot((dIdentyfikatorOkres.Year - 1).ToString());

            string identyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            bool CzyPrzychodGospodarczy = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator_okres);

            // The gate is the same as in XM0158_1. Here, though, the settlement year must be
            // filled instead of the fields being blank.
            if (!pierwszorazowy && dIdentyfikatorOkres >= dataup && dIdentyfikatorOkres.Month == dataup.Month)
            {
                if (dDataWypelnienia > datado || CzyIstniejePotwierdzonyWniosekOZwrot)
                {
                    // A non-blank settlement year is required. Its atol value chooses the ROK
                    // searched, whereas XM0158_1 uses the year before the period.
                    if (CzyPrzychodGospodarczy && POMINSPACJE(i_sRozliczenie_rok) > 0)
                    {
                        //czy istnieje  dana deklaracja
                        var sql = @"SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                    " A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.KOD_TYTULU = ? " +
                                    " AND A.KOD_EMRE = ? " +
                                    " AND A.KOD_STNIEP = ? " +
                                    " AND A.AKTUALNY = '1' " +
                                    " AND A.ROK = " + atol(i_sRozliczenie_rok).ToString();

                        DataTable dt = new DataTable();

                        DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);

                        try
                        {
                            DodajParametr(da.SelectCommand, i_sKod_tyt_ub);
                            DodajParametr(da.SelectCommand, i_sKod_emre);
                            DodajParametr(da.SelectCommand, i_sSt_niep);
                            da.Fill(dt);
                        }
                        finally
                        {
                            da.Dispose();
                        }

                        // When no current record exists for the declared year, the rule is flagged
                        // at once, before any field comparison.
                        if (dt.Rows.Count == 0)
                                return -1;


                        //czy dane się zgadzają z wersją poprzednią
                        sql = @"SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                    " A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.KOD_TYTULU = ? " +
                                    " AND A.KOD_EMRE = ? " +
                                    " AND A.KOD_STNIEP = ? " +
                                    " AND A.AKTUALNY = '1' " +
                                    " AND A.ROK = " + atol(i_sRozliczenie_rok).ToString() +
                                    "  AND (IFNULL(A.ZMIANA_012022, '') != ?" +
                                    "  OR IFNULL(A.ZMIANA_072022, '') != ?" +
                                    "  OR IFNULL(A.SKALA_JEST, '') != ?" +
                                    "  OR A.SKALA_DOCHOD IS NOT " + (EMPTY(i_sDochod_skala) ? "NULL" : (atof(i_sDochod_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_PODATEK IS NOT " + (EMPTY(i_sPodatek_skala) ? "NULL" : (atof(i_sPodatek_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_skala) ? "NULL" : (atof(i_sPodstawa_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_SKLADKA IS NOT " + (EMPTY(i_sSkladka_skala) ? "NULL" : (atof(i_sSkladka_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_skala) ? "NULL" : (atof(i_sSuma_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_DOPLATA IS NOT " + (EMPTY(i_sDoplata_skala) ? "NULL" : (atof(i_sDoplata_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.SKALA_ZWROT IS NOT " + (EMPTY(i_sZwrot_skala) ? "NULL" : (atof(i_sZwrot_skala) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR IFNULL(A.LIN_JEST, '') != ? " +
                                    "  OR A.LIN_DOCHOD IS NOT " + (EMPTY(i_sDochod_liniowy) ? "NULL" : (atof(i_sDochod_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LIN_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_liniowy) ? "NULL" : (atof(i_sPodstawa_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LIN_SKLADKA IS NOT " + (EMPTY(i_sSkladka_liniowy) ? "NULL" : (atof(i_sSkladka_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LIN_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_liniowy) ? "NULL" : (atof(i_sSuma_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LIN_DOPLATA IS NOT " + (EMPTY(i_sDoplata_liniowy) ? "NULL" : (atof(i_sDoplata_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LIN_ZWROT IS NOT " + (EMPTY(i_sZwrot_liniowy) ? "NULL" : (atof(i_sZwrot_liniowy) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR IFNULL(A.RYCZ_JEST, '') != ? " +
                                    "  OR A.RYCZ_PRZYCHOD IS NOT " + (EMPTY(i_sPrzychod_ryczalt) ? "NULL" : (atof(i_sPrzychod_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.RYCZ_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_ryczalt) ? "NULL" : (atof(i_sPodstawa_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.RYCZ_SKLADKA IS NOT " + (EMPTY(i_sSkladka_ryczalt) ? "NULL" : (atof(i_sSkladka_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.RYCZ_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_ryczalt) ? "NULL" : (atof(i_sSuma_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.RYCZ_DOPLATA IS NOT " + (EMPTY(i_sDoplata_ryczalt) ? "NULL" : (atof(i_sDoplata_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.RYCZ_ZWROT IS NOT " + (EMPTY(i_sZwrot_ryczalt) ? "NULL" : (atof(i_sZwrot_ryczalt) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LACZ_DOPLATA IS NOT " + (EMPTY(i_sLaczna_kwota_do_doplaty) ? "NULL" : (atof(i_sLaczna_kwota_do_doplaty) / 100.0).ToString(CultureInfo.InvariantCulture)) +
                                    "  OR A.LACZ_ZWROT IS NOT " + (EMPTY(i_sLaczna_kwota_do_zwrotu) ? "NULL" : (atof(i_sLaczna_kwota_do_zwrotu) / 100.0).ToString(CultureInfo.InvariantCulture)) + ") ";

                        // Clearing dt is required here. It still holds the rows of the existence
                        // query, which would make the count test below flag every form.
                        dt.Clear();

                        // The comparison query returns the record only when some stored value
                        // differs from the form. Text flags use IFNULL(column,'') != ?, so a null
                        // column equals an empty value. Amounts use IS NOT with a literal: a blank
                        // amount becomes NULL, and any other becomes its atof value divided by 100
                        // in invariant culture, so 12345 gives 123.45.
                        DbDataAdapter da1 = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection);

                        try
                        {
                            // Order matters here. The first three values fill the key markers, and
                            // the next five fill ZMIANA_012022, ZMIANA_072022, SKALA_JEST,
                            // LIN_JEST and RYCZ_JEST in SQL order.
                            DodajParametr(da1.SelectCommand, i_sKod_tyt_ub);
                            DodajParametr(da1.SelectCommand, i_sKod_emre);
                            DodajParametr(da1.SelectCommand, i_sSt_niep);
                            DodajParametr(da1.SelectCommand, i_sZmiana_styczen);
                            DodajParametr(da1.SelectCommand, i_sZmiana_lipiec);
                            DodajParametr(da1.SelectCommand, i_sForma_skala);
                            DodajParametr(da1.SelectCommand, i_sForma_liniowy);
                            DodajParametr(da1.SelectCommand, i_sForma_ryczalt);
                            da1.Fill(dt);
                        }
                        finally
                        {
                            da1.Dispose();
                        }

                        // Any returned row means at least one field differs from the current
                        // record, which flags the rule.
                        if (dt.Rows.Count > 0)
                                return -1;
                    }
                }
            }

            // Also reached when the gate fails, the title is not business income or the settlement
            // year is blank.
            return 0;

        }
        #endregion


        #region 30.0.121.1  -> Miesiąc, w którym pojawi się decyzja zakładu
        /// <summary>
        /// 30.0.121.1-> - Miesiąc, w którym pojawi się decyzja zakładu
        /// Nie wolno wypełnić jednocześnie pol
        /// -1
        /// </summary>
        public long XM0121_1(   string i_sIdentyfikator_okres,
                                string i_sZmiana_styczen,
                                string i_sZmiana_lipiec)
        {
            // Only the period is required here. The two change fields are tested for being filled.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            // Like the other month rules, this one reads ZDR_ROZLICZROK_OD with the current time,
            // and a failed lookup returns 0.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD,dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // In the month of ZDR_ROZLICZROK_OD, filling both the January and the July change
            // fields flags the rule. Either one alone passes.
            if (dIdentyfikatorOkres.Month == dDataOD.Month &&
                POMINSPACJE(i_sZmiana_styczen) > 0 &&  POMINSPACJE(i_sZmiana_lipiec) > 0)
               return (-1);
            
            return 0;
        }
        #endregion



        #region 30.0.122.1  -> Wypełnienie xm_zmiana_stycznia w miesiącu styczniu
        /// <summary>
        /// 30.0.122.1 -> Uzasadnienie wypełnienia xm_zmiana stycznia w miesiącu styczniu 
        /// </summary>
        public long XM0122_1(   string i_sIdentyfikator_okres,
                                string i_sZmiana_styczen,
                                string i_sForma_skala)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD, dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // In that month a filled January change field requires a filled scale form field;
            // otherwise the rule returns -1.
            if (dIdentyfikatorOkres.Month == dDataOD.Month && POMINSPACJE(i_sZmiana_styczen) > 0 &&
                POMINSPACJE(i_sForma_skala) == 0)

                        return (-1);

            return 0;
        }
        #endregion


        #region 30.0.123.1  -> Wypełnienie xm_zmiana_lipca w miesiącu lipcu
        /// <summary>
        /// 30.0.123.1 -> Uzasadnienie wypełnienia xm_zmiana lipca w miesiącu lipcu 
        /// </summary>
        public long XM0123_1(   string i_sIdentyfikator_okres,
                                string i_sZmiana_lipiec,
                                string i_sForma_skala,
                                string i_sForma_ryczalt)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD, dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // Only a filled July change field in that month is checked further. Other months and a
            // blank field pass.
            if (dIdentyfikatorOkres.Month == dDataOD.Month &&
                POMINSPACJE(i_sZmiana_lipiec) > 0)
            {
                // Both the scale and the flat-rate form fields must be filled, and a blank in
                // either returns -1.
                if (POMINSPACJE(i_sForma_skala) == 0 ||
                    POMINSPACJE(i_sForma_ryczalt) == 0)

                        return (-1);
            }
             
            return 0;
        }
        #endregion



        #region 30.0.126.1 -> Wypełnienie tylko w określonym okresie (XM_ZMIANA_LIPCA)
        /// <summary>
        /// 30.0.126.1 -> Wypełnienie tylko w określonym okresie
        /// </summary>
        public long XM0126_1(   string i_sIdentyfikator_okres,
                                string i_sRozliczenie_rok,
                                string i_sZmiana_lipiec)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD, dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // A filled July change field in that month is accepted only when atol of the
            // settlement year gives 2022. Any other result returns -1, including whatever atol
            // yields for a blank year.
            if (dIdentyfikatorOkres.Month == dDataOD.Month &&
                POMINSPACJE(i_sZmiana_lipiec) > 0 &&
                atol(i_sRozliczenie_rok) != 2022)
            {
                    return (-1);
            }
            
            return 0;
        }
        #endregion



        #region 30.0.127.1 -> Wypełnienie tylko w określonym okresie (XM_ZMIANA_STYCZNIA)
        /// <summary>
        /// 30.0.127.1 -> Wypełnienie tylko w określonym okresie (XM_ZMIANA_STYCZNIA)
        /// </summary>
        public long XM0127_1(   string i_sIdentyfikator_okres,
                                string i_sRozliczenie_rok,
                                string i_sZmiana_styczen)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD, dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // This is the same test as XM0126_1, applied to the January change field; only the
            // operands of the month comparison are swapped.
            if (dDataOD.Month == dIdentyfikatorOkres.Month &&
                POMINSPACJE(i_sZmiana_styczen) > 0 &&
                atol(i_sRozliczenie_rok) != 2022)
            {
                    return (-1);
            }

            return 0;
        }
        #endregion


        #region 30.0.122.2  -> Wypełnienie xm_zmiana_stycznia w miesiącu styczniu
        /// <summary>
        /// 30.0.122.2 -> Wypełnienie xm_zmiana_stycznia
        ///               przy wypełnionej formie ryczałtowej
        /// </summary>
        public long XM0122_2(   string i_sIdentyfikator_okres,
                                string i_sZmiana_styczen,
                                string i_sForma_ryczalt)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0)  return (0);

            string sDataOd_param;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataOd_param))
                return 0;

            DateTime dDataOD, dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(sDataOd_param, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dDataOD))
                return 0;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            // Filling the January change field together with the flat-rate form field in that
            // month flags the rule.
            if (dDataOD.Month == dIdentyfikatorOkres.Month && POMINSPACJE(i_sZmiana_styczen) > 0 &&
                POMINSPACJE(i_sForma_ryczalt) > 0)
            
                        return (-1);
            
            return 0;
        }
        #endregion


        #region 30.0.140.1      -> Weryfikacja na obecność formularza informacji o przychodach
        /// <summary>
        /// 30.0.140.1 -> weryfikacja na obecność formularza informacji o przychodach
        /// </summary>
        public long XM0140_1(   string i_sIdentyfikator_okres,
                                string i_sForma_ryczalt,
                                string i_sSuma_przychodow,
                                string i_sDeklaracja,
                                string i_sKwota_przychodow,
                                string i_sKod_tyt_ub)
        {
            // Both the period and the title code must be non-blank.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0) return (0);

            string wypelnienie_formularza_from;

            // This rule takes its reference date from ZDR_FORMAOPODAT_OD instead of
            // ZDR_ROZLICZROK_OD.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out wypelnienie_formularza_from))
                return 0;

            DateTime dataf;

            if (!DateTime.TryParseExact(wypelnienie_formularza_from, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dataf))
                return 0;

            DateTime dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            //ilosc dostepnych informacji o przychodach ryczaltowych za dany  rok

            string szRok = (dIdentyfikatorOkres.Year - 1).ToString();

            //ilosc dni w poprzednim roku

            int days_in_year = ((dIdentyfikatorOkres.Year -1) % 4 == 0) ? 366 : 365;

            // days_in_year is 366 when the previous year divides by 4 and 365 otherwise. The query
            // reads LICZBA_DNI_DZIAL for that year through the shared Command, replacing its
            // CommandText.
            Command.CommandText = "SELECT A.LICZBA_DNI_DZIAL FROM PLATN_MDG A " +
                                    " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                                    "  AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                    " AND A.ROK_DNI_DZIAL = " + szRok;

            int ile_IPR = 0;

            // A null result converts to 0. An exception from the query or from the conversion is
            // swallowed and also leaves 0, so a missing record counts as a day count that differs
            // from a full year.
            try { ile_IPR = System.Convert.ToInt32(Command.ExecuteScalar()); } catch (System.Exception) { }

            string identyfikator_okres = i_sIdentyfikator_okres.Substring(2,4) + "-" + i_sIdentyfikator_okres.Substring(0, 2)+"-01";

            bool CzyPrzychodGospodarczy = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator_okres);

            // The check starts one year after the ZDR_FORMAOPODAT_OD date, and earlier periods
            // pass. The full date is compared here, not only the month.
            if (dIdentyfikatorOkres >= dataf.AddYears(1))
            {
                // The rule flags a business-income title when the flat-rate form, declaration and
                // income amount are filled and the income sum is blank. It must also have a stored
                // day count for the previous year different from days_in_year.
                if (CzyPrzychodGospodarczy && POMINSPACJE(i_sForma_ryczalt) > 0 && POMINSPACJE(i_sSuma_przychodow) == 0 &&
                    POMINSPACJE(i_sKwota_przychodow) > 0 && POMINSPACJE(i_sDeklaracja) > 0 && ile_IPR != days_in_year)
                {
                    return -1;
                }
            }

            return 0;

        }
        #endregion


        #region 30.0.141.1  -> Weryfikacja na obecność formularza informacji o przychodach - M
        /// <summary>
        /// 30.0.141.1  -> Weryfikacja na obecność formularza informacji o przychodach - M
        /// </summary>
        public long XM0141_1(   string i_sIdentyfikator_okres,
                                string i_sForma_ryczalt,
                                string i_sSuma_przychodow,
                                string i_sDeklaracja,
                                string i_sKwota_przychodow,
                                string i_sKod_tyt_ub)
        {
            // Both the period and the title code must be non-blank, as in XM0140_1.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0) return (0);

            string wypelnienie_formularza_from;

            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out wypelnienie_formularza_from))
                return 0;

            DateTime dataf;

            if (!DateTime.TryParseExact(wypelnienie_formularza_from, @"yyyy-MM-dd", culture, DateTimeStyles.None, out dataf))
                return 0;

            DateTime dIdentyfikatorOkres;

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                return 0;

            //ilosc dostepnych informacji o przychodach ryczaltowych za dany  rok
            string szRok = (dIdentyfikatorOkres.Year - 1).ToString();

            // This is the same six-character reordering into yyyy-MM-01 as in the other rules. It
            // is safe only because the MMyyyy parse above succeeded.
            string identyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            bool CzyPrzychodGospodarczy = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identyfikator_okres) ||
                                          fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identyfikator_okres);

            // The same one-year delay after ZDR_FORMAOPODAT_OD applies as in XM0140_1.
            if (dIdentyfikatorOkres >= dataf.AddYears(1))
            {
                // The field conditions match XM0140_1. Instead of a day count, this rule counts
                // the months of the previous year that have contribution data.
                if (CzyPrzychodGospodarczy && POMINSPACJE(i_sForma_ryczalt) > 0 && POMINSPACJE(i_sSuma_przychodow) == 0 &&
                    POMINSPACJE(i_sKwota_przychodow) > 0 && POMINSPACJE(i_sDeklaracja) > 0)
                {
                        // The inner query yields one row per distinct OKRES value whose strftime
                        // year, cast to an integer, equals szRok, and the outer COUNT counts those
                        // rows. Fewer than 12 flags the rule. An exception here is not caught.
                        Command.CommandText = "SELECT COUNT(*) FROM " +
                                              " ( SELECT COUNT(*) FROM UBEZP_DG_ZDROWOTNA A " +
                                              " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                                              "  AND   A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' " +
                                              " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + szRok +
                                              " GROUP BY A.OKRES)";

                        if (System.Convert.ToInt32(Command.ExecuteScalar()) < 12)
                            return -1;
                    }
            }

            return 0;
        }
        #endregion

        #endregion

        /// <summary>
        /// Adds an unnamed parameter to the end of the command's list, so values bind to ? markers
        /// by position.
        /// </summary>
        private static void DodajParametr(DbCommand command, string value)
        {
            DbParameter parametr = command.CreateParameter();
            // Null becomes an empty string, which lines up with the IFNULL(column, '') comparisons
            // in XM0159_1.
            parametr.Value = value ?? string.Empty;
            command.Parameters.Add(parametr);
        }
    }
}
