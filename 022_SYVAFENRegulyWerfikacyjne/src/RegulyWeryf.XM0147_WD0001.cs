/*
 * Checks declaration fields against stored data and dated parameters, as a set of rule methods on
 * the shared RegulyWeryf class. Each public rule gets the raw field strings and returns -1 when
 * its rule fires and 0 otherwise. Each rule first returns 0 early when a required field is empty,
 * a parameter lookup fails or a date does not parse. Only then does it combine dictionary checks
 * (fb_CzyIstniejeKodTytZid, SlownikiXml), helper predicates and, for some rules, a query over
 * UBEZP_DG_ZDROWOTNA. Those queries are scoped by the instance values ID_PL_DRAMERO and
 * ID_UB_DRAMERO and run on the shared Connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Xml;
using System.Globalization;

using SlownikiXml_ns;
using SYVAFEN.Reguly_Werfikacyjne;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Adds one named parameter to the adapter's select command. Only XM0147_2 calls it, and it
        /// must run after the adapter is created and before Fill.
        /// </summary>
        private static void DodajParametrZapytania(DbDataAdapter adapter, string nazwa, string wartosc)
        {
            DbParameter parametr = adapter.SelectCommand.CreateParameter();
            parametr.ParameterName = nazwa;
            // A null field is bound as an empty string, so the comparison in SQL is made against
            // '' and no null value is bound.
            parametr.Value = wartosc ?? string.Empty;
            adapter.SelectCommand.Parameters.Add(parametr);
        }

        /// <summary>
        /// Fires (-1) for a non-first-time declaration without the linear-tax form field when a row
        /// already exists for the same title code, pension code, disability degree and period with
        /// FORMA_PODATKOWA '2'. That row must also fall inside the correction window described
        /// below.
        /// </summary>
        public Int64 XM0147_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt, string i_sPrawo_EmRent, string i_sSt_niep, string i_sForma_liniowy, string i_sKwota_dochodu,
        string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sData_wypelnienia, string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z)
        {
            // jeżeli w deklaracji DG nie wypełniono pola: Identyfikator wiersza, Rozliczenie roczne za okres, Kod tytułu ubezpieczenia lub wypełniono pole formy opodatkowania liniowej
            // to regula nie działa 
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt) == 0 || POMINSPACJE(i_sForma_liniowy) > 0)
                return 0;

            string data_od;
            // The start date of the rule comes from the ZDR_FORMAOPODAT_OD parameter as of today.
            // A missing parameter disables the rule.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out data_od))
                return 0;

            DateTime okres, od;

            // Both dates must parse exactly: the parameter as yyyy-MM-dd and the row period as
            // MMyyyy, for example "052024" for May 2024.
            if (!(DateTime.TryParseExact(data_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out od) &&
                  DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out okres)))
                return 0;

            string data_do;
            // The correction limit is looked up at a date that depends on the period. A January
            // period in a different year than od is looked up at the period itself, and any other
            // period one year later. With od in 2022, period 012024 uses 2024-01-01, while 052024
            // uses 2025-05-01.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", okres.Month == 1 && okres.Year != od.Year ? okres : okres.AddYears(1), out data_do))
                return 0;

            DateTime do1;

            if (!DateTime.TryParseExact(data_do, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out do1))
                return 0;

            DateTime dataObliczen;
            DateTime dataObliczenW;
            dataObliczen = DateTime.Now.Date;
            // The calculation date is the later of today and the filling date. If the filling date
            // does not parse, it stays today.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW))
                dataObliczen = DateTime.Now.Date > dataObliczenW ? DateTime.Now.Date : dataObliczenW;

            bool czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The year passed on follows the same January rule as the lookup above. With od in
            // 2022, period 012024 checks for a confirmed refund request in "2023", while 052024
            // checks "2024".
            bool czyIstniejePotwierdzonyWniosekOZwrot = f_czyIstniejePotwierdzonyWniosekOZwrot(okres.Month == 1 && okres.Year != od.Year ? (okres.AddYears(-1)).Year.ToString() : okres.Year.ToString());
            // Turns MMyyyy into yyyy-MM-01, for example "052024" into "2024-05-01". This relies on
            // the exact parse above having succeeded; the value is used both for the dictionary
            // checks and as the SQL period.
            string okres_current = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            // The title code counts if it exists, as of the period, in any of three groups. The ||
            // chain stops at the first group that matches.
            bool istnieje_kod_tyt_ub = (fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP"), okres_current) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), okres_current) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), okres_current));

            // First-time declarations never fire this rule and fall through to return 0.
            if (!czyPierwszorazowy)
            {
                // All of these must hold: any of the four contribution bases is positive, the
                // period is on or after od, and the calculation date is past the correction limit
                // or a confirmed refund request exists. The title code must also be in one of the
                // groups.
                if ((atof(i_sPodst_EmRent) > 0 || atof(i_sPodst_Ch) > 0 || atof(i_sPodst_W) > 0 || atof(i_sPodst_Z) > 0) && okres >= od && (dataObliczen > do1 || czyIstniejePotwierdzonyWniosekOZwrot) && istnieje_kod_tyt_ub)
                {
                    String v_query;

                    // The two instance identifiers are concatenated into the text, and the four
                    // field values are bound as parameters. strftime formats OKRES as yyyy-MM-dd
                    // so that it compares with okres_current.
                    v_query = "SELECT * FROM UBEZP_DG_ZDROWOTNA A " +
                              "WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " " +
                              "AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " " +
                              "AND A.KOD_TYTULU = @kod_tyt " +
                              " " +
                              "AND A.KOD_EMRE = @kod_emre " +
                              " " +
                              "AND A.KOD_STNIEP = @kod_stniep " +
                              " " +
                              "AND strftime('%Y-%m-%d', A.OKRES) = @okres AND A.FORMA_PODATKOWA = '2' ORDER BY A.ID_ZAPIS desc";


                    DataTable NIPDataTable = new DataTable();

                    // The adapter is disposed right after Fill. The result is read only from
                    // NIPDataTable afterwards.
                    using (DbDataAdapter NIPadapter = RegulySkrosneBazyObj.CreateDataAdapter(v_query, Connection))
                    {
                        DodajParametrZapytania(NIPadapter, "@kod_tyt", i_sKod_tyt);
                        DodajParametrZapytania(NIPadapter, "@kod_emre", i_sPrawo_EmRent);
                        DodajParametrZapytania(NIPadapter, "@kod_stniep", i_sSt_niep);
                        DodajParametrZapytania(NIPadapter, "@okres", okres_current);
                        NIPadapter.Fill(NIPDataTable);
                    }

                    // Any matching row fires the rule. The ORDER BY does not change the count.
                    if (NIPDataTable.Rows.Count > 0)
                        return -1;
                    else
                        return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Fires when the yearly settlement in the parameter month concerns the previous year and
        /// that year has no stored row with FORMA_PODATKOWA '1'. It applies only when the January
        /// change field is empty and the July change field is filled.
        /// </summary>
        public Int64 XM0136_2(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sRozliczenie_rok) == 0 || POMINSPACJE(i_sZmiana_lipic) == 0 || POMINSPACJE(i_sZmiana_styczen) > 0)
                return 0;

            string data_od;
            // The start date of the rule and the month in which it applies both come from
            // ZDR_ROZLICZROK_OD as of today.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out data_od))
                return 0;

            DateTime od, okres;

            if (!(DateTime.TryParseExact(data_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out od) &&
                  DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out okres)))
                return 0;

            string okres_current = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            bool istnieje_kod_tyt_ub = (fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), okres_current) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), okres_current) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), okres_current));

            // The period must be on or after od and in the same calendar month as od. The
            // settlement year must equal the period year minus one. For example, with od in May,
            // period 052024 needs settlement year 2023.
            if (okres >= od && okres.Month == od.Month && (atol(i_sRozliczenie_rok) == (okres.AddYears(-1)).Year) && istnieje_kod_tyt_ub)
            {
                // Matches any row in the previous year, compared as an integer year of OKRES, for
                // the same payer and insured identifiers.
                String sql = "SELECT *" +
                             " FROM UBEZP_DG_ZDROWOTNA A" +
                             " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                             " AND   A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'" +
                             " AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + (okres.Year - 1).ToString() + " AND A.FORMA_PODATKOWA = '1'";

                DataTable queryDataTable = new DataTable();
                using (DbDataAdapter queryAdapter = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection))
                {
                    queryAdapter.Fill(queryDataTable);
                }

                // Here an empty result fires the rule, unlike XM0147_2.
                if (queryDataTable.Rows.Count == 0)
                    return -1;
                else
                    return 0;
            }

            return 0;
        }

        /// <summary>
        /// Fires for an annual settlement on the scale form, with non-zero income and no January
        /// change, when the previous calendar year holds no FORMA_PODATKOWA '1' row with a positive
        /// base and a positive contribution.
        /// </summary>
        public Int64 XM0165_1(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sDochod_skala)
        {
            // atof returning exactly 0.00 counts as having no income, so an income field that
            // converts to zero also disables the rule.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sRozliczenie_rok) == 0 ||
                POMINSPACJE(i_sForma_skala) == 0 || atof(i_sDochod_skala) == 0.00 || POMINSPACJE(i_sZmiana_styczen) > 0)
            {
                return 0;
            }

            string data_od;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out data_od))
                return 0;

            DateTime od, okres;

            if (!(DateTime.TryParseExact(data_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out od) &&
                  DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out okres)))
                return 0;

            // The same month gate as XM0136_2 applies. The settlement year field is not compared
            // here; the year is taken from the period.
            if (okres >= od && okres.Month == od.Month)
            {
                string from;
                string to;
                // The bounds cover the whole previous year. Period 052024 gives "2023-01-01" to
                // "2023-12-31", compared as text against OKRES formatted as yyyy-MM-dd.
                from = (okres.Year - 1) + "-01-01";
                to = (okres.Year - 1) + "-12-31";

                String v_query;

                // IFNULL turns a missing base or contribution into 0, so such rows do not count.
                v_query = " SELECT * " +
                          " FROM UBEZP_DG_ZDROWOTNA A " +
                          " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' AND " +
                          "strftime('%Y-%m-%d', A.OKRES) >= '" + from + "' AND " +
                          "strftime('%Y-%m-%d', A.OKRES) <= '" + to + "' AND A.FORMA_PODATKOWA = '1' " +
                          "AND IFNULL(A.PODSTAWA, 0) > 0 " +
                          "AND IFNULL(A.SKLADKA, 0) > 0 ";

                DataTable queryDataTable = new DataTable();
                using (DbDataAdapter queryAdapter = RegulySkrosneBazyObj.CreateDataAdapter(v_query, Connection))
                {
                    queryAdapter.Fill(queryDataTable);
                }

                // An empty result fires the rule.
                if (queryDataTable.Rows.Count == 0)
                    return -1;
                else
                    return 0;
            }

            return 0;
        }



        /// <summary>
        /// Same as XM0165_1, except the January change field must be filled. The previous year may
        /// then hold a row with FORMA_PODATKOWA '1', '2' or '4'.
        /// </summary>
        public Int64 XM0165_2(string i_sIdentyfikator_okres, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sDochod_skala)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sRozliczenie_rok) == 0 ||
                POMINSPACJE(i_sForma_skala) == 0 || atof(i_sDochod_skala) == 0.00 || POMINSPACJE(i_sZmiana_styczen) == 0)
                return 0;

            string data_od;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out data_od))
                return 0;

            DateTime od, okres;

            if (!(DateTime.TryParseExact(data_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out od) &&
                  DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out okres)))
                return 0;

            if (okres >= od && okres.Month == od.Month)
            {
                string from;
                string to;
                from = (okres.Year - 1) + "-01-01";
                to = (okres.Year - 1) + "-12-31";

                String v_query;

                // The same date bounds and positive base and contribution filters as XM0165_1
                // apply, with the wider set of tax forms.
                v_query = " SELECT * " +
                          " FROM UBEZP_DG_ZDROWOTNA A " +
                          " WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "' AND " +
                          "strftime('%Y-%m-%d', A.OKRES) >= '" + from + "' AND " +
                          "strftime('%Y-%m-%d', A.OKRES) <= '" + to + "' AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2' OR A.FORMA_PODATKOWA = '4') " +
                          "AND IFNULL(A.PODSTAWA, 0) > 0 " +
                          "AND IFNULL(A.SKLADKA, 0) > 0 ";

                DataTable queryDataTable = new DataTable();
                using (DbDataAdapter queryAdapter = RegulySkrosneBazyObj.CreateDataAdapter(v_query, Connection))
                {
                    queryAdapter.Fill(queryDataTable);
                }

                // An empty result fires the rule.
                if (queryDataTable.Rows.Count == 0)
                    return -1;
                else
                    return 0;
            }

            return 0;
        }

        /// <summary>
        /// Fires when the deregistration flag is exactly "X" and the title code belongs to group
        /// MDG. The deregistration date must also fall between 2023-08-01 and 2024-01-01, both
        /// inclusive.
        /// </summary>
        public Int64 XM0084_10(string i_sWyrejestrowanie, string i_sKod_tyt_ub, string i_sData_wyrejestrowania)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wyrejestrowania) == 0)
                return 0;

            DateTime data_wyrejestrowania;

            // The && chain short-circuits: a date that is not ddMMyyyy returns 0 before the flag
            // and the dictionary are checked.
            if (DateTime.TryParseExact(i_sData_wyrejestrowania, "ddMMyyyy", this.culture, DateTimeStyles.None, out data_wyrejestrowania) &&
                i_sWyrejestrowanie.Equals("X") && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") &&
                data_wyrejestrowania >= new DateTime(2023, 8, 1) && data_wyrejestrowania <= new DateTime(2024, 1, 1))
            {
                return -1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Fires for an MDG registration ("X") starting on or after 2023-09-01 when enough MDG days
        /// were used before it, no MDG exists in the month returned as rok_do/miesiac_do, and a
        /// small-ZUS period exists in 2023-01-01..2023-07-31. A filling date made today and before
        /// the start suppresses it.
        /// </summary>
        public Int64 XM0084_6(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1,
        string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            // data_od is the earliest of the six section dates, as chosen by f_DajNajnizszaDate.
            // If no date is obtained, the rule is off.
            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1, i_sData_VIII_2, i_sData_VIII_4, i_sData_VIII_6, i_sData_IX_1))
                return 0;

            string wartosc;
            int parametr;

            // The day threshold comes from MDG_2PLUS_LMC_MDG as of data_od and must parse as an
            // integer.
            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_od, out wartosc) || !Int32.TryParse(wartosc, out parametr))
                return 0;

            DateTime dataObliczenW;
            // Counting starts from the month before data_od. For data_od 2023-10-15, that is
            // September 2023.
            DateTime data = data_od.AddMonths(-1);
            DGdane TempObj = Okres60mcProwadzeniaDG((data).Month.ToString(), (data).Year.ToString());
            // Counts MDG days between that month and the month and year that
            // Okres60mcProwadzeniaDG returns.
            int liczbaDni = f_liczbaDniMDG((data).Month.ToString(), (data).Year.ToString(), TempObj.miesiac.ToString(), TempObj.rok.ToString());

            // The filling date is parsed last in the chain, so dataObliczenW is set only when
            // every earlier condition held.
            if (i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") &&
                liczbaDni >= parametr && (!f_czyMDGwTymMiesiacu(TempObj.rok_do, TempObj.miesiac_do)) &&
                f_czyMalyZUSWOkresie("2023-01-01", "2023-07-31") && DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW))
            {
                // Does not fire only when the filling date is today and earlier than data_od. For
                // example, filled and checked on 2023-09-10 for a start of 2023-10-01 gives 0, but
                // the same filling date checked on a later day gives -1.
                if (!(dataObliczenW == DateTime.Now.Date && dataObliczenW < data_od))
                {
                    return -1;
                }
            }


            return 0;
        }

        /// <summary>
        /// Same rule as XM0084_6, with the start date taken as the earlier of two section dates.
        /// The day count is computed before the parameter is read.
        /// </summary>
        public Int64 XM0084_7(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1))
                return 0;

            DateTime data = data_od.AddMonths(-1);
            DGdane TempObj = Okres60mcProwadzeniaDG((data).Month.ToString(), (data).Year.ToString());
            int liczbaDni = f_liczbaDniMDG((data).Month.ToString(), (data).Year.ToString(), TempObj.miesiac.ToString(), TempObj.rok.ToString());

            string wartosc;
            int parametr;

            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_od, out wartosc) || !Int32.TryParse(wartosc, out parametr))
                return 0;

            DateTime dataObliczenW;

            if (i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") &&
                liczbaDni >= parametr && (!f_czyMDGwTymMiesiacu(TempObj.rok_do, TempObj.miesiac_do)) &&
                f_czyMalyZUSWOkresie("2023-01-01", "2023-07-31") && DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW))
            {
                if (!(dataObliczenW == DateTime.Now.Date && dataObliczenW < data_od))
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Fires for any MDG registration ("X") starting on or after 2023-09-01 with an MDG title
        /// code, with no day-count or small-ZUS checks. The same exception applies for a filling
        /// date of today before the start.
        /// </summary>
        public Int64 XM0084_8(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1,
        string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1, i_sData_VIII_2, i_sData_VIII_4, i_sData_VIII_6, i_sData_IX_1))
                return 0;

            DateTime dataObliczen;

            if (i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") &&
                DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczen))
            {
                // Returns 0 only for a filling date equal to today and earlier than data_od.
                if (!(dataObliczen == DateTime.Now.Date && dataObliczen < data_od))
                {
                    return -1;
                }
            }


            return 0;
        }

        /// <summary>
        /// Two-date variant of XM0084_8.
        /// </summary>
        public Int64 XM0084_9(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1))
                return 0;

            DateTime dataObliczen;

            if (i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") &&
                DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczen))
            {
                if (!(dataObliczen == DateTime.Now.Date && dataObliczen < data_od))
                {
                    return -1;
                }
            }


            return 0;
        }

        /// <summary>
        /// Fires when an MDG registration starting on or after 2023-09-01 was filled between
        /// 2023-08-01 and 2023-12-31, and the start is more than one month after the filling date.
        /// </summary>
        public Int64 XM0084_11(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1,
        string i_sData_VIII_2, string i_sData_VIII_4, string i_sData_VIII_6, string i_sData_IX_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1, i_sData_VIII_2, i_sData_VIII_4, i_sData_VIII_6, i_sData_IX_1))
                return 0;

            DateTime dataObliczen;

            // Example: filled 15082023 gives 2023-09-15 after adding a month. A start of
            // 2023-10-01 fires the rule, while a start of 2023-09-01 does not.
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczen) &&
                i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && dataObliczen >= new DateTime(2023, 8, 1) &&
                dataObliczen <= new DateTime(2023, 12, 31) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") && dataObliczen.AddMonths(1) < data_od)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// Two-date variant of XM0084_11, with the same filling window and the same one-month
        /// comparison.
        /// </summary>
        public Int64 XM0084_12(string i_sKod_tyt_ub, string i_sData_VI_1, string i_sData_VII_1, string i_sZgloszenie, string i_sData_wypelnienia)
        {

            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wypelnienia) == 0)
                return 0;

            DateTime data_od;

            if (!f_DajNajnizszaDate(out data_od, i_sData_VI_1, i_sData_VII_1))
                return 0;

            DateTime dataObliczenW;

            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW) &&
                i_sZgloszenie.Equals("X") && data_od >= new DateTime(2023, 9, 1) && dataObliczenW >= new DateTime(2023, 8, 1) &&
                dataObliczenW <= new DateTime(2023, 12, 31) && fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("MDG"), "") && dataObliczenW.AddMonths(1) < data_od)
            {
                return -1;
            }


            return 0;
        }

        public Int64 XM0083_2(string i_sNumer, string i_sRok, string i_sPodstawa)
        {
            // jeżeli w deklaracji DG nie wypełniono pola: Rok rozliczenia.
            // Lub nie wypełniono pola: Podstawa wymiaru składki za rok.
            // to regula nie działa 
            if (POMINSPACJE(i_sRok) == 0 || POMINSPACJE(i_sPodstawa) == 0)
                return 0;

            // Fires for settlement year 2022 or later with a positive base when fb_czyDGwTymRoku
            // reports false for that year. Both fields are converted with atol, so the base is
            // compared as an integer.
            if (atol(i_sRok) >= 2022 && atol(i_sPodstawa) > 0 && (!fb_czyDGwTymRoku(i_sRok)))
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Fires when the calculation date is in 2024 or later, the title code has a row with group
        /// MDG in dictionary 10065, and the MDG days before the start reach the threshold. The
        /// threshold rises by the bonus parameter if the counted span contains a bonus MDG.
        /// </summary>
        public Int64 XM0084_3(string i_sKodTyt,
        string i_sData_VI01,
        string i_sDataVII01,
        string i_sDataVIII02,
        string i_sDataVIII04,
        string i_sDataVIII06,
        string i_sDataIX01,
        string i_sZgloszenie,
        string i_sDataWypel
        )
        {

            // Only emptiness of the registration field is checked here, not whether it is "X".
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            DateTime data_od;
            string[] tabela = { i_sData_VI01, i_sDataVII01, i_sDataVIII02, i_sDataVIII04, i_sDataVIII06, i_sDataIX01 };

            if (!f_DajNajnizszaDate(out data_od, tabela))
                return 0;
            // Holds the first day of data_od's month, so the count below starts from the whole
            // previous month whatever the start day.
            var lastDay = new DateTime(data_od.Year, data_od.Month, 1);

            string wartosc1, wartosc2;
            int parametr, parametr2;

            // Both parameters are read as of data_od. If either is missing or not an integer, the
            // rule is off.
            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_od, out wartosc1) ||
                !fs_DajParamW("MDG_BONUS_2023", "S", data_od, out wartosc2) ||
                !Int32.TryParse(wartosc1, out parametr) ||
                !Int32.TryParse(wartosc2, out parametr2))
                return 0;

            DateTime data = lastDay.AddMonths(-1);
            DGdane TempObj = Okres60mcProwadzeniaDG((data).Month.ToString(), (data).Year.ToString());
            int liczbaDni = f_liczbaDniMDG((data).Month.ToString(), (data).Year.ToString(), TempObj.miesiac.ToString(), TempObj.rok.ToString());

            var Warunki = new List<cWarunek>();
            Warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            Warunki.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            // The row must match both the MDG group id and the title code. Insert at 0 on the
            // empty list acts the same as Add.
            var czyWKodziePowinFunkcjonowac = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), Warunki);
            // Checks for a bonus MDG from the first day of the returned month and year up to the
            // first day of the month before the start.
            var czy2023MdgZBonusem = f_czyBonusMDGwOkresie(TempObj.rok + "-" + TempObj.miesiac + "-01", data.ToString("yyyy-MM-dd"));

            DateTime dataObliczenW;
            DateTime dataObliczen = DateTime.Now.Date;
            // On a failed parse, dataObliczenW becomes DateTime.MinValue, so the line below keeps
            // today.
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW);
            dataObliczen = DateTime.Now.Date > dataObliczenW ? DateTime.Now.Date : dataObliczenW;

            // Example with threshold 60 and bonus 30: with a bonus in the span, 80 days gives 0
            // and 90 gives -1. Without a bonus, 60 days already fires the rule.
            if (dataObliczen >= new DateTime(2024, 1, 1) && czyWKodziePowinFunkcjonowac &&
                ((czy2023MdgZBonusem && liczbaDni >= parametr + parametr2) || (!czy2023MdgZBonusem && liczbaDni >= parametr)))
            {
                return -1;
            }


            return 0;
        }

        /// <summary>
        /// Two-date variant of XM0084_3.
        /// </summary>
        public Int64 XM0084_4(string i_sKodTyt,
        string i_sData_VI01,
        string i_sDataVII01,
        string i_sZgloszenie,
        string i_sDataWypel
        )
        {

            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            DateTime data_od;
            string[] tabela = { i_sData_VI01, i_sDataVII01 };

            if (!f_DajNajnizszaDate(out data_od, tabela))
                return 0;

            string wartosc1, wartosc2;
            int parametr, parametr2;

            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_od, out wartosc1) ||
                !fs_DajParamW("MDG_BONUS_2023", "S", data_od, out wartosc2) ||
                !Int32.TryParse(wartosc1, out parametr) ||
                !Int32.TryParse(wartosc2, out parametr2))
                return 0;

            // Computed after the parameters, unlike XM0084_3. Only the first day of the start
            // month is used.
            var lastDay = new DateTime(data_od.Year, data_od.Month, 1);
            var data = lastDay.AddMonths(-1);
            DGdane TempObj = Okres60mcProwadzeniaDG((data).Month.ToString(), (data).Year.ToString());
            int liczbaDni = f_liczbaDniMDG((data).Month.ToString(), (data).Year.ToString(), TempObj.miesiac.ToString(), TempObj.rok.ToString());

            var Warunki = new List<cWarunek>();
            Warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            Warunki.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            var czyWKodziePowinFunkcjonowac = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), Warunki);
            var czy2023MdgZBonusem = f_czyBonusMDGwOkresie(TempObj.rok + "-" + TempObj.miesiac + "-01", data.ToString("yyyy-MM-dd"));

            DateTime dataObliczenW;
            DateTime dataObliczen = DateTime.Now.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW);
            dataObliczen = DateTime.Now.Date > dataObliczenW ? DateTime.Now.Date : dataObliczenW;

            // Same threshold choice as XM0084_3: parametr plus parametr2 with a bonus in the span,
            // parametr alone without.
            if (dataObliczen >= new DateTime(2024, 1, 1) && czyWKodziePowinFunkcjonowac &&
                ((czy2023MdgZBonusem && liczbaDni >= parametr + parametr2 ) || (!czy2023MdgZBonusem && liczbaDni >= parametr)))
            {
                return -1;
            }

            return 0;
        }


        /// <summary>
        /// Fires for row identifier 1 or 40 when the calculation date is past PRZEDAW_DATA_DO, the
        /// settlement year is not after the year of PRZEDAW_KOREKTA_DO, and the shifted payment
        /// deadline for that year has already passed.
        /// </summary>
        public Int64 WD0001_1(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            // jeżeli w deklaracji jest pusty Identyfikator wiersza lub Rok rozliczenia,
            // lub Identyfikator wiersza jest różny od 1 i od 40
            // to regula nie działa
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0)
                return 0;

            // atol is compared numerically, so any other row identifier turns the rule off.
            if (atol(i_sIdentNumer) != 1 && atol(i_sIdentNumer) != 40)
                return 0;

            DateTime dataObliczenW, dataObliczen;
            // The later of today and the filling date. An unparsable filling date leaves today,
            // because the failed parse gives DateTime.MinValue.
            dataObliczen = DateTime.Now.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out dataObliczenW);
            dataObliczen = DateTime.Now.Date > dataObliczenW ? DateTime.Now.Date : dataObliczenW;

            string data_od;

            string data_do;

            string wartosc;
            Int32 parametr;
            DateTime korektaOd, korektaDo;

            // All three parameters are read as of today and parsed with the non-exact
            // DateTime.TryParse and Int32.TryParse. Any failure disables the rule.
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out data_od) || !fs_DajParamW("PRZEDAW_DATA_DO", "D", DateTime.Now, out data_do) ||
                !fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out wartosc) || !DateTime.TryParse(data_od, out korektaOd) ||
                !DateTime.TryParse(data_do, out korektaDo) || !Int32.TryParse(wartosc, out parametr))
                return 0;


            // dzień 
            string dzien = "20";
            // Filters the payment-term dictionary for declaration term "6" with a validity range
            // covering 1 January of the settlement year.
            var Warunki = new List<cWarunek>();
            Warunki.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sRok + "-01-01"));
            Warunki.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sRok + "-01-01"));
            Warunki.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, "6"));

            // If no row is found, or its column name cannot be resolved, the day stays at the
            // default "20".
            XmlNode terminPlatnosciXmlNode = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Warunki);
            if (terminPlatnosciXmlNode != null)
            {
                String dzienMiesiacaColName = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (dzienMiesiacaColName != null)
                {
                    dzien = terminPlatnosciXmlNode.Attributes[dzienMiesiacaColName].Value;
                }
            }

            // An empty day attribute in the dictionary turns the rule off before it is parsed.
            if (dzien == "")
                return 0;

            // Builds a date in January of the following year from the day, zero-padded to two
            // digits. Settlement year 2020 with day 20 gives 2021-01-20.
            DateTime rok_1 = DateTime.ParseExact((atol(i_sRok) + 1) + "-01-" + atol(dzien).ToString("d2"), "yyyy-MM-dd", culture);
            // The adjustment is applied once to the January date and again after the month shift
            // below.
            rok_1 = dajPierwszyWolnyDzien(rok_1);

            // Moves the deadline forward by the month count parameter. For example, 2021-01-20
            // plus 60 months is 2026-01-20 before the second adjustment.
            DateTime termin_deklaracji_6_2 = rok_1.AddMonths(parametr);
            termin_deklaracji_6_2 = dajPierwszyWolnyDzien(termin_deklaracji_6_2);

            // All three conditions must hold. A settlement year later than korektaOd's year, or a
            // deadline on or after the calculation date, returns 0.
            if (dataObliczen > korektaDo && atol(i_sRok) <= korektaOd.Year && termin_deklaracji_6_2 < dataObliczen)
            {
                return -1;
            }

            return 0;
        }
    }
}
