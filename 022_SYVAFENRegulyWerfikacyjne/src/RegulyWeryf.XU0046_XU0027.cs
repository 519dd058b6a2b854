/*
 * Verification rules for declaration fields: each public method returns 0 when its rule passes or
 * is skipped, and a fixed numeric code when it fails. The XU0046 rules read the payer or insured
 * status through Daj_PL_DRAMERO_STATUS or Daj_UB_DRAMERO_STATUS, and the ID_UB_DRAMERO match. They
 * combine these with whether the field arguments are filled and with the fb_WRFKodSprawdzArkusze
 * lookup. The XU0027 rules build coverage periods from the database through Connection and
 * TablicaOkresowPodleganiaUbezp, using ID_PL_DRAMERO and ID_UB_DRAMERO. They then test the
 * reported month against those periods and against f_Jest_K_ZUA_ZZA before judging which amounts
 * are filled. No method changes shared state, so the rules can run in any order.
 */
using System;
using System.Globalization;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Fails with 69004604 only when the notification and title code are both present,
        /// sl_bSprawdzTytUbIdent accepts the title code for the current TypDokumentu, and the payer
        /// status is none of the accepted cases. Missing notification or title code, or a rejected
        /// title code, returns 0 without looking at the status.
        /// </summary>
        public Int64 XU0046_4(String i_szgloszenie, String i_skod_tytulu, String i_sPESEL)
        {
            // The status is read before any check, but it is converted only inside the guarded
            // block, so an unusable status matters only when the guard holds.
            String status = Daj_PL_DRAMERO_STATUS();

            if (EXIST(i_szgloszenie) && EXIST(i_skod_tytulu)
                && sl_bSprawdzTytUbIdent(i_skod_tytulu, TypDokumentu.ToString(), "", "", true))
            {
                // Convert.ToChar on a string throws unless the string is exactly one character
                // long.
                char s = Convert.ToChar(status);
                if (s.Equals('I') || s.Equals('P') || (s.Equals('B') && EMPTY(i_sPESEL)))
                {
                    return 0;
                }
                else
                {
                    return 69004604;
                }
            }

            return 0;
        }

        public Int64 XU0046_5(String i_sNazwisko)
        {
            // Zero or a negative ID_UB_DRAMERO means no insured person was matched, and that is
            // treated as failure.
            if (ID_UB_DRAMERO <= 0)
            {
                return 69004605;
            }
            return 0;
        }

        /// <summary>
        /// Checks the insured status for a title code and period that sl_bSprawdzBezZglosz accepts.
        /// Otherwise it passes.
        /// </summary>
        public Int64 XU0046_6(String i_sKod_tyt, String i_sIdentyfikator_okres, String i_sPESEL)
        {
            //Nie ma potrzeby przeprowadzania walidacji, jeżeli kod tytulu & okres nie sa wypełnione
            if (POMINSPACJE(i_sKod_tyt) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0)
            {
                return 0;
            }

            // The period is rewritten by sl_PrzeksztalcDateDlaSlownika first, and the rewritten
            // value is what sl_bSprawdzBezZglosz receives. Reversing the two steps would pass the
            // raw period to the check.
            i_sIdentyfikator_okres = sl_PrzeksztalcDateDlaSlownika(i_sIdentyfikator_okres);

            // A false result from the check means this rule does not apply, so it passes.
            if (! sl_bSprawdzBezZglosz(i_sKod_tyt, i_sIdentyfikator_okres))
            {
                return 0;
            }

            // This rule uses the insured status, whereas XU0046_4 and XU0046_13 use the payer
            // status.
            String status = Daj_UB_DRAMERO_STATUS();
           

            switch (status)
            {
                case "I":
                    return 0;
                case "P":
                    return 0;
                case "B":
                    if (POMINSPACJE(i_sPESEL) == 0)
                        return 0;
                    break;
            }

            return 69004606;
        }

        /// <summary>
        /// Fails only when the title code and period are both present, the code is not found for
        /// the period by fb_WRFKodSprawdzArkusze with 10060, and no insured person was matched
        /// (ID_UB_DRAMERO zero or negative).
        /// </summary>
        public Int64 XU0046_7(String i_sKod_tyt, String i_sIdentyfikator_okres)
        {
            if (EXIST(i_sKod_tyt) && EXIST(i_sIdentyfikator_okres))
            {
                // sl_PrzeksztalcDate_MMRRRR's result is narrowed to Int32 before the lookup. The
                // same call shape recurs in every rule below that consults
                // fb_WRFKodSprawdzArkusze.
                if (! fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                {
                    if (ID_UB_DRAMERO <= 0)
                        return 69004607;
                }
            }

            return 0;
        }

        /// <summary>
        /// A non-blank change/correction field requires a matched insured person. A blank field
        /// always passes.
        /// </summary>
        public Int64 XU0046_8(String i_sZmiana_Koreka)
        {
            if (POMINSPACJE(i_sZmiana_Koreka) != 0)
            {
                if (ID_UB_DRAMERO <= 0)
                    return 69004608;
            }

            return 0;
        }

        /// <summary>
        /// Applies the same insured-status switch as XU0046_6, but only on whether the notification
        /// field is filled, with no title or period lookup.
        /// </summary>
        public Int64 XU0046_9(String i_sZgloszenie, String i_sPESEL)
        {
            // The status is fetched even when the blank-notification exit below returns 0 without
            // using it.
            String status = Daj_UB_DRAMERO_STATUS();

            if (POMINSPACJE(i_sZgloszenie) == 0)
            {
                return 0;
            }

            switch (status)
            {
                case "I":
                    return 0;
                case "P":
                    return 0;
                case "B":
                    if (POMINSPACJE(i_sPESEL) == 0)
                        return 0;
                    break;
            }

            return 69004609;
        }

        /// <summary>
        /// Mirrors XU0046_9 but judges the payer status, returning 69004613 on failure.
        /// </summary>
        public Int64 XU0046_13(String i_sZgloszenie, String i_sPESEL)
        {
            String status = Daj_PL_DRAMERO_STATUS();

            if (POMINSPACJE(i_sZgloszenie) == 0)
            {
                return 0;
            }

            switch (status)
            {
                case "I":
                    return 0;
                case "P":
                    return 0;
                case "B":
                    if (POMINSPACJE(i_sPESEL) == 0)
                        return 0;
                    break;
            }

            return 69004613;
        }

        /// <summary>
        /// Opposite gate to XU0046_7: the status is judged only when fb_WRFKodSprawdzArkusze does
        /// find the title code for the period. If any of the three fields is missing, the rule
        /// passes.
        /// </summary>
        public Int64 XU0046_10(String i_sKod_tyt, String i_sIdentyfikator_okres, String i_sTyp)
        {
            String status = Daj_UB_DRAMERO_STATUS();

            if (EXIST(i_sKod_tyt) && EXIST(i_sIdentyfikator_okres) && EXIST(i_sTyp))
            {
                if (fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                {
                    // Reaching here needs a one-character status, because Convert.ToChar throws
                    // otherwise.
                    char s = Convert.ToChar(status);
                    if (s.Equals('I') || s.Equals('P') || (s.Equals('B') && !i_sTyp.Trim().Equals("P")))
                    {
                        return 0;
                    }
                    else
                    {
                        return 69004610;
                    }
                }
            }

            return 0;
        }

        public Int64 XU0046_11(String i_sKod_tyt, String i_sIdentyfikator_okres, String i_sTyp)
        {
            if (EXIST(i_sKod_tyt) && EXIST(i_sIdentyfikator_okres) && EXIST(i_sTyp))
            {
                if (fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                {
                    char s = Convert.ToChar(Daj_UB_DRAMERO_STATUS());
                    if (s.Equals('P') || (s.Equals('B') && !i_sTyp.Trim().Equals("P")))
                    {
                        return 69004611;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// After a successful lookup, status P fails, and so does B with an empty PESEL. This is
        /// the reverse of XU0046_4, where B with an empty PESEL is the passing case.
        /// </summary>
        public Int64 XU0046_12(String i_sKod_tyt, String i_sIdentyfikator_okres, String i_sPESEL)
        {
            if (EXIST(i_sKod_tyt) && EXIST(i_sIdentyfikator_okres))
            {
                if (fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                {
                    char s = Convert.ToChar(Daj_UB_DRAMERO_STATUS());
                    if (s.Equals('P') || (s.Equals('B') && EMPTY(i_sPESEL)))
                    {
                        return 69004612;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Fails with 69002701 when the reported month falls outside every coverage period of this
        /// payer and insured person for the title code, no f_Jest_K_ZUA_ZZA match exists, some
        /// amount or tax-form field is filled, and the title code is not found by
        /// fb_WRFKodSprawdzArkusze for the month.
        /// </summary>
        public Int64 XU0027_1(String i_sKod_tyt, String i_sPrawo_em_rent, String i_sSt_niep, String i_sIdentyfikator_okres,
          String i_sData_wypelnienia, String i_sPodst_EmRent, String i_sPodst_Ch, String i_sPodst_W, String i_sPodst_Z,
                 String i_sE_Ubezp, String i_sR_Ubezp, String i_sCH_Ubezp, String i_sW_Ubezp, String i_sZ_Ubezp,
                      String i_sE_Platnik, String i_sR_Platnik, String i_sCH_Platnik, String i_sW_Platnik, String i_sZ_Platnik,
                      String i_sE_BP, String i_sR_BP, String i_sCH_BP, String i_sW_BP, String i_sZ_BP,
                      String i_sE_PFRON, String i_sR_PFRON, String i_sCH_PFRON, String i_sW_PFRON,
                      String i_sE_FK, String i_sR_FK, String i_sCH_FK, String i_sW_FK, String i_sZ_FK,
                      String i_sZasilek_rodzinny, String i_sZasilek_pieleg, String i_sZasilek_wychow,
                      String i_sLaczna_zasilkow, String i_sKwota_obciazenia, String i_sLaczna_kwota_skl,
                      String i_sPPK, String i_sFormaSkala, String i_sFormaLiniowa, String i_sFormaKarta, String i_sFormaRyczalt, String i_sBezFormy)
        {
            // Either ID equal to zero skips the rule with 0. A negative ID is not caught here and
            // goes on to the database query.
            if (ID_PL_DRAMERO == 0 || ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }

            Boolean result = true;
            DateTime dTmpOd, dTmpDo;
            String sWhere_Joina_Pl_Ub = "";
            List<OdDo> podDo = new List<OdDo>();

            // The rule proceeds only when sl_PoprawnaData_MMRRRR returns 0 for the period and the
            // title code, pension-right code and disability degree all exist. Otherwise it passes.
            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
            {
                // The period is parsed as MMyyyy with the class's culture. A parse failure leaves
                // result false and the rule passes.
                result = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dTmpOd);
                if (result)
                {
                    // The period covers its whole month: "022024" gives dTmpOd 2024-02-01 and
                    // dTmpDo 2024-02-29, because one month is added and one day taken back.
                    dTmpDo = dTmpOd.AddMonths(1).AddDays(-1);
                    // Extra SQL conditions are appended for the coverage query, with single quotes
                    // doubled as SQL literal syntax requires. A blank value turns into an IS NULL
                    // test instead of an equality test.
                    if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                        sWhere_Joina_Pl_Ub += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                    else
                        sWhere_Joina_Pl_Ub += " AND PRDOEM IS NULL";
                    if (POMINSPACJE(i_sSt_niep) > 0)
                        sWhere_Joina_Pl_Ub += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                    else
                        sWhere_Joina_Pl_Ub += " AND STNIEP IS NULL";

                    // The command exists only for the duration of the query and is disposed right
                    // after. The returned list stays usable after disposal.
                    using (DbCommand command1 = Connection.CreateCommand())
                    {
                        podDo = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, sWhere_Joina_Pl_Ub, command1);
                    }
                    // SprawdzCzyWOkresie receives the month end before the month start. The error
                    // path needs both the coverage test and the f_Jest_K_ZUA_ZZA test to be false.
                    if (!(SprawdzCzyWOkresie(podDo, dTmpDo, dTmpOd) || f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia)))
                    {
                        // Any non-blank tax-form field, or any amount that b_AllNumbersEmptyOrZero
                        // does not treat as empty or zero, makes the form count as filled.
                        if (POMINSPACJE(i_sFormaSkala) > 0 || POMINSPACJE(i_sFormaLiniowa) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0 || POMINSPACJE(i_sBezFormy) > 0
                            || !b_AllNumbersEmptyOrZero(new string[] {i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z,
                            i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp,
                            i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik,
                            i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP,
                            i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON,
                            i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK,
                            i_sZasilek_rodzinny, i_sZasilek_pieleg, i_sZasilek_wychow,
                            i_sLaczna_zasilkow, i_sKwota_obciazenia, i_sLaczna_kwota_skl,
                            i_sPPK}))
                        {
                            // The final gate: a title code that fb_WRFKodSprawdzArkusze finds for
                            // the month still passes.
                            if (!fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                            {
                                return 69002701;
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Same coverage skeleton as XU0027_1, except that the form counts as filled only through
        /// the allowance amount or the number of allowance days. Failure returns 69002702.
        /// </summary>
        public Int64 XU0027_2(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sIdentyfikator_okres,
          string i_sLiczba_dni_zasilkowych, string i_sKwota, String i_sData_wypelnienia)
        {
            // As in XU0027_1, only a zero ID skips the rule.
            if (ID_PL_DRAMERO == 0 || ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }
            Boolean result = true;
            DateTime dTmpOd, dTmpDo;
            String sWhere_Joina_Pl_Ub = "";
            List<OdDo> podDo = new List<OdDo>();

            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
            {
                result = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dTmpOd);
                if (result)
                {
                    dTmpDo = dTmpOd.AddMonths(1).AddDays(-1);

                    if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                        sWhere_Joina_Pl_Ub += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                    else
                        sWhere_Joina_Pl_Ub += " AND PRDOEM IS NULL";
                    if (POMINSPACJE(i_sSt_niep) > 0)
                        sWhere_Joina_Pl_Ub += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                    else
                        sWhere_Joina_Pl_Ub += " AND STNIEP IS NULL";

                    using (DbCommand command1 = Connection.CreateCommand())
                    {
                        podDo = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, sWhere_Joina_Pl_Ub, command1);
                    }
                    if (!(SprawdzCzyWOkresie(podDo, dTmpDo, dTmpOd) || f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia)))
                    {
                        //czy pola nie są wypełnione. Jeżeli któreś jest wypełnione, rób walidację.
                        if (atof(i_sKwota) > 0d || atol(i_sLiczba_dni_zasilkowych) > 0)
                        {
                            if (!fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                            {
                                return 69002702;
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Follows the XU0027_1 pattern with a wider set of amount fields, plus a preliminary
        /// exemption tied to the settlement-year field. Failure returns 69002703.
        /// </summary>
        public Int64 XU0027_3(String i_sKod_tyt, String i_sPrawo_em_rent, String i_sSt_niep, String i_sIdentyfikator_okres,
           String i_sData_wypelnienia, String i_sPodst_EmRent, String i_sPodst_Ch, String i_sPodst_W, String i_sPodst_Z,
                  String i_sE_Ubezp, String i_sR_Ubezp, String i_sCH_Ubezp, String i_sW_Ubezp, String i_sZ_Ubezp,
                       String i_sE_Platnik, String i_sR_Platnik, String i_sCH_Platnik, String i_sW_Platnik, String i_sZ_Platnik,
                       String i_sE_BP, String i_sR_BP, String i_sCH_BP, String i_sW_BP, String i_sZ_BP,
                       String i_sE_PFRON, String i_sR_PFRON, String i_sCH_PFRON, String i_sW_PFRON,
                       String i_sE_FK, String i_sR_FK, String i_sCH_FK, String i_sW_FK, String i_sZ_FK,
                       String i_sSw_z_chorobow, String i_sWyn_z_chorobow, String i_sSw_z_wypadkow, String i_sSw_z_bp,
                       String i_sSkl_FP, String i_sSkl_FGSP, String i_sSkl_FEP,
                       String i_sE_SumySkl, String i_sR_SumySkl, String i_sCH_SumySkl, String i_sW_SumySkl, String i_sEiR_SumySkl,
                       String i_sSuma_EiR_ub, String i_sSuma_EiR_pl, String i_sSuma_EiR_BP, String i_sSuma_EiR_PFRON, String i_sSuma_EiR_FK,
                       String i_sCHiW_SumySkl,
                       String i_sSuma_CHiW_ub, String i_sSuma_CHiW_pl, String i_sSuma_CHiW_BP, String i_sSuma_CHiW_PFRON, String i_sSuma_CHiW_FK,
                       String i_sKwota_skladek_spol, String i_sLaczna_kw_do_potr, String i_sKwota_do_zwrotu, String i_sKwota_do_zapl,
                       String i_sKwota_skladek_zdrow, String i_sKwota_wynag_zdrow, String i_sKwota_do_zapl_zdr, String i_sKwota_FPiFGSP,
                       String i_sInfo_o_przekrocz, String i_sFormaSkala, String i_sFormaLiniowa, String i_sFormaKarta, String i_sFormaRyczalt, String i_sBezFormy
          , String i_sRozliczenie_rok)
        {
            if (ID_PL_DRAMERO == 0 || ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }

            string tmpStr;
            DateTime tmpDtStart, tmpDtOkr;
            String dtOkres;
            bool Jest_1_wypad;
            // The exemption is considered only when the settlement-year field is non-blank and
            // every one of these holds: parameter ZDR_ROZLICZROK_OD is returned for today's date,
            // it parses as yyyy-MM-dd, the period parses as MMyyyy, and the title code is
            // non-blank.
            if (POMINSPACJE(i_sRozliczenie_rok) > 0 && (fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out tmpStr)
                        && DateTime.TryParseExact(tmpStr, "yyyy-MM-dd", culture, DateTimeStyles.None, out tmpDtStart)
                        && DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out tmpDtOkr)
                        && POMINSPACJE(i_sKod_tyt) > 0))
            {
                // The period is turned into the first day of its month in yyyy-MM-dd form.
                // Example: "032024" becomes "2024-03-01".
                dtOkres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01" ;
                // The flag is true when the title code belongs to any of the three groups
                // ZDR_DZGOSP, ZDR_DZGOSP_WYJ or ZDR_DZBEZOPOD on that date. Later groups are not
                // checked once one matches.
                Jest_1_wypad =
                                fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP"), dtOkres)
                                || fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), dtOkres)
                                || fb_CzyIstniejeKodTytZid(i_sKod_tyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), dtOkres);
                // Exempts a period with all four bases empty or zero that is not before the
                // parameter date and has the same month number. Example: with a start of
                // 2023-06-15, period "062025" (2025-06-01) qualifies, but "062023" (2023-06-01) is
                // earlier than the start and does not.
                if (b_AllNumbersEmptyOrZero(new string[] {i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z}) 
                        && tmpDtOkr >= tmpDtStart && tmpDtOkr.Month == tmpDtStart.Month )
                {
                    if (Jest_1_wypad)
                        return 0;
                }
            }

            Boolean result = true;
            DateTime dTmpOd, dTmpDo;
            String sWhere_Joina_Pl_Ub = "";
            List<OdDo> podDo = new List<OdDo>();

            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
            {
                result = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dTmpOd);
                if (result)
                {
                    dTmpDo = dTmpOd.AddMonths(1).AddDays(-1);

                    // Unlike XU0027_1 and XU0027_2, the filter always uses equality on both codes,
                    // with no IS NULL branch. Both codes have already passed EXIST above.
                    sWhere_Joina_Pl_Ub = " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "' AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                    using (DbCommand command1 = Connection.CreateCommand())
                    {
                        podDo = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, sWhere_Joina_Pl_Ub, command1);
                    }
                    if (!(SprawdzCzyWOkresie(podDo, dTmpDo, dTmpOd) || f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia)))
                    {
                        // Besides the tax-form flags and the amount list, a filled
                        // information-on-exceeding field alone also counts as a filled form.
                        if (POMINSPACJE(i_sFormaSkala) > 0 || POMINSPACJE(i_sFormaLiniowa) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0 || POMINSPACJE(i_sBezFormy) > 0
                            || !(b_AllNumbersEmptyOrZero(new string[] {i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z,
                            i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp,
                           i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik,
                           i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP,
                           i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON,
                           i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK,
                           i_sSw_z_chorobow, i_sWyn_z_chorobow, i_sSw_z_wypadkow, i_sSw_z_bp,
                           i_sSkl_FP, i_sSkl_FGSP, i_sSkl_FEP,
                           i_sE_SumySkl, i_sR_SumySkl, i_sCH_SumySkl, i_sW_SumySkl, i_sEiR_SumySkl,
                           i_sSuma_EiR_ub, i_sSuma_EiR_pl, i_sSuma_EiR_BP, i_sSuma_EiR_PFRON, i_sSuma_EiR_FK,
                           i_sCHiW_SumySkl,
                           i_sSuma_CHiW_ub, i_sSuma_CHiW_pl, i_sSuma_CHiW_BP, i_sSuma_CHiW_PFRON, i_sSuma_CHiW_FK,
                           i_sKwota_skladek_spol, i_sLaczna_kw_do_potr, i_sKwota_do_zwrotu, i_sKwota_do_zapl,
                           i_sKwota_skladek_zdrow, i_sKwota_wynag_zdrow, i_sKwota_do_zapl_zdr, i_sKwota_FPiFGSP
                        }) || EXIST(i_sInfo_o_przekrocz)))
                        {
                            if (!fb_WRFKodSprawdzArkusze(10060, i_sKod_tyt, (Int32)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres)))
                            {
                                return 69002703;
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Applies only to title code "5000". For it, when the form is filled and the month is
        /// covered without an f_Jest_K_ZUA_ZZA match, some coverage column string must agree with
        /// which bases are filled, or the rule fails with 69002704.
        /// </summary>
        public Int64 XU0027_4(String i_sKod_tyt, String i_sPrawo_em_rent, String i_sSt_niep, String i_sIdentyfikator_okres,
          String i_sData_wypelnienia, String i_sPodst_EmRent, String i_sPodst_Ch, String i_sPodst_W, String i_sPodst_Z,
                 String i_sE_Ubezp, String i_sR_Ubezp, String i_sCH_Ubezp, String i_sW_Ubezp, String i_sZ_Ubezp,
                      String i_sE_Platnik, String i_sR_Platnik, String i_sCH_Platnik, String i_sW_Platnik, String i_sZ_Platnik,
                      String i_sE_BP, String i_sR_BP, String i_sCH_BP, String i_sW_BP, String i_sZ_BP,
                      String i_sE_PFRON, String i_sR_PFRON, String i_sCH_PFRON, String i_sW_PFRON,
                      String i_sE_FK, String i_sR_FK, String i_sCH_FK, String i_sW_FK, String i_sZ_FK,
                                     String i_sZasilek_rodzinny, String i_sZasilek_pieleg, String i_sZasilek_wychow,
                                     String i_sLaczna_zasilkow, String i_sKwota_obciazenia, String i_sLaczna_kwota_skl, String i_sInf_o_przekroczeniu,
                                     String i_sPPK, String i_sFormaSkala, String i_sFormaLiniowa, String i_sFormaKarta, String i_sFormaRyczalt, String i_sBezFormy)
        {
            // As in the other XU0027 rules, only a zero ID skips the rule.
            if (ID_PL_DRAMERO == 0 || ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }

            Boolean result = true;
            DateTime dTmpOd, dTmpDo;
            String sWhere_Joina_Pl_Ub = "";
            List<OdDo> podDo = new List<OdDo>();
            // Any other title code returns 0. Equals is called on i_sKod_tyt itself, so the title
            // code must not be null.
            if (i_sKod_tyt.Equals("5000") == true)
            {
                if (POMINSPACJE(i_sFormaSkala) > 0 || POMINSPACJE(i_sFormaLiniowa) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0 || POMINSPACJE(i_sBezFormy) > 0
                    || (!b_AllNumbersEmptyOrZero(new string[] {i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z,
                    i_sE_Ubezp, i_sR_Ubezp, i_sCH_Ubezp, i_sW_Ubezp, i_sZ_Ubezp,
                     i_sE_Platnik, i_sR_Platnik, i_sCH_Platnik, i_sW_Platnik, i_sZ_Platnik,
                     i_sE_BP, i_sR_BP, i_sCH_BP, i_sW_BP, i_sZ_BP,
                     i_sE_PFRON, i_sR_PFRON, i_sCH_PFRON, i_sW_PFRON,
                     i_sE_FK, i_sR_FK, i_sCH_FK, i_sW_FK, i_sZ_FK,
                     i_sZasilek_rodzinny, i_sZasilek_pieleg, i_sZasilek_wychow,
                     i_sLaczna_zasilkow, i_sKwota_obciazenia, i_sLaczna_kwota_skl,
                     i_sPPK
                 })))
                {

                    // The month parsing and the filter construction repeat XU0027_1, including the
                    // IS NULL branches for blank codes.
                    if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0 && EXIST(i_sKod_tyt) && EXIST(i_sPrawo_em_rent) && EXIST(i_sSt_niep))
                    {
                        result = DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out dTmpOd);
                        if (result)
                        {
                            dTmpDo = dTmpOd.AddMonths(1).AddDays(-1);

                            if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                                sWhere_Joina_Pl_Ub += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                            else
                                sWhere_Joina_Pl_Ub += " AND PRDOEM IS NULL";
                            if (POMINSPACJE(i_sSt_niep) > 0)
                                sWhere_Joina_Pl_Ub += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                            else
                                sWhere_Joina_Pl_Ub += " AND STNIEP IS NULL";

                            using (DbCommand command1 = Connection.CreateCommand())
                            {
                                podDo = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKod_tyt, sWhere_Joina_Pl_Ub, command1);
                            }
                            // The condition is the reverse of the earlier XU0027 rules: the
                            // comparison below runs only when the month is covered and
                            // f_Jest_K_ZUA_ZZA finds nothing. Otherwise the rule passes.
                            if (SprawdzCzyWOkresie(podDo, dTmpDo, dTmpOd) && !(f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia)))
                            {
                                String blokA3Typ;
                                List<string> koleinosciERCWZ;
                                // Each of the five positions accepts either the character in row 0
                                // or the one in row 1. Row 0 is always D, and row 1 starts as O
                                // and becomes N where the matching basis is zero.
                                char[,] porow = new char[,] {
                                    { 'D','D','D','D','D' },
                                    { 'O','O','O','O','O' }
                                };

                                // Positions 0 and 1 share the first basis, and they stay O while
                                // the information-on-exceeding field is non-blank, even when that
                                // basis is zero.
                                if (atof(i_sPodst_EmRent) == 0 && POMINSPACJE(i_sInf_o_przekroczeniu) == 0)
                                    porow[1, 0] = porow[1, 1] = 'N';
                                if (atof(i_sPodst_Ch) == 0)
                                    porow[1, 2] = 'N';
                                if (atof(i_sPodst_W) == 0)
                                    porow[1, 3] = 'N';
                                if (atof(i_sPodst_Z) == 0)
                                    porow[1, 4] = 'N';

                                // repl_DajPodleganieKolumnaERCWZ returns the strings that are
                                // compared position by position against the table above.
                                koleinosciERCWZ = repl_DajPodleganieKolumnaERCWZ(i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, dTmpDo, dTmpOd, false);
                                blokA3Typ = "";
                                // The III_A_3 column of m_BlokRow supplies the block type. A
                                // DBNull value converts to an empty string, which is not "P".
                                // Without a block row, the presence of column II_3 in m_DokRow
                                // alone makes the type "P".
                                if (m_BlokRow != null)
                                {
                                    if (m_BlokRow.Table.Columns.Contains("III_A_3") && m_BlokRow["III_A_3"] != null)
                                    {
                                        blokA3Typ = m_BlokRow["III_A_3"].ToString();
                                    }
                                }
                                else if (m_DokRow != null && m_DokRow.Table.Columns.Contains("II_3") && m_DokRow["II_3"] != null)
                                {
                                    blokA3Typ = "P";
                                }

                                foreach (String kolumna in koleinosciERCWZ)
                                {
                                    // Each string needs at least five characters in the "P"
                                    // branches and four in the other branch, or the indexing
                                    // throws.
                                    char[] erow = kolumna.ToCharArray();
                                    // An R in position 1 becomes D when position 0 is D and N
                                    // otherwise. A W in position 3 copies position 0.
                                    if (erow[1] == 'R')
                                    {
                                        if (erow[0] == 'D')
                                            erow[1] = 'D';
                                        else
                                            erow[1] = 'N';
                                    }
                                    // Example: "DRDWN" becomes "DDDDN". This string matches the
                                    // table when the Z basis is zero, because N in position 4 then
                                    // equals row 1.
                                    if (erow[3] == 'W')
                                    {
                                        erow[3] = erow[0];
                                    }

                                    // The two "P" branches test the same five positions and differ
                                    // only in whether m_BlokRow is present.
                                    if (blokA3Typ == "P" && m_BlokRow != null)
                                    {
                                        if ((erow[0] == porow[0, 0] || erow[0] == porow[1, 0])
                                            && (erow[1] == porow[0, 1] || erow[1] == porow[1, 1])
                                            && (erow[2] == porow[0, 2] || erow[2] == porow[1, 2])
                                            && (erow[3] == porow[0, 3] || erow[3] == porow[1, 3])
                                            && (erow[4] == porow[0, 4] || erow[4] == porow[1, 4]))
                                            return 0;
                                    }

                                    if (blokA3Typ == "P" && m_BlokRow == null)
                                    {
                                        if ((erow[0] == porow[0, 0] || erow[0] == porow[1, 0])
                                            && (erow[1] == porow[0, 1] || erow[1] == porow[1, 1])
                                            && (erow[2] == porow[0, 2] || erow[2] == porow[1, 2])
                                            && (erow[3] == porow[0, 3] || erow[3] == porow[1, 3])
                                            && (erow[4] == porow[0, 4] || erow[4] == porow[1, 4]))
                                            return 0;
                                    }

                                    // For any type other than "P", position 4 is ignored and only
                                    // the first four positions must match.
                                    if (blokA3Typ != "P")
                                    {
                                        if ((erow[0] == porow[0, 0] || erow[0] == porow[1, 0])
                                            && (erow[1] == porow[0, 1] || erow[1] == porow[1, 1])
                                            && (erow[2] == porow[0, 2] || erow[2] == porow[1, 2])
                                            && (erow[3] == porow[0, 3] || erow[3] == porow[1, 3]))
                                            return 0;
                                    }
                                }
                                // No string matched, which includes an empty list from
                                // repl_DajPodleganieKolumnaERCWZ, so the rule fails.
                                return 69002704;
                            }
                        }
                    }
                }
            }

            return 0;
        }
    }
}
