using System;
using System.Data;
using System.Data.Common;

using System.Globalization;
using SYVAFEN.BAZAINFO;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Adds a named parameter to the adapter's select command. A null value is sent as an empty
        /// string, so a missing form field matches only rows whose column is empty and never gets
        /// SQL NULL semantics.
        /// </summary>
        private static void f_DodajParametrZapytania(DbDataAdapter da, string nazwa, string wartosc)
        {
            DbParameter parametr = da.SelectCommand.CreateParameter();
            parametr.ParameterName = nazwa;
            // The null-to-empty mapping keeps the parameter bound even when the caller passes
            // null. The comparison in the query then runs against an empty string.
            parametr.Value = wartosc ?? string.Empty;
            da.SelectCommand.Parameters.Add(parametr);
        }

        // XM0155 
        #region XM0155_2
        /// <summary>
        /// sprawdza warunek wystarczających danych wypelnienia formularza rsa na poziomie ub.dramero.
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">numer z ident okres pole 11.1.1</param>
        /// <param name="i_sIdentyfikator_okres">okres pole 11.1.2</param>
        /// <param name="i_sKod_tyt_ub">pole 301</param>
        /// <param name="i_sForma_wg_skali">pole z formy podat</param>
        /// <param name="i_sForma_liniowy">pole z formy podat</param>
        /// <param name="i_sData_wypelnienia">pole 10.2.6</param>
        /// <returns></returns>
        public long XM0155_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sForma_wg_skali, string i_sForma_liniowy, string i_sData_wypelnienia)
        {
            // 1. Jeżeli jeden z parametrów wejściowych jest pusty to reguła nie jest spełniona
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || (POMINSPACJE(i_sForma_wg_skali) == 0 && POMINSPACJE(i_sForma_liniowy) == 0 )  )
            {
                return 0;
            }
            // 2. Pobranie sparametryzowanej daty początku obowiązywania ZDR_FORMAOPODAT_OD w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobranie z paramertyzacji daty początku obowiązywania ustawienia Od kiedy limitować typy opodatkowania – ZDR_FORMAOPODAT_OD.
            string iz_sData_od;
            if ( !fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out iz_sData_od))
            {
                return 0;
            }
            // 3. Parsowanie do typu DATETIME daty z parametryzacji, okresu do którego się odnosi formularz, daty wypełnienia.
            DateTime iz_dtDataFormOpod_OD;
            DateTime iz_dtFormOkres;
            DateTime iz_dtData_wypelnienia;
            // Parsowanie obu dat FormOpod i FormOkres.
            if (!DateTime.TryParseExact(iz_sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataFormOpod_OD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out iz_dtFormOkres)
                )
            {
                return 0;
            }
            // 4. Pobranie z paramertyzacji ZDR_MAX_DATA_KOREKTA – maksymalnej daty wprowadzenia korekty.
            string iz_sUG_ZDR_MAX_DATA_KOREKTA;
            DateTime iz_dtMax_Data_Korekta_ZDR;
            DateTime iz_dtFormOkres_Plus1;

            // Picks the year used to look up ZDR_MAX_DATA_KOREKTA. A January form period (for
            // example 012024) keeps its own date, 2024-01-01. Any other month is moved one year
            // on, so 052024 looks up the value valid on 2025-05-01.
            iz_dtFormOkres_Plus1 = iz_dtFormOkres.Month == 1 ? iz_dtFormOkres : iz_dtFormOkres.AddYears(1);
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", iz_dtFormOkres_Plus1, out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                return 0;
            }
            if (!DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtMax_Data_Korekta_ZDR))
            {
                return 0;
            }
            //-- Parsowanie daty wypełnienia w celu porównania warunków poniżej
            bool czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);

            iz_dtData_wypelnienia = DateTime.Now.Date;
            DateTime iz_dtData_wypelnienia_formularz;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out iz_dtData_wypelnienia_formularz))
            {
                // The effective fill-in date is the later of today and the date on the form. A
                // back-dated form therefore counts as filled in today, while a future date on the
                // form is kept. If the form date does not parse, today is used.
                iz_dtData_wypelnienia = DateTime.Now.Date > iz_dtData_wypelnienia_formularz ? DateTime.Now.Date : iz_dtData_wypelnienia_formularz;
            }

            // 6. Sprawdzenie, czy tytuł ubezpieczenia należy do grup ZDR_DZGOSP, ZDR_DZGOSP_WYJ lub ZDR_DZBEZOPOD.
            string sPeriod_F1 = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";
            // The title code counts as a business-activity title if it belongs to any of the three
            // groups on the first day of the form month. The || stops at the first group that
            // matches.
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), sPeriod_F1);

            //// 7. Data wypełnienia formularza jest większa niż data krytyczna i okres formularza nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD
            if (//// Data wypełnienia formularza jest większa niż data krytyczna
                 iz_dtData_wypelnienia > iz_dtMax_Data_Korekta_ZDR
                 //// Okres formularza nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD
                 && iz_dtFormOkres >= iz_dtDataFormOpod_OD
                )
            {
                // f_czyPierwszorazowy is called before the date checks, so its lookup runs even
                // when the date conditions would already rule the form out.
                if (czyPierwszorazowy)
                {
                    if (tytul_dzpod)
                    {
                        return -1;
                    }
                }//if(czyPierwszorazowy)
            }
            return 0;
        }
        #endregion

        // XM0149 
        #region XM0149_1
        public long XM0149_1(string i_sKod_tyt_ub, string i_sKod_emre, string i_sKodStniep, string i_sData_wyrej, string i_sData_wypelnienia)
        {
            // Jeżeli tytuł ubezpieczenia lub data wyrejestrowania są puste to odrzucić naliczanie reguły.
            if (POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sData_wyrej) == 0)
            {
                // Empty title or empty deregistration date means the rule does not apply, so it
                // returns 0 rather than -1.
                return 0;
            }
            // 3. Pobranie sparametryzowanej daty początku obowiązywania ZDR_FORMAOPODAT_OD w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobranie z paramertyzacji daty początku obowiązywania ustawienia Od kiedy limitować typy opodatkowania – ZDR_FORMAOPODAT_OD.
            string iz_sData_od;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out iz_sData_od))
            {
                return 0;
            }
            // 4. Pobranie sparametryzowanej daty ZDR_ROZLICZROK_OD w formacie yyyy-MM-dd.
            string iz_sROZLICZROK_OD;
            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out iz_sROZLICZROK_OD))
            {
                return 0;
            }
            // 3. Parsowanie do typu DATETIME daty z parametryzacji, daty wyrejestrowania.
            DateTime iz_dtDataFormOpod_OD;
            DateTime iz_dtData_wyrej;
            DateTime iz_dtDataRozOpod_OD;
            // iz_dt1 and iz_dt2 start at the current moment. If either ZDR_MAX_DATA_KOREKTA lookup
            // or parse fails, that deadline stays "now", and the comparison below falls back to
            // the current time.
            DateTime iz_dt1 = DateTime.Now;
            DateTime iz_dt2 = DateTime.Now;
            
            // Parsowanie dat FormOpod, wyrejestrowania i RozOpod.
            if (!DateTime.TryParseExact(iz_sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataFormOpod_OD) ||
                !DateTime.TryParseExact(i_sData_wyrej, "ddMMyyyy", this.culture, DateTimeStyles.None, out iz_dtData_wyrej) ||
                !DateTime.TryParseExact(iz_sROZLICZROK_OD, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataRozOpod_OD)
                )
            {
                return 0;
            }
            // 5. Pobranie z paramertyzacji ZDR_MAX_DATA_KOREKTA dla daty wyrejestrowania i daty o rok późniejszej.
            string iz_sUG_ZDR_MAX_DATA_KOREKTA;
            // Two deadlines are fetched: one valid on the deregistration date and one valid a year
            // later. The stored tax form chooses which applies, so both are read before the loop.
            if (fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", iz_dtData_wyrej, out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                // TryParseExact sets its out argument to DateTime.MinValue on failure. A malformed
                // parameter value therefore gives a deadline of MinValue, which no fill-in date is
                // on or before, and that row never fails.
                DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dt1);
            }
            if (fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", iz_dtData_wyrej.AddYears(1), out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dt2);
            }
            
            //-- Parsowanie daty wypełnienia w celu porównania warunków poniżej
            DateTime dt_data_wypelnienia;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dt_data_wypelnienia))
            {
                dt_data_wypelnienia = DateTime.Now.Date > dt_data_wypelnienia ? DateTime.Now.Date : dt_data_wypelnienia;

            }
            else
            {
                dt_data_wypelnienia = DateTime.Now.Date;
            }
            // The deregistration month becomes "yyyy-MM-01". For example, deregistration on
            // 15032024 gives "2024-03-01", which is matched against OKRES in the stored
            // declarations.
            string sPeriod_F1 = iz_dtData_wyrej.Year + "-" + iz_dtData_wyrej.ToString("MM") + "-01";
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), sPeriod_F1) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), sPeriod_F1) ||
                               fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), sPeriod_F1);

            // Sprawdź warunki:
            //  Data wypełnienia formularza nie jest wcześniejsza od daty ZDR_ROZLICZROK_OD
            //  Data wyrejestrowania jest późniejsza od daty ZDR_FORMAOPODAT_OD
            //  Tytuł ubezpieczenia jest z grup ZDR_DZGOSP, ZDR_DZGOSP_WYJ, ZDR_DZBEZOPOD
            if (dt_data_wypelnienia >= iz_dtDataRozOpod_OD && iz_dtData_wyrej > iz_dtDataFormOpod_OD)
            {
                if (tytul_dzpod)
                {
                    // Only stored declarations for the deregistration month with tax form 1, 2 or
                    // 4 are read. The payer and insured identifiers are inserted directly as
                    // quoted literals, while the form codes go in as parameters.
                    string iz_SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                        " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                        " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                        " AND A.KOD_TYTULU = @kod_tyt " +
                        " AND A.KOD_EMRE = @kod_emre " +
                        " AND A.KOD_STNIEP = @kod_stniep " +
                        " AND strftime('%Y-%m-%d', A.OKRES) = '" + sPeriod_F1 + "' " +
                        " AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2' OR A.FORMA_PODATKOWA = '4')";

                    DataTable dtFormyOpodatkowania = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKodStniep);
                        da.Fill(dtFormyOpodatkowania);
                    }

                    foreach (DataRow iz_DataRow in dtFormyOpodatkowania.Rows)
                    {
                        // A DataRow indexer returns DBNull, not null, for an SQL NULL. This check
                        // therefore lets DBNull through, and its ToString() gives an empty string,
                        // which matches neither "1" nor "2".
                        if (iz_DataRow["FORMA_PODATKOWA"] != null)
                        {
                            string iz_sForma = iz_DataRow["FORMA_PODATKOWA"].ToString();
                            // Dla wyrejestrowania w styczniu przy formie 1 lub 2 rozliczany jest rok poprzedni
                            bool czyRokPoprzedni = iz_dtData_wyrej.Month == 1 && (iz_sForma.Equals("1") || iz_sForma.Equals("2"));
                            DateTime iz_dtMax_Data_Korekta_ZDR = czyRokPoprzedni ? iz_dt1 : iz_dt2;
                            string iz_sRok = czyRokPoprzedni ? (iz_dtData_wyrej.Year - 1).ToString() : iz_dtData_wyrej.Year.ToString();

                            // The rule is only checked while the chosen correction deadline has
                            // not passed. After the deadline a stored annual settlement is not
                            // flagged.
                            if (dt_data_wypelnienia <= iz_dtMax_Data_Korekta_ZDR)
                            {
                                // iz_sRok is concatenated as an unquoted number, so ROK is
                                // compared numerically. It is always four digits here because it
                                // comes from a parsed year.
                                iz_SQL = "SELECT * FROM DG_ROCZNEZDR A WHERE " +
                                    " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                                    " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                                    " AND A.ROK = " + iz_sRok +
                                    " AND A.AKTUALNY = '1'";
                                // The rule fails only when a current annual settlement (AKTUALNY =
                                // '1') exists for that year and no confirmed refund application
                                // exists for it.
                                bool czy_istnieje_potwierdzony_wniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(iz_sRok);

                                DataTable dtRoczneRozliczenie = new DataTable();
                                using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                                {
                                    da.Fill(dtRoczneRozliczenie);
                                }
                                // Returns -1 on the first stored declaration that meets the
                                // condition. Later rows are not examined.
                                if (!czy_istnieje_potwierdzony_wniosek && dtRoczneRozliczenie.Rows.Count > 0)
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
        #endregion
        
        // XM0154 
        #region XM0154_1
        /// <summary>
        /// sprawdza warunki wystarczających danych wypelnienia formularza rsa
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">pole 11.1.1</param>
        /// <param name="i_sIdentyfikator_okres">pole 11.1.2</param>
        /// <param name="i_sKod_tyt_ub"></param>
        /// <param name="i_sKod_emre"></param>
        /// <param name="i_sKod_stniep"></param>
        /// <param name="i_sForma_wg_skali"></param>
        /// <param name="i_sForma_liniowy"></param>
        /// <param name="i_sForma_karta"></param>
        /// <param name="i_sForma_ryczalt"></param>
        /// <param name="i_sBez_formy"></param>
        /// <param name="i_sData_wypelnienia"></param>
        /// <param name="i_sPodstawa_emre"></param>
        /// <param name="i_sPodstawa_chor"></param>
        /// <param name="i_sPodstawa_wyp"></param>
        /// <param name="i_sPodstawa_zdr"></param>
        /// <returns></returns>
        public long XM0154_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_wg_skali, string i_sForma_liniowy, string i_sForma_karta, string i_sForma_ryczalt, string i_sBez_formy, string i_sData_wypelnienia, string i_sPodstawa_emre, string i_sPodstawa_chor, string i_sPodstawa_wyp,string i_sPodstawa_zdr)
        {
            // 1. Jeżeli jeden z parametrów wejściowych jest pusty to reguła nie jest spełniona
            // Sprawdzenie formy opodatkowania
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sKod_emre) == 0 || POMINSPACJE(i_sKod_stniep) == 0)
            {
                // The five identifying fields are required. Without any of them the rule is
                // skipped with 0.
                return 0;
            }
            // Pominięcie walidacji jeżeli wypełniona jest którakolwiek forma opodatkowania
            if (POMINSPACJE(i_sForma_wg_skali) > 0 || POMINSPACJE(i_sForma_liniowy) > 0 || POMINSPACJE(i_sForma_karta) > 0 || POMINSPACJE(i_sForma_ryczalt) > 0 || POMINSPACJE(i_sBez_formy) > 0)
            {
                // This rule covers only forms where no tax-form field is filled in. Any filled
                // tax-form field ends the check with 0.
                return 0;
            }
            // 2. Pobranie sparametryzowanej daty początku obowiązywania ZDR_FORMAOPODAT_OD w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobranie z paramertyzacji daty początku obowiązywania ustawienia Od kiedy limitować typy opodatkowania – ZDR_FORMAOPODAT_OD.
            string iz_sData_od;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out iz_sData_od))
            {
                return 0;
            }
            // 3. Parsowanie do typu DATETIME daty z parametryzacji, okresu do którego się odnosi formularz, daty wypełnienia.
            DateTime iz_dtDataFormOpod_OD;
            DateTime iz_dtFormOkres;
            // Parsowanie obu dat FormOpod i FormOkres.
            if (!DateTime.TryParseExact(iz_sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataFormOpod_OD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out iz_dtFormOkres)
                )
            {
                return 0;
            }
            // 4.  Pobranie sparametryzowanej daty początku obowiązywania ZDR_MAX_DATA_KOREKTA w formacie yyyy-MM-dd.
            bool iz_bCzyFormPierwszorazowyRoczny = iz_dtFormOkres.Month == 1 && iz_dtFormOkres.Year != iz_dtDataFormOpod_OD.Year;
            //--------------------------------------------
            // Pobierz z paramertyzacji daty wprowadzenia korekty drukopisu formularza rsa.
            string iz_sUG_ZDR_MAX_DATA_KOREKTA;
            // For the previous-year case the deadline is looked up at the form period itself;
            // otherwise it is looked up one year later. This mirrors the year chosen for the
            // refund-application lookup below.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", (iz_bCzyFormPierwszorazowyRoczny ? iz_dtFormOkres : iz_dtFormOkres.AddYears(1)), out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                return 0;
            }
            // 5. Parsowanie maksymalnej daty wprowadzenia korekty ZDR_MAX_DATA_KOREKTA.
            DateTime iz_dtMax_Data_Korekta_ZDR;
            if (!DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtMax_Data_Korekta_ZDR))
            {
                return 0;
            }
            //-- Parsowanie daty wypełnienia w celu porównania warunków poniżej
            DateTime dt_data_wypelnienia;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dt_data_wypelnienia))
            {
                dt_data_wypelnienia = DateTime.Now.Date > dt_data_wypelnienia ? DateTime.Now.Date : dt_data_wypelnienia;

            }
            else
            {
                dt_data_wypelnienia = DateTime.Now.Date;
            }

            // 6. Sprawdzenie, czy tytuł ubezpieczenia należy do grup ZDR_DZGOSP, ZDR_DZGOSP_WYJ lub ZDR_DZBEZOPOD.
            string sPeriod_F1 = iz_dtFormOkres.Year + "-" + iz_dtFormOkres.ToString("MM") + "-01";
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), sPeriod_F1);

            //-- Sprawdzany dla tytulu dzpod i czy formularz nie jest pierwszorazowy                    
            bool czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The refund application is looked up for the year being settled. Example: 012025 in
            // the previous-year case checks 2024, otherwise the form's own year.
            bool czy_istnieje_potwierdzony_kro = f_czyIstniejePotwierdzonyWniosekOZwrot(iz_bCzyFormPierwszorazowyRoczny ? iz_dtFormOkres.AddYears(-1).Year.ToString() : iz_dtFormOkres.Year.ToString());
            //// 7. Formularz nie jest pierwszorazowy, okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD, a data wypełnienia przekracza datę krytyczną lub istnieje potwierdzony wniosek
            if (//@ Formularz nie jest pierwszorazowy i okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD
                (!czyPierwszorazowy && iz_dtFormOkres >= iz_dtDataFormOpod_OD)
                //@ Data wypełnienia formularza jest większa niż data krytyczna lub istnieje potwierdzony wniosek
                && (dt_data_wypelnienia > iz_dtMax_Data_Korekta_ZDR || czy_istnieje_potwierdzony_kro)
                )
            {
                if (tytul_dzpod)
                {
                    //-- Pobranie okresów podlegania obejmujących okres formularza
                    string iz_SQL = "SELECT * FROM UBEZP_PODLEGANIE A WHERE " +
                        " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                        " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                        " AND A.KODTYTUB = @kod_tyt " +
                        " AND A.PRDOEM = @kod_emre " +
                        " AND A.STNIEP = @kod_stniep " +
                        " AND strftime('%Y-%m-%d', A.DATAOD) <= '" + sPeriod_F1 + "' " +
                        " AND IFNULL(strftime('%Y-%m-%d', A.DATADO), '9999-12-31') > '" + sPeriod_F1 + "' " +
                        " AND strftime('%Y-%m-%d', A.DATAOD) !=  IFNULL(strftime('%Y-%m-%d', A.DATADO), '9999-12-31')";

                    DataTable dtIstniejeWyrejRoczny = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKod_stniep);
                        da.Fill(dtIstniejeWyrejRoczny);
                    }
                    // No covering period means the person counts as deregistered for that month.
                    bool czyWyrejNastapil = dtIstniejeWyrejRoczny.Rows.Count == 0;
                    
                    iz_SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                               " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tyt " +
                               " AND A.KOD_EMRE = @kod_emre " +
                               " AND A.KOD_STNIEP = @kod_stniep " +
                               " AND strftime('%Y-%m-%d', A.OKRES) = '" + sPeriod_F1 + "' " +
                               " AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2') ORDER BY A.ID_ZAPIS desc";

                    DataTable temp_dt = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKod_stniep);
                        da.Fill(temp_dt);
                    }
                    // With no matching stored declaration the rule passes. There is nothing to be
                    // inconsistent with.
                    if (temp_dt.Rows.Count == 0)
                    {
                        return 0;
                    }
                    // Fails when the person is still insured in that month, or when any of the
                    // four contribution bases on the form is non-empty and non-zero.
                    if (!czyWyrejNastapil || !b_AllNumbersEmptyOrZero(i_sPodstawa_emre, i_sPodstawa_chor, i_sPodstawa_wyp, i_sPodstawa_zdr))
                    {
                        return -1;
                    }
                }
            }
            
            return 0;
        }
        #endregion
        #region XM0154_2
        /// <summary>
        /// sprawdza warunki wystarczających danych wypelnienia formularza rsa
        /// </summary>
        /// <param name="i_sIdentyfikator_numer">pole 11.1.1</param>
        /// <param name="i_sIdentyfikator_okres">pole 11.1.2</param>
        /// <param name="i_sKod_tyt_ub"></param>
        /// <param name="i_sKod_emre"></param>
        /// <param name="i_sKod_stniep"></param>
        /// <param name="i_sForma_wg_skali"></param>
        /// <param name="i_sForma_liniowy"></param>
        /// <param name="i_sForma_karta"></param>
        /// <param name="i_sForma_ryczalt"></param>
        /// <param name="i_sBez_formy"></param>
        /// <param name="i_sData_wypelnienia"></param>
        /// <param name="i_sPodstawa_emre"></param>
        /// <param name="i_sPodstawa_chor"></param>
        /// <param name="i_sPodstawa_wyp"></param>
        /// <param name="i_sPodstawa_zdr"></param>
        /// <returns></returns>
        public long XM0154_2(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_wg_skali, string i_sForma_liniowy, string i_sForma_karta, string i_sForma_ryczalt, string i_sBez_formy, string i_sData_wypelnienia, string i_sPodstawa_emre, string i_sPodstawa_chor, string i_sPodstawa_wyp, string i_sPodstawa_zdr)
        {
            // 1. Jeżeli jeden z parametrów wejściowych jest pusty to reguła nie jest spełniona
            // Sprawdzenie formy opodatkowania
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sKod_emre) == 0 || POMINSPACJE(i_sKod_stniep) == 0)
            {
                return 0;
            }
            // Pominięcie walidacji jeżeli wypełniona jest którakolwiek forma opodatkowania
            if (POMINSPACJE(i_sForma_wg_skali) > 0 || POMINSPACJE(i_sForma_liniowy) > 0 || POMINSPACJE(i_sForma_karta) > 0 || POMINSPACJE(i_sForma_ryczalt) > 0 || POMINSPACJE(i_sBez_formy) > 0)
            {
                return 0;
            }
            // 2. Pobranie sparametryzowanej daty początku obowiązywania ZDR_FORMAOPODAT_OD w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobranie z paramertyzacji daty początku obowiązywania ustawienia Od kiedy limitować typy opodatkowania – ZDR_FORMAOPODAT_OD.
            string iz_sData_od;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out iz_sData_od))
            {
                return 0;
            }
            // 3. Parsowanie do typu DATETIME daty z parametryzacji, okresu do którego się odnosi formularz, daty wypełnienia.
            DateTime iz_dtDataFormOpod_OD;
            DateTime iz_dtFormOkres;
            // Parsowanie obu dat FormOpod i FormOkres.
            if (!DateTime.TryParseExact(iz_sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataFormOpod_OD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out iz_dtFormOkres)
                )
            {
                return 0;
            }
            // 4.  Pobranie sparametryzowanej daty początku obowiązywania ZDR_MAX_DATA_KOREKTA w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobierz z paramertyzacji daty wprowadzenia korekty drukopisu formularza rsa.
            string iz_sUG_ZDR_MAX_DATA_KOREKTA;
            // Unlike XM0154_1, the deadline is always looked up one year after the form period,
            // with no January special case.
            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", iz_dtFormOkres.AddYears(1), out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                return 0;
            }
            // 5. Parsowanie maksymalnej daty wprowadzenia korekty ZDR_MAX_DATA_KOREKTA.
            DateTime iz_dtMax_Data_Korekta_ZDR;
            if (!DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtMax_Data_Korekta_ZDR))
            {
                return 0;
            }
            //-- Parsowanie daty wypełnienia w celu porównania warunków poniżej
            DateTime dt_data_wypelnienia;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dt_data_wypelnienia))
            {
                dt_data_wypelnienia = DateTime.Now.Date > dt_data_wypelnienia ? DateTime.Now.Date : dt_data_wypelnienia;

            }
            else
            {
                dt_data_wypelnienia = DateTime.Now.Date;
            }

            // 6. Sprawdzenie, czy tytuł ubezpieczenia należy do grup ZDR_DZGOSP, ZDR_DZGOSP_WYJ lub ZDR_DZBEZOPOD.
            string sPeriod_F1 = iz_dtFormOkres.Year + "-" + iz_dtFormOkres.ToString("MM") + "-01";
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), sPeriod_F1) ||
                            fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), sPeriod_F1);

            //-- Sprawdzany dla tytulu dzpod i czy formularz nie jest pierwszorazowy                    
            bool czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            // The refund application is always checked for the form's own year.
            bool czy_istnieje_potwierdzony_kro = f_czyIstniejePotwierdzonyWniosekOZwrot(iz_dtFormOkres.Year.ToString());
            //// 7. Formularz nie jest pierwszorazowy, okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD, a data wypełnienia przekracza datę krytyczną lub istnieje potwierdzony wniosek
            if (//@ Formularz nie jest pierwszorazowy i okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD
                (!czyPierwszorazowy && iz_dtFormOkres >= iz_dtDataFormOpod_OD)
                //@ Data wypełnienia formularza jest większa niż data krytyczna lub istnieje potwierdzony wniosek
                && (dt_data_wypelnienia > iz_dtMax_Data_Korekta_ZDR || czy_istnieje_potwierdzony_kro)
                )
            {
                if (tytul_dzpod)
                {
                    //-- Pobranie okresów podlegania obejmujących okres formularza
                    string iz_SQL = "SELECT * FROM UBEZP_PODLEGANIE A WHERE " +
                        " A.ID_PL_DRAMERO = '" + this.ID_PL_DRAMERO + "' " +
                        " AND A.ID_UB_DRAMERO = '" + this.ID_UB_DRAMERO + "' " +
                        " AND A.KODTYTUB = @kod_tyt " +
                        " AND A.PRDOEM = @kod_emre " +
                        " AND A.STNIEP = @kod_stniep " +
                        " AND strftime('%Y-%m-%d', A.DATAOD) <= '" + sPeriod_F1 + "' " +
                        " AND IFNULL(strftime('%Y-%m-%d', A.DATADO), '9999-12-31') > '" + sPeriod_F1 + "' " +
                        " AND strftime('%Y-%m-%d', A.DATAOD) !=  IFNULL(strftime('%Y-%m-%d', A.DATADO), '9999-12-31')";

                    DataTable dtIstniejeWyrejRoczny = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKod_stniep);
                        da.Fill(dtIstniejeWyrejRoczny);
                    }
                    bool czyWyrejNastapil = dtIstniejeWyrejRoczny.Rows.Count == 0;

                    iz_SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                               " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tyt " +
                               " AND A.KOD_EMRE = @kod_emre " +
                               " AND A.KOD_STNIEP = @kod_stniep " +
                               " AND strftime('%Y-%m-%d', A.OKRES) = '" + sPeriod_F1 + "' " +
                               " AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";

                    DataTable temp_dt = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKod_stniep);
                        da.Fill(temp_dt);
                    }
                    if (temp_dt.Rows.Count == 0)
                    {
                        return 0;
                    }
                    if (!czyWyrejNastapil || !b_AllNumbersEmptyOrZero(i_sPodstawa_emre, i_sPodstawa_chor, i_sPodstawa_wyp, i_sPodstawa_zdr))
                    {
                        return -1;
                    }

                }
            }

            return 0;
        }
        #endregion
        
        // XM0122 
        #region XM0122_3
        
        public long XM0122_3(string i_sIdentyfikator_okres, string i_sZmiana_styczen, string i_sForma_liniowy)
        {
            //i_sIdentyfikator_okres – 11.1.2
            //i_sZmiana_styczen – 12.2.1
            //i_sForma_liniowy – 303
            //NL1 – Jeżeli którykolwiek parametr jest pusty to działamy bełtająco. Zwracamy pusty wynik.
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sZmiana_styczen) == 0 || POMINSPACJE(i_sForma_liniowy) == 0)
            {
                return 0;
            }
            //NL2 – Pobieramy z parametryzacji wartość ZDR_ROZLICZROK_OD typu d. Jeżeli miesiąc okresu formularza jest równy miesiącowi z parametryzacji to reguła zwraca błąd
            DateTime dt_ozr_od;
            DateTime dt_rozopodatk;
            string sData_od;

            if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sData_od))
            {
                return 0;
            }
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out dt_rozopodatk) ||
                !DateTime.TryParseExact(sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out dt_ozr_od)
                )
            {
                return 0;
            }
            else
            {
                // Only the months are compared; the years are ignored. A period 012023 matches a
                // ZDR_ROZLICZROK_OD in January of any year.
                if (dt_rozopodatk.Month == dt_ozr_od.Month)
                {
                    return -1;
                }
            }

            return 0;
        }
        #endregion

        // XM0151 
        #region XM0151_1
        public long XM0151_1(string i_sZgloszenie,
                                        string i_sKod_tyt_ub,
                                        string i_sData1, string i_sData2, string i_sData3, string i_sData4, string i_sData5, string i_sData6)
        {
            DateTime dtData;
            // The rule needs a notification value, a title code, and at least one date from which
            // f_DajNajnizszaDate can take the earliest. Otherwise it returns 0.
            if (POMINSPACJE(i_sZgloszenie) == 0 ||
                POMINSPACJE(i_sKod_tyt_ub) == 0 ||
                !f_DajNajnizszaDate(out dtData, i_sData1,
                    i_sData2, i_sData3,
                    i_sData4, i_sData5,
                    i_sData6))
            {
                return 0;
            }

            // The earliest date is reduced to the first day of its month. For example, 2024-03-17
            // gives "2024-03-01", used for the group-membership checks.
            string dateString = dtData.Year + "-" + dtData.ToString("MM") + "-01";

            // This rule also accepts the DZGOSP_BEZZDR group, which the other rules here do not
            // check.
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), dateString) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), dateString) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), dateString) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("DZGOSP_BEZZDR"), dateString);
            if (!tytul_dzpod)
            {
                return 0;
            }

            string iz_SQL;
            DataTable dt;

            //3. Pobieramy tytuły ubezpieczenia płatnika z otwartych okresów podlegania
            iz_SQL = "SELECT A.KODTYTUB AS kod_tyt FROM UBEZP_PODLEGANIE A WHERE " +
                    "A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " " +
                    "AND A.DATADO IS NULL " +
                "UNION " +
                //4. Pobieramy wartości zaraportowane na formularzu ZUA
                "SELECT A.V_1_1 AS kod_tyt FROM K_ZUSZUA A WHERE " +
                    "A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND I_1 IS NOT NULL " +
                    "AND ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N')) " +
                "UNION " +
                //5. Pobieramy wartości zaraportowane na formularzu ZZA
                "SELECT A.V_1_1 AS kod_tyt FROM K_ZUSZZA A WHERE " +
                    "A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND I_1 IS NOT NULL " +
                    "AND ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N'))";
            dt = new DataTable();

            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, Connection))
            {
                da.Fill(dt);
            }

            foreach (DataRow iz_DataRow in dt.Rows)
            {
                object iz_Object = iz_DataRow["kod_tyt"];
                // As above, SQL NULL arrives as DBNull. Its ToString() is an empty string, which
                // is then passed to the group check.
                if (iz_Object != null)
                {
                    string iz_SValue = iz_Object.ToString();
                    // Returns -1 as soon as any existing title of the payer falls in one of the
                    // four groups for the same month.
                    if (fb_CzyIstniejeKodTytZid(iz_SValue, sl_dajIdGrupy("ZDR_DZGOSP"), dateString) ||
                        fb_CzyIstniejeKodTytZid(iz_SValue, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), dateString) ||
                        fb_CzyIstniejeKodTytZid(iz_SValue, sl_dajIdGrupy("ZDR_DZBEZOPOD"), dateString) ||
                        fb_CzyIstniejeKodTytZid(iz_SValue, sl_dajIdGrupy("DZGOSP_BEZZDR"), dateString))
                    {
                        return -1;
                    }
                }
            }

            return 0;
        }
        #endregion

        // XM0145 
        #region XM0145_1
        public long XM0145_1(string i_sIdentyfikator_numer, string i_sIdentyfikator_okres, string i_sKod_tyt_ub, string i_sKod_emre, string i_sKod_stniep, string i_sForma_ryczalt, string i_sSuma_przychodow, string i_sDeklaracja, string i_sKwota_przychodow, string i_sPodstawa_ryczalt, string i_sSkladka_ryczalt, string i_sData_wypelnienia)
        {
            // 1. Jeżeli jeden z parametrów wejściowych jest pusty to reguła nie jest spełniona
            // Sprawdzenie formy opodatkowania
            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tyt_ub) == 0 || POMINSPACJE(i_sKod_emre) == 0 || POMINSPACJE(i_sKod_stniep) == 0)
            {
                return 0;
            }
            // Pominięcie walidacji jeżeli forma ryczałtowa nie jest wypełniona
            if (POMINSPACJE(i_sForma_ryczalt) == 0)
            {
                return 0;
            }
            // 2. Pobranie sparametryzowanej daty początku obowiązywania ZDR_FORMAOPODAT_OD w formacie yyyy-MM-dd.
            //--------------------------------------------
            // Pobranie z paramertyzacji daty początku obowiązywania ustawienia Od kiedy limitować typy opodatkowania – ZDR_FORMAOPODAT_OD.
            string iz_sData_od;
            if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out iz_sData_od))
            {
                return 0;
            }
            // 3. Parsowanie do typu DATETIME daty z parametryzacji, okresu do którego się odnosi formularz, daty wypełnienia.
            DateTime iz_dtDataFormOpod_OD;
            DateTime iz_dtFormOkres;
            // Parsowanie obu dat FormOpod i FormOkres.
            if (!DateTime.TryParseExact(iz_sData_od, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtDataFormOpod_OD) ||
                !DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", this.culture, DateTimeStyles.None, out iz_dtFormOkres)
                )
            {
                return 0;
            }
            // 4. Pobranie z paramertyzacji ZDR_MAX_DATA_KOREKTA – maksymalnej daty wprowadzenia korekty.
            string iz_sUG_ZDR_MAX_DATA_KOREKTA;
            DateTime iz_dtMax_Data_Korekta_ZDR;
            DateTime iz_dtFormOkres_Plus1;

            //-- Parsowanie daty wypełnienia w celu porównania warunków poniżej
            DateTime dt_data_wypelnienia;
            if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dt_data_wypelnienia))
            {
                dt_data_wypelnienia = DateTime.Now.Date > dt_data_wypelnienia ? DateTime.Now.Date : dt_data_wypelnienia;

            }
            else
            {
                dt_data_wypelnienia = DateTime.Now.Date;
            }

            // The deadline is always looked up one year after the form period, the same as in
            // XM0154_2.
            iz_dtFormOkres_Plus1 = iz_dtFormOkres.AddYears(1);

            if (!fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", iz_dtFormOkres_Plus1, out iz_sUG_ZDR_MAX_DATA_KOREKTA))
            {
                return 0;
            }
            if (!DateTime.TryParseExact(iz_sUG_ZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out iz_dtMax_Data_Korekta_ZDR))
            {
                return 0;
            }

            string sPeriod_F1 = iz_dtFormOkres.Year + "-" + iz_dtFormOkres.ToString("MM") + "-01";
            bool tytul_dzpod = fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP"), sPeriod_F1) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), sPeriod_F1) ||
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt_ub, sl_dajIdGrupy("ZDR_DZBEZOPOD"), sPeriod_F1);
            bool czyPierwszorazowy = f_czyPierwszorazowy(i_sIdentyfikator_numer);
            bool czy_istnieje_potwierdzony_kro = f_czyIstniejePotwierdzonyWniosekOZwrot(iz_dtFormOkres.Year.ToString());
            // 6. Formularz nie jest pierwszorazowy, okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD, a data wypełnienia przekracza datę krytyczną lub istnieje potwierdzony wniosek
            if (//@ Formularz nie jest pierwszorazowy i okres nie jest wcześniejszy niż ZDR_FORMAOPODAT_OD
                (!czyPierwszorazowy && iz_dtFormOkres >= iz_dtDataFormOpod_OD)
                //@ Data wypełnienia formularza jest większa niż data krytyczna lub istnieje potwierdzony wniosek
                && (dt_data_wypelnienia > iz_dtMax_Data_Korekta_ZDR || czy_istnieje_potwierdzony_kro)
                )
            {
                if (tytul_dzpod)
                {
                    // 9. Pobranie zapisanej deklaracji z formą opodatkowania 4 za okres formularza
                    string iz_SQL = "SELECT * FROM UBEZP_DG_ZDROWOTNA A WHERE " +
                                   " A.ID_PL_DRAMERO = " + this.ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + this.ID_UB_DRAMERO + " AND A.KOD_TYTULU = @kod_tyt " +
                                   " AND A.KOD_EMRE = @kod_emre " +
                                   " AND A.KOD_STNIEP = @kod_stniep " +
                                   " AND strftime('%Y-%m-%d', A.OKRES) = '" + sPeriod_F1 + "' " +
                                   " AND A.FORMA_PODATKOWA = '4' ORDER BY A.ID_ZAPIS desc";
                    DataTable temp_dt = new DataTable();
                    using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(iz_SQL, this.Connection))
                    {
                        f_DodajParametrZapytania(da, "@kod_tyt", i_sKod_tyt_ub);
                        f_DodajParametrZapytania(da, "@kod_emre", i_sKod_emre);
                        f_DodajParametrZapytania(da, "@kod_stniep", i_sKod_stniep);
                        da.Fill(temp_dt);
                    }
                    // Unlike XM0154, a missing stored form-4 declaration is itself a failure here.
                    if (temp_dt.Rows.Count == 0)
                    {
                        return -1;
                    }
                    //-- Pobranie z drukopisu
                    Object iz_obj_SUMA_PRZYCH_BIEZ = temp_dt.Rows[0]["SUMA_PRZYCH_BIEZ"];
                    Object iz_obj_DEKL_ROKPOPRZ = temp_dt.Rows[0]["DEKL_ROKPOPRZ"];
                    Object iz_obj_PRZYCH_ROKPOPRZ = temp_dt.Rows[0]["PRZYCH_ROKPOPRZ"];
                    Object iz_obj_PODSTAWA = temp_dt.Rows[0]["PODSTAWA"];
                    Object iz_obj_SKLADKA = temp_dt.Rows[0]["SKLADKA"];

                    string iz_sSUMA_PRZYCH_BIEZ = iz_obj_SUMA_PRZYCH_BIEZ != null ? iz_obj_SUMA_PRZYCH_BIEZ.ToString() : "";
                    string iz_sDEKL_ROKPOPRZ = iz_obj_DEKL_ROKPOPRZ != null ? iz_obj_DEKL_ROKPOPRZ.ToString() : "";
                    string iz_sPRZYCH_ROKPOPRZ = iz_obj_PRZYCH_ROKPOPRZ != null ? iz_obj_PRZYCH_ROKPOPRZ.ToString() : "";
                    string iz_sPODSTAWA = iz_obj_PODSTAWA != null ? iz_obj_PODSTAWA.ToString() : "";
                    string iz_sSKLADKA = iz_obj_SKLADKA != null ? iz_obj_SKLADKA.ToString() : "";

                    decimal iz_dSUMA_PRZYCH_BIEZ = 0m;
                    // If parsing fails the value stays 0. AllowDecimalPoint with the invariant
                    // culture accepts only a "." separator, with no sign and no thousands
                    // separators.
                    Decimal.TryParse(iz_sSUMA_PRZYCH_BIEZ, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iz_dSUMA_PRZYCH_BIEZ);
                    // Stored amounts are scaled by 100 to compare with form values given in
                    // hundredths. For example, stored 1234.56 becomes 123456.
                    iz_dSUMA_PRZYCH_BIEZ *= 100;

                    decimal iz_dPRZYCH_ROKPOPRZ = 0m;
                    Decimal.TryParse(iz_sPRZYCH_ROKPOPRZ, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iz_dPRZYCH_ROKPOPRZ);
                    iz_dPRZYCH_ROKPOPRZ *= 100;

                    decimal iz_dPODSTAWA = 0m;
                    Decimal.TryParse(iz_sPODSTAWA, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iz_dPODSTAWA);
                    iz_dPODSTAWA *= 100;

                    decimal iz_dSKLADKA = 0m;
                    Decimal.TryParse(iz_sSKLADKA, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iz_dSKLADKA);
                    iz_dSKLADKA *= 100;

                    //-- Porównanie wartości z formularza z zapisaną deklaracją
                    if (Decimal.ToDouble(iz_dSUMA_PRZYCH_BIEZ) != atof(i_sSuma_przychodow) ||
                        !iz_sDEKL_ROKPOPRZ.Equals(i_sDeklaracja) ||
                        Decimal.ToDouble(iz_dPRZYCH_ROKPOPRZ) != atof(i_sKwota_przychodow) ||
                        Decimal.ToDouble(iz_dPODSTAWA) != atof(i_sPodstawa_ryczalt) ||
                        Decimal.ToDouble(iz_dSKLADKA) != atof(i_sSkladka_ryczalt))
                    {
                        return -1;
                    }

                }
            }

            return 0;
        }
        #endregion
    }
}
