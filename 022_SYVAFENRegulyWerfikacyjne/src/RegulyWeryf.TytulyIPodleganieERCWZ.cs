/*
 * Looks up rows in XML dictionary tables through SlownikiXml and in the UBEZP_PODLEGANIE and
 * PLATN_STATUS database tables, and turns the results into yes/no answers, single values or lists
 * of flag strings. The dictionary methods share one pattern: each argument that POMINSPACJE scores
 * above zero becomes an equality cWarunek, and a given date adds two conditions that tie the
 * table's start and end columns to the first and last day of that date's month. The repl_ methods
 * build SQL text from their arguments plus the class's ID_UB_DRAMERO and ID_PL_DRAMERO values and
 * fill a DataTable over the shared Connection, replacing empty flag columns with "N". The
 * list-style wrappers then join the five flags of each row in the fixed EMER, RENT, CHOR, WYP,
 * ZDROW order. ID_UB_DRAMERO, ID_PL_DRAMERO and Connection are read each time a query is built, so
 * they must hold the intended values before any repl_ call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using SlownikiXml_ns;
namespace SYVAFEN.Reguly_Werfikacyjne
{
    
    public partial class RegulyWeryf
    {
        //_sl  - funkcje operujace na slownikach

        private bool sl_bDajSw_Stale(string i_sTyp, string i_sNazwa, string i_sWartosc, string i_sData,
                                     string i_sNazwaOut, out string i_sWartoscOut)
        {
            // The output is cleared first, so a caller always receives an empty string whenever no
            // row matches and false is returned.
            i_sWartoscOut = "";

            // Each condition is added only when POMINSPACJE gives a positive count for its
            // argument, so arguments it scores as zero leave that column unfiltered.
            List<cWarunek> listaWarunkow = new List<cWarunek>();
            if (POMINSPACJE(i_sData) > 0)
            {
                // The start column is paired with the first day of i_sData's month and the end
                // column with its last day, so matching is decided per month rather than per day:
                // any day of the same month produces identical conditions.
                listaWarunkow.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                listaWarunkow.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }
            if (POMINSPACJE(i_sTyp) > 0)
                listaWarunkow.Add(new cWarunek("TYP", eOperator.rowny, i_sTyp));
            if (POMINSPACJE(i_sNazwa) > 0)
                listaWarunkow.Add(new cWarunek("NAZWA", eOperator.rowny, i_sNazwa));
            if (POMINSPACJE(i_sWartosc) > 0)
                listaWarunkow.Add(new cWarunek("WARTOSC", eOperator.rowny, i_sWartosc));

            // DajWierszW yields a single row; null means nothing matched and the method reports
            // false.
            var row = SlownikiXml.DajWierszW("slU_Sw_Stale", listaWarunkow);
            if (row == null)
                return false;


            // The logical name i_sNazwaOut is mapped to the attribute name the table actually
            // uses. That attribute must exist on the row, because the attribute collection's
            // indexer returns null for a missing name and reading Value would then throw.
            string sNazwaKol = SlownikiXml.DajNazweKolumny("slU_Sw_Stale", i_sNazwaOut);
            i_sWartoscOut = row.Attributes[sNazwaKol].Value;
            return true;
        }

        /// <summary>
        /// Same lookup pattern as sl_bDajSw_Stale, against slU_R_Param_Wart. WP_ID, WP_ID_PARAM and
        /// the four WP_WARTOSC_ columns filter by equality when supplied, WP_DATA_OD and WP_DATA_DO
        /// by month, and the column named by i_sNazwaOut is returned through the out parameter.
        /// </summary>
        private bool sl_bDajR_Param_Wart(string i_sWpId, string i_sWpIdParam,
                                     string i_sWpWartoscM, string i_sWpWartoscC,
                                     string i_sWpWartoscD, string i_sWpWartoscS,
                                     string i_sData,  string i_sNazwaOut, out string i_sWartoscOut)
        {
            i_sWartoscOut = "";

            List<cWarunek> listaWarunkow = new List<cWarunek>();
            if (POMINSPACJE(i_sData) > 0)
            {
                // Same month-wide window as above, applied to the WP_DATA_ columns.
                listaWarunkow.Add(new cWarunek("WP_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                listaWarunkow.Add(new cWarunek("WP_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }
            if (POMINSPACJE(i_sWpId) > 0)
                listaWarunkow.Add(new cWarunek("WP_ID", eOperator.rowny, i_sWpId));
            if (POMINSPACJE(i_sWpIdParam) > 0)
                listaWarunkow.Add(new cWarunek("WP_ID_PARAM", eOperator.rowny, i_sWpIdParam));

            // The four value columns are independent filters, so any combination of them may be
            // supplied.
            if (POMINSPACJE(i_sWpWartoscM) > 0)
                listaWarunkow.Add(new cWarunek("WP_WARTOSC_M", eOperator.rowny, i_sWpWartoscM));
            if (POMINSPACJE(i_sWpWartoscC) > 0)
                listaWarunkow.Add(new cWarunek("WP_WARTOSC_C", eOperator.rowny, i_sWpWartoscC));
            if (POMINSPACJE(i_sWpWartoscD) > 0)
                listaWarunkow.Add(new cWarunek("WP_WARTOSC_D", eOperator.rowny, i_sWpWartoscD));
            if (POMINSPACJE(i_sWpWartoscS) > 0)
                listaWarunkow.Add(new cWarunek("WP_WARTOSC_S", eOperator.rowny, i_sWpWartoscS));

            string sTitle = "slU_R_Param_Wart";
            var row = SlownikiXml.DajWierszW(sTitle, listaWarunkow);
            if (row == null)
                return false;


            // As above, the mapped attribute must be present on the matched row.
            string sNazwaKol = SlownikiXml.DajNazweKolumny(sTitle, i_sNazwaOut);
            i_sWartoscOut = row.Attributes[sNazwaKol].Value;
            return true;
        }
 
        private bool bDajSchematKonto(string i_sIdUbezp, string i_sIdPlatnik)
        {
            return true;
        }

        /// <summary>
        /// Returns whether slU_TytUb holds at least one row matching every supplied STU_ field and,
        /// when i_sData is given, the month window on STU_OKRES_OD and STU_OKRES_DO. Fields that
        /// POMINSPACJE scores as zero widen the match instead of requiring an empty value.
        /// </summary>
        public bool sl_bSprawdzTytUb(string i_sSTU_KOD_TYT_UBEZP, string i_sSTU_MOZLPRWSZCZWAR,
                                string i_sSTU_CZYPLZASIEBIE, string i_sSTU_CZYWYNPLZDR,
                                string i_sSTU_CZYWYDZOFE, string i_sSTU_CZYFEP, string i_sData)
        {
            List<cWarunek> listaWarunkow = new List<cWarunek>();
            if (POMINSPACJE(i_sData) > 0)
            {
                listaWarunkow.Add(new cWarunek("STU_OKRES_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                listaWarunkow.Add(new cWarunek("STU_OKRES_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }
            if (POMINSPACJE(i_sSTU_KOD_TYT_UBEZP) > 0)
                listaWarunkow.Add(new cWarunek("STU_KOD_TYT_UBEZP", eOperator.rowny, i_sSTU_KOD_TYT_UBEZP));
            if (POMINSPACJE(i_sSTU_MOZLPRWSZCZWAR) > 0)
                listaWarunkow.Add(new cWarunek("STU_MOZLPRWSZCZWAR", eOperator.rowny, i_sSTU_MOZLPRWSZCZWAR));
            if (POMINSPACJE(i_sSTU_CZYPLZASIEBIE) > 0)
                listaWarunkow.Add(new cWarunek("STU_CZYPLZASIEBIE", eOperator.rowny, i_sSTU_CZYPLZASIEBIE));
            if (POMINSPACJE(i_sSTU_CZYWYNPLZDR) > 0)
                listaWarunkow.Add(new cWarunek("STU_CZYWYNPLZDR", eOperator.rowny, i_sSTU_CZYWYNPLZDR));
            if (POMINSPACJE(i_sSTU_CZYWYDZOFE) > 0)
                listaWarunkow.Add(new cWarunek("STU_CZYWYDZOFE", eOperator.rowny, i_sSTU_CZYWYDZOFE));
            if (POMINSPACJE(i_sSTU_CZYFEP) > 0)
                listaWarunkow.Add(new cWarunek("STU_CZYFEP", eOperator.rowny, i_sSTU_CZYFEP));

            bool bCzyIstniejeWierszW = SlownikiXml.CzyIstniejeWierszW("slU_TytUb", listaWarunkow);
            listaWarunkow.Clear();

            return bCzyIstniejeWierszW;
        }

        /// <summary>
        /// Picks the parser by length: a six-character input is read as month-year (MMRRRR), any
        /// other length as day-month-year (DDMMRRRR), and the resulting number is formatted by
        /// fb_Int_2_strRRRRMMDD. An eight-character day-month-year string therefore takes the
        /// second branch. A null argument throws on Length.
        /// </summary>
        private string sl_PrzeksztalcDateDlaSlownika(string l_sData)
        {
            if (l_sData.Length == 6)
                return fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(l_sData));
            else
                return fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_DDMMRRRR(l_sData));
        }

        /// <summary>
        /// Same length rule as sl_PrzeksztalcDateDlaSlownika, but it returns the parser's number
        /// cast to int instead of formatting it.
        /// </summary>
        private int sl_iPrzeksztalcDateDlaSlownika(string l_sData)
        {
            if (l_sData.Length == 6)
                return (int)sl_PrzeksztalcDate_MMRRRR(l_sData);
            else
                return (int)sl_PrzeksztalcDate_DDMMRRRR(l_sData);
        }

        /// <summary>
        /// True when sl_DajTytUbIdent yields any row, so the open-period filter applies here as
        /// well.
        /// </summary>
        public bool sl_bSprawdzTytUbIdent(string i_sKOD, string i_sTYP_DOK, string i_sSTATUS, string i_sData, bool i_bOkresOtwarty)
        {

            var rows = sl_DajTytUbIdent(i_sKOD,i_sTYP_DOK, i_sSTATUS, i_sData, i_bOkresOtwarty);
            if (rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Collects the slU_Tytub_Ident rows that match the supplied KOD, TYP_DOK, STATUS and month
        /// window. When i_bOkresOtwarty is set, it keeps only rows whose DATA_DO attribute has no
        /// value according to ObiektMaWartosc. The result is a fresh read-only list that is empty,
        /// not null, when nothing qualifies.
        /// </summary>
        private ReadOnlyCollection<System.Xml.XmlNode> sl_DajTytUbIdent(string i_sKOD, string i_sTYP_DOK, string i_sSTATUS, string i_sData, bool i_bOkresOtwarty)
        {

            List<cWarunek> listaWarunkow = new List<cWarunek>();
            if (POMINSPACJE(i_sData) > 0)
            {
                listaWarunkow.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                listaWarunkow.Add(new cWarunek("DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }
            if (POMINSPACJE(i_sKOD) > 0)
                listaWarunkow.Add(new cWarunek("KOD", eOperator.rowny, i_sKOD));
            if (POMINSPACJE(i_sTYP_DOK) > 0)
                listaWarunkow.Add(new cWarunek("TYP_DOK", eOperator.rowny, i_sTYP_DOK));
            if (POMINSPACJE(i_sSTATUS) > 0)
                listaWarunkow.Add(new cWarunek("STATUS", eOperator.rowny, i_sSTATUS));

            string sTabela = "slU_Tytub_Ident";
            // The physical name of DATA_DO is resolved once, outside the loop, and used with
            // GetNamedItem, which gives null for a row lacking that attribute.
            string sDATA_DO = SlownikiXml.DajNazweKolumny(sTabela, "DATA_DO");

            var rows = SlownikiXml.DajWierszeW(sTabela, listaWarunkow);

            List<System.Xml.XmlNode> listaWierszy = new List<System.Xml.XmlNode>();
            foreach (System.Xml.XmlNode row in rows)
            {
                // With i_bOkresOtwarty false the first operand is true and every queried row is
                // kept; only the open-period case inspects DATA_DO.
                if (!i_bOkresOtwarty || !ObiektMaWartosc(row.Attributes.GetNamedItem(sDATA_DO)))
                    listaWierszy.Add(row);
            }
            ReadOnlyCollection<System.Xml.XmlNode> ret = new ReadOnlyCollection<System.Xml.XmlNode>(listaWierszy);
            return ret;
        }

        /// <summary>
        /// Returns whether slU_BezZglosz has a row for the given KOD_TYTULU within the window of
        /// i_sData's month. Either argument that POMINSPACJE scores as zero drops its condition.
        /// </summary>
        public bool sl_bSprawdzBezZglosz(string i_sKOD_TYTULU, string i_sData)
        {
            List<cWarunek> listaWarunkow = new List<cWarunek>();

            if (POMINSPACJE(i_sData) > 0)
            {
                listaWarunkow.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                listaWarunkow.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }
            if (POMINSPACJE(i_sKOD_TYTULU) > 0)
                listaWarunkow.Add(new cWarunek("KOD_TYTULU", eOperator.rowny, i_sKOD_TYTULU));


            bool bCzyIstniejeWierszW = SlownikiXml.CzyIstniejeWierszW("slU_BezZglosz", listaWarunkow);
            listaWarunkow.Clear();

            return bCzyIstniejeWierszW;

        }

        /// <summary>
        /// Unlike the other lookups, this one has no date condition. Every slU_SchIndyw row
        /// matching the supplied NUMER_SCHEM, RODZAJ and OBSLUGA is returned exactly as DajWierszeW
        /// provides it.
        /// </summary>
        private ReadOnlyCollection<System.Xml.XmlNode> sl_DajSchIndywWiersze(string i_sNUMER_SCHEM, string i_sRODZAJ, string i_sOBSLUGA)
        {

            List<cWarunek> listaWarunkow = new List<cWarunek>();
            if (POMINSPACJE(i_sNUMER_SCHEM) > 0)
                listaWarunkow.Add(new cWarunek("NUMER_SCHEM", eOperator.rowny, i_sNUMER_SCHEM));
            if (POMINSPACJE(i_sRODZAJ) > 0)
                listaWarunkow.Add(new cWarunek("RODZAJ", eOperator.rowny, i_sRODZAJ));
            if (POMINSPACJE(i_sOBSLUGA) > 0)
                listaWarunkow.Add(new cWarunek("OBSLUGA", eOperator.rowny, i_sOBSLUGA));

            string sTabela = "slU_SchIndyw";

            var rows = SlownikiXml.DajWierszeW(sTabela, listaWarunkow);
            return rows;
        }

        /// <summary>
        /// Turns each scheme row into one string by joining its EM, RE, CH, WY and ZD coverage
        /// attributes in that order. For example, attributes T, T, N, T, T give "TTNTT", the same
        /// layout that repl_DajPodleganieKolumnaERCWZ produces.
        /// </summary>
        private List<string> sl_DajSchIndywKolumnaERCWZ(string i_sNUMER_SCHEM, string i_sRODZAJ, string i_sOBSLUGA)
        {

           

            List<string> listaWierszy = new List<string>();

           

            // Physical column names are resolved before querying, and each must exist as an
            // attribute on every returned row or the concatenation below throws.
            string sEM_PODLEGANIE = SlownikiXml.DajNazweKolumny("slU_SchIndyw", "EM_PODLEGANIE");
            string sRE_PODLEGANIE = SlownikiXml.DajNazweKolumny("slU_SchIndyw", "RE_PODLEGANIE");
            string sCH_PODLEGANIE = SlownikiXml.DajNazweKolumny("slU_SchIndyw", "CH_PODLEGANIE");
            string sWY_PODLEGANIE = SlownikiXml.DajNazweKolumny("slU_SchIndyw", "WY_PODLEGANIE");
            string sZD_PODLEGANIE = SlownikiXml.DajNazweKolumny("slU_SchIndyw", "ZD_PODLEGANIE");

   
            var rows = sl_DajSchIndywWiersze(i_sNUMER_SCHEM, i_sRODZAJ, i_sOBSLUGA);

            // A null row collection yields the empty list, so callers never receive null.
            if (rows == null)
                return listaWierszy;

            string sKolumna;
            foreach (System.Xml.XmlNode row in rows)
            {
                sKolumna = row.Attributes[sEM_PODLEGANIE].Value +
                           row.Attributes[sRE_PODLEGANIE].Value +
                           row.Attributes[sCH_PODLEGANIE].Value +
                           row.Attributes[sWY_PODLEGANIE].Value +
                           row.Attributes[sZD_PODLEGANIE].Value;
                listaWierszy.Add(sKolumna);
            }


            return listaWierszy;
        }

        private bool b_AllNumbersEmptyOrZero(params string[] Par)
        {
            foreach (string sPar in Par)
            {
                if (sPar.Trim().Length > 0)
                {
                    double dLiczba;
                    try
                    {
                        dLiczba = Convert.ToDouble(sPar);
                        if (dLiczba != 0)
                            return false;
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shorthand for the full overload with i_bOkresOtwarty false, so the i_sData2 end-date
        /// condition applies instead of the open-period one.
        /// </summary>
        private DataTable repl_DajPodleganieTablicaERCWZ(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                          DateTime i_sData1, DateTime i_sData2, bool i_bJedenDzien)
        {
            return repl_DajPodleganieTablicaERCWZ(i_sKodTytUb, i_sPrawEmRent, i_sKodNiepel, i_sData1, i_sData2, i_bJedenDzien, false);
        }

     

        /// <summary>
        /// Reads coverage periods for the current ID_UB_DRAMERO and ID_PL_DRAMERO from
        /// UBEZP_PODLEGANIE. It narrows them by date range, open period, title code, PRDOEM, STNIEP
        /// and the one-day exclusion. Each string filter has its quotes doubled before being
        /// embedded in the SQL text.
        /// </summary>
        private DataTable repl_DajPodleganieTablicaERCWZ(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                         DateTime i_sData1, DateTime i_sData2, bool i_bJedenDzien,
                                                         bool i_bOkresOtwarty)
        {
            DataTable tablica = new DataTable();

            // Builds one row per coverage period of the current ID_UB_DRAMERO/ID_PL_DRAMERO pair. Each
            // empty flag is later turned into "N", so callers always get five
            // one-character-or-longer flags.
            string sSQL = "SELECT trim(EMER_PODLEGANIE) AS EMER_PODLEGANIE , trim(RENT_PODLEGANIE) AS RENT_PODLEGANIE, " +
                          "trim(CHOR_PODLEGANIE) AS CHOR_PODLEGANIE, trim(WYP_PODLEGANIE) AS WYP_PODLEGANIE , trim(ZDROW_PODLEGANIE) AS ZDROW_PODLEGANIE , DATAOD "+
                          "FROM UBEZP_PODLEGANIE WHERE ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
            // Keeps periods that started on or before i_sData1 or have no start. With i_sData1 at
            // the end of a month and i_sData2 at its start, this and the end-date condition
            // together keep the periods that overlap that month.
            if (POMINSPACJE(i_sData1.ToString()) > 0)    //pole Z od do
                sSQL += " AND (DATAOD <= DATETIME('" + i_sData1.ToString("yyyy-MM-dd") + "') OR DATAOD IS NULL)";

            // The open-period flag takes precedence over i_sData2: the end-date filter is then
            // skipped and only periods with no DATADO remain. DateTime.MinValue in i_sData2 means
            // no end-date filter at all.
            if (i_bOkresOtwarty)
                sSQL += " AND DATADO IS NULL";
            else if (POMINSPACJE(i_sData2.ToString()) > 0 && i_sData2 != DateTime.MinValue)
                sSQL += " AND (DATADO >= DATETIME('" + i_sData2.ToString("yyyy-MM-dd") + "') OR DATADO IS NULL)";

            if (POMINSPACJE(i_sKodTytUb) > 0)
                sSQL += " AND KODTYTUB = '" + i_sKodTytUb.Replace("'", "''") + "'";
            if (POMINSPACJE(i_sPrawEmRent) > 0)
                sSQL += " AND PRDOEM = '" + i_sPrawEmRent.Replace("'", "''") + "'";
            if (POMINSPACJE(i_sKodNiepel) > 0)
                sSQL += " AND STNIEP = '" + i_sKodNiepel.Replace("'", "''") + "'";
            // Excludes one-day periods whose start equals their end; periods with a NULL end are
            // never excluded by this condition.
            if (i_bJedenDzien)
                sSQL += " AND NOT (DATAOD = DATADO AND DATADO IS NOT NULL)";

            // The adapter is disposed right after Fill, while the DataTable is returned to the
            // caller, who owns it.
            using (System.Data.Common.DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
            {
                adapter.Fill(tablica);
            }
            
            // The substitutions change only the in-memory rows; nothing is written back to the
            // database.
            foreach (DataRow row in tablica.Rows)
            {
                if (!ObiektMaWartosc(row["EMER_PODLEGANIE"]))
                    row["EMER_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["RENT_PODLEGANIE"]))
                    row["RENT_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["CHOR_PODLEGANIE"]))
                    row["CHOR_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["WYP_PODLEGANIE"]))
                    row["WYP_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["ZDROW_PODLEGANIE"]))
                    row["ZDROW_PODLEGANIE"] = "N";
            }

            return tablica;
        }

        /// <summary>
        /// Same as the full repl_DajPodleganieTablicaERCWZ except that DATAOD is not selected and
        /// the start date must equal i_sData1 exactly, so only periods beginning on that day are
        /// returned.
        /// </summary>
        private DataTable repl_DajPodleganieTablicaERCWZ_25_5(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                         DateTime i_sData1, DateTime i_sData2, bool i_bJedenDzien,
                                                         bool i_bOkresOtwarty)
        {
            DataTable tablica = new DataTable();

            string sSQL = "SELECT trim(EMER_PODLEGANIE) AS EMER_PODLEGANIE , trim(RENT_PODLEGANIE) AS RENT_PODLEGANIE, " +
                          "trim(CHOR_PODLEGANIE) AS CHOR_PODLEGANIE, trim(WYP_PODLEGANIE) AS WYP_PODLEGANIE , trim(ZDROW_PODLEGANIE) AS ZDROW_PODLEGANIE  " +
                          "FROM UBEZP_PODLEGANIE WHERE ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
            // An exact match on DATAOD, so periods without a start date are excluded here, unlike
            // in the general overload.
            if (POMINSPACJE(i_sData1.ToString()) > 0)    //pole Z od do
                sSQL += " AND (DATAOD = DATETIME('" + i_sData1.ToString("yyyy-MM-dd") + "') )";

            if (i_bOkresOtwarty)
                sSQL += " AND DATADO IS NULL";
            else if (POMINSPACJE(i_sData2.ToString()) > 0 && i_sData2 != DateTime.MinValue)
                sSQL += " AND (DATADO >= DATETIME('" + i_sData2.ToString("yyyy-MM-dd") + "') OR DATADO IS NULL)";

            if (POMINSPACJE(i_sKodTytUb) > 0)
                sSQL += " AND KODTYTUB = '" + i_sKodTytUb.Replace("'", "''") + "'";
            if (POMINSPACJE(i_sPrawEmRent) > 0)
                sSQL += " AND PRDOEM = '" + i_sPrawEmRent.Replace("'", "''") + "'";
            if (POMINSPACJE(i_sKodNiepel) > 0)
                sSQL += " AND STNIEP = '" + i_sKodNiepel.Replace("'", "''") + "'";
            if (i_bJedenDzien)
                sSQL += " AND NOT (DATAOD = DATADO AND DATADO IS NOT NULL)";

            using (System.Data.Common.DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
            {
                adapter.Fill(tablica);
            }

            foreach (DataRow row in tablica.Rows)
            {
                if (!ObiektMaWartosc(row["EMER_PODLEGANIE"]))
                    row["EMER_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["RENT_PODLEGANIE"]))
                    row["RENT_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["CHOR_PODLEGANIE"]))
                    row["CHOR_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["WYP_PODLEGANIE"]))
                    row["WYP_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["ZDROW_PODLEGANIE"]))
                    row["ZDROW_PODLEGANIE"] = "N";
            }

            return tablica;
        }

        /// <summary>
        /// Lists the flag strings of closed, multi-day coverage periods where the day before DATADO
        /// falls in a month earlier than i_sData1's month. A period is kept only when its title
        /// combination has a slU_TypFinPodm entry valid on that day with the expected KONTYNUACJA
        /// value.
        /// </summary>
        private List<string> repl_DajPodleganieTablicaERCWZ_TYP_FIN(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                         DateTime i_sData1, DateTime i_sData2)
        {
            DataTable tablica = new DataTable();

            string sSQL = "SELECT KODTYTUB,PRDOEM,STNIEP,trim(EMER_PODLEGANIE) AS EMER_PODLEGANIE," +
                          "trim(RENT_PODLEGANIE) AS RENT_PODLEGANIE,trim(CHOR_PODLEGANIE) AS CHOR_PODLEGANIE, " +
                          "trim(WYP_PODLEGANIE) AS WYP_PODLEGANIE , trim(ZDROW_PODLEGANIE) AS ZDROW_PODLEGANIE," +
                          "DATADO   " +
                          "FROM UBEZP_PODLEGANIE WHERE ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();

            // Only closed periods are read, and one-day periods are excluded here just as
            // i_bJedenDzien does elsewhere.
            sSQL += " AND DATADO IS NOT  NULL ";
            sSQL += " AND NOT (DATAOD = DATADO AND DATADO IS NOT NULL)";

            using (System.Data.Common.DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
            {
                adapter.Fill(tablica);
            }

            List<string> listaWierszy = new List<string>();

            foreach (DataRow row in tablica.Rows)
            {
                if (!ObiektMaWartosc(row["EMER_PODLEGANIE"]))
                    row["EMER_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["RENT_PODLEGANIE"]))
                    row["RENT_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["CHOR_PODLEGANIE"]))
                    row["CHOR_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["WYP_PODLEGANIE"]))
                    row["WYP_PODLEGANIE"] = "N";
                if (!ObiektMaWartosc(row["ZDROW_PODLEGANIE"]))
                    row["ZDROW_PODLEGANIE"] = "N";

                // sprawdzenie czy to zakonczenie działalności

                string i_sTYTUB_WKBP = row[0].ToString() + row[1].ToString() + row[2].ToString();
                // DATADO goes through its string form and DateTime.Parse, both using the current
                // culture, and one day is then subtracted.
                DateTime doTemp = DateTime.Parse(row["DATADO"].ToString());
                doTemp = doTemp.AddDays(-1);




                // Compares year-month integers, so days are ignored. A day before DATADO that
                // falls in the month before i_sData1's month gives a smaller yyyyMM and is
                // checked, while one in the same month as i_sData1 is skipped.
                if (int.Parse(doTemp.ToString("yyyyMM")) < int.Parse(i_sData1.ToString("yyyyMM")))
                {
                    // A fresh condition list is built for each qualifying row.
                    List<cWarunek> listaWarunkow = new List<cWarunek>();

                    cWarunek i_cWarunek1 = new cWarunek("", eOperator.rowny, "");
                    i_cWarunek1.m_sNazwaPola = "SFP_KOD_TYT_UBEZP";
                    i_cWarunek1.m_eOperator = eOperator.rowny;
                    // The combined KODTYTUB, PRDOEM and STNIEP string is split as four characters,
                    // then one, then one, so it must be at least six characters long or Substring
                    // throws.
                    i_cWarunek1.m_oWartosc = i_sTYTUB_WKBP.Substring(0, 4);

                    listaWarunkow.Add(i_cWarunek1);

                    listaWarunkow.Add(new cWarunek("SFP_KOD_PRAW_DO_ER", eOperator.rowny, i_sTYTUB_WKBP.Substring(4, 1)));
                    listaWarunkow.Add(new cWarunek("SFP_KOD_ST_NIEPEL", eOperator.rowny, i_sTYTUB_WKBP.Substring(5, 1)));

                    cWarunek i_cWarunekOd = new cWarunek("", eOperator.mniejszy_rowny, "");
                    i_cWarunekOd.m_sNazwaPola = "SFP_DATA_WAZN_OD";
                    i_cWarunekOd.m_eOperator = eOperator.mniejszy_rowny;
                    // Both validity conditions use the day before DATADO, in yyyy-MM-dd form.
                    i_cWarunekOd.m_oWartosc = doTemp.ToString("yyyy-MM-dd");

                    listaWarunkow.Add(i_cWarunekOd);



                    // The constructor arguments are placeholders that the following field
                    // assignments overwrite, so this condition ends up using wiekszy_rowny_data
                    // even though it is constructed with mniejszy_rowny.
                    cWarunek i_cWarunekDo = new cWarunek("", eOperator.mniejszy_rowny, "");
                    i_cWarunekDo.m_sNazwaPola = "SFP_DATA_WAZN_DO";
                    i_cWarunekDo.m_eOperator = eOperator.wiekszy_rowny_data;
                    i_cWarunekDo.m_oWartosc = doTemp.ToString("yyyy-MM-dd");

                    listaWarunkow.Add(i_cWarunekDo);


                    // The KONTYNUACJA value depends on the caller's i_sKodTytUb, not on the row's
                    // own title code: "1" when it equals "3000", otherwise "2".
                    cWarunek i_cWarunekKont = new cWarunek("", eOperator.mniejszy_rowny, "");
                    i_cWarunekKont.m_sNazwaPola = "KONTYNUACJA";

                    i_cWarunekKont.m_eOperator = eOperator.rowny;
                    if (i_sKodTytUb == "3000")
                    i_cWarunekKont.m_oWartosc = "1";
                    else
                    i_cWarunekKont.m_oWartosc = "2";

                    listaWarunkow.Add(i_cWarunekKont);
                    var row2 = SlownikiXml.DajWierszW("slU_TypFinPodm", listaWarunkow);
                    if (row2 != null)
                    {

                        // The five flags are joined in the fixed EMER, RENT, CHOR, WYP, ZDROW
                        // order.
                        string linija = row["EMER_PODLEGANIE"].ToString() + row["RENT_PODLEGANIE"].ToString() +
                                        row["CHOR_PODLEGANIE"].ToString() + row["WYP_PODLEGANIE"].ToString() +
                                        row["ZDROW_PODLEGANIE"].ToString();
                        listaWierszy.Add(linija);
                    }
                    else
                    {
                        // On no match, the same condition object, already in the list, is changed
                        // to "3" and the lookup is repeated with all other conditions unchanged. A
                        // row matching neither value adds nothing to the result.
                        i_cWarunekKont.m_eOperator = eOperator.rowny;
                        i_cWarunekKont.m_oWartosc = "3";
                        row2 = SlownikiXml.DajWierszW("slU_TypFinPodm", listaWarunkow);
                        if (row2 != null)
                        {

                            string linija = row["EMER_PODLEGANIE"].ToString() + row["RENT_PODLEGANIE"].ToString() +
                                            row["CHOR_PODLEGANIE"].ToString() + row["WYP_PODLEGANIE"].ToString() +
                                            row["ZDROW_PODLEGANIE"].ToString();
                            listaWierszy.Add(linija);
                        }
                    }
                }
            }

            return listaWierszy;
        }

        /// <summary>
        /// Joins the five flags of each period from the non-open-period query into one string, so
        /// flags T, T, N, T, N give "TTNTN". The table is disposed once the strings are built.
        /// </summary>
        private List<string> repl_DajPodleganieKolumnaERCWZ(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                            DateTime i_sData1, DateTime i_sData2, bool i_bJedenDzien)
        {

            List<string> listaWierszy = new List<string>();

            DataTable tablica = repl_DajPodleganieTablicaERCWZ(i_sKodTytUb, i_sPrawEmRent, i_sKodNiepel, i_sData1, i_sData2, i_bJedenDzien);

            string linija;
            foreach (DataRow row in tablica.Rows)
            {
                linija = row["EMER_PODLEGANIE"].ToString() + row["RENT_PODLEGANIE"].ToString() +
                         row["CHOR_PODLEGANIE"].ToString() + row["WYP_PODLEGANIE"].ToString() +
                         row["ZDROW_PODLEGANIE"].ToString();
                listaWierszy.Add(linija);
            }
            tablica.Dispose();
            return listaWierszy;
        }

        /// <summary>
        /// Like repl_DajPodleganieKolumnaERCWZ, but appends "|" and the DATAOD text, so callers can
        /// split the flags from the start date at the bar. A NULL DATAOD converts to an empty
        /// string, leaving the entry ending in "|".
        /// </summary>
        private List<string> repl_DajPodleganieKolumnaERCWZDataOD(string i_sKodTytUb, string i_sPrawEmRent, string i_sKodNiepel,
                                                    DateTime i_sData1, DateTime i_sData2, bool i_bJedenDzien)
        {

            List<string> listaWierszy = new List<string>();

            DataTable tablica = repl_DajPodleganieTablicaERCWZ(i_sKodTytUb, i_sPrawEmRent, i_sKodNiepel, i_sData1, i_sData2, i_bJedenDzien);

            string linija;
            foreach (DataRow row in tablica.Rows)
            {
                linija = row["EMER_PODLEGANIE"].ToString() + row["RENT_PODLEGANIE"].ToString() +
                         row["CHOR_PODLEGANIE"].ToString() + row["WYP_PODLEGANIE"].ToString() +
                         row["ZDROW_PODLEGANIE"].ToString() + "|"+row["DATAOD"].ToString();
                listaWierszy.Add(linija);
            }
            tablica.Dispose();
            return listaWierszy;
        }

        /// <summary>
        /// Returns the WARTOSC of the status period that overlaps the window from i_dPoczOkresu to
        /// i_dKoniecOkresu and starts latest. ORDER BY DATAOD DESC puts that period first, and
        /// ExecuteScalar takes the first column of the first row. No overlapping period gives null,
        /// and a NULL WARTOSC gives DBNull.
        /// </summary>
        private Object repl_DajStatusPlatnika(string i_sIdPlDramero, DateTime i_dPoczOkresu, DateTime i_dKoniecOkresu)
        {
            Int64 lIdPlDramero;
            // A non-numeric payer id becomes SQL NULL, and "ID_PL_DRAMERO = NULL" matches no row, so
            // the method returns null rather than throwing.
            string sIdPlDramero = Int64.TryParse(i_sIdPlDramero, out lIdPlDramero) ? lIdPlDramero.ToString() : "NULL";

            string sSQL = "SELECT WARTOSC, DATAOD FROM PLATN_STATUS " +
                          "WHERE ID_PL_DRAMERO = " + sIdPlDramero +
                          " AND DATAOD <=   DATETIME('" + i_dKoniecOkresu.ToString("yyyy-MM-dd") +
                          "') AND (DATADO IS NULL OR DATADO >= DATETIME('" + i_dPoczOkresu.ToString("yyyy-MM-dd") + "')) " +
                          "ORDER BY DATAOD DESC";

            // The command is disposed once the scalar is read; Connection itself is not closed
            // here.
            using (System.Data.Common.DbCommand cmd = RegulySkrosneBazyObj.CreateCommand(sSQL, Connection))
            {
                return cmd.ExecuteScalar();
            }
        }

        

        /// <summary>
        /// Turns a month-year period id into the first and last day of that month. A nonzero result
        /// from sl_PoprawnaData_MMRRRR rejects the id before any parsing and leaves both ref
        /// arguments untouched.
        /// </summary>
        private bool f_sIdOkresu_bTryParsePoczKon(string i_sIdOkres, ref DateTime i_dPoczatek, ref DateTime i_dKoniec)
        {
            if (sl_PoprawnaData_MMRRRR(i_sIdOkres) != 0)
                return false;

            // Prefixing day "01" gives the ddMMyyyy text of the month's first day, which is parsed
            // with this.culture.
            i_sIdOkres = "01" + i_sIdOkres;

            // A failed parse writes DateTime.MinValue into i_dPoczatek through out, while
            // i_dKoniec keeps its previous value.
            if (!DateTime.TryParseExact(i_sIdOkres, "ddMMyyyy", this.culture, DateTimeStyles.None,
                                              out i_dPoczatek))
                return false;

            // Adding one month and stepping back a day lands on the month's last day whatever its
            // length, so a leap-year February ends on day 29.
            i_dKoniec = i_dPoczatek.AddMonths(1).AddDays(-1);
            return true;
            
        }

    }


}
