/*
 * Holds atomic verification rules for form data on the partial class RegulyWeryf, each taking raw
 * form field strings and returning 0 when the rule does not apply or is met and -1 when it is
 * broken. Most rules follow one path: blank-field gates through POMINSPACJE, date parameters read
 * by name through fs_DajParamW and parsed with the shared culture, a test that the insurance title
 * code sits in one of three code groups for the period, and then a query run through
 * RegulySkrosneBazyObj.CreateDataAdapter on Connection, scoped by the instance values
 * ID_PL_DRAMERO and ID_UB_DRAMERO. A missing parameter or an unparseable date ends a rule with 0
 * rather than an error. SqlTekst escapes text values placed inside SQL string literals.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using SYVAFEN.REGWER;
using System.Data;
using SYVAFEN.BAZAINFO;
using System.Globalization;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {

        #region regulu atomowe

        /// <summary>
        /// Returns -1 when the January change, scale form and tax fields are all filled, the period
        /// falls in the settlement start month on or after the start date, the title code is in a
        /// group, and the previous calendar year has no UBEZP_DG_ZDROWOTNA rows with tax form 1, 2
        /// or 4 and disability code 2 or 3; every other outcome is 0.
        /// </summary>
        public Int64 XM0138_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sPrawoEmRent, string i_sStNiep, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sPodatek, string i_sZmiana_lipiec)
        {
            // A zero result from POMINSPACJE on either key field ends the rule with 0, so a blank
            // period or title code is never reported here.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }

            string lAGA_ZDR_ROZLICZROK_OD;             
            // The settlement start parameter is read as of the current moment with type "D"; if it
            // cannot be obtained the rule passes with 0, so missing configuration never raises an
            // error.
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }
                        
            DateTime dt;
            DateTime dtOkres;

            // The parameter must be exactly yyyy-MM-dd in the shared culture; any other shape ends
            // the rule with 0.
            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            // The period is given as MMyyyy, so "052024" parses to 1 May 2024; the day is always
            // the first of the month.
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            // Rebuilds the period as a yyyy-MM-dd string for the group lookups, e.g. "052024"
            // becomes "2024-05-01"; it runs only after the parse above succeeded.
            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            // The three group tests are joined with ||, so later lookups run only when earlier
            // ones miss; the flag is computed before the date test even though it is only read
            // inside it.
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);

            // The period must be on or after the parameter date and in the same calendar month.
            // With a parameter of 2023-05-01, May 2023 and May 2024 qualify but April 2023 does
            // not; with 2023-05-15, May 2023 fails because dtOkres is 2023-05-01, which is
            // earlier.
            if (POMINSPACJE(i_sZmiana_styczen) > 0 && POMINSPACJE(i_sForma_skala) > 0 && POMINSPACJE(i_sPodatek) > 0 && dtOkres >= dt && 
                dtOkres.Month == dt.Month)
            {                       

                if (flagGrupa1ZD_)
                {

                    // Bounds cover the whole calendar year before the period: period "052024"
                    // gives 2023-01-01 to 2023-12-31.
                    string dataOd = (dtOkres.Year - 1).ToString() + "-01-01";
                    string dataDo = (dtOkres.Year - 1).ToString() + "-12-31";



                    // OKRES is formatted by SQLite strftime to yyyy-MM-dd, so the text comparison
                    // against the bounds orders the same way as the dates do.
                    string SQL = " SELECT * FROM UBEZP_DG_ZDROWOTNA A" +
                                 " WHERE A.ID_PL_DRAMERO = '"+ID_PL_DRAMERO+"'" +
                                 " AND A.ID_UB_DRAMERO = '"+ID_UB_DRAMERO+"'" +
                                 " AND strftime('%Y-%m-%d', A.OKRES) >= '" + dataOd + "' AND strftime('%Y-%m-%d', A.OKRES) <= '" + dataDo + "'" +
                                 " AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2' OR A.FORMA_PODATKOWA = '4')" +
                                 " AND (A.KOD_STNIEP = '2' OR A.KOD_STNIEP = '3')" ;

                    System.Data.DataTable dd = new System.Data.DataTable();

                    // A fresh adapter is built for this query and disposed by the using block;
                    // Fill loads every matching row although only the count is read.
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    // The rule is broken when no qualifying contribution row exists for the
                    // previous year.
                    if (dd.Rows.Count == 0)
                    {
                        return -1;
                    }

                }
                
            }
            return 0;
        
        }


        /// <summary>
        /// Mirrors XM0138_1 except that the January change field must be blank and the
        /// previous-year rows looked for are limited to tax form 1.
        /// </summary>
        public Int64 XM0139_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sPrawoEmRent, string i_sStNiep, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sForma_skala, string i_sPodatek, string i_sZmiana_lipiec)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }

            string lAGA_ZDR_ROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            // Same MMyyyy parse as the other rules; an invalid period such as "132024" ends the
            // rule with 0.
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);


            // The only gate difference from XM0138_1 is that the January change field must be
            // empty here.
            if (POMINSPACJE(i_sZmiana_styczen) == 0 && POMINSPACJE(i_sForma_skala) > 0 && POMINSPACJE(i_sPodatek) > 0 && dtOkres >= dt &&
                dtOkres.Month == dt.Month)
            {

                if (flagGrupa1ZD_)
                {

                    string dataOd = (dtOkres.Year - 1).ToString() + "-01-01";
                    string dataDo = (dtOkres.Year - 1).ToString() + "-12-31";

                    // Unlike XM0138_1 only FORMA_PODATKOWA '1' counts; rows with forms 2 or 4 do
                    // not satisfy this rule.
                    string SQL = " SELECT * FROM UBEZP_DG_ZDROWOTNA A" +
                                 " WHERE A.ID_PL_DRAMERO = '"+ID_PL_DRAMERO+"'" +
                                 " AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'" +
                                 " AND strftime('%Y-%m-%d', A.OKRES) >= '" + dataOd + "' AND strftime('%Y-%m-%d', A.OKRES) <= '" + dataDo + "'" +
                                 " AND A.FORMA_PODATKOWA = '1'" +
                                 " AND (A.KOD_STNIEP = '2' OR A.KOD_STNIEP = '3')";

                    System.Data.DataTable dd = new System.Data.DataTable();

                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    // No tax form 1 row with disability code 2 or 3 in the previous year makes the
                    // rule fail.
                    if (dd.Rows.Count == 0)
                    {
                        return -1;
                    }

                }

            }

            return 0;

        }


        /// <summary>
        /// Applies only when every annual settlement field on the form is blank; returns -1 when,
        /// in the settlement month, a document that f_czyPierwszorazowy does not mark is filled
        /// after the deadline and a current annual record for the previous year already exists for
        /// the same title, pension and disability codes.
        /// </summary>
        public Int64 XM0156_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sForma_liniowy, string i_sForma_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia,  string i_sKod_emre, string i_sSt_niep)
        {
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0) { return 0; }
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }
            

            // Any filled settlement year, change, form or amount field takes the form out of this
            // rule's scope.
            if (POMINSPACJE(i_sRozliczenie_rok) > 0) { return 0; }
            if (POMINSPACJE(i_sZmiana_styczen) > 0) { return 0; }
            if (POMINSPACJE(i_sZmiana_lipiec) > 0) { return 0; }
            if (POMINSPACJE(i_sForma_skala) > 0) { return 0; }
            if (POMINSPACJE(i_sForma_liniowy) > 0) { return 0; }
            if (POMINSPACJE(i_sForma_ryczalt) > 0) { return 0; }
            if (POMINSPACJE(i_sLaczna_kwota_do_doplaty) > 0) { return 0; }
            if (POMINSPACJE(i_sLaczna_kwota_do_zwrotu) > 0) { return 0; }

            string lAGA_ZDR_ROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            string lAGA_ZDR_LICZBA_LAT_ROCZNE;
            // The number of years is read as of the period date with type "S" and must parse as an
            // int below, otherwise the rule returns 0.
            if (!fs_DajParamW("ZDR_LICZBA_LAT_ROCZNE", "S", dtOkres, out lAGA_ZDR_LICZBA_LAT_ROCZNE))
            { return 0; }

            string lAGA_ZDR_MAX_DATA_ROCZNE;
            // The latest annual date is also read as of the period date, so a different period can
            // pick up a different parameter value.
            if (!fs_DajParamW("ZDR_MAX_DATA_ROCZNE", "D", dtOkres, out lAGA_ZDR_MAX_DATA_ROCZNE))
            { return 0; }

            int iAGA_ZDR_LICZBA_LAT_ROCZNE;
            if (!int.TryParse(lAGA_ZDR_LICZBA_LAT_ROCZNE, out iAGA_ZDR_LICZBA_LAT_ROCZNE))
            { return 0; }


            DateTime dAGA_ZDR_MAX_DATA_ROCZNE;
            if (!DateTime.TryParseExact(lAGA_ZDR_MAX_DATA_ROCZNE, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dAGA_ZDR_MAX_DATA_ROCZNE))
            { return 0; }

            
            // The effective fill date defaults to today when the form date is blank or not in
            // ddMMyyyy form.
            DateTime dataWyplenienia = DateTime.Now.Date;

            DateTime dFORMA_dataWypelniania;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dFORMA_dataWypelniania))
            {
                // Takes the later of today and the form date: with today 2024-03-10 a form date of
                // 15032024 gives 2024-03-15, while with today 2024-04-01 it gives 2024-04-01.
                dataWyplenienia = (DateTime.Now.Date > dFORMA_dataWypelniania ? DateTime.Now.Date : dFORMA_dataWypelniania);
            }

            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);


            // The result of f_czyPierwszorazowy is used negated below, so this rule only reports
            // documents it returns false for.
            Boolean flagPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);

            // The deadline is the annual maximum date moved forward by the configured number of
            // years and passed to dajPierwszyWolnyDzien; with 2023-05-31 and 1 year the input is
            // 2024-05-31. Only a fill date strictly later than the result qualifies.
            DateTime dataGraniczna = this.dajPierwszyWolnyDzien(dAGA_ZDR_MAX_DATA_ROCZNE.AddYears(iAGA_ZDR_LICZBA_LAT_ROCZNE));
            if (dtOkres >= dt && dtOkres.Month == dt.Month &&
                !flagPierwszorazowy  && dataWyplenienia > dataGraniczna)
            {
                if (flagGrupa1ZD_)
                {

                    // Text values are escaped with SqlTekst; ROK is compared as a number with the
                    // year before the period, e.g. 2023 for period "052024".
                    string SQL = "SELECT * FROM DG_ROCZNEZDR A" +
                                 " WHERE  A.ID_PL_DRAMERO = '"+ID_PL_DRAMERO+"'" +
                                 " AND A.ID_UB_DRAMERO = '"+ID_UB_DRAMERO+"'" +
                                 " AND A.KOD_TYTULU = '" + SqlTekst(i_sKod_tyt_ub)+"'"+
                                 " AND A.KOD_EMRE = '" + SqlTekst(i_sKod_emre) + "'" +
                                 " AND A.KOD_STNIEP = '" + SqlTekst(i_sSt_niep) + "'" +
                                 " AND A.AKTUALNY = '1' " +
                                 " AND A.ROK = " + (dtOkres.Year-1);

                    System.Data.DataTable dd = new System.Data.DataTable();

                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    // Inverse of the other queries: here an existing current annual record is the
                    // violation, because the form left all settlement fields empty.
                    if (dd.Rows.Count > 0)
                    {
                        return -1;
                    }
                  
                }
                
            }

            return 0;

        }


        /// <summary>
        /// Applies when the settlement year is filled; returns -1 when, under the same month,
        /// fill-date and group gates as XM0156_1, no current annual record exists for that year and
        /// codes, or a current record exists whose stored values differ from any form field.
        /// </summary>
        public Int64 XM0157_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipiec, string i_sForma_skala, string i_sDochod_skala, string i_sPodatek_skala, string i_sPodstawa_skala, string i_sSkladka_skala, string i_sSuma_skala, string i_sDoplata_skala, string i_sZwrot_skala, string i_sForma_liniowy, string i_sDochod_liniowy, string i_sPodstawa_liniowy, string i_sSkladka_liniowy, string i_sSuma_liniowy, string i_sDoplata_liniowy, string i_sZwrot_liniowy, string i_sForma_ryczalt, string i_sPrzychod_ryczalt, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sSuma_ryczalt, string i_sDoplata_ryczalt, string i_sZwrot_ryczalt, string i_sLaczna_kwota_do_doplaty, string i_sLaczna_kwota_do_zwrotu, string i_sData_wypelnienia, string i_sKod_emre, string i_sSt_niep)
        {
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0) { return 0; }
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }

            // A blank settlement year takes the form out of scope, the opposite gate to XM0156_1.
            if (POMINSPACJE(i_sRozliczenie_rok) == 0) { return 0; }


            string lAGA_ZDR_ROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            string lAGA_ZDR_LICZBA_LAT_ROCZNE;
            if (!fs_DajParamW("ZDR_LICZBA_LAT_ROCZNE", "S", dtOkres, out lAGA_ZDR_LICZBA_LAT_ROCZNE))
            { return 0; }

            string lAGA_ZDR_MAX_DATA_ROCZNE;
            if (!fs_DajParamW("ZDR_MAX_DATA_ROCZNE", "D", dtOkres, out lAGA_ZDR_MAX_DATA_ROCZNE))
            { return 0; }

            int iAGA_ZDR_LICZBA_LAT_ROCZNE;
            if (!int.TryParse(lAGA_ZDR_LICZBA_LAT_ROCZNE, out iAGA_ZDR_LICZBA_LAT_ROCZNE))
            { return 0; }


            DateTime dAGA_ZDR_MAX_DATA_ROCZNE;
            if (!DateTime.TryParseExact(lAGA_ZDR_MAX_DATA_ROCZNE, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dAGA_ZDR_MAX_DATA_ROCZNE))
            { return 0; }

            
            DateTime dataWyplenienia = DateTime.Now.Date;

            DateTime dFORMA_dataWypelniania;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dFORMA_dataWypelniania))
            {
                dataWyplenienia = (DateTime.Now.Date > dFORMA_dataWypelniania ? DateTime.Now.Date : dFORMA_dataWypelniania);
            }

            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);


            Boolean flagPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);

            DateTime dataGraniczna = this.dajPierwszyWolnyDzien(dAGA_ZDR_MAX_DATA_ROCZNE.AddYears(iAGA_ZDR_LICZBA_LAT_ROCZNE));
            if (dtOkres >= dt && dtOkres.Month == dt.Month &&
                !flagPierwszorazowy && dataWyplenienia > dataGraniczna)
            {
                if (flagGrupa1ZD_)
                {

                    // ROK comes from the form's settlement year through atol, not from the period
                    // year as in XM0156_1.
                    string SQL = "SELECT * FROM DG_ROCZNEZDR A" +
                                 " WHERE  A.ID_PL_DRAMERO = '"+ID_PL_DRAMERO+"'" +
                                 " AND A.ID_UB_DRAMERO = '"+ID_UB_DRAMERO+"'" +
                                 " AND A.KOD_TYTULU = '" + SqlTekst(i_sKod_tyt_ub)+"'" +
                                 " AND A.KOD_EMRE = '" + SqlTekst(i_sKod_emre) + "'" +
                                 " AND A.KOD_STNIEP = '" + SqlTekst(i_sSt_niep) + "'" +
                                 " AND A.AKTUALNY = '1' " +
                                 " AND A.ROK = " + atol(i_sRozliczenie_rok);

                    System.Data.DataTable dd = new System.Data.DataTable();

                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    // No current annual record for the stated year means the declared settlement
                    // has nothing to match and the rule fails.
                    if (dd.Rows.Count == 0)
                    {
                        return -1;

                    }
                    else
                    {

                        // Finds current records where at least one stored value differs from the
                        // form. Text flags use IFNULL(column, '') != value, so a NULL column
                        // equals an empty field and a null field concatenates as ''. Amounts are
                        // divided by 100 and written with the invariant culture for a dot decimal,
                        // so a form value of 12345 becomes 123.45; an empty field becomes NULL.
                        // SQLite IS NOT compares NULLs as values, so NULL against NULL counts as
                        // equal and NULL against a number as different.
                        SQL = "SELECT * FROM DG_ROCZNEZDR A" +
                                 " WHERE  A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                                 " AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'" +
                                 " AND A.KOD_TYTULU = '" + SqlTekst(i_sKod_tyt_ub)+"'" +
                                 " AND A.KOD_EMRE = '" + SqlTekst(i_sKod_emre) + "'" +
                                 " AND A.KOD_STNIEP = '" + SqlTekst(i_sSt_niep) + "'" +
                                 " AND A.AKTUALNY = '1' " +
                                 " AND A.ROK = " + atol(i_sRozliczenie_rok) + 
                                 " AND (" +
                                 "IFNULL(A.ZMIANA_012022, '') != '"+SqlTekst(i_sZmiana_styczen)+"' " +
                                 " OR IFNULL(A.ZMIANA_072022, '') != '"+SqlTekst(i_sZmiana_lipiec)+"' " +
                                 " OR IFNULL(A.SKALA_JEST, '') != '"+SqlTekst(i_sForma_skala)+"' " +
                                 " OR A.SKALA_DOCHOD IS NOT "+(EMPTY(i_sDochod_skala) ? "NULL" : (atof(i_sDochod_skala) / 100).ToString(CultureInfo.InvariantCulture))+" "+
                                 " OR A.SKALA_PODATEK IS NOT "+(EMPTY(i_sPodatek_skala) ? "NULL" : (atof(i_sPodatek_skala) / 100).ToString(CultureInfo.InvariantCulture))+" "+
                                 " OR A.SKALA_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_skala) ? "NULL" : (atof(i_sPodstawa_skala) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.SKALA_SKLADKA IS NOT " + (EMPTY(i_sSkladka_skala) ? "NULL" : (atof(i_sSkladka_skala) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.SKALA_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_skala) ? "NULL" : (atof(i_sSuma_skala) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.SKALA_DOPLATA IS NOT " + (EMPTY(i_sDoplata_skala) ? "NULL" : (atof(i_sDoplata_skala) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.SKALA_ZWROT IS NOT " + (EMPTY(i_sZwrot_skala) ? "NULL" : (atof(i_sZwrot_skala) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR IFNULL(A.LIN_JEST, '') != '"+SqlTekst(i_sForma_liniowy)+"' " +
                                 " OR A.LIN_DOCHOD IS NOT " + (EMPTY(i_sDochod_liniowy) ? "NULL" : (atof(i_sDochod_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.LIN_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_liniowy) ? "NULL" : (atof(i_sPodstawa_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.LIN_SKLADKA IS NOT " + (EMPTY(i_sSkladka_liniowy) ? "NULL" : (atof(i_sSkladka_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.LIN_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_liniowy) ? "NULL" : (atof(i_sSuma_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.LIN_DOPLATA IS NOT " + (EMPTY(i_sDoplata_liniowy) ? "NULL" : (atof(i_sDoplata_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR A.LIN_ZWROT IS NOT " + (EMPTY(i_sZwrot_liniowy) ? "NULL" : (atof(i_sZwrot_liniowy) / 100).ToString(CultureInfo.InvariantCulture)) + " "+
                                 " OR IFNULL(A.RYCZ_JEST, '') != '" + SqlTekst(i_sForma_ryczalt) + "' " +
                                 " OR A.RYCZ_PRZYCHOD IS NOT " + (EMPTY(i_sPrzychod_ryczalt) ? "NULL" : (atof(i_sPrzychod_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.RYCZ_PODSTAWA IS NOT " + (EMPTY(i_sPodstawa_ryczalt) ? "NULL" : (atof(i_sPodstawa_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.RYCZ_SKLADKA IS NOT " + (EMPTY(i_sSkladka_ryczalt) ? "NULL" : (atof(i_sSkladka_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.RYCZ_SUMA_Z_DOK IS NOT " + (EMPTY(i_sSuma_ryczalt) ? "NULL" : (atof(i_sSuma_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.RYCZ_DOPLATA IS NOT " + (EMPTY(i_sDoplata_ryczalt) ? "NULL" : (atof(i_sDoplata_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.RYCZ_ZWROT IS NOT " + (EMPTY(i_sZwrot_ryczalt) ? "NULL" : (atof(i_sZwrot_ryczalt) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.LACZ_DOPLATA IS NOT " + (EMPTY(i_sLaczna_kwota_do_doplaty) ? "NULL" : (atof(i_sLaczna_kwota_do_doplaty) / 100).ToString(CultureInfo.InvariantCulture)) + " " +
                                 " OR A.LACZ_ZWROT IS NOT " + (EMPTY(i_sLaczna_kwota_do_zwrotu) ? "NULL" : (atof(i_sLaczna_kwota_do_zwrotu) / 100).ToString(CultureInfo.InvariantCulture)) +
                                 ") ";

                        // Separate table so the first query's result is kept apart from the
                        // mismatch check.
                        System.Data.DataTable ddd = new System.Data.DataTable();
                        
                        using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                        {
                            da.Fill(ddd);
                        }

                        // Any current record that disagrees with the form breaks the rule; a
                        // record matching on every column leaves it at 0.
                        if (ddd.Rows.Count > 0)
                        {
                            return -1;
                        }
                        

                    }

                }
                
            }
            return 0;

        }


        /// <summary>
        /// Applies when the January change is filled and the July change is blank; returns -1 when,
        /// in the settlement month and for a grouped title code, the form's settlement year is the
        /// year before the period and that year has no UBEZP_DG_ZDROWOTNA rows with tax form 2 or
        /// 4.
        /// </summary>
        public Int64 XM0137_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }
            if (POMINSPACJE(i_sRozliczenie_rok) == 0) { return 0; }
            if (POMINSPACJE(i_sZmiana_styczen) == 0) { return 0; }
            // A filled July change field puts the form outside this rule; XM0136_1 covers the
            // opposite combination.
            if (POMINSPACJE(i_sZmiana_lipic) > 0) { return 0; }

            string lAGA_ZDR_ROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);


            // Besides the month gate, the declared settlement year must be exactly one less than
            // the period year: period "052024" needs a settlement year of 2023.
            if (dtOkres >= dt && dtOkres.Month == dt.Month && atol(i_sRozliczenie_rok) == (dtOkres.Year - 1))
            {
                if (flagGrupa1ZD_)
                {
                    // The year is taken from OKRES with strftime('%Y') and cast to an integer for
                    // the comparison.
                    string SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A" +
                                    "  WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                                    "  AND   A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'" +
                                    "  AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + (dtOkres.Year - 1) +
                                    " AND (A.FORMA_PODATKOWA = '2' OR A.FORMA_PODATKOWA = '4')";

                    System.Data.DataTable dd = new System.Data.DataTable();

                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    // No rows with tax form 2 or 4 in that year make the rule fail.
                    if (dd.Rows.Count == 0)
                    {
                        return -1;
                    }

                }

            }
            return 0;

        }


        /// <summary>
        /// Counterpart of XM0137_1 for a blank January change and a filled July change; it requires
        /// tax form 4 rows in months one to six of the previous year and returns -1 when there are
        /// none.
        /// </summary>
        public Int64 XM0136_1(string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sRozliczenie_rok, string i_sZmiana_styczen, string i_sZmiana_lipic)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }
            if (POMINSPACJE(i_sRozliczenie_rok) == 0) { return 0; }
            if (POMINSPACJE(i_sZmiana_styczen) > 0) { return 0; }
            if (POMINSPACJE(i_sZmiana_lipic) == 0) { return 0; }

            string lAGA_ZDR_ROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out lAGA_ZDR_ROZLICZROK_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_ROZLICZROK_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);

            
            // Same gates as XM0137_1: settlement month, on or after the start date, and settlement
            // year one below the period year.
            if (dtOkres >= dt && dtOkres.Month == dt.Month && atol(i_sRozliczenie_rok) == (dtOkres.Year - 1))
            {
                if (flagGrupa1ZD_)
                {

                    // Only the first half of the year counts: the month from strftime('%m') must
                    // be 6 or less, so a form 4 row for July does not satisfy the rule.
                    string SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A" +
                                 "  WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "'" +
                                 "  AND   A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO + "'" +
                                 "  AND CAST(strftime('%Y', A.OKRES) AS INTEGER) = " + (dtOkres.Year - 1) +
                                 " AND CAST(strftime('%m', A.OKRES) AS INTEGER) <= 6 " +
                                 " AND A.FORMA_PODATKOWA = '4'";

                    System.Data.DataTable dd = new System.Data.DataTable();

                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                    {
                        da.Fill(dd);
                    }

                    if (dd.Rows.Count == 0)
                    {
                        return -1;
                    }

                }

            }

            return 0;
        
        }


        /// <summary>
        /// Returns -1 when the title code starts with "05" and the payer's stored DOK_ZGLOSZ value
        /// is "ZPA"; the report field only has to be non-blank and is not otherwise read.
        /// </summary>
        public Int64 XM0150_1(string i_sZgloszenie, string i_sKod_tyt_ub)
        {
            if (POMINSPACJE(i_sZgloszenie) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }

            // Only title codes whose first two characters are "05" are checked; any other code
            // returns 0.
            if (!i_sKod_tyt_ub.Substring(0, 2).Equals("05"))
            {
                return 0;
            }

            // Looks up the payer row by the instance payer identifier; no rows means 0.
            string SQL = "SELECT * FROM PLATNIK_DRAMERO A" +
                        "  WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' ";

            System.Data.DataTable dd = new System.Data.DataTable();

            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
            {
                da.Fill(dd);
            }

            if (dd.Rows.Count > 0)
            {
                // Only the first returned row is read; a database NULL comes back as DBNull, whose
                // text is empty and therefore not "ZPA".
                Object lDOK_ZGLOSZ = dd.Rows[0]["DOK_ZGLOSZ"];

                if (null != lDOK_ZGLOSZ && lDOK_ZGLOSZ.ToString().Equals("ZPA"))
                {
                    return -1;
                }
            }

            return 0;
        
        }


        /// <summary>
        /// Applies when the flat-rate form field is filled; returns -1 when the effective fill date
        /// is after the correction deadline, the period is on or after the tax form start date,
        /// f_czyPierwszorazowy marks the document, and the title code is in a group.
        /// </summary>
        public Int64 XM0155_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sForma_ryczalt, string i_sData_wypelnienia)
        {
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0) { return 0; }
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0) { return 0; }
            if (POMINSPACJE(i_sKod_tyt_ub) == 0) { return 0; }
            if (POMINSPACJE(i_sForma_ryczalt) == 0) { return 0; }


            string lAGA_ZDR_FORMAOPODAT_OD;
            // This rule uses the tax form start parameter rather than the settlement start
            // parameter, read as of the current moment.
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out lAGA_ZDR_FORMAOPODAT_OD))
            { return 0; }

            DateTime dt;
            DateTime dtOkres;

            if (!DateTime.TryParseExact(lAGA_ZDR_FORMAOPODAT_OD, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dt))
            { return 0; }

           
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, System.Globalization.DateTimeStyles.None, out dtOkres))
            { return 0; }


            DateTime dAGA_ZDR_MAX_DATA_KOREKTA;
            string lAGA_ZDR_MAX_DATA_KOREKTA;
            // The correction deadline is read as of one year after the period, e.g. period
            // "032024" reads the value valid on 2025-03-01.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", dtOkres.AddYears(1), out lAGA_ZDR_MAX_DATA_KOREKTA))
            { return 0; }

            if (!DateTime.TryParseExact(lAGA_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out dAGA_ZDR_MAX_DATA_KOREKTA))
            { return 0; }

            // Unlike XM0156_1 and XM0157_1, a true result here is what makes the rule apply.
            Boolean flagPierwszorazowy = this.f_czyPierwszorazowy(i_sIdentyfikator_numer);


            DateTime dataWyplenienia = DateTime.Now.Date;

            DateTime dFORMA_dataWypelniania;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dFORMA_dataWypelniania))
            {
                // Same later-of-today-and-form-date choice as the annual rules; an unparseable
                // form date leaves today.
                dataWyplenienia = (DateTime.Now.Date > dFORMA_dataWypelniania ? DateTime.Now.Date : dFORMA_dataWypelniania);
            }


            string lOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            Boolean flagGrupa1ZD_ = this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), lOkres) ||
                                    this.fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, this.sl_dajIdGrupy("ZDR_DZBEZOPOD"), lOkres);

            // No same-month test here: any period on or after the start date qualifies once the
            // fill date passes the deadline.
            if (dataWyplenienia > dAGA_ZDR_MAX_DATA_KOREKTA && dtOkres >= dt)
            {
                if (flagPierwszorazowy)
                {
                    if (flagGrupa1ZD_)
                    {

                        return -1;

                    }
                }
            }
            return 0;

        }


        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b; a null input stays null.
        /// </summary>
        private static string SqlTekst(string i_sWartosc)
        {
            return i_sWartosc == null ? null : i_sWartosc.Replace("'", "''");
        }

        #endregion

    }
}
