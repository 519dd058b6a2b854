/*
 * Validation rules for form data. Each public method takes field values as strings and returns
 * either 0, when the rule raises nothing, or a numeric message code when it does. Most rules begin
 * with guards that use POMINSPACJE for blank tests and the sl_PoprawnaData_* helpers for date
 * checks, and they return 0 as soon as the rule does not apply. Past the guards, some rules query
 * XML dictionaries through SlownikiXml with cWarunek condition lists. Others run SQL over the
 * shared Connection for the payer and insured held in ID_PL_DRAMERO and ID_UB_DRAMERO. The methods
 * do not call one another, so they can run in any order, and most database rules return 0 early
 * when the id they need is zero.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using SlownikiXml_ns;
using SYVAFEN.STALEWERYFIKACJI;
using System.Data.Common;

namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf : IRegulyWeryf
	{
        #region IDNI
        // Wymagana deklaracja jest przyjmowana.
        public long XP0160_8(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sDataPowstObUbn, string i_sDataObUbezpZdrow, string i_sOdDniaEmer, string i_sOdDniaRent, string i_sOdDniaChor, string i_sOdDniaZdrow)
        {

            // Reports 61016011 only when all three code fields pass POMINSPACJE, the trimmed title
            // code is not "5000", and every one of the six date strings gets a nonzero result from
            // sl_PoprawnaData_DDMMRRRR. Elsewhere in this file a date is parsed only after a zero
            // result, so nonzero is the rejected case. One accepted date among the six is enough
            // to return 0. The && chain short-circuits, so Trim runs only after POMINSPACJE has
            // accepted the title code.
            if (POMINSPACJE(i_sKodTytUbezp) > 0
                && POMINSPACJE(i_sPrawoDoEmIRent) > 0
                && POMINSPACJE(i_sKodNiepel) > 0
                && !(i_sKodTytUbezp.Trim().Equals("5000"))
                && sl_PoprawnaData_DDMMRRRR(i_sDataPowstObUbn) != 0
                && sl_PoprawnaData_DDMMRRRR(i_sDataObUbezpZdrow) != 0
                && sl_PoprawnaData_DDMMRRRR(i_sOdDniaEmer) != 0
                && sl_PoprawnaData_DDMMRRRR(i_sOdDniaRent) != 0
                && sl_PoprawnaData_DDMMRRRR(i_sOdDniaChor) != 0
                && sl_PoprawnaData_DDMMRRRR(i_sOdDniaZdrow) != 0
                )
            {
                return 61016011;
            }

            return 0;


        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0160_11(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres)
        {
            // Unlike XP0160_10, one filled code is enough here. With only the title code filled
            // and a period that sl_PoprawnaData_MMRRRR rejects, this rule returns 61016006 while
            // XP0160_10 returns 0.
            if (POMINSPACJE(i_sKodTytUbezp) > 0
                || POMINSPACJE(i_sPrawoDoEmIRent) > 0
                || POMINSPACJE(i_sKodNiepel) > 0
                )
            {
                if (sl_PoprawnaData_MMRRRR(i_sIdOkres) != 0)
                {
                    return 61016006;
                }
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0160_7(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sDataWyrej)
        {
            // The dictionary lookup runs only when all three codes are present and the
            // deregistration date gets a zero result from sl_PoprawnaData_DDMMRRRR. That check is
            // why the TryParseExact result below is not tested.
            if (POMINSPACJE(i_sKodTytUbezp) > 0
                && POMINSPACJE(i_sPrawoDoEmIRent) > 0
                && POMINSPACJE(i_sKodNiepel) > 0
                && sl_PoprawnaData_DDMMRRRR(i_sDataWyrej) == 0
                )
            {
                bool istniejaRekordy;
                DateTime dataWyrej;
                DateTime.TryParseExact(i_sDataWyrej, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataWyrej);


                List<cWarunek> warunki = new List<cWarunek>();
                warunki.Add(new cWarunek("SSU_KOD_TYT_UBEZP", eOperator.rowny, i_sKodTytUbezp));
                warunki.Add(new cWarunek("SSU_PRAWODOEMIREN", eOperator.rowny, i_sPrawoDoEmIRent));
                // Both bounds are passed as yyyy-MM-dd strings. For a deregistration day D, a row
                // needs DATA_OD <= D and DATA_DO >= D-1, so a row that ends on the day before D
                // still matches.
                warunki.Add(new cWarunek("SSU_DATA_OD", eOperator.mniejszy_rowny, dataWyrej.ToString("yyyy-MM-dd")));
                warunki.Add(new cWarunek("SSU_DATA_DO", eOperator.wiekszy_rowny_data, dataWyrej.AddDays(-1).ToString("yyyy-MM-dd")));
                // The dictionary name comes from fb_NazwaSlownika(10003). Only the title code and
                // the pension-right code filter the rows; i_sKodNiepel only gates entry.
                istniejaRekordy = SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10003), warunki);
                warunki.Clear();

                // No matching row gives 61016003. A row found, or any failed entry condition,
                // gives 0.
                if (!istniejaRekordy)
                {
                    return 61016003;
                }
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0160_10(string i_sKodTytUbezp, string i_sPrawoDoEmIRent, string i_sKodNiepel, string i_sIdOkres)
        {
            if (POMINSPACJE(i_sKodTytUbezp) > 0
                && POMINSPACJE(i_sPrawoDoEmIRent) > 0
                && POMINSPACJE(i_sKodNiepel) > 0
                && sl_PoprawnaData_MMRRRR(i_sIdOkres) != 0
                )
            {
                return 61016005;
            }

            return 0;
        }


        #endregion

        // Wymagana deklaracja jest przyjmowana.
        public long XP0158_3(string i_sIdOkres, string i_sDataWypelnienia)
        {
            // Both the period (MMRRRR) and the fill-in date (DDMMRRRR) must get a zero result from
            // their validators; otherwise the rule returns 0.
            if (sl_PoprawnaData_MMRRRR(i_sIdOkres) == 0
                && sl_PoprawnaData_DDMMRRRR(i_sDataWypelnienia) == 0)
            {
                // Dropping the first two characters turns a DDMMRRRR fill-in date into MMRRRR, so
                // both values can go through sl_PrzeksztalcDate_MMRRRR below.
                i_sDataWypelnienia = i_sDataWypelnienia.Remove(0, 2);

                DateTime data;
                // With a null provider, TryParseExact uses the current culture. The result is the
                // first day of the reported month, and the lookup takes the parameter row whose
                // DATA_OD..DATA_DO range covers that day.
                DateTime.TryParseExact(i_sIdOkres, "MMyyyy", null, System.Globalization.DateTimeStyles.None, out data);
                List<cWarunek> warunki = new List<cWarunek>();
                warunki.Clear();
                warunki.Add(new cWarunek("WAR_KOD_NAZWA", eOperator.rowny, "Parametr_zatrzymania"));
                warunki.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, data.ToString("yyyy-MM-dd")));
                warunki.Add(new cWarunek("DATA_DO", eOperator.wiekszy_rowny_data, data.ToString("yyyy-MM-dd")));

                // The code treats a null row as no dictionary entry. Otherwise the value is read
                // from the attribute that DajNazweKolumny maps to WAR_KOD_WARTOSC.
                System.Xml.XmlNode wiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_KodNaDokWar", warunki);

                // The value starts as the PARAMETR_ZATRZYMANIA constant, which is used as it
                // stands when no row is found. Only a dictionary value goes through the conversion
                // below.
                string parametr_Zatrzymania = PARAMETR_ZATRZYMANIA;
                if (wiersz != null)
                {
                    parametr_Zatrzymania = wiersz.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_KodNaDokWar", "WAR_KOD_WARTOSC")].Value;
                    // Turns a month count into years*100+months. For example, 30 months gives
                    // (30/12)*100 + 30%12 = 200 + 6 = 206. Convert.ToInt32 throws on an attribute
                    // value that is not an integer.
                    parametr_Zatrzymania = ((Convert.ToInt32(parametr_Zatrzymania) / 12) * 100 + (Convert.ToInt32(parametr_Zatrzymania) % 12)).ToString();
                }

                // Returns 61015106 when the transformed period is strictly below the transformed
                // fill-in period minus the parameter. Equality passes.
                if (sl_PrzeksztalcDate_MMRRRR(i_sIdOkres) < (sl_PrzeksztalcDate_MMRRRR(i_sDataWypelnienia) - Convert.ToInt32(parametr_Zatrzymania)))
                {
                    return 61015106;
                }
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0158_1(string i_sIdOkres)
        {
            // Only a value that POMINSPACJE measures at exactly 6 is checked; any other result
            // returns 0.
            if (POMINSPACJE(i_sIdOkres) != 6)
            {
                return 0;
            }

            // Removing the first two characters leaves the year part of MMRRRR.
            i_sIdOkres = i_sIdOkres.Remove(0, 2);

            if (POMINSPACJE(i_sIdOkres) < 4)
            {
                return 0;
            }

            string sMiesiace;

            // The months offset comes from sl_bDajSw_Stale for key "2", read at today's date in
            // RRRRMMDD form. If that lookup fails, the offset is "0" and the cap is the current
            // year.
            if (!sl_bDajSw_Stale("2", "", "", fb_Int_2_strRRRRMMDD(sl_Now("")), "WARTOSC", out sMiesiace))
            {
                sMiesiace = "0";
            }

            int iRok = atol(i_sIdOkres);
            int iMaxRok;
            // The cap is the year of today plus the offset in months. With an offset of 3, a run
            // in October or later already allows next year.
            iMaxRok = DateTime.Now.AddMonths(atol(sMiesiace)).Year;

            // Accepted years run from 1999 up to the cap, both inclusive; any year outside that
            // range gives 61015104.
            if (iRok < 1999 || iRok > iMaxRok)
            {
                return 61015104;
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0155_3(string i_sTermin_przysylania_deklaracji_i_raportow)
        {
            // A blank field passes here; XP0155_4 is the rule that reports it as missing.
            if (POMINSPACJE(i_sTermin_przysylania_deklaracji_i_raportow) == 0)
                return 0;

            // fb_WRFKodSprawdzArkusze is called with 10011, the value and 0. A false result gives
            // 60004201.
            if (!fb_WRFKodSprawdzArkusze(10011, i_sTermin_przysylania_deklaracji_i_raportow, 0))
            {
                return 60004201;
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0155_4(string i_sTermPrzysDeklRap)
        {
            // Only presence is checked here; the content of a filled value is left to XP0155_3.
            if (POMINSPACJE(i_sTermPrzysDeklRap) == 0)
            {
                return 60004301;
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0155_5(string i_sTermin, string i_sTermPrzysDekl, string i_sKodTytUb, string i_sPrawoDoEmIRent, string i_sKodStopniaNiepel
                            , string i_sPodstEmIRent, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdrow, string i_sCechaPlatnika, string i_sIdNumer)
        {
            // The rule applies only when the deadline field is filled and all three code fields
            // are blank. i_sTermin takes no part.
            if (POMINSPACJE(i_sTermPrzysDekl) > 0 && POMINSPACJE(i_sKodTytUb) == 0 && POMINSPACJE(i_sPrawoDoEmIRent) == 0 && POMINSPACJE(i_sKodStopniaNiepel) == 0)
            {
                // Each base counts as zero when it is blank or atof reads it as 0, so "0.00" and
                // an empty field behave the same. All four bases must be zero to go on.
                if (POMINSPACJE(i_sPodstEmIRent) == 0 || atof(i_sPodstEmIRent) == 0)
                {
                    if (POMINSPACJE(i_sPodstChor) == 0 || atof(i_sPodstChor) == 0)
                    {
                        if (POMINSPACJE(i_sPodstWyp) == 0 || atof(i_sPodstWyp) == 0)
                        {
                            if (POMINSPACJE(i_sPodstZdrow) == 0 || atof(i_sPodstZdrow) == 0)
                            {
                                // A payer feature of "N" skips both checks. Equals is
                                // case-sensitive, so "n" still goes through them.
                                if (!i_sCechaPlatnika.Equals("N"))
                                {
                                    // Both failures below report the same 61015505, so the caller
                                    // cannot tell which check failed. The identifier-range check
                                    // runs only after the deadline check has passed.
                                    if (!fb_bSprawdzTerminCechaPlat("N", i_sTermPrzysDekl, "", "", "", ""))
                                    {
                                        return 61015505;
                                    }

                                    if (!sl_bSprawdzPrzedzIdentCechaPlat("", i_sIdNumer, "", i_sCechaPlatnika))
                                    {
                                        return 61015505;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0155_7(string i_sTermin_przysylania_deklaracji, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci,
                            string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_,
                            string i_sIdentyfikator_numer, string i_sIdentyfikator_okres)
        {
            // The rule does not apply without a payer id, or when SparawdzZerowoscNumeru returns
            // true for the identifier number.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
            {
                return 0;
            }

            // This gate is the mirror image of the one in XP0155_5 and XP0155_6: it leaves when
            // the deadline is blank, any code is filled, or any base is above zero. A negative
            // base passes, since only values above zero count here.
            if (POMINSPACJE(i_sTermin_przysylania_deklaracji) == 0
                    || POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0
                    || POMINSPACJE(i_sPrawo_do_emerytury_lub_renty) > 0
                    || POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0
                    || atof(i_sPodstawa__emer_i_rent_) > 0
                    || atof(i_sPodstawa__chor_) > 0
                    || atof(i_sPodstawa__wypadk_) > 0
                    || atof(i_sPodstawa__zdrowotne_) > 0)
            {
                return 0;
            }

            DateTime dataOd = new DateTime();
            DateTime dataDo = new DateTime();
            // f_sIdOkresu_bTryParsePoczKon receives dataDo first and dataOd second, and
            // repl_DajStatusPlatnika gets them in that same order. A period that cannot be parsed
            // ends the rule with 0.
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref dataDo, ref dataOd))
            {
                return 0;
            }

            string cechaPlatnika;
            // A null status is read as payer feature "F"; any other value is converted to its
            // string form.
            object cp = repl_DajStatusPlatnika(ID_PL_DRAMERO.ToString(), dataDo, dataOd);
            if (cp == null)
            {
                cechaPlatnika = "F";
            }
            else
            {
                cechaPlatnika = Convert.ToString(cp);
            }

            // Unlike XP0155_6, this call passes the identifier number, the payer feature and the
            // period, with an empty fifth argument. It reports 61015507 when the check returns
            // false.
            if (!fb_bSprawdzTerminCechaPlat("N", i_sTermin_przysylania_deklaracji, i_sIdentyfikator_numer, cechaPlatnika, "", i_sIdentyfikator_okres))
            {
                return 61015507;
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XP0155_6(string i_sTermin, string i_sKodTytUb, string i_sPrawoDoEmIRent, string i_sKodStopniaNiepel
                            , string i_sPodstEmIRent, string i_sPodstChor, string i_sPodstWyp, string i_sPodstZdrow
                                        , string i_sIdentyfikator_okres, string i_sIdNumer)
        {
            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            if (SparawdzZerowoscNumeru(i_sIdNumer))
            {
                return 0;
            }

            // The unbraced if governs the whole nested block below, so all of its work runs only
            // when the deadline is filled and the three codes are blank. Each base must then be
            // blank or zero, as in XP0155_5.
            if (POMINSPACJE(i_sTermin) > 0
                    && POMINSPACJE(i_sKodTytUb) == 0
                    && POMINSPACJE(i_sPrawoDoEmIRent) == 0
                    && POMINSPACJE(i_sKodStopniaNiepel) == 0)
                if (POMINSPACJE(i_sPodstEmIRent) == 0 || atof(i_sPodstEmIRent) == 0)
                {
                    if (POMINSPACJE(i_sPodstChor) == 0 || atof(i_sPodstChor) == 0)
                    {
                        if (POMINSPACJE(i_sPodstWyp) == 0 || atof(i_sPodstWyp) == 0)
                        {
                            if (POMINSPACJE(i_sPodstZdrow) == 0 || atof(i_sPodstZdrow) == 0)
                            {
                                DateTime dataOd = new DateTime();
                                DateTime dataDo = new DateTime();
                                if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref dataDo, ref dataOd))
                                {
                                    return 0;
                                }
                                string cechaPlatnika;
                                // The payer feature is derived as in XP0155_7: a null status
                                // becomes "F".
                                object cp = repl_DajStatusPlatnika(ID_PL_DRAMERO.ToString(), dataDo, dataOd);
                                if (cp == null)
                                {
                                    cechaPlatnika = "F";
                                }
                                else
                                {
                                    cechaPlatnika = Convert.ToString(cp);
                                }
                                // The polarity is inverted from XP0155_7. Here a true result, with
                                // "T" as the fifth argument and no period, reports 61015505.
                                if (fb_bSprawdzTerminCechaPlat("N", i_sTermin, i_sIdNumer, cechaPlatnika, "T", ""))
                                {
                                    return 61015505;
                                }
                            }
                        }
                    }
                }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long GB0030_3(string i_sIdInfRok)
        {
            // Blank values pass, and so does any value with a non-digit character, including an
            // inner space; none of these is range-checked.
            if (POMINSPACJE(i_sIdInfRok) == 0)
            {
                return 0;
            }

            foreach (char znak in i_sIdInfRok)
            {
                if (!Char.IsDigit(znak))
                {
                    return 0;
                }
            }

            long idOkres = 0;

            // The length picks the format, and the year is always the last four characters. A
            // length of 4 is used directly; 6 must pass the MMRRRR check and loses two leading
            // characters; 8 must pass the DDMMRRRR check and loses four. Any other length returns
            // 0.
            switch (i_sIdInfRok.Length)
            {
                // RRRR
                case 4:
                    idOkres = atol(i_sIdInfRok);
                    break;
                // MMRRRR
                case 6:
                    if (sl_PoprawnaData_MMRRRR(i_sIdInfRok) != 0)
                    {
                        return 0;
                    }
                    idOkres = atol(i_sIdInfRok.Remove(0, 2));
                    break;
                // DDMMRRRR
                case 8:
                    if (sl_PoprawnaData_DDMMRRRR(i_sIdInfRok) != 0)
                    {
                        return 0;
                    }
                    idOkres = atol(i_sIdInfRok.Remove(0, 4));
                    break;
                // nieobsługiwany przypadek
                default:
                    return 0;
            }

            string parametr_Zatrzymania;

            // The allowed span in years comes from parameter "1" at today's date. If the lookup
            // fails, the span is 0 and only the current year passes.
            if (!sl_bDajR_Param_Wart("", "1", "", "", "", "", fb_Int_2_strRRRRMMDD(sl_Now("")), "WP_WARTOSC_S", out parametr_Zatrzymania))
            {
                parametr_Zatrzymania = "0";
            }

            // sl_Now is also fed to fb_Int_2_strRRRRMMDD, and dividing it by 10000 drops MMDD,
            // leaving the year. With a span of 5 and a current year Y, years Y-5 through Y pass;
            // anything else, including a future year, gives 64003003.
            if (idOkres < ((sl_Now("") / 10000) - atol(parametr_Zatrzymania)) || idOkres > (sl_Now("") / 10000))
            {
                return 64003003;
            }

            return 0;
        }




        // Wymagana deklaracja jest przyjmowana.
        public long GB0043_2(string i_sLiczbaUbezp)
        {
            // A blank count passes. Otherwise the count must be at least the value of parameter
            // "2" at today's date, or at least 0 if that lookup fails. A count below it gives
            // 64004302.
            if (POMINSPACJE(i_sLiczbaUbezp) == 0)
            {
                return 0;
            }

            string tytUbPrzejściowy;

            if (!sl_bDajR_Param_Wart("", "2", "", "", "", "", fb_Int_2_strRRRRMMDD(sl_Now("")), "WP_WARTOSC_S", out tytUbPrzejściowy))
            {
                tytUbPrzejściowy = "0";
            }

            if (atol(i_sLiczbaUbezp) < atol(tytUbPrzejściowy))
            {
                return 64004302;
            }

            return 0;
        }


        /// <summary>
        /// Reports 61016014 when all three code fields pass POMINSPACJE and the deregistration date
        /// gets a nonzero result from sl_PoprawnaData_DDMMRRRR. With a date that check accepts,
        /// XP0160_7 handles the same fields instead.
        /// </summary>
        public long XP0160_9(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_niepelnosprawnosci, string i_sData_wyrejestrowania)
        {
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0
                && POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0
                && POMINSPACJE(i_sKod_niepelnosprawnosci) > 0
                && sl_PoprawnaData_DDMMRRRR(i_sData_wyrejestrowania) != 0)
            {
                return 61016014;
            }
            return 0;
        }






        /// <summary>
        /// Compares the identity fields on the form with every stored identity row of status 'K'
        /// for ID_UB_DRAMERO. Any row that differs in any field gives 65002901; no rows at all
        /// gives 0. There is no early return for a zero ID_UB_DRAMERO.
        /// </summary>
        public long XF0029_1(string i_sNIP, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK, string i_sNAZWISKO, string i_sIMIEPIERW, string i_sDATAURODZ)
        {

            if (POMINSPACJE(i_sNIP) == 0
                && POMINSPACJE(i_sPESEL) == 0
                && POMINSPACJE(i_sRODZDOK) == 0
                && POMINSPACJE(i_sSERIANRDOK) == 0
                && POMINSPACJE(i_sNAZWISKO) == 0
                && POMINSPACJE(i_sIMIEPIERW) == 0
                && POMINSPACJE(i_sDATAURODZ) == 0)
            {
                return 0;
            }

            // Fields that POMINSPACJE measures at zero are replaced by "", so they match a NULL
            // column, whose DBNull.ToString() is also "".
            if (POMINSPACJE(i_sNIP) == 0)
            {
                i_sNIP = "";
            }
            if (POMINSPACJE(i_sPESEL) == 0)
            {
                i_sPESEL = "";
            }
            if (POMINSPACJE(i_sRODZDOK) == 0)
            {
                i_sRODZDOK = "";
            }
            if (POMINSPACJE(i_sSERIANRDOK) == 0)
            {
                i_sSERIANRDOK = "";
            }
            if (POMINSPACJE(i_sNAZWISKO) == 0)
            {
                i_sNAZWISKO = "";
            }
            if (POMINSPACJE(i_sIMIEPIERW) == 0)
            {
                i_sIMIEPIERW = "";
            }
            if (POMINSPACJE(i_sDATAURODZ) == 0)
            {
                i_sDATAURODZ = "";
            }

            DateTime dataUrodzenia;
            // A birth date that is blank or cannot be parsed ends the rule with 0, so no
            // comparison is made without a date.
            if (!DateTime.TryParseExact(i_sDATAURODZ, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataUrodzenia))
            {
                return 0;
            }

            string komenda = "SELECT NIP, PESEL, RODZDOK, SERIANRDOK, NAZWISKO, IMIEPIERW, DATAURODZ "
                           + "FROM UBEZP_IDENT "
                           + "WHERE ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                           + " AND STATUS_DANE = 'K'";

            // Fill loads all matching rows into the table before the loop, and the table is
            // disposed at the end of the block.
            using (DataTable dtPorownaj = new DataTable())
            {
                DbDataAdapter adapter;
                adapter = RegulySkrosneBazyObj.CreateDataAdapter(komenda, Connection);

                adapter.Fill(dtPorownaj);

                foreach (DataRow wiersz in dtPorownaj.Rows)
                {
                    // String comparisons are exact and case-sensitive, with no trimming of the
                    // form values. The birth date goes through object.Equals, so it matches only
                    // when the column holds a DateTime equal to the parsed date, which has no time
                    // part.
                    if (!(wiersz["NIP"].ToString().Equals(i_sNIP)
                        && wiersz["PESEL"].ToString().Equals(i_sPESEL)
                        && wiersz["RODZDOK"].ToString().Equals(i_sRODZDOK)
                        && wiersz["SERIANRDOK"].ToString().Equals(i_sSERIANRDOK)
                        && wiersz["NAZWISKO"].ToString().Equals(i_sNAZWISKO)
                        && wiersz["IMIEPIERW"].ToString().Equals(i_sIMIEPIERW)
                        && wiersz["DATAURODZ"].Equals(dataUrodzenia.Date)))
                    {
                        return 65002901;
                    }
                }
            }

            return 0;
        }



        /// <summary>
        /// Requires both ids to be nonzero, a filled deregistration field and a deregistration date
        /// in ddMMyyyy form; otherwise the rule returns 0.
        /// </summary>
        public long XU0026_2(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sWyrejestr_z_ubezp, string i_sWyrejesrowanie_data, string i_sData_wypelnienia)
        {
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sWyrejestr_z_ubezp) == 0)
            {
                return 0;
            }

            DateTime zgloszDataOd;
            if (!DateTime.TryParseExact(i_sWyrejesrowanie_data, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out zgloszDataOd))
            {
                return 0;
            }

            string warunki;

            using (DbCommand command = Connection.CreateCommand())
            {
                // Counts open coverage rows (no DATADO) that started on or before the
                // deregistration date.
                command.CommandText = "SELECT COUNT(*) FROM UBEZP_PODLEGANIE "
                                        + "WHERE DATADO IS NULL "
                                            + "AND DATAOD <= DATETIME('" + zgloszDataOd.ToString("yyyy-MM-dd") + "')";

                // Each code either matches its column exactly, with single quotes doubled inside
                // the literal, or, when blank, requires the column to be NULL. A blank code
                // therefore never matches a row that has a value in that column.
                warunki = " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                if (POMINSPACJE(i_sKod_tyt) > 0)
                {
                    warunki += " AND KODTYTUB = '" + i_sKod_tyt.Replace("'", "''") + "'";
                }
                else
                {
                    warunki += " AND KODTYTUB IS NULL";
                }
                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                {
                    warunki += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                }
                else
                {
                    warunki += " AND PRDOEM IS NULL";
                }
                if (POMINSPACJE(i_sSt_niep) > 0)
                {
                    warunki += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                }
                else
                {
                    warunki += " AND STNIEP IS NULL";
                }

                command.CommandText += warunki;

                // The error needs all three conditions: no matching open row, and neither
                // f_Jest_K_ZUA_ZZA nor f_Jest_ZUA_ZZA returning true for the same ids, codes and
                // fill-in date. Because && short-circuits, the two helpers run only when the count
                // is zero.
                if (Convert.ToInt32(command.ExecuteScalar()) == 0 && !f_Jest_K_ZUA_ZZA( ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia ) 
                                                                  && !f_Jest_ZUA_ZZA( ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tyt, i_sPrawo_em_rent, i_sSt_niep, i_sData_wypelnienia ) )
                {
                    return 69002602;
                }
            }

            return 0;
        }

        /// <summary>
        /// The parameter order differs from XU0026_2: here the fill-in date comes before the
        /// deregistration date. Both must parse as ddMMyyyy, and the correction field must be
        /// filled.
        /// </summary>
        public long XU0026_3(string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sZgloszenie_korekty, string i_sData_wypelnienia, string i_sWyrejestrowanie_data)
        {
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sZgloszenie_korekty) == 0)
            {
                return 0;
            }

            DateTime dataWypelDokWyrej;
            if (!DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataWypelDokWyrej))
            {
                return 0;
            }
            DateTime dataOd;
            if (!DateTime.TryParseExact(i_sWyrejestrowanie_data, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataOd))
            {
                return 0;
            }

            using (DbCommand command = Connection.CreateCommand())
            {
                // Counts closed rows (DATADO set) that started on or before the deregistration
                // date and whose DATA_WYPELDOKWYREJ is on or before the fill-in date. The codes
                // are matched as in XU0026_2, with a blank code meaning NULL. No such row gives
                // 69002603.
                command.CommandText = "SELECT COUNT(*) FROM UBEZP_PODLEGANIE "
                                        + "WHERE DATADO IS NOT NULL "
                                            + "AND DATAOD <= DATETIME('" + dataOd.ToString("yyyy-MM-dd") + "') "
                                            + "AND DATA_WYPELDOKWYREJ <= DATETIME('" + dataWypelDokWyrej.ToString("yyyy-MM-dd") + "') "
                                            + "AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();

                if (POMINSPACJE(i_sKod_tyt) > 0)
                {
                    command.CommandText += " AND KODTYTUB = '" + i_sKod_tyt.Replace("'", "''") + "'";
                }
                else
                {
                    command.CommandText += " AND KODTYTUB IS NULL";
                }
                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                {
                    command.CommandText += " AND PRDOEM = '" + i_sPrawo_em_rent.Replace("'", "''") + "'";
                }
                else
                {
                    command.CommandText += " AND PRDOEM IS NULL";
                }
                if (POMINSPACJE(i_sSt_niep) > 0)
                {
                    command.CommandText += " AND STNIEP = '" + i_sSt_niep.Replace("'", "''") + "'";
                }
                else
                {
                    command.CommandText += " AND STNIEP IS NULL ";
                }

                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    return 69002603;
                }
            }

            return 0;
        }





        /// <summary>
        /// Looks for a dictionary entry for the title code with STATUS "1", the current document
        /// type in upper case, and no DATA_DO value. Only when such an entry exists does the rule
        /// read the payer's activity status, and it reports 69000701 for 'P'.
        /// </summary>
        public long XU0007_1(string i_sKodTytUb)
        {
            // UWAGA!: sprawdził czy firma zawiesiła działalność

            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            object temp;
            bool bKontynuuj = false;

            List<cWarunek> warunki = new List<cWarunek>();
            warunki.Add(new cWarunek("KOD", eOperator.rowny, i_sKodTytUb));
            warunki.Add(new cWarunek("STATUS", eOperator.rowny, "1"));
            warunki.Add(new cWarunek("TYP_DOK", eOperator.rowny, TypDokumentu.ToString().ToUpper()));

            // DajWierszeW returns every row that meets the three conditions, and DajNazweKolumny
            // gives the attribute name used for DATA_DO.
            System.Collections.ObjectModel.ReadOnlyCollection<System.Xml.XmlNode> slownik = SlownikiXml_ns.SlownikiXml.DajWierszeW("slU_Tytub_Ident", warunki);
            string nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Tytub_Ident", "DATA_DO");
            foreach (System.Xml.XmlNode wiersz in slownik)
            {
                // Attributes[name] returns null when the attribute is absent, so a row without
                // DATA_DO counts as open-ended. The first such row is enough to stop the loop.
                temp = wiersz.Attributes[nazwaKolumny];

                if (!ObiektMaWartosc(temp))
                {
                    bKontynuuj = true;
                    break;
                }
            }

            // An empty dictionary result, or one in which every row has a DATA_DO value, returns 0
            // without touching the database.
            if (bKontynuuj)
            {
                // The status query uses a command made by a new Obiekty instance on the shared
                // Connection.
                SYVAFEN.BAZAINFO.Obiekty regulySkrosneBazyObj = new SYVAFEN.BAZAINFO.Obiekty();
                using (DbCommand command = regulySkrosneBazyObj.CreateCommand("", Connection))
                {
                    string komenda = "SELECT STATUS_AKTYWNOSCI FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO=" + ID_PL_DRAMERO.ToString();
                    command.CommandText = komenda;
                    temp = command.ExecuteScalar();

                    if (ObiektMaWartosc(temp))
                    {
                        // Convert.ToChar on a string needs exactly one character and throws
                        // otherwise. The value is compared as a single char with 'P'.
                        char znak = Convert.ToChar(temp);

                        if (znak.Equals('P'))
                        {
                            return 69000701;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Requires both ids, two dates that get a zero result from sl_PoprawnaData_DDMMRRRR, and a
        /// filled title code. Those checks gate the parses below, whose results are not tested.
        /// </summary>
        public long XU0009_1(string i_sKodTytUbezp, string i_DataOd, string i_DataDo)
        {
            if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            DateTime dataOd;
            DateTime dataDo;

            List<OdDo> Okresy = new List<OdDo>();


            if (sl_PoprawnaData_DDMMRRRR(i_DataOd) == 0
                && sl_PoprawnaData_DDMMRRRR(i_DataDo) == 0
                && POMINSPACJE(i_sKodTytUbezp) > 0
                )
            {
                DateTime.TryParseExact(i_DataOd, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataOd);
                DateTime.TryParseExact(i_DataDo, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out dataDo);

                //tworze tablice okresow, w ktorych plantnik jest zgloszony z okreslonym tytulem ubezpieczenia 
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    // TablicaOkresowPodleganiaUbezp builds the list of periods for this payer,
                    // insured person and title code, using the command created here. The command
                    // is disposed once the list is built, before the range check.
                    Okresy = TablicaOkresowPodleganiaUbezp( ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKodTytUbezp, "", cmd );
                }


                // SprawdzCzyWOkresie decides whether dataOd..dataDo fits those periods; a false
                // result gives 69000901.
                if (!SprawdzCzyWOkresie(Okresy, dataOd, dataDo))
                {
                    return 69000901;
                }
            }
            return 0;
        }

        /// <summary>
        /// A blank or whitespace code passes. Otherwise at least one UBEZP_PODLEGANIE row for this
        /// payer and insured person with that code must exist, whatever its dates, or 69001001 is
        /// returned.
        /// </summary>
        public long XU0010_1(string i_sKodTytUbezp)
        {
            if (i_sKodTytUbezp == "" || i_sKodTytUbezp.Trim().Length == 0)
            {
                return 0;
            }

            if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
            {
                return 0;
            }
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM UBEZP_PODLEGANIE A "
                                           + "WHERE A.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                                               + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString()
                                               + " AND A.KODTYTUB = '" + i_sKodTytUbezp.Replace("'", "''") + "'";

                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    return 69001001;
                }
            }

            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XU0011_1(string i_sZgloszenieZmiany)
        {
            // When EXIST accepts the change-report field, a payer whose DOK_ZGLOSZ is ZFA, ZUA or
            // ZZA gives 69001101. If EXIST rejects the field, the rule returns 0 without a query.
            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }
            if (EXIST(i_sZgloszenieZmiany))
            {
                using (DbCommand command = Connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM PLATNIK_DRAMERO D WHERE D.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND D.DOK_ZGLOSZ IN (\"ZFA\",\"ZUA\",\"ZZA\")";
                    if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                    {
                        return 69001101;
                    }
                }
            }
            return 0;
        }

        // Wymagana deklaracja jest przyjmowana.
        public long XU0013_1(string i_dDatWyrej, string i_sWyrejestrowanie)
        {
            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            // The query runs only for a deregistration date that gets a zero result from
            // sl_PoprawnaData_DDMMRRRR, together with a field that EXIST accepts.
            if (sl_PoprawnaData_DDMMRRRR(i_dDatWyrej) == 0 && EXIST(i_sWyrejestrowanie))
            {
                using (DbCommand command = Connection.CreateCommand())
                {
                    command.CommandText = "SELECT DATAOD FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND DATADO IS NULL";
                    // ExecuteScalar returns the first column of the first row, so with several
                    // open rows only one DATAOD is used. With no open row, the rule returns 0.
                    object temp = command.ExecuteScalar();
                    if (ObiektMaWartosc(temp))
                    {
                        DateTime dataObowiazywaniaOd = Convert.ToDateTime(temp);
                        DateTime wyrejestrowanieDni;
                        DateTime.TryParseExact(i_dDatWyrej, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out wyrejestrowanieDni);

                        // A deregistration date strictly before the start of the open obligation
                        // gives 69001301; the same day passes.
                        if (wyrejestrowanieDni.CompareTo(dataObowiazywaniaOd) < 0)
                        {
                            return 69001301;
                        }
                    }
                }
            }
            return 0;
        }

        public long XU0014_1(string i_dDatWyrej, string i_sZgloszenieKorekty)
        {
            if (ID_PL_DRAMERO == 0)
            {
                return 0;
            }

            // maZnalezc becomes true, and the rule then reports 69001401, in two cases: the date
            // is on or after the start of the open obligation, or it is before the earliest start
            // among the closed ones.
            bool maZnalezc = false;
            DateTime zgloszDataOd;
            DateTime zglWyrejDataOd;

            if (sl_PoprawnaData_DDMMRRRR(i_dDatWyrej) == 0 && EXIST(i_sZgloszenieKorekty))
            {
                using (DbCommand command = Connection.CreateCommand())
                {
                    // The parse result is not tested; the condition above has already passed the
                    // date through sl_PoprawnaData_DDMMRRRR.
                    DateTime.TryParseExact(i_dDatWyrej, "ddMMyyyy", culture, System.Globalization.DateTimeStyles.None, out zgloszDataOd);

                    command.CommandText = "SELECT DATAOD FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND DATADO IS NULL";
                    object temp = command.ExecuteScalar();
                    if (ObiektMaWartosc(temp))
                    {
                        zglWyrejDataOd = Convert.ToDateTime(temp);

                        if (zgloszDataOd.CompareTo(zglWyrejDataOd) >= 0)
                        {
                            maZnalezc = true;
                        }
                    }

                    // The closed-row check runs only when the open-row check did not set the flag.
                    // For example, with an open row from day 100 and the earliest closed row from
                    // day 10, day 120 fails, day 50 passes and day 5 fails. With no open row, only
                    // the second test applies.
                    if (!maZnalezc)
                    {
                        command.CommandText = "SELECT MIN(DATAOD) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND DATADO IS NOT NULL";
                        temp = command.ExecuteScalar();
                        if (ObiektMaWartosc(temp))
                        {
                            zglWyrejDataOd = Convert.ToDateTime(temp);

                            if (zgloszDataOd.CompareTo(zglWyrejDataOd) < 0)
                            {
                                maZnalezc = true;
                            }
                        }
                    }

                    if (maZnalezc)
                    {
                        return 69001401;
                    }
                }
            }

            return 0;
        }
    }
}
