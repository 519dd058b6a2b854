/*
 * Each public method here is one verification rule: it takes report fields as strings and returns
 * 0 when the rule passes or does not apply, or a nonzero error code when it fails. Every nonzero
 * code here is 61, then the four digits of the rule in its region, then a two-digit suffix. Most
 * rules first exit with 0 on an early test, then check field combinations or call shared helpers
 * for date conversion and reference lookups. XP0303_4 and XP0303_5 query the UBEZP_PODLEGANIE
 * table through RegulySkrosneBazyObj and the shared Connection, keyed by the instance fields
 * ID_UB_DRAMERO and ID_PL_DRAMERO, which XP0149_14 also reads, so those fields must be set before
 * these rules run. Private helpers XP0213_X and EscapujApostrofy are shared by the XP0213 rules
 * and XP0303_5. In these comments a field is called blank when POMINSPACJE returns 0 for it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Data.SqlClient;

using SYVAFEN.BAZAINFO;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.NARZEDZIA;


namespace SYVAFEN.Reguly_Werfikacyjne
{
    // Obiekt implementujący funkcje wielokrotnie używane przez inne reguły
    public partial class RegulyWeryf : IRegulyWeryf
    {

        // --------------Kod reguł ---------------------
        #region KOD REGUŁ

        #region XP0386 - Błędny okres przerwy
        //Opis: Stwierdzono nieprawidłowy okres przerwy w korzystaniu ze świadczenia
        public long XP0386_1( string i_sKodSwiPrzerwy, string i_sOkresOd, string i_sIdRaportuOkres)
        {
            // The rule is skipped when the benefit code or start date is blank, when the report
            // period fails sl_PoprawnaData_MMRRRR, or when the period equals the start date minus
            // its first two characters. For example, start "15032020" and period "032020" match,
            // so a break that starts in the report month is always accepted.
            if (POMINSPACJE(i_sKodSwiPrzerwy) == 0
                || POMINSPACJE(i_sOkresOd) == 0
                || sl_PoprawnaData_MMRRRR(i_sIdRaportuOkres) != 0
                || i_sIdRaportuOkres.Equals(i_sOkresOd.Remove(0, 2)))
            {
                return 0;
            }

            // The MMRRRR period is turned into an RRRRMMDD string so the benefit lookup is made as
            // of the report month.
            string szIdRaportuOkres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdRaportuOkres));
            string sIleMcWstecz;
            // This reads the ILE_MC_WSTECZ column for this benefit code. If the lookup fails, the
            // rule reports its error instead of passing.
            if (!sl_bDajSwiadPrzerw(i_sKodSwiPrzerwy, null, null, null, null, null, null, szIdRaportuOkres, "ILE_MC_WSTECZ", out sIleMcWstecz))
            {
                return 61038601;
            }

            // The arithmetic relies on the DDMMRRRR conversion giving an RRRRMMDD integer. For
            // example, 20200315 gives year 2020 and month 3.
            int nRokOd = (int)sl_PrzeksztalcDate_DDMMRRRR(i_sOkresOd) / 10000;
            int nMcOd = (int)(sl_PrzeksztalcDate_DDMMRRRR(i_sOkresOd) % 10000) / 100;

            // The MMRRRR conversion gives an RRRRMM integer, so 202003 gives year 2020 and month
            // 3.
            int nRokMiesiac = (int)sl_PrzeksztalcDate_MMRRRR(i_sIdRaportuOkres) / 100;
            int nMcRaport = (int)sl_PrzeksztalcDate_MMRRRR(i_sIdRaportuOkres) % 100;

            // When the start falls in the report month, neither a month count nor the limit is
            // needed.
            if (nRokOd != nRokMiesiac || nMcOd != nMcRaport)
            {
                // Months are counted from year zero so the difference crosses year boundaries
                // correctly. For example, 01/2021 gives 24253 and 11/2020 gives 24251, a
                // difference of 2.
                int nMcRaport_all = nRokMiesiac * 12 + nMcRaport;
                int nMcOd_all = nRokOd * 12 + nMcOd;
                // A start date after the report month is not this rule's concern, so it passes.
                if (nMcOd_all > nMcRaport_all)
                {
                    return 0;
                }
                int nMcRoznica = nMcRaport_all - nMcOd_all;
                // The difference may equal the allowed count but not exceed it. With ILE_MC_WSTECZ
                // "1" and a difference of 2 the rule fails, while a difference of 1 passes.
                if (atol(sIleMcWstecz) < nMcRoznica)
                {
                    return 61038601;
                }
            }
            return 0;
        }
        #endregion

        #region XP0367 - Podstawa wymiaru składek na ubezpieczenie zdrowotne nie jest wyższa od minimalnego wynagrodzenia za pracę w danym roku
        //Opis: Podstawa wymiaru składek na ubezpieczenie zdrowotne nie jest wyższa od minimalnego wynagrodzenia za pracę w danym roku
        public long XP0367_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent,
                             string i_sKod_stopnia_niepelnospr, string i_sPodstawa_zdrow, string i_sIdentyfikator_raportu___okres)
        {

            // The rule runs only when the three title code parts are filled, the period is valid
            // and the health contribution base is blank. A filled health base skips the check.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0
            || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0
            || POMINSPACJE(i_sKod_stopnia_niepelnospr) == 0
            || POMINSPACJE(i_sPodstawa_zdrow) > 0
            || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return (0);
            }

            // The period is reformatted to RRRRMMDD because the base lookup takes that form of
            // date.
            i_sIdentyfikator_raportu___okres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_raportu___okres));
            // MIN_PODSTAWA_ZDR is passed in the last of the four name slots. A true result from
            // the lookup means the rule fails.
            if (sl_bSprawdzPodstawySkladek(i_sKod_tytulu_ubezpieczenia, i_sIdentyfikator_raportu___okres, "", "", "", "MIN_PODSTAWA_ZDR"))
            {
                return (61036701);
            }

            return (0);
        }
        #endregion

        #region XP0365 - Przekroczenie podstawy wymiaru składkina ubezpieczenia emerytalne lub rentowe/ubezpieczenie zdrowotne nie jest wyższa od 30 minimalnych wynagrodzeń za pracę
        //                 Podstawa wymiaru preskladek na ubezpieczenie emerytalne nie przekracza 10 minimalnych wynagrodzen za prace obowiazujacych w poszczegolnych latach kalendarzowych za kazdy miesiac kalendarzowy, w ktorych pracownik osiaga przychod
        //Opis: Podstawa wymiaru składek na ubezpieczenie emerytalne nie jest wyższa od 30-krotnej wysokości minimalnego wynagrodzenia za pracę
        public long XP0365_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnospr,
                             string i_sPrzekroczenie, string i_sPodstawa_emer_i_rent, string i_sIdentyfikator_raportu___okres)
        {


            // Przekroczenie values "1", "2" and "3" are compared exactly, with no trimming, so "
            // 1" would not skip the rule. A filled pension base also skips it, so the check runs
            // only when that base is blank.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0
            || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0
            || POMINSPACJE(i_sKod_stopnia_niepelnospr) == 0
            || i_sPrzekroczenie.Equals("1")
            || i_sPrzekroczenie.Equals("2")
            || i_sPrzekroczenie.Equals("3")
            || POMINSPACJE(i_sPodstawa_emer_i_rent) > 0
            || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return (0);
            }

            i_sIdentyfikator_raportu___okres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_raportu___okres));
            // MIN_PODSTAWA_30 goes in the first name slot. This call and the slot it uses are the
            // only things that set this rule apart from XP0365_1.
            if (sl_bSprawdzPodstawySkladek(i_sKod_tytulu_ubezpieczenia, i_sIdentyfikator_raportu___okres, "MIN_PODSTAWA_30", "", "", ""))
            {
                return (61036502);
            }

            return (0);
        }

        /// <summary>
        /// The entry test is identical to XP0365_2, so for the same inputs either both rules run or
        /// neither does. Only the reference value checked and the error code differ.
        /// </summary>
        public long XP0365_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnospr,
                             string i_sPrzekroczenie, string i_sPodstawa_emer_i_rent, string i_sIdentyfikator_raportu___okres)
        {

            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0
            || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0
            || POMINSPACJE(i_sKod_stopnia_niepelnospr) == 0
            || i_sPrzekroczenie.Equals("1")
            || i_sPrzekroczenie.Equals("2")
            || i_sPrzekroczenie.Equals("3")
            || POMINSPACJE(i_sPodstawa_emer_i_rent) > 0
            || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return (0);
            }

            i_sIdentyfikator_raportu___okres = fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_raportu___okres));
            // SR_PODSTAWA_60 goes in the first slot, with null in the other slots where XP0365_2
            // passes empty strings.
            if (sl_bSprawdzPodstawySkladek(i_sKod_tytulu_ubezpieczenia, i_sIdentyfikator_raportu___okres, "SR_PODSTAWA_60", null, null, null))
            {
                return (61036501);
            }

            return (0);
        }
        #endregion

        #region XP0383 - Nie można zgłosić do ubezpieczeń społecznych w tym tytule ubezpieczenia
        //Opis: Nie można zgłosić do ubezpieczeń społecznych w tym tytule ubezpieczenia
        public long XP0383_1(string i_sKod_tytulu_ubezpieczenia)
        {

            // A blank title code is left to other rules.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0)
            {
                return (0);
            }

            // All schema identifiers are fetched from the SSR_ID_SCHEMATU_UB column with no
            // filters.
            List<string> arrListSchematy = sl_DajSzczWarKolumna("", "", "", "SSR_ID_SCHEMATU_UB");

            // The title passes as soon as any schema accepts it through sl_bSprawdzPodleganie. An
            // empty schema list falls through to the error.
            foreach (string szSchemat in arrListSchematy)
            {
                if (sl_bSprawdzPodleganie(szSchemat, "", i_sKod_tytulu_ubezpieczenia, "", "", "", "", "", "", "", ""))
                {
                    return (0);
                }

            }
            return (61038301);
        }
        #endregion

        #region XP0301 - Wypełniono pola zgłoszenia do więcej niż jednego ubezpieczenia - FP: OŚ, CH i wypadkowe łączy się; OS i CH , BW

        public long XP0301_3(string i_sKod_tytulu_ubezpieczenia, string i_sUbezpieczenie_obowiazkowe,
            string i_sKod_NFZ_obowiazkowe, string i_sUbezpieczenie_dobrowolne, string i_sKod_NFZ_dobrowolne)
        {

            // Only title 5000 with all four fields blank is skipped. Any other title enters, even
            // with every field empty, and then fails on the first test below.
            if (POMINSTRCMP(i_sKod_tytulu_ubezpieczenia, "5000") != 0 ||
                POMINSPACJE(i_sUbezpieczenie_obowiazkowe) != 0 ||
                POMINSPACJE(i_sKod_NFZ_obowiazkowe) != 0 ||
                POMINSPACJE(i_sUbezpieczenie_dobrowolne) != 0 ||
                POMINSPACJE(i_sKod_NFZ_dobrowolne) != 0)
            {


                // IsNullOrEmpty treats a string of spaces as filled, unlike POMINSPACJE. Exactly
                // one of the compulsory and voluntary fields must be filled, and the NFZ codes
                // only decide whether the check is entered.
                if (string.IsNullOrEmpty(i_sUbezpieczenie_obowiazkowe) && string.IsNullOrEmpty(i_sUbezpieczenie_dobrowolne))
                {

                    return 61030102;
                }

                if (!string.IsNullOrEmpty(i_sUbezpieczenie_obowiazkowe) 
                    && !string.IsNullOrEmpty(i_sUbezpieczenie_dobrowolne))
                {

                    return 61030102;
                }


            }

            return (0);
        }


        public long XP0301_1(string i_sKod_tytulu_ubezpieczenia, string i_sUbezpieczenie_1, string i_sUbezpieczenie_2)
        {
            // Only titles 5000 and 3000, after trimming, are checked. Any other title passes.
            if (i_sKod_tytulu_ubezpieczenia.Trim().Equals("5000")
                ||  i_sKod_tytulu_ubezpieczenia.Trim().Equals("3000")) //BS5 
            {
                // Both fields filled fails the rule. One or neither filled passes.
                if (!string.IsNullOrEmpty(i_sUbezpieczenie_1) 
                    && !string.IsNullOrEmpty(i_sUbezpieczenie_2))
                {
                     return 61030101;
                }

            }
            return (0);
        }
        #endregion

        #region XP0300 - Brak pola zgłoszenia do obowiązkowego ubezpieczenia
        //Opis: Brak pola zgłoszenia do obowiązkowego ubezpieczenia dla przypadku : 
        // (emeryt + data powst. obow. ubezp.) lub (Ubez. emer. one OS + Ubez rentowe one OS) lub (chorobowe one OS) lub (wypadkowe dobr) lub (data pow. dobr.+ ubezpieczenie emer. one dobrow+ ubezpieczenie rentowe one dobrow)lub (pole chorobowe dobrow) lub (data od chorobowe dobrow.) lub (data rozp. ubezp. ) lub ( podmiot realiz. zadanie) 
        //ZMIANA BS OZ-330-1540/11 z 05.02.2012 r.:
        //„W tytule ubezpieczenia 50 00, pole „Obowiązkowe ubezpieczenie emerytalne” () lub pole „Obowiązkowe ubezpieczenie rentowe” [] lub pole „Dobrowolne ubezpieczenie emerytalne” albo pole „Dobrowolne ubezpieczenie rentowe” nie może być puste. Wykonanie: Sprawdzenie wypełnienia w tytule ubezpieczenia 50 00
        // pola do ubezpieczeń emerytalnego i rentowego. Opracowanie XML-a: Jak pole nie jest wypełnione to nie wysyłamy.”
        public long XP0300_3(string i_sKodTytUb, string i_sDataPowstObowUbn, string i_sEmObow,
            string i_sRentObow, string i_sChorobowemu, string i_sWypadkowemu, string i_sDataPowstObowUba,
            string i_sEmDobr, string i_sDataOdEm, string i_sRentDobr, string i_sDataOdRent, string i_sChorobowym, string i_sDataOdChor,
            string i_sDataRozpUb, string i_sKodNFZObow, string i_sKodNFZDobrow)
        {
            // Only title 5000 is checked. When all fifteen fields are EMPTY, nothing was reported
            // and the rule passes.
            if (i_sKodTytUb.Trim().Equals("5000"))
            {
                if (EMPTY(i_sDataPowstObowUbn) && EMPTY(i_sEmObow) && EMPTY(i_sRentObow) && EMPTY(i_sEmDobr)
                    && EMPTY(i_sRentDobr) && EMPTY(i_sChorobowemu) && EMPTY(i_sWypadkowemu)
                    && EMPTY(i_sDataPowstObowUba) && EMPTY(i_sKodNFZObow) && EMPTY(i_sDataOdEm)
                    && EMPTY(i_sDataOdRent) && EMPTY(i_sChorobowym) && EMPTY(i_sDataOdChor)
                    && EMPTY(i_sDataRozpUb) && EMPTY(i_sKodNFZDobrow))
                {
                    return (0);
                }


                // przypadek mieszany jest Ok
                if (!EXIST(i_sEmObow) || !EXIST(i_sRentObow) || !EMPTY(i_sEmDobr) || !EMPTY(i_sRentDobr))
                {
                    if (!EMPTY(i_sEmObow) || !EMPTY(i_sRentObow) || !EXIST(i_sEmDobr) || !EXIST(i_sRentDobr))
                    {
                        return 61030001;
                    }
                }

            }

            return (0);
        }


        public long XP0300_4(string i_sKod_tytulu_ubezpieczenia, string i_sZgloszenie,
            string i_sEm_obow, string i_sRent_obow, string i_sEm_dobr, string i_sRent_dobr)
        {

            // Title 5000 is compared without trimming, so "5000 " is still checked here. A blank
            // submission marker skips the rule.
            if (i_sKod_tytulu_ubezpieczenia.Equals("5000") || POMINSPACJE(i_sZgloszenie) == 0)
            {
                return 0;
            }

            // przypadek mieszany jest Ok
            if (EXIST(i_sEm_obow) && EXIST(i_sRent_obow) && EMPTY(i_sEm_dobr) && EMPTY(i_sRent_dobr))
            {
                return 0;
            }

            if (EMPTY(i_sEm_obow) && EMPTY(i_sRent_obow) && EXIST(i_sEm_dobr) && EXIST(i_sRent_dobr))
            {
                return 0;
            }

            // Any other mix, including all four fields empty, fails.
            return 61030004;
        }

        #endregion

        #region XP0303 - Wypełniono pola zgłoszenia obowiązkowego mimo braku zgłoszenia do ubezpieczenia emerytalnego i rentowego
        //Opis: Wypełniono pola zgłoszenia obowiązkowego mimo braku zgłoszenia do ubezpieczenia emerytalnego i rentowego
        public long XP0303_2(string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sChorobowe_obowiazkowe, string i_sChorobowe_dobrowolne, string i_sKod_tytulu_ubezpieczenia, string i_sZgloszenie)
        {

            // The check applies only to submissions, and only for titles 5000 or 3000 after
            // trimming.
            if (EXIST(i_sZgloszenie))
            {
                if (i_sKod_tytulu_ubezpieczenia.Trim().Equals("5000") || i_sKod_tytulu_ubezpieczenia.Trim().Equals("3000")) //BS5 dopisałem  "3000"
                {
                    // When either sickness field EXIST, both compulsory pension fields must EXIST.
                    // One missing is enough for 61030301.
                    if (EXIST(i_sChorobowe_obowiazkowe) || EXIST(i_sChorobowe_dobrowolne))
                    {
                        if (!EXIST(i_sEmerytalne_obow) || !EXIST(i_sRentowe_obow))
                        {
                            return (61030301);
                        }
                    }


                }

            }

            return (0);
        }

        public long XP0303_3(string i_sKod_tytulu_ubezpieczenia, string i_sWypadkowemu, string i_sEmerytalne_obow, string i_sRentowe_obow, string i_sZgloszenie)
        {

            // This is the same structure as XP0303_2, triggered by the accident field instead of
            // the sickness fields.
            if (EXIST(i_sZgloszenie))
            {
                if (i_sKod_tytulu_ubezpieczenia.Trim().Equals("5000") || i_sKod_tytulu_ubezpieczenia.Trim().Equals("3000")) //BS5 dopisałem  "3000"
                {

                    if (EXIST(i_sWypadkowemu))
                    {
                        // When the accident field EXIST, a missing compulsory pension field
                        // returns 61030302.
                        if (!EXIST(i_sEmerytalne_obow) || !EXIST(i_sRentowe_obow))
                        {
                            return (61030302);
                        }
                    }

                }
            }

            return (0);
        }
        #endregion

        #region XP0303 - Brak informacji o przekroczeniu 30 minimalnych wynagrodzeń za pracę w przypadku, gdy ustalono podstawę wymiaru składek na ubezpieczenie chorobowe, a nie ustalono podstawy wymiaru składek na ubezpieczenie emerytalne i rentowe - wystąpienie w schemacie UB (PŁ)
        //Opis: Brak informacji o przekroczeniu 30 minimalnych wynagrodzeń za pracę w przypadku, gdy ustalono
        //podstawę wymiaru składek na ubezpieczenie chorobowe, a nie ustalono podstawy wymiaru
        //składek na ubezpieczenie emerytalne i rentowe - wystąpienie w schemacie UB (PŁ)
        public long XP0303_4(string i_sKod_tytulu_ubezpieczenia, string i_sPodst_Chorobowe, string i_sPodst_Wypadkowe, string i_sPodst_EmerRent, string i_sInf_o_przekroczeniu)
        {

            // The title is compared exactly, without trimming, unlike XP0303_2 and XP0303_3.
            if (i_sKod_tytulu_ubezpieczenia.Equals("5000") || i_sKod_tytulu_ubezpieczenia.Equals("3000")) //BS5 dopisałem  "3000")
            {
                // The database is queried only when a sickness or accident base is filled.
                if (POMINSPACJE(i_sPodst_Chorobowe) != 0 || POMINSPACJE(i_sPodst_Wypadkowe) != 0)
                {
                    // ID_UB_DRAMERO and ID_PL_DRAMERO are numbers, and the title code goes straight into
                    // the SQL string without EscapujApostrofy.
                    string szSQL = "SELECT NUMER_SCHEMATU FROM UBEZP_PODLEGANIE WHERE ID_UB_DRAMERO =" + ID_UB_DRAMERO.ToString() +
                             " AND ID_PL_DRAMERO =" + ID_PL_DRAMERO.ToString() + " AND KODTYTUB = '" + i_sKod_tytulu_ubezpieczenia + "'";
                    // The command is created on the shared Connection and disposed by the using
                    // block once ExecuteScalar returns. ExecuteScalar gives null when no row
                    // matches.
                    DbCommand DbComm2 = RegulySkrosneBazyObj.CreateCommand(szSQL, Connection);
                    Object szObj;
                    using (DbComm2)
                    {
                        szObj = DbComm2.ExecuteScalar();
                    }

                    // Jeśli istnieje wskazany schemat należy sprawdzić czy to schema UB PŁ w wersji 33-32,37-36
                    if (szObj != null && Convert.ToString(szObj).Trim().Length > 0)
                    {
                        // A matching schema row only skips the rule when ID_UB_DRAMERO is positive. A
                        // row found with ID 0 still continues to the checks below.
                        if (ID_UB_DRAMERO > 0)
                        {
                            // Schema UB PŁ (warunek zaniechania weryfikacji)
                            return (0);
                        }
                    }

                    // TryParse sets its output to 0 on failure, so -1 is put back to tell an
                    // unparsable value from a real zero base.
                    decimal fEmerRent = -1.0m;
                    decimal fChorobowe = -1.0m;
                    decimal fWypadkowe = -1.0m;
                    if (!decimal.TryParse(i_sPodst_EmerRent, out fEmerRent))
                    {
                        fEmerRent = -1;
                    }
                    if (!decimal.TryParse(i_sPodst_Chorobowe, out fChorobowe))
                    {
                        fChorobowe = -1;
                    }
                    if (!decimal.TryParse(i_sPodst_Wypadkowe, out fWypadkowe))
                    {
                        fWypadkowe = -1;
                    }

                    // An empty pension base fails TryParse and stays at -1, so the == "" test
                    // catches it. For example, "" is caught, "0" is caught through the zero value,
                    // but "  " or other text stays -1 and does not trigger the error.
                    if (fChorobowe > 0)
                    {
                        if (fEmerRent == 0 || i_sPodst_EmerRent.ToString() == "")
                        {
                            // A positive sickness base with no pension base is accepted only when
                            // the exceed information EXIST.
                            if (!EXIST(i_sInf_o_przekroczeniu))
                            {
                                return (61030303);
                            }
                        }
                    }
                    // The accident base is tested the same way and reports the same code as the
                    // sickness base.
                    if (fWypadkowe > 0)
                    {
                        if (fEmerRent == 0 || i_sPodst_EmerRent.ToString() == "")
                        {
                            if (!EXIST(i_sInf_o_przekroczeniu))
                            {
                                return (61030303);
                            }
                        }
                    }
                }
            }

            return (0);
        }

        #endregion

        #region XP0303 - Brak informacji o przekroczeniu 30 minimalnych wynagrodzeń za pracę w przypadku, gdy ustalono podstawę wymiaru składek na ubezpieczenia: chorobowe i wypadkowe, a nie ustalono podstawy wymiaru składek na ubezpieczenia-emerytalne i rentowe - korekta w schemacie UB (PŁ)
        //Opis: Brak informacji o przekroczeniu 30 minimalnych wynagrodzeń za pracę w przypadku, gdy ustalono
        //podstawę wymiaru składek na ubezpieczenie chorobowe i wypadkowe, a nie ustalono
        //podstawy wymiaru składek na ubezpieczenie emerytalne i rentowe - korekta w schemacie
        //UB (PŁ)
        public long XP0303_5(string i_sZmiana_Korekta, string i_sKod_tytulu_ubezpieczenia, string i_sEmRent, string i_sSt_niep,
            string i_sWypadkowemu, string i_sChorobowe_obowiazkowe, string i_sChorobowe_dobrowolne, string i_sEmerytalne_obow, string i_sRentowe_obow)
        {

            // Without both identifiers the query below could match nothing, so the rule passes.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;  //nie istnieje ubezpieczenie z danym ejdentyfikatorem tytułu
            }

            
                // The rule runs only for a change or correction with title exactly 5000 or 3000
                // and at least one accident or sickness field filled.
                if (POMINSPACJE(i_sZmiana_Korekta) != 0 && ((i_sKod_tytulu_ubezpieczenia.Equals("5000") || i_sKod_tytulu_ubezpieczenia.Equals("3000")) //BS5 dopisałem  "3000") 
                                && (POMINSPACJE(i_sWypadkowemu) != 0 || POMINSPACJE(i_sChorobowe_obowiazkowe) != 0 || POMINSPACJE(i_sChorobowe_dobrowolne) != 0)))
                {
                    // Beyond XP0303_4's query, the match also needs the pension right and
                    // disability codes, both escaped through EscapujApostrofy.
                    string szSQL = "SELECT NUMER_SCHEMATU FROM UBEZP_PODLEGANIE WHERE ID_UB_DRAMERO =" + ID_UB_DRAMERO.ToString() +
                        " AND ID_PL_DRAMERO =" + ID_PL_DRAMERO.ToString() + " AND KODTYTUB = '" + i_sKod_tytulu_ubezpieczenia + "'" +
                        " AND PRDOEM = '" + EscapujApostrofy(i_sEmRent) + "' AND STNIEP = '" + EscapujApostrofy(i_sSt_niep) + "'";
                    DbCommand DbComm = RegulySkrosneBazyObj.CreateCommand(szSQL, Connection);
                    Object szObj;
                    using (DbComm)
                    {
                        szObj = DbComm.ExecuteScalar();
                    }
                    // Jeśli istnieje wskazany schemat należy sprawdzić czy to schema UB PŁ w wersji 33-32,37-36
                    // Jak tak to weryfikujemy inaczej.

                    if (szObj != null && Convert.ToString(szObj).Trim().Length > 0)
                    {
                        // Schema UB PŁ (warunek zaniechania weryfikacji)
                        return (0);
                    }

                    // With no matching schema, both compulsory pension fields must be filled. One
                    // blank returns 61030304.
                    if (POMINSPACJE(i_sEmerytalne_obow) == 0 ||POMINSPACJE(i_sRentowe_obow) == 0) //* Brak prawa do emerytury lub renty
                    {
                        return (61030304);
                    }

                }            

            return (0);
        }

        // Podwaja apostrofy w wartości wklejanej do literału SQL
        private static string EscapujApostrofy(string i_sWartosc)
        {
            // A null value becomes an empty literal. For example, a'b becomes a''b, which keeps
            // the quote inside the SQL string.
            return i_sWartosc == null ? "" : i_sWartosc.Replace("'", "''");
        }
        #endregion

        #region XP0213 - Ubezpieczony objęty ubezpieczeniem wypadkowym musi podlegać ubezpieczeniom emerytalnemu i rentowemu

        //Opis: Uezpieczony objęty ubezpieczeniem wypadkowym musi podlegać ubezpieczeniom emerytalnemu i rentowemu
        public long XP0213_1(string i_sChorobowe, string i_sWypadkowe, string i_sPodstawaWyp, string i_sWypadkoweUb, string i_sWypadkowePFRON, string i_sWypadkowePlatnik, string i_sWypadkoweBp, string i_sWypadkoweFk)
        {
            // A threshold of 0.5 means almost any positive accident base triggers the check. The
            // two leading parameters are not passed on.
            if (XP0213_X(0.5, i_sPodstawaWyp, i_sWypadkoweUb, i_sWypadkowePFRON, i_sWypadkowePlatnik, i_sWypadkoweBp, i_sWypadkoweFk))
            {
                return (0);
            }
            return (61021301);
        }
        //Opis: Uezpieczony objęty ubezpieczeniem chorobowym musi podlegać ubezpieczeniom emerytalnemu i rentowemu
        public long XP0213_2(string i_sChoroboweUb, string i_sChorobowePFRON, string i_sPodstawaChor, string i_sChorobowePlatnik, string i_sChoroboweBp, string i_sChoroboweFk)
        {
            // The sickness rule uses a threshold of 100, so a base of 100 or less always passes.
            if (XP0213_X(100, i_sPodstawaChor, i_sChoroboweUb, i_sChorobowePFRON, i_sChorobowePlatnik, i_sChoroboweBp, i_sChoroboweFk))
            {
                return (0);
            }
            return (61021302);
        }
        //Opis: Uezpieczony objęty ubezpieczeniem wypadkowym musi podlegać ubezpieczeniom emerytalnemu i rentowemu
        public long XP0213_3(string i_sPodstawa__wypadkowe_, string i_sWypadkowe__ubezpieczony_, string i_sWypadkowe__PFRON_, string i_sWypadkowe__platnik_, string i_sWypadkowe__bp_, string i_sWypadkowe__fk_)
        {
            // This is the same accident check as XP0213_1, but with the 100 threshold.
            if (XP0213_X(100, i_sPodstawa__wypadkowe_, i_sWypadkowe__ubezpieczony_, i_sWypadkowe__PFRON_, i_sWypadkowe__platnik_, i_sWypadkowe__bp_, i_sWypadkowe__fk_))
            {
                return (0);
            }
            return (61021303);
        }

        /// <summary>
        /// The helper returns false, meaning the rule fails, only when the base exceeds fMin and
        /// all five contribution amounts, from insured person, PFRON, payer, budget and fund, are
        /// at most 0 through atof. For example, base "1500" with every contribution "0" fails, and
        /// one contribution of "0.01" passes.
        /// </summary>
        private bool XP0213_X(double fMin, string i_sPodstawa, string i_sChoroboweUb, string i_sPFRON, string i_sPlatnik, string i_sBp, string i_sFk)
        {
            if (atof(i_sPodstawa) > fMin && atof(i_sChoroboweUb) <= 0 && atof(i_sPFRON) <= 0 && atof(i_sPlatnik) <= 0 && atof(i_sBp) <= 0 && atof(i_sFk) <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region XP0212 - Ubezpieczony objęty inną niż wypadkowa grupą ub. powinien podlegać ub. emerytalnemu i rentowemu
        //Opis: Uezpieczony objęty inną niż wypadkowa grupą ubezpieczeń powinien podlegać ubezpieczeniom emerytalnemu i rentowemu
        public long XP0212_1(string i_sPodstawa__emerytalne_i_rentowe_, string i_sInformacja_o_przekroczeniu, string i_sPodstawa__chorobowe_, string i_sPodstawa__wypadkowe_)
        {
            // The rule applies only when the pension base is zero through atof and the exceed
            // information is not 1, 2 or 3 under POMINSTRCMP.
            if (atof(i_sPodstawa__emerytalne_i_rentowe_) == 0 && POMINSTRCMP(i_sInformacja_o_przekroczeniu, "1") != 0 && POMINSTRCMP(i_sInformacja_o_przekroczeniu, "2") != 0 && POMINSTRCMP(i_sInformacja_o_przekroczeniu, "3") != 0)
            {
                // The test is != 0, so a negative sickness or accident base also returns 61021201.
                if (atof(i_sPodstawa__chorobowe_) != 0 || atof(i_sPodstawa__wypadkowe_) != 0)
                {
                    return (61021201);
                }
            }
            return (0);
        }
        #endregion

        #region XP0077 - Brak podlegania ubezpieczeniu emerytalnemu i rentowemu przy wypełnionym polu świadczenia chorobowego lub wypadkowego

        //Opis: Brak podlegania ubezpieczeniu emerytalnemu i rentowemu przy wypełnionym polu świadczenia chorobowego lub wypadkowego
        public long XP0077_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent, string i_sPodstawa__zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sSwiadcz_chorobowe, string i_sSwiadcz_wypadk, string i_sPodstawa_chor, string i_sPodstawa_wypadk)
        {
            // Any sign of reported insurance, such as a code part that EXIST or a positive base,
            // together with a positive sickness or accident benefit returns 61007701.
            if (EXIST(i_sKod_tytulu_ubezpieczenia) || EXIST(i_sPrawo_do_emerytury_i_renty) || EXIST(i_sKod_stopnia_niepelnosprawnosci) || atof(i_sPodstawa__emer_i_rent) > 0 || atof(i_sPodstawa_chor) > 0 || atof(i_sPodstawa_wypadk) > 0 || atof(i_sPodstawa__zdrowotne) > 0 || EXIST(i_sInformacja_o_przekroczeniu))
            {
                if (atof(i_sSwiadcz_chorobowe) > 0 || atof(i_sSwiadcz_wypadk) > 0)
                {
                    return (61007701);
                }
            }

            return (0);
        }

        //Opis: Brak podlegania ubezpieczeniu emerytalnemu i rentowemu przy wypełnionym polu Świadczenia Macierzyńskiego
        public long XP0077_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sSwiadcz_bp, string i_sPodstawa_chor, string i_sPodstawa_wypadk, string i_sIdentyfikator_okres)
        {
            // The converted period is an RRRRMM integer, so 052004 gives 200405 and is checked,
            // while 042004 gives 200404 and is skipped.
            if (sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > 200404)
            {
                // These are the same insurance indicators as XP0077_1. Here the benefit must EXIST
                // and also be positive through atof.
                if (EXIST(i_sKod_tytulu_ubezpieczenia) || EXIST(i_sPrawo_do_emerytury_i_renty) || EXIST(i_sKod_stopnia_niepelnosprawnosci) || atof(i_sPodstawa_emer_i_rent) > 0 || atof(i_sPodstawa_chor) > 0 || atof(i_sPodstawa_wypadk) > 0 || atof(i_sPodstawa_zdrowotne) > 0 || EXIST(i_sInformacja_o_przekroczeniu))
                {
                    if (EXIST(i_sSwiadcz_bp))
                    {
                        if (atof(i_sSwiadcz_bp) > 0)
                        {
                            return (61007702);
                        }
                    }
                }
            }

            return (0);
        }
        #endregion

        #region XP0160 - Informacja o podleganiu do ubezpieczeń nie może zawierać treści starych
        //Opis: Informacja o podleganiu do ubezpieczeń nie może zawierać treści starych
        public long XP0160_1(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_niepelnosprawnosci,
                             string i_sData_powstania_obowiazku_ubezpieczen, string i_sData_obow_ubezp_zdrowotnego,
                                string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sOd_dnia__zdrowotne_)
        {

            // The rule is skipped when any code part is blank, or when all six dates fail
            // f_WRFElemT_DATA_DDMMRRRR. One valid date is enough to run it.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0
            || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0
            || POMINSPACJE(i_sKod_niepelnosprawnosci) == 0
            ||
                (f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczen) != 0
                && f_WRFElemT_DATA_DDMMRRRR(i_sData_obow_ubezp_zdrowotnego) != 0
                && f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__emerytalne_) != 0
                && f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__rentowe_) != 0
                && f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__chorobowe_) != 0
                && f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__zdrowotne_) != 0))
            {
                return (0);
            }


            // The earliest of the six dates is the one the code is checked against.
            string szData = fb_Strings_sMinDate(new string[] { 				i_sData_powstania_obowiazku_ubezpieczen,
			        i_sData_obow_ubezp_zdrowotnego,
			        i_sOd_dnia__emerytalne_,
			        i_sOd_dnia__rentowe_,
			        i_sOd_dnia__chorobowe_,
			        i_sOd_dnia__zdrowotne_});

            // The title parameter is reused to hold the joined, trimmed code. For example, "0110",
            // "0" and "0" become "011000".
            i_sKod_tytulu_ubezpieczenia = i_sKod_tytulu_ubezpieczenia.Trim() + i_sPrawo_do_emer_i_rent.Trim() + i_sKod_niepelnosprawnosci.Trim();


            // The combined code is looked up in sheet 10003 as of the earliest date. A false
            // result returns 61016011.
            if (!fb_WRFKodSprawdzArkusze(10003, i_sKod_tytulu_ubezpieczenia, (int)sl_PrzeksztalcDate_DDMMRRRR(szData)))
            {
                return (61016011);
            }

            return (0);

        }

		// Opis: Informacja o podleganiu do ubezpieczeń nie może zawierać treści starych
		public long XP0160_6(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres) 
        {
            // The skip test differs from XP0160_5: it needs all three parts blank, so one filled
            // part is enough to run the check. The non-short-circuit | evaluates both sides, which
            // only matters for cost here.
            if (((POMINSPACJE(i_sKodTytUbezp) == 0) &&
                (POMINSPACJE(i_sPrawoDoEmIRent) == 0) &&
                (POMINSPACJE(i_sKodNiepel) == 0)) |
                !(sl_PoprawnaData_MMRRRR(i_sIdOkres) == 0))
            {
                return (0);
            }

            // The combined code is built the same way as in XP0160_1, for example "011000".
            i_sKodTytUbezp = i_sKodTytUbezp.Trim() + i_sPrawoDoEmIRent.Trim() + i_sKodNiepel.Trim();

            // This lookup uses the report period as an RRRRMM integer, not a day date.
            if (!fb_WRFKodSprawdzArkusze(10003, i_sKodTytUbezp, (int)sl_PrzeksztalcDate_MMRRRR(i_sIdOkres)))
            {
                return (61016001);
            }
            return (0);
        }

        #endregion

        #region XP0110 - Nie podano imienia lub (pierwszego imienia) - weryfikowane tylko w zgłoszeniu
        //Opis: Nie podano imienia lub (pierwszego imienia) - weryfikowane tylko w zgłoszeniu.
        public long XP0110_1(string i_sZgloszenie, string i_sImieDrugie, string i_sNazwiskoRod, string i_sPlec)
        {

            // The error needs a submission and all three of second name, family name and sex null
            // or empty. A string of spaces counts as filled here.
            if (EXIST(i_sZgloszenie) && string.IsNullOrEmpty(i_sImieDrugie) && string.IsNullOrEmpty(i_sNazwiskoRod) && string.IsNullOrEmpty(i_sPlec))
                return (61011000);

            return (0);
        }

        #endregion

        #region XP0149 - Niedopuszczalność równoczesnej realizacji wyboru nr 1 i 2
        //Opis: Niedopuszczalność równoczesnej realizacji wyboru nr 1 i 2.
        public long XP0149_1(string i_sWybor_1, string i_sWybor_2)
        {
            // WRFDelSpacje works on the local copies passed by ref, so the caller's strings are
            // not affected.
            WRFDelSpacje(ref i_sWybor_1);
            WRFDelSpacje(ref i_sWybor_2);

            // Both choices filled at once returns 61014901. One or neither passes.
            if (EXIST(i_sWybor_1) && EXIST(i_sWybor_2))
            {
                return (61014901);
            }

            return (0);
        }




        public long XP0149_14(string i_sWybor_1)
        {
            // The rule runs only when both identifiers are set.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;  //nie istnieje ubezpieczenie z danym ejdentyfikatorem tytułu
            }

            WRFDelSpacje(ref i_sWybor_1);

            // In this context any non-empty first choice fails the rule.
            if (EXIST(i_sWybor_1))
            {
                return (61014914);
            }

            return (0);
        }

        #endregion

        #region XP0149 - Który wybór Płatnika wykracza poza zakres uprawnień
        //Opis: N1 wyboru nie może być pustym polem. Podlegania do ubezpieczeń wybrano zatem podstawie 8 opcji
        //dotychczasowych posiłkując się polami szczegółowymi schematu. Właściwy wybór na polu N1 tych
        //8 opcji.

        public long XP0149_8(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku_ubezpieczen, string i_sEmerytalnemu, string i_sRentowym, string i_sChorobowemu, string i_sWypadkowemu, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sEmerytalnym, string i_sData_od_Em, string i_sRentowymi, string i_sData_od_Rent, string i_sChorobowym, string i_sData_od_Chor, string i_sData_rozpoczecia_ubezpieczenia, string i_sWybor_1, string i_sWybor_2)
        {

            // The check is skipped only for title 5000 with all thirteen fields blank. Any other
            // title, or any filled field, requires a choice.
            if (POMINSTRCMP(i_sKod_tytulu_ubezpieczenia, "5000") != 0 ||
            POMINSPACJE(i_sChorobowemu) != 0 ||
            POMINSPACJE(i_sChorobowym) != 0 ||
            POMINSPACJE(i_sData_od_Chor) != 0 ||
            POMINSPACJE(i_sData_od_Em) != 0 ||
            POMINSPACJE(i_sData_od_Rent) != 0 ||
            POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczen) != 0 ||
            POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia) != 0 ||
            POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia) != 0 ||
            POMINSPACJE(i_sEmerytalnemu) != 0 ||
            POMINSPACJE(i_sEmerytalnym) != 0 ||
            POMINSPACJE(i_sRentowym) != 0 ||
            POMINSPACJE(i_sRentowymi) != 0 ||
            POMINSPACJE(i_sWypadkowemu) != 0)
            {

                // The count only matters at zero. One or two filled choices pass the rule.
                int nCheck = 0;
                if (POMINSPACJE(i_sWybor_1) > 0)
                {
                    nCheck++;
                }

                if (POMINSPACJE(i_sWybor_2) > 0)
                {
                    nCheck++;
                }

                // For example, title "1000" with both choices blank returns 61014902.
                if (nCheck == 0)
                {
                    return (61014902);
                }

            }

            return (0);

        }

        public long XP0149_9(string i_sKod_tytulu_ubezpieczenia, string i_sData_powstania_obowiazku_ubezpieczenia, string i_sData_rozpoczecia_ubezpieczenia, string i_sWybor_1, string i_sWybor_2)
        {

            // This is the same rule as XP0149_8, but only the two start dates decide whether a
            // choice is required.
            if (POMINSTRCMP(i_sKod_tytulu_ubezpieczenia, "5000") != 0 ||
            POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia) != 0 ||
            POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia) != 0)
            {
                int nCheck = 0;
                if (POMINSPACJE(i_sWybor_1) > 0)
                {
                    nCheck++;
                }

                if (POMINSPACJE(i_sWybor_2) > 0)
                {
                    nCheck++;
                }

                if (nCheck == 0)
                {
                    return (61014902);
                }

            }

            return (0);

        }

        public long XP0149_13(string i_sWybor_1, string i_sWybor_2)
        {
            WRFDelSpacje(ref i_sWybor_1);
            WRFDelSpacje(ref i_sWybor_2);

            // Here a choice is always required. Both choices EMPTY after space removal returns
            // 61014902.
            if (EMPTY(i_sWybor_1) && EMPTY(i_sWybor_2))
            {
                return (61014902);
            }
            return (0);


        }
        #endregion

        #region XP0150 - Niedopuszczalne wypełnienie pól wskazujących jakie ubezpieczenie podlega przy podlegania do jednego ubezpieczenia
        //Opis: Niedopuszczalne wypełnienie pól wskazujących jakie ubezpieczenie podlega przy podlegania do jednego
        public long XP0150_3(string i_sKod_tytulu, string i_sIdentyfikator_numer, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_chor, string i_sPodstawa_wypadk, string i_sPodstawa_zdrowotne, string i_sInformacja)
        {

            // When SparawdzZerowoscNumeru is true, the number is not checked.
            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
            {
                return (0);
            }
            // The payer feature check applies only when some insurance data is present.
            if (EXIST(i_sKod_tytulu) || EXIST(i_sPrawo_do_emerytury_i_renty) || EXIST(i_sKod_stopnia_niepelnosprawnosci) || atof(i_sPodstawa_emer_i_rent) > 0 || atof(i_sPodstawa_chor) > 0 || atof(i_sPodstawa_wypadk) > 0 || atof(i_sPodstawa_zdrowotne) > 0 || EXIST(i_sInformacja))
            {
                // Convert.ToInt16 throws on non-numeric text or values above 32767, so a non-zero
                // number must fit a short.
                int nNumer = System.Convert.ToInt16(i_sIdentyfikator_numer);
                // A false result from fb_slU_TerminCechaPlat for this number returns 61015003.
                if (!fb_slU_TerminCechaPlat(nNumer))
                {
                    return (61015003);
                }
            }

            return (0);

        }

        private long pXP0150_4_(string i_sKod_tytulu, string i_sIdentyfikator_numer, string i_sCecha_platnika, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_chor, string i_sPodstawa_wypadk, string i_sPodstawa_zdrowotne, string i_sInformacja)
        {

            if (POMINSPACJE(i_sKod_tytulu) == 0 && POMINSPACJE(i_sPrawo_do_emerytury_i_renty) == 0 && POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) == 0)
            {
                if (POMINSPACJE(i_sPodstawa_emer_i_rent) == 0 || atof(i_sPodstawa_emer_i_rent) == 0)
                {
                    if (POMINSPACJE(i_sPodstawa_chor) == 0 || atof(i_sPodstawa_chor) == 0)
                    {
                        if (POMINSPACJE(i_sPodstawa_wypadk) == 0 || atof(i_sPodstawa_wypadk) == 0)
                        {
                            if (POMINSPACJE(i_sPodstawa_zdrowotne) == 0 || atof(i_sPodstawa_zdrowotne) == 0)
                            {
                                POMINSPACJE(i_sInformacja);
                            }
                        }
                    }
                }

            }

            return 0;
        }
        #endregion

        #region XP0160 - Informacja o podleganiu do ubezpieczeń nie może zawierać treści starych - RB
        // Opis: Informacja o podleganiu do ubezpieczeń nie może zawierać treści starych - RB
        public long XP0160_5(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres)
        {
            // The skip test uses OR here, so every code part must be filled and the period valid
            // before the lookup runs.
            if (POMINSPACJE(i_sKodTytUbezp) == 0 || POMINSPACJE(i_sPrawoDoEmIRent) == 0 || POMINSPACJE(i_sKodNiepel) == 0 || sl_PoprawnaData_MMRRRR(i_sIdOkres) != 0)
            {
                return (0);
            }

            // The three trimmed parts are joined into one code, as in XP0160_6.
            i_sKodTytUbezp = i_sKodTytUbezp.Trim() + i_sPrawoDoEmIRent.Trim() + i_sKodNiepel.Trim();

            // This gives the same lookup and the same code 61016001 as XP0160_6. Only the skip
            // test differs.
            if (!fb_WRFKodSprawdzArkusze(10003, i_sKodTytUbezp, (int)sl_PrzeksztalcDate_MMRRRR(i_sIdOkres)))
            {
                return (61016001);
            }
            return (0);
        }


        #endregion



        #endregion
    }
}
