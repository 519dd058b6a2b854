/*
 * Verification rules for a partial class implementing IRegulyWeryf. Each method takes form fields
 * as strings and returns -1 when its rule is broken, and 0 on every other path: a required field
 * is blank, a parameter cannot be read or parsed, or the condition does not hold. Parameters are
 * read by name and date through fs_DajParamW. Insurance title codes are checked against dictionary
 * rows for a group id from sl_dajIdGrupy. Helpers such as f_czyPierwszorazowy,
 * f_czyMDGwTymMiesiacu and f_liczbaDniMDG supply the facts each rule tests. The methods pass
 * nothing to each other, so the order of calls does not matter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /* XM0085_1 - musi w terminie zaplacic skladki na ubezpieczenia spoleczne za. */
        public long XM0085_1(string i_sNumer, string i_sRok)
        {
            // sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sNumer) == 0 || POMINSPACJE(i_sRok) == 0)
                return 0;


            // wczytanie parametru z pierwszym rokiem do sprawdzania
            string s_ROK;
            // The year parameter is read as valid on today's date, not on the form's year, so the
            // same form can give a different result once the parameter changes. If the parameter
            // cannot be read, the rule passes with 0.
            if (!fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out s_ROK))
                return 0;


            // atol turns the parameter year, the form year and the form number into ints, which
            // are compared below.
            int li_ROK = atol(s_ROK);
            int li_rok = atol(i_sRok);
            int li_numer = atol(i_sNumer);

            // && binds tighter than ||, so there are two cases: number 1 in any year other than
            // the parameter year, or number 40 in the parameter year. With parameter "2023":
            // ("1","2024") and ("40","2023") go on to the check, while ("40","2024") and
            // ("1","2023") return 0.
            if ((li_rok != li_ROK && li_numer == 1 || li_rok == li_ROK && li_numer == 40))
            {
                // An empty group id ends the check with 0 before any lookup is made.
                string gid = sl_dajIdGrupy("MDG_WYKLUCZ");
                if (gid == "")
                    return 0;
                // Checks against January 1 of the form's year, with the fixed arguments -1 and
                // true. A true result flags the form.
                if (f_CzyIstniejePodleganieDla(new DateTime(li_rok, 1, 1), gid, -1, true))
                {
                    return -1;
                }
            }
            return 0;
        }



        /* XM0080_1 - musi w terminie zaplacic skladki na ubezpieczenia spoleczne za
         * okresy zasilkowe */
        public long XM0080_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok)
        {
            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            // The period is built from i_sMiesiac: the year from its last four characters and the
            // month from its first two. For example "032022" gives 1 March 2022. A month outside
            // 1–12 makes the DateTime constructor throw ArgumentOutOfRangeException.
            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);

            // The filter requires both the MDG group id and the given title code. The row lookup
            // in the dictionary named by fb_NazwaSlownika(10065) tells whether this title code
            // belongs to that group.
            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            // Whether the identifier counts as first-time selects this variant. XM0080_2 takes the
            // opposite case.
            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            // Only periods from January 2022 onward are checked. Earlier periods and titles
            // outside the group return 0.
            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    if (CzyPierwszoraz)
                    {
                        // The year comes from characters 2–5 and the month from characters 0–1, so
                        // "032022" calls f_czyMDGwTymMiesiacu(2022, 3). A false result flags the
                        // form. Int32.Parse throws if these characters are not digits.
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }

                }
            }

            // Reached whenever any condition above fails, so blanks and out-of-scope periods pass.
            return 0;
        }


        /* XM0080_2 - musi w terminie zaplacic skladki na ubezpieczenia spoleczne za
         * okresy zasilkowe */
        public long XM0080_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok, string i_sData_wypeln,
            string i_sPrawo_em_rent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp,
            string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik,
            string i_sW_Platnik, string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP,
            string i_sE_PFRON, string i_sR_PFRON, string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK,
            string i_sW_FK, string i_sZ_FK, string i_sSw_z_chorobow, string i_sWyn_z_chorobow, string i_sSw_z_wypadkow,
            string i_sSw_z_bp, string i_sSkl_FP, string i_sSkl_FGSP, string i_sSkl_FEP, string i_sE_SumySkl, string i_sR_SumySkl,
            string i_sCH_SumySkl, string i_sW_SumySkl, string i_sEiR_SumySkl, string i_sSuma_EiR_ub, string i_sSuma_EiR_pl,
            string i_sSuma_EiR_BP, string i_sSuma_EiR_PFRON, string i_sSuma_EiR_FK, string i_sCHiW_SumySkl, string i_sSuma_CHiW_ub,
            string i_sSuma_CHiW_pl, string i_sSuma_CHiW_BP, string i_sSuma_CHiW_PFRON, string i_sSuma_CHiW_FK, string i_sKwota_skladek_spol,
            string i_sLaczna_kw_do_potr, string i_sKwota_do_zwrotu, string i_sKwota_do_zapl, string i_sKwota_skladek_zdrow,
            string i_sKwota_wynag_zdrow, string i_sKwota_do_zapl_zdr, string i_sKwota_FPiFGSP, string i_sInfo_o_przekrocz)
        {

            // Collects every amount and flag field, but not the title code, identifier, period,
            // year or fill date. The array is used only to tell whether the declaration carries
            // any non-zero value.
            string[] arg = new string[] { i_sPrawo_em_rent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp, i_sE_Platnik, i_sR_Platnik,
                   i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik, i_sE_BP, i_sR_BP,i_sCH_BP, i_sW_BP, i_sZ_BP, i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON, i_sE_FK,
                   i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK, i_sSw_z_chorobow, i_sWyn_z_chorobow, i_sSw_z_wypadkow, i_sSw_z_bp, i_sSkl_FP, i_sSkl_FGSP, i_sSkl_FEP,
                   i_sE_SumySkl, i_sR_SumySkl, i_sCH_SumySkl, i_sW_SumySkl, i_sEiR_SumySkl, i_sSuma_EiR_ub, i_sSuma_EiR_pl, i_sSuma_EiR_BP, i_sSuma_EiR_PFRON,
                   i_sSuma_EiR_FK, i_sCHiW_SumySkl, i_sSuma_CHiW_ub, i_sSuma_CHiW_pl, i_sSuma_CHiW_BP, i_sSuma_CHiW_PFRON, i_sSuma_CHiW_FK, i_sKwota_skladek_spol,
                   i_sLaczna_kw_do_potr, i_sKwota_do_zwrotu, i_sKwota_do_zapl, i_sKwota_skladek_zdrow, i_sKwota_wynag_zdrow, i_sKwota_do_zapl_zdr,
                   i_sKwota_FPiFGSP, i_sInfo_o_przekrocz };
            // Computed before the blank-field check. It is read only in the non-first-time branch
            // below.
            bool all_nums_null = b_AllNumbersEmptyOrZero(arg);

            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            // Same MMYYYY period parsing as XM0080_1. For example "122023" gives 1 December 2023.
            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            // Same MDG group membership lookup for the title code as XM0080_1.
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    // This is the counterpart of XM0080_1: only a non-first-time identifier that
                    // has at least one non-zero amount is checked. A declaration with all amounts
                    // empty or zero passes.
                    if (!CzyPierwszoraz && !all_nums_null)
                    {
                        // Same call as in XM0080_1: year from characters 2–5, month from
                        // characters 0–1. A false result flags the form.
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }
                }
            }
            return 0;
        }


        /* XM0081_1 - musi w terminie zaplacic skladki na ubezpieczenia spoleczne za
         * okresy zasilkowe */
        public long XM0081_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok)
        {
            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            // Same MMYYYY parsing. The month and year must form a valid date, or the constructor
            // throws.
            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            // As in XM0080_1, this variant checks only first-time identifiers.
            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    if (CzyPierwszoraz)
                    {
                        // A first-time identifier with an MDG title from 2022 onward is flagged
                        // when f_czyMDGwTymMiesiacu(year, month) is false.
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }

                }
            }
            return 0;
        }


        /* XM0081_2 - musi w terminie zaplacic skladki na ubezpieczenia spoleczne za
        * okresy zasilkowe */
        public long XM0081_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok, string i_sData_wypelnienia,
            string i_sPodst_EmRent, string i_sPodst_Ch, string i_sPodst_W, string i_sPodst_Z, string i_sE_Ubezp, string i_sR_Ubezp,
            string i_sCH_Ubezp, string i_sW_Ubezp, string i_sZ_Ubezp, string i_sE_Platnik, string i_sR_Platnik, string i_sCH_Platnik, string i_sW_Platnik,
            string i_sZ_Platnik, string i_sE_BP, string i_sR_BP, string i_sCH_BP, string i_sW_BP, string i_sZ_BP, string i_sE_PFRON, string i_sR_PFRON,
            string i_sCH_PFRON, string i_sW_PFRON, string i_sE_FK, string i_sR_FK, string i_sCH_FK, string i_sW_FK, string i_sZ_FK, string i_sZasilek_rodzinny,
            string i_sZasilek_pieleg, string i_sZasilek_wychow, string i_sLaczna_zasilkow, string i_sKwota_obciazenia, string i_sLaczna_kwota_skl,
            string i_sInf_o_przekroczeniu, string i_sPPK)

        {

            // The amounts for this form, including the allowance fields and PPK. These decide
            // whether the non-first-time branch applies.
            string[] arg = { i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp, i_sE_Platnik, i_sR_Platnik,
                   i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik, i_sE_BP, i_sR_BP,i_sCH_BP, i_sW_BP, i_sZ_BP, i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON, i_sE_FK,
                   i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK, i_sZasilek_rodzinny, i_sZasilek_pieleg, i_sZasilek_wychow, i_sLaczna_zasilkow, i_sKwota_obciazenia,
                   i_sLaczna_kwota_skl, i_sInf_o_przekroczeniu, i_sPPK };
            // True only when every value in the array is empty or zero.
            bool all_nums_null = b_AllNumbersEmptyOrZero(arg);

            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    // Only non-first-time identifiers with some non-zero amount are checked, as in
                    // XM0080_2.
                    if (!CzyPierwszoraz && !all_nums_null)
                    {
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }
                }
            }
            return 0;
        }


        /* XM0082_1 - DG musi kontynuowac prawo do zasilkow na dziecko (do czasu skres. prawa) */
        public long XM0082_1(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok)

        {
            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            // Same MMYYYY period parsing as the other _1 rules.
            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    if (CzyPierwszoraz)
                    {
                        // A first-time identifier with an MDG title from January 2022 onward is
                        // flagged when f_czyMDGwTymMiesiacu returns false.
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }
                }
            }
            return 0;
        }


        /* XM0082_2 - DG musi kontynuowac prawo do zasilkow na dziecko (do czasu skres. prawa) */
        public long XM0082_2(string i_sKodTyt, string i_sIdentyfikator, string i_sMiesiac, string i_sRok, string i_sLiczbaDniZasil, string i_sKwota,  string i_sDataWypel)
        {

            // Only the day count and the amount decide whether the declaration counts as empty.
            string[] arg = {i_sLiczbaDniZasil, i_sKwota};
            bool all_nums_null = b_AllNumbersEmptyOrZero(arg);

            //sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sIdentyfikator) == 0 || POMINSPACJE(i_sMiesiac) == 0)
                return 0;

            DateTime waznosc_okres = new DateTime(atol(i_sMiesiac.Substring(i_sMiesiac.Length - 4)), atol(i_sMiesiac.Substring(0, Math.Min(2, (i_sMiesiac).Length))), 1);


            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kodTyt = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            bool CzyPierwszoraz = f_czyPierwszorazowy(i_sIdentyfikator);

            if (waznosc_okres >= new DateTime(2022, 1, 1))
            {
                if (kodTyt)
                {
                    // Checked only for non-first-time identifiers with a non-zero day count or
                    // amount. An empty declaration passes.
                    if (!CzyPierwszoraz && !all_nums_null)
                    {
                        if (!f_czyMDGwTymMiesiacu(Int32.Parse(i_sMiesiac.Substring(2, 4)), Int32.Parse(i_sMiesiac.Substring(0, 2))))
                            return -1;
                    }
                }
            }
            return 0;
        }


        /* XM0084_1 Zgloszenie wiecej niz 2 MDG a nie posiadaja uprawnienia *****/
        public long XM0084_1(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01, string i_sDataVIII02,
                                    string i_sDataVIII04, string i_sDataVIII06, string i_sDataIX01, string i_sZgloszenie, string i_sDataWypel)
        {
            // Both the title code and the registration field must be present, or the rule returns
            // 0.
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            DateTime data_zgloszenia;
            string[] parametry = { i_sData_VI01, i_sDataVII01, i_sDataVIII02, i_sDataVIII04, i_sDataVIII06, i_sDataIX01};
            // The earliest of the six dates becomes the registration date. If f_DajNajnizszaDate
            // returns false, the rule passes.
            if (!f_DajNajnizszaDate(out data_zgloszenia, parametry))
                return 0;
            // okres is the first day of the registration month, and data_ is the month before it.
            // For example, a registration on 15 August 2023 gives okres 2023-08-01 and data_
            // 2023-07-01. The counts below stop at data_.
            DateTime okres = new DateTime(data_zgloszenia.Year, data_zgloszenia.Month, 1);
            DateTime data_ = okres.AddMonths(-1); // miesiac poprzedzajacy okres zgloszenia

            string s_liczba;                     //odczytanie liczby dodatkowych miesiecy dla DG ZASILKI bez MDG ze sprawowaniem 
            // Both parameters are read as valid on the registration date. A parameter that cannot
            // be read ends the rule with 0.
            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_zgloszenia, out s_liczba))
                return 0;

            string s_kwota2023;                 //odczytanie dopuszczalnej kwoty przychodu 2023
            if (!fs_DajParamW("MDG_BONUS_2023", "S", data_zgloszenia, out s_kwota2023))
                return 0;

            int i_liczba;                            
            // A value that does not parse as an int also ends the rule with 0.
            if (!int.TryParse(s_liczba, out i_liczba))
                return 0;

            int i_kwota2023;                            
            if (!int.TryParse(s_kwota2023, out i_kwota2023))
                return 0;
            // The range for counting days runs from data_ (for example "7","2023") to the month
            // and year returned by Okres60mcProwadzeniaDG for that month.
            RegulyWeryf.DGdane dane = Okres60mcProwadzeniaDG(data_.Month.ToString(), data_.Year.ToString());  //poczatkowe dane (czyli najpoznijszy miesiac)
            // ilosc_dni_DG is the count from f_liczbaDniMDG over that range. It is compared with
            // the limits below.
            int ilosc_dni_DG = f_liczbaDniMDG(data_.Month.ToString(), data_.Year.ToString(), dane.miesiac.ToString(), dane.rok.ToString());

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            // kod is true only if the title code is listed in the MDG group of the dictionary.
            bool kod = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            // Counts a fixed range, December back to January 2023, whatever the registration date.
            // A count above zero allows the higher limit.
            int dni_MDG2023 = f_liczbaDniMDG("12", "2023", "1", "2023"); //dni sprawowania opieki, do których można dodać nowe MDG

            //pobranie daty z odczytu schematu w XML
            DateTime data_wypel = DateTime.Now.Date;
            // If the fill date does not parse as ddMMyyyy, TryParseExact leaves data_wypel at
            // DateTime.MinValue.
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", culture, DateTimeStyles.None, out data_wypel);
            // The later of today and the parsed date is kept, so a missing, invalid or past fill
            // date becomes today.
            data_wypel = DateTime.Now.Date > data_wypel ? DateTime.Now.Date : data_wypel;

            

            // The rule applies only while that date is before 1 January 2024. Because the date is
            // never earlier than today, the current date also decides whether the check runs.
            if (data_wypel < new DateTime(2024, 1, 1))
            {
                if (kod)
                {
                    //jezeli data zdarzenia >= 01.08.2023 oraz liczba dni rodzinnych na opieke MDG w 2023 jest wieksza od 0
                    if (okres >= new DateTime(2023, 8, 1) && dni_MDG2023 > 0)
                    {
                        // From August 2023, with 2023 days above zero, the limit is base plus
                        // bonus. With base 10 and bonus 5, a count of 15 flags the form and 14
                        // passes. Once this branch is taken, the else branch is not tried.
                        if (ilosc_dni_DG >= i_liczba + i_kwota2023)  //wartosc podstawowa + bonus
                            return -1;
                    }
                    else if (okres >= new DateTime(2022, 1, 1) && ilosc_dni_DG >= i_liczba) //wartosc podstawowa
                        return -1;
                }
            }
            // Reached when the title is outside the group, the dates are out of scope, or the
            // count is under the limit.
            return 0;
        }


        /* XM0084_2 Zgloszenie wiecej niz 2 MDG a nie posiadaja uprawnienia *****/
        public long XM0084_2(string i_sKodTyt, string i_sData_VI01, string i_sDataVII01, string i_sZgloszenie, string i_sDataWypel)
        {
            // Same as XM0084_1, but with only two candidate dates for the registration date.
            if (POMINSPACJE(i_sKodTyt) == 0 || POMINSPACJE(i_sZgloszenie) == 0)
                return 0;

            DateTime data_zgloszenia;
            string[] parametry = {i_sData_VI01 , i_sDataVII01};
            // If no earliest date can be found, the rule returns 0 before any parameter is read.
            if (!f_DajNajnizszaDate(out data_zgloszenia, parametry))
                return 0;

            //odczytanie liczby dodatkowych miesiecy dla DG ZASILKI bez MDG ze sprawowaniem 
            string s_liczba;
            // Parameters are read as valid on the registration date. A read failure returns 0.
            if (!fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", data_zgloszenia , out s_liczba))
                return 0;

            string s_kwota2023;                 //odczytanie dopuszczalnej kwoty przychodu 2023
            if (!fs_DajParamW("MDG_BONUS_2023", "S", data_zgloszenia, out s_kwota2023))
                return 0;

            int i_liczba;                            
            // Both limits must parse as ints, or the rule passes.
            if (!int.TryParse(s_liczba, out i_liczba))
                return 0;

            int i_kwota2023;                            
            if (!int.TryParse(s_kwota2023, out i_kwota2023))
                return 0;
            //biezacy okres wyliczen data zgloszenia w sekcji VI.01
            DateTime okres = new DateTime(data_zgloszenia.Year, data_zgloszenia.Month, 1);
            // For example, a registration in January 2024 gives okres 2024-01-01 and data_
            // 2023-12-01.
            DateTime data_ = okres.AddMonths(-1); // miesiac poprzedzajacy okres zgloszenia
            RegulyWeryf.DGdane dane = Okres60mcProwadzeniaDG(data_.Month.ToString(), data_.Year.ToString());  //poczatkowe dane (czyli najpoznijszy miesiac)
            // Days are counted from data_ back to the start returned by Okres60mcProwadzeniaDG, as
            // in XM0084_1.
            int ilosc_dni_DG = f_liczbaDniMDG(data_.Month.ToString(), data_.Year.ToString(), dane.miesiac.ToString(), dane.rok.ToString());

            var warunek = new List<cWarunek>();
            warunek.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, sl_dajIdGrupy("MDG")));
            warunek.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
            bool kod = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunek);

            // The same fixed 2023 count as in XM0084_1. It is the same for every form.
            int dni_MDG2023 = f_liczbaDniMDG("12", "2023", "1", "2023"); //dni sprawowania opieki, do których można dodać nowe MDG

            //pobranie daty z odczytu schematu w XML
            DateTime data_wypel = DateTime.Now.Date;
            // An unparsable fill date falls back to DateTime.MinValue and is then replaced by
            // today.
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", culture, DateTimeStyles.None, out data_wypel);
            data_wypel = DateTime.Now.Date > data_wypel ? DateTime.Now.Date : data_wypel;


            // The rule applies only while the larger of today and the fill date is before 1
            // January 2024.
            if (data_wypel < new DateTime(2024, 1, 1))
            {
                if (kod)
                {
                    //jezeli data zdarzenia >= 01.08.2023 oraz liczba dni rodzinnych na opieke MDG w 2023 jest wieksza od 0
                    if (okres >= new DateTime(2023, 8, 1) && dni_MDG2023 > 0)
                    {
                        // From August 2023, with 2023 days present, the limit is base plus bonus.
                        // Earlier periods from 2022 onward use the base limit alone.
                        if (ilosc_dni_DG >= i_liczba + i_kwota2023)  //wartosc podstawowa + bonus
                            return -1;
                    }
                    else if (okres >= new DateTime(2022, 1, 1) && ilosc_dni_DG >= i_liczba) //wartosc podstawowa
                        return -1;
                }
            }

            // Every path that does not reach a limit passes.
            return 0;
        }
      

        /* XM0083_1 - DG musi kontynuowac prawo do zasilkow na dziecko (do czasu skres. prawa) */
        public long XM0083_1(string i_sNumer, string i_sRok, string i_sPodstawa)
        {
            // sprawdzenie warunku na typ formularza
            if (POMINSPACJE(i_sNumer) == 0 || POMINSPACJE(i_sRok) == 0)
                return 0;

            // Only years from 2022 with a positive base, parsed by atof, are checked. A zero,
            // negative or unparsable base returns 0.
            if (atol(i_sRok) >= 2022 && atof(i_sPodstawa) > 0)
            {
                // A true result from fb_czyDGwTymRokuBezMDG for the form's year flags the form.
                if (fb_czyDGwTymRokuBezMDG(i_sRok))
                    return -1;
            }

            return 0;
        }


        // XM0101_1 - W oszwiadczeniu ZDR należy wypełnić także formę opodatkowania które zostały przewidziane w formularzu dla fiskusa (jnp. skala podatkowa, rycz
        public long XM0101_1(string i_sIdentyfikatorOkres, string i_sRozliczenieRok, string i_sZmianaStyczen, string i_sZmianaLipic, string i_sFormaSkala, string i_sFormaLiniowy, string i_sFormaRycz, string i_sLacznaKwotaDoDoplaty, string i_sLacznaKwotaDoZwrotu)
        {
            // The check starts when any of the eight fields is non-blank. The period identifier is
            // not part of this test but is parsed below.
            if (POMINSPACJE(i_sRozliczenieRok) > 0 || POMINSPACJE(i_sFormaRycz) > 0 || POMINSPACJE(i_sZmianaStyczen) > 0 || POMINSPACJE(i_sZmianaLipic) > 0 || POMINSPACJE(i_sFormaSkala) > 0
                || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sLacznaKwotaDoDoplaty) > 0 || POMINSPACJE(i_sLacznaKwotaDoZwrotu) > 0)
            {
                //wczytujemy datę w formacie RRRR-MM-DD
                string s_wynik;
                // A "D" parameter read as valid today is expected in yyyy-MM-dd form. A read
                // failure returns 0.
                if (!fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out s_wynik))
                {
                    return 0;
                }

                DateTime data, teraz;
                // The period parses as MMyyyy with day 1. If either the parameter or the period
                // fails to parse, the rule passes.
                if (!DateTime.TryParseExact(s_wynik, "yyyy-MM-dd", culture, DateTimeStyles.None, out data) ||
                   !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out teraz))
                    return 0;

                // With the parameter at 2024-05-01: period 052024 passes, 062024 fails because the
                // month differs, and 042024 fails because it is earlier. 052025 passes. If the
                // parameter day is after the 1st, even the matching month is earlier and fails.
                if (teraz < data || teraz.Month != data.Month)
                {
                    return -1;
                }
            }

            return 0;
        }

        //XM0101_2 - W oszwiadczeniu ZDR należy wypełnić także formę opodatkowania które zostały przewidziane w formularzu dla fiskusa (jnp. skala podatkowa, rycz
        public long XM0101_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezFormy)
        {
            // The check starts when any tax-form field, including the no-form field, is non-blank.
            if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0  || POMINSPACJE(i_sBezFormy) > 0)
            {
                //wczytujemy datę w formacie RRRR-MM-DD
                string s_wynik;
                // Reads the start date of tax-form fields as valid today. A missing parameter
                // returns 0.
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out s_wynik))
                {
                    return 0;
                }
                DateTime data, teraz;
                // A parse failure of either date returns 0. The period parses as MMyyyy, day 1.
                if (!DateTime.TryParseExact(s_wynik, "yyyy-MM-dd", culture, DateTimeStyles.None, out data) ||
                   !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out teraz))
                    return 0;

                // Filling any form field for a period before the parameter date flags the form.
                // For example, with the parameter at 2024-02-01, period 012024 returns -1.
                if (teraz < data)
                {
                    return -1;
                }

            }
            return 0;
        }



        /// <summary>
        /// For a title in the ZDR_DZGOSP group, from the parameter date onward, a declaration with
        /// any form field or any non-zero amount must mark at least one of four tax forms. The
        /// no-form field can start the check but does not satisfy it.
        /// </summary>
        public long XM0102_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt, string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
                            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp,
                            string i_Z_Ubezp, string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, string i_E_BP, string i_R_BP,
                            string i_CH_BP, string i_W_BP, string i_Z_BP, string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON, string i_E_FK, string i_R_FK,
                            string i_CH_FK, string i_W_FK, string i_Z_FK, string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow, string i_Kwota_obciazenia,
                            string i_laczna_kwota_skl, string i_PPK, string i_sRozliczenie_rok)

        {
            // sprawdzenie warunku na id identyfikatora
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                //wczytujemy datę w formacie RRRR-MM-DD
                string s_wynik;
                // Uses the same ZDR_FORMAOPODAT_OD parameter as XM0102_1's sibling XM0101_2, read
                // as valid today. A missing parameter returns 0.
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out s_wynik))
                {
                    return 0;
                }
                DateTime data, teraz;
                // If either the parameter or the MMyyyy period fails to parse, the rule passes.
                if (!DateTime.TryParseExact(s_wynik, "yyyy-MM-dd", culture, DateTimeStyles.None, out data) ||
                   !DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out teraz))
                    return 0;

                // Periods before the parameter date are not checked. The period is then rewritten
                // as yyyy-MM-01 for the title lookup, for example "032024" becomes "2024-03-01".
                if (teraz >= data)
                {
                    // zamiana danych na yyyy-mm-dd
                    string date_dd_mm_yyy = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                    // sprawdzenie czy istnieje kod tytuły w słownika zasady dotyczace gospodarstwa
                    if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), date_dd_mm_yyy))
                    {
                        // The check starts when any form field is filled or any listed amount,
                        // including the settlement year, is non-zero.
                        if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0 || POMINSPACJE(i_sBezformy) > 0
                            || !b_AllNumbersEmptyOrZero(new string[] { i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp, i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, i_E_Platnik,
                            i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik,i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP, i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, i_E_FK, i_R_FK, i_CH_FK, i_W_FK,
                            i_Z_FK, i_Zasilek_rodzinny, i_Zasilek_pieleg, i_Zasilek_wychow,
                           i_Laczna_zasilkow, i_Kwota_obciazenia, i_laczna_kwota_skl, i_PPK, i_sRozliczenie_rok }))
                        {
                            // Only the scale, linear, karta and ryczalt fields count here. If all
                            // four are blank, the form is flagged even when the no-form field is
                            // filled.
                            if (POMINSPACJE(i_sFormaWgSkali) == 0 && POMINSPACJE(i_sFormaLiniowy) == 0 && POMINSPACJE(i_sFormaKarta) == 0 && POMINSPACJE(i_sFormaRyczalt) == 0)
                                return -1;
                        }
                    }
                }

            }

            // Reached when the identifier or title code is blank, the period is too early, the
            // title is outside the group, or a tax form is present.
            return 0;
        }
    }
}
