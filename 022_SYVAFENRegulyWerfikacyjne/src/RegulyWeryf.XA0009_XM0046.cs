/*
 * Validation rules of the partial RegulyWeryf class: each public method takes raw form values as
 * strings and returns -1 when its rule is broken, and 0 when the rule holds or cannot be
 * evaluated. Most rules first check which fields POMINSPACJE reports as filled, then parse
 * amounts, years and ddMMyyyy or MMyyyy dates with the shared culture field. Codes are checked
 * against dictionary sheets through fb_WRFKodSprawdzArkusze and SlownikiXml, dated parameters are
 * read through fs_DajParamW or m_slowniki, and a few rules query the database over
 * this.Connection. The methods share only instance state such as culture, Connection,
 * ID_PL_DRAMERO and ID_UB_DRAMERO, and none of them calls another rule. A missing parameter
 * usually makes a rule pass, but XA0003_1 throws when its RIA_ROK_DO entry is absent.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Xml;
using SYVAFEN.TABLEINDEX;
using SlownikiXml_ns;
using System.Linq;
using SYVAFEN.STALEWERYFIKACJI;

#endregion Using Directives

namespace SYVAFEN.Reguly_Werfikacyjne
{
//
// Macierzysta klasa realizuj- ca interfejs IRegulyWeryf.
//
	
public partial class RegulyWeryf : IRegulyWeryf
{
    #region Sekcja A
    #region K9_r1 
    #region Informacje o wykonywanym zawodzie lub prowadzonej działalności
        /// <summary>
        /// Pole A.0009 - np-01
        /// </summary>
        public long XA0009_1(String i_sPrzychodZaRok, String i_sKwota)
        {
            // The rule applies only when the income-year field passes the POMINSPACJE test;
            // otherwise it returns 0 without looking at the amount.
            if (POMINSPACJE(i_sPrzychodZaRok) > 0)
            {
                double x;
                // Only the value written to x is used; the flag returned by
                // f_String_bTryParseKwota is not checked.
                this.f_String_bTryParseKwota(i_sKwota, out x);

                // Fails when the amount is missing or evaluates to zero: with year "2021", an
                // amount of "0" returns -1 and an amount of "150" returns 0.
                if (POMINSPACJE(i_sKwota) == 0 || x == 0)
                {
                    return (-1);
                }

            }
            return 0;
        }

        /// <summary>
        /// Pole A.0010 - np-02
        /// </summary>
        public long XA0010_1(String i_sPrzychodZaRok, String i_sKwota)
        {
            // This mirrors XA0009_1: here the amount drives the check, and the year is required
            // only when that amount is non-zero.
            if (POMINSPACJE(i_sKwota) > 0)
            {
                double x;
                this.f_String_bTryParseKwota(i_sKwota, out x);

                // An amount of "0" with an empty year passes, while "150" with an empty year
                // returns -1.
                if (POMINSPACJE(i_sPrzychodZaRok) == 0 &&
                    x != 0)
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// Requires the start date as soon as either part of the work-time fraction (numerator or
        /// denominator) holds a value; with both parts empty, the date may be empty too.
        /// </summary>
        public long XA0011_1(string i_sDataOd, string i_sWymiarZajecLicznik, string i_sWymiarZajecMianownik)
        {
            if ((POMINSPACJE(i_sWymiarZajecLicznik) > 0) || (POMINSPACJE(i_sWymiarZajecMianownik) > 0))
            {
                if (POMINSPACJE(i_sDataOd) == 0)
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// Pole A.0005 - np-01
        /// </summary>
        public long XA0005_2(string i_sRok, string i_sPrzychodZaRok)
        {
            // Both values must be present. The period in i_sRok is read as MMyyyy and the income
            // year as a plain integer.
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sPrzychodZaRok) > 0)
            {
                int iRokPrz;
                // Failed parses are not rejected: Int32.TryParse leaves 0 in iRokPrz and
                // DateTime.TryParseExact leaves DateTime.MinValue (year 1) in iRokPE.
                Int32.TryParse(i_sPrzychodZaRok, out iRokPrz);
                DateTime iRokPE;
                DateTime.TryParseExact(i_sRok, "MMyyyy", culture, DateTimeStyles.None, out iRokPE);

                // Fails when the period year is not later than the income year. Period "032021"
                // with income year 2021 or 2022 returns -1, and with 2020 it returns 0. An
                // unparseable period (year 1) fails for any positive income year.
                if (iRokPE.Year <= iRokPrz)
                {
                    return (-1);
                }

            }
            return 0;
        }
        /// <summary>
        /// Pole A.0005 - np-02
        /// </summary>
        public long XA0005_3(string i_sRok, string i_sPrzychodZaRok)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sPrzychodZaRok) > 0)
            {
                int iRokPrz;
                Int32.TryParse(i_sPrzychodZaRok, out iRokPrz);
                DateTime iRokPE;
                DateTime.TryParseExact(i_sRok, "MMyyyy", culture, DateTimeStyles.None, out iRokPE);

                // An income year at or after the period year is allowed only if it is exactly the
                // next year. For period "062021", income 2020 or 2022 passes, while 2021 or 2023
                // returns -1.
                if ((iRokPrz >= iRokPE.Year) && (iRokPrz != iRokPE.Year + 1))
                {
                    return (-1);
                }

            }
            return 0;
        }
        /// <summary>
        /// Pole A.0005 - np-03
        /// </summary>
        public long XA0005_4(string i_sRok, string i_sOkres)
        {
            if (POMINSPACJE(i_sRok) > 0 && POMINSPACJE(i_sOkres) > 0)
            {
                DateTime iRokPE;
                DateTime.TryParseExact(i_sRok, "MMyyyy", culture, DateTimeStyles.None, out iRokPE);
                DateTime iOkres;
                DateTime.TryParseExact(i_sOkres, "ddMMyyyy", culture, DateTimeStyles.None, out iOkres);

                // Only month and year are compared; the day of the ddMMyyyy date is ignored.
                // "052021" with "15052021" passes, and with "31042021" it fails. A value that does
                // not parse becomes DateTime.MinValue, which is January of year 1.
                if ((iRokPE.Month != iOkres.Month) || (iRokPE.Year != iOkres.Year))
                {
                    return (-1);
                }

            }
            return 0;
        }
        /// <summary>
        /// Fires when the two income years match under POMINSTRCMP, both amounts parse, and their
        /// combined value, each divided by 100, stays below 1,000,000. If either amount fails to
        /// parse, the &amp;&amp; chain stops and the rule passes.
        /// </summary>
        public long XA0012_1(string i_sPrzychod1, string i_sKwota1, string i_sPrzychod2, string i_sKwota2)
        {
            double od;
            double od2;
            // Example: amounts 50000000 and 40000000 give 500000 + 400000 = 900000, which is below
            // the limit, so -1 is returned.
            if (POMINSPACJE(i_sPrzychod1) > 0 && POMINSPACJE(i_sPrzychod2) > 0 &&
                POMINSTRCMP(i_sPrzychod1, i_sPrzychod2) == 0 &&
                this.f_String_bTryParseKwota(i_sKwota1, out od) &&
                this.f_String_bTryParseKwota(i_sKwota2, out od2) && (od / 100 + od2 / 100) < 1000000)
            {
                return (-1);
            }
            return 0;
        }
        /// <summary>
        /// Checks the title code against dictionary sheets 10066 and 10067 for the value
        /// sl_iPrzeksztalcDateDlaSlownika derives from the period. The code must be found in at
        /// least one of them.
        /// </summary>
        public long XA0013_1(string i_sIdentOkres, string i_sKodTyt)
        {
            if (POMINSPACJE(i_sIdentOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0)
            {
                int iOkres = sl_iPrzeksztalcDateDlaSlownika(i_sIdentOkres);
                if (!(fb_WRFKodSprawdzArkusze(10066, i_sKodTyt, iOkres)) &&
                    !(fb_WRFKodSprawdzArkusze(10067, i_sKodTyt, iOkres)))
                {
                    return (-1);
                }
            }
            return (0);
        }
        
        /// <summary>
        /// Applies only to title code "3000" when the section III and work-time group holds some
        /// data. The code, pension-right and disability values are then accepted if
        /// f_Jest_K_ZWUA_TYP_FIN returns true for the payer and insured IDs. Failing that, they are
        /// accepted if repl_DajPodleganieTablicaERCWZ_TYP_FIN returns at least one entry for the
        /// reported month.
        /// </summary>
        public long XA0027_6(string i_sKodTyt, string i_sPrawoEmRent, string i_sStNiep,
            string i_sIdentOkres, string i_sDataWyp,
            string i_sDataIIIB01, string i_sKwotaIIIB02,
            string i_sDataIIIB03, string i_sKwotaIIIB04,
            string i_sDataIIIB05, string i_sKwotaIIIB06,
            string i_sDataIIIC01, string i_sKwotaIIIC02,
            string i_sDataIIIBC3, string i_sKwotaIIIC04,
            string i_sDataIIIC05, string i_sKwotaIIIC06,
            string i_sDataIIID01, string i_sDataIIIE01,
            string i_sKwotaIIIE02, string i_sDataIIIE03,
            string i_sKwotaIIIE04, string i_sDataIIIE05,
            string i_sKwotaIIIE06,
            string i_sDataOd1, string i_sDataDo1,
            string i_sWymiarL1, string i_sWymiarM1,
            string i_sDataOd2, string i_sDataDo2,
            string i_sWymiarL2, string i_sWymiarM2)
        {
            // Without both the payer ID and the insured ID the rule cannot be evaluated, so it
            // passes.
            if (this.ID_PL_DRAMERO == 0 || this.ID_UB_DRAMERO == 0)
            {
                return (0);
            }

            // i_sKodTyt must not be null here, since Equals is called on it. The comparison is
            // exact, so a value padded with spaces does not match.
            if (i_sKodTyt.Equals("3000"))
            {
                // Negated: evaluation continues only when b_AllNumbersEmptyOrZero returns false
                // for this group of fields.
                if(!b_AllNumbersEmptyOrZero(i_sDataIIIB01, i_sKwotaIIIB02,
                    i_sDataIIIB03, i_sKwotaIIIB04,
                    i_sDataIIIB05, i_sKwotaIIIB06,
                    i_sDataIIIC01, i_sKwotaIIIC02,
                    i_sDataIIIBC3, i_sKwotaIIIC04,
                    i_sDataIIIC05, i_sKwotaIIIC06,
                    i_sDataIIID01, i_sDataIIIE01,
                    i_sKwotaIIIE02, i_sDataIIIE03,
                    i_sKwotaIIIE04, i_sDataIIIE05,
                    i_sKwotaIIIE06,
                    i_sDataOd1, i_sDataDo1,
                    i_sWymiarL1, i_sWymiarM1,
                    i_sDataOd2, i_sDataDo2,
                    i_sWymiarL2, i_sWymiarM2))
                {
                    bool bJestSekcjaII = true;
                    DateTime dtOkres;
                    // Every failed precondition on this path (invalid period, missing code fields,
                    // failed parse) ends in the final return 0, not in -1.
                    if (sl_PoprawnaData_MMRRRR(i_sIdentOkres) == 0)
                    {
                        if (EXIST(i_sKodTyt) &&
                            EXIST(i_sPrawoEmRent) &&
                            EXIST(i_sStNiep))
                        {
                            // The initial true of bJestSekcjaII is overwritten here; it only
                            // records whether the period parsed as MMyyyy.
                            bJestSekcjaII = DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, DateTimeStyles.None, out dtOkres);
                            if (bJestSekcjaII)
                            {
                                DateTime dtSkrajnyOkres;

                                if (f_Jest_K_ZWUA_TYP_FIN(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKodTyt, i_sPrawoEmRent, i_sStNiep, dtOkres))
                                {//Prawidłowy
                                }
                                else
                                {
                                    // This repeats the parse that just succeeded with the same
                                    // string, format and culture, so it cannot throw.
                                    dtSkrajnyOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", culture);

                                    // The same month is passed as both bounds of the searched
                                    // range.
                                    List<string> tmptab = repl_DajPodleganieTablicaERCWZ_TYP_FIN(i_sKodTyt, i_sPrawoEmRent, i_sStNiep, dtSkrajnyOkres, dtSkrajnyOkres);
                                    // No entry for that month means the combination is rejected.
                                    if (tmptab.Count == 0)
                                    {
                                        return (-1);
                                    }
                                }
                            }

                        }
                        //else nie ma danych
                    }

                }
                //else nie ma danych
            }
            return (0);
        }
        /// <summary>
        /// Works with two field lists. The first holds every amount plus D01 and both work-time
        /// groups; the second holds every field except B02.
        /// </summary>
        public long XA0014_1(string i_sDataIIIB01, string i_sKwotaIIIB02,
            string i_sDataIIIB03, string i_sKwotaIIIB04,
            string i_sDataIIIB05, string i_sKwotaIIIB06,
            string i_sDataIIIC01, string i_sKwotaIIIC02,
            string i_sDataIIIBC3, string i_sKwotaIIIC04,
            string i_sDataIIIC05, string i_sKwotaIIIC06,
            string i_sDataIIID01, string i_sDataIIIE01,
            string i_sKwotaIIIE02, string i_sDataIIIE03,
            string i_sKwotaIIIE04, string i_sDataIIIE05,
            string i_sKwotaIIIE06,
            string i_sDataOd1, string i_sDataDo1,
            string i_sWymiarL1, string i_sWymiarM1,
            string i_sDataOd2, string i_sDataDo2,
            string i_sWymiarL2, string i_sWymiarM2)
        {
            // Jeżeli wszystkie pola NPE-n dla danych o podleganiu (Kwota przekroczenia +) są puste
            //  to żadne z pól nie może zawierać danych
            // Jeżeli wszystkie pola NPE-n dla podleganiu (Kwota przekroczenia -) są puste
            //  to żadne z pól nie może zawierać danych poza 02!!!

            if (b_AllNumbersEmptyOrZero(i_sKwotaIIIB02,
                i_sKwotaIIIB04,
                i_sKwotaIIIB06,
                i_sKwotaIIIC02,
                i_sKwotaIIIC04,
                i_sKwotaIIIC06,
                i_sDataIIID01,
                i_sKwotaIIIE02,
                i_sKwotaIIIE04,
                i_sKwotaIIIE06,
                i_sDataOd1,
                i_sDataDo1,
                i_sWymiarL1,
                i_sWymiarM1,
                i_sDataOd2,
                i_sDataDo2,
                i_sWymiarL2,
                i_sWymiarM2))
            {
                // Reached only when b_AllNumbersEmptyOrZero accepts the first list. Returns -1
                // when it does not accept the second list, or when B02 compares equal to an empty
                // string under POMINSTRCMP.
                if (!b_AllNumbersEmptyOrZero(i_sDataIIIB01, i_sDataIIIB03,
                    i_sKwotaIIIB04,
                    i_sDataIIIB05,
                    i_sKwotaIIIB06,
                    i_sDataIIIC01,
                    i_sKwotaIIIC02,
                    i_sDataIIIBC3,
                    i_sKwotaIIIC04,
                    i_sDataIIIC05,
                    i_sKwotaIIIC06,
                    i_sDataIIID01,
                    i_sDataIIIE01,
                    i_sKwotaIIIE02,
                    i_sDataIIIE03,
                    i_sKwotaIIIE04,
                    i_sDataIIIE05,
                    i_sKwotaIIIE06,
                    i_sDataOd1,
                    i_sDataDo1,
                    i_sWymiarL1,
                    i_sWymiarM1,
                    i_sDataOd2,
                    i_sDataDo2,
                    i_sWymiarL2,
                    i_sWymiarM2) || POMINSTRCMP(i_sKwotaIIIB02, "") == 0)//Error reguła
                {
                    return (-1);
                }
            }
            return (0);
        }
        /// <summary>
        /// If any one of the eleven detail fields is filled, both period bounds become required.
        /// </summary>
        public long XA0015_1(string i_sOkresOd, string i_sOkresDo, string i_sPracaStale, string i_sWymiarLicznik, string i_sWymiarMianownik, string i_sKodPracyWszczChar, string i_sKodPracyWszczWar1, string i_sStanowiskoPracy1, string i_sZmienioneStanowisko, string i_sKodPracyWszczWar2, string i_sStanowiskoPracy2, string i_sDeputatWeglowy, string i_sZatrudnienieNaKolei)
        {
            if (POMINSPACJE(i_sPracaStale) > 0 || POMINSPACJE(i_sWymiarLicznik) > 0 || POMINSPACJE(i_sWymiarMianownik) > 0 || POMINSPACJE(i_sKodPracyWszczChar) > 0 || POMINSPACJE(i_sKodPracyWszczWar1) > 0 || POMINSPACJE(i_sStanowiskoPracy1) > 0 || POMINSPACJE(i_sZmienioneStanowisko) > 0 || POMINSPACJE(i_sKodPracyWszczWar2) > 0 || POMINSPACJE(i_sStanowiskoPracy2) > 0 || POMINSPACJE(i_sDeputatWeglowy) > 0 || POMINSPACJE(i_sZatrudnienieNaKolei) > 0)
            {
                if (POMINSPACJE(i_sOkresDo) == 0 || POMINSPACJE(i_sOkresOd) == 0)
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// All-or-nothing: the payment year, income year and amount must be either all filled or
        /// all empty. Filling only the amount, for example, returns -1.
        /// </summary>
        public long XA0016_1(string i_sRokWyplaty, string i_sPrzychodZaRok, string i_sKwota)
        {
            if (POMINSPACJE(i_sRokWyplaty) > 0 || POMINSPACJE(i_sPrzychodZaRok) > 0 || POMINSPACJE(i_sKwota) > 0)
            {
                if (POMINSPACJE(i_sRokWyplaty) == 0 || POMINSPACJE(i_sPrzychodZaRok) == 0 || POMINSPACJE(i_sKwota) == 0)
                {
                    return (-1);
                }
            }
            return 0;
        }
    #endregion
    #region Wskazanie płatnika składek
        public long GP0040_9(string i_sDataWypeln)
        {
            // Only a present date that sl_PoprawnaData_DDMMRRRR accepts is checked; anything else
            // passes.
            if (POMINSPACJE(i_sDataWypeln) > 0 && sl_PoprawnaData_DDMMRRRR(i_sDataWypeln) == 0)
            {
                long ilczasdata = sl_PrzeksztalcDate_DDMMRRRR(i_sDataWypeln);

                // The converted value is compared with 20090101: that value and anything above it
                // fail, while a converted value of 20081231 passes.
                if (ilczasdata >= 20090101)
                {
                    return (-1);
                }
            }
            return 0;
        }
    #endregion
    #region Informacje o pracy w szczególnym charakterze i o wymiarze czasu pracy
        /// <summary>
        /// Once the railway-employment field is filled, none of the seven special-work fields may
        /// be filled. In addition, no stored ZUSRIA row may have X1_1 set to '1'.
        /// </summary>
        public long XH0105_1(string i_sKodPracyWszczChar, string i_sKodPracyWszczWar1, string i_sStanowiskoPracy1, string i_sZmienioneStanowisko1, string i_sKodPracyWszczWar2, string i_sStanowiskoPracy2, string i_sZmienioneStanowisko2, string i_sZatrudnienieNaKolei)
        {
            if (POMINSPACJE(i_sZatrudnienieNaKolei) > 0)
            {
                if (POMINSPACJE(i_sKodPracyWszczChar) > 0 ||
                    POMINSPACJE(i_sKodPracyWszczWar1) > 0 ||
                    POMINSPACJE(i_sStanowiskoPracy1) > 0 ||
                    POMINSPACJE(i_sZmienioneStanowisko1) > 0 ||
                    POMINSPACJE(i_sKodPracyWszczWar2) > 0 ||
                    POMINSPACJE(i_sStanowiskoPracy2) > 0 ||
                    POMINSPACJE(i_sZmienioneStanowisko2) > 0)
                {

                    return (-1);
                }
                else
                {
                    // Sprawdź czy istnieje jakakolwiek informacja o pracy w szczególnym charakterze lub świadczeniu pracy w szczególnym charakterze lub w szczególnych warunkach
                    // ZUSRIA.X1_1=0|1
                    string sSQLOdleglosc = "SELECT distinct A.X1_1 checkbox FROM ZUSRIA A, DOKUMENT B WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.X1_1 = '1'";
                    // The query has no filter on the current document, so a row with X1_1 = '1' in
                    // any document reachable through this.Connection fails the rule. The using
                    // blocks dispose the reader and the command even on the early return.
                    using (DbCommand dbcOdleglosc = RegulySkrosneBazyObj.CreateCommand(sSQLOdleglosc, this.Connection))
                    {
                        using (DbDataReader dbrOdleglosc = dbcOdleglosc.ExecuteReader())
                        {
                            if (dbrOdleglosc.HasRows)
                            {
                                return (-1);
                            }
                        }
                    }
                }
            }
            return 0;
        }
        #endregion
    #region Okres podlegania ubezpieczeniom emerytalno-rentowym - wypełnia płatnik (U)

        /// <summary>
        /// Passes when either ID is zero or when either work date is not a valid ddMMyyyy date.
        /// Otherwise, the insurance periods of at least one title code from dictionary 10065 in
        /// group "6" or "7" must satisfy SprawdzCzyWOkresie for the work period.
        /// </summary>
        public long XA0018_1(string i_sOkresPracyOd, string i_sOkresPracyDo)
        {
            if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0) return 0;
            DateTime dtIPracOd, dtIPracDo;

            List<OdDo> tabUbezpDaty = new List<OdDo>();

            if (this.sl_PoprawnaData_DDMMRRRR(i_sOkresPracyOd) == 0 &&
                this.sl_PoprawnaData_DDMMRRRR(i_sOkresPracyDo) == 0)
            {
                dtIPracOd = DateTime.ParseExact(i_sOkresPracyOd, "ddMMyyyy", culture);
                dtIPracDo = DateTime.ParseExact(i_sOkresPracyDo, "ddMMyyyy", culture);

                //wyklucza towarzystwa ubezpieczeniowe
                string sKodTyt = fb_NazwaSlownika(10065);

                ReadOnlyCollection<XmlNode> rocRows = SlownikiXml_ns.SlownikiXml.DajWszystkieWiersze(sKodTyt);
                string sKoDTytUb = "";
                bool OK = false;

                // Column names are resolved again for every row. Each qualifying row's title code
                // is checked separately, and once OK is set it is never reset, so one matching
                // code is enough.
                for (int i = 0; i < rocRows.Count; i++)
                {
                    string sIdGrupy = SlownikiXml_ns.SlownikiXml.DajNazweKolumny(sKodTyt, "GRP_ID_GRUPY");
                    string sTegoSzukamy = SlownikiXml_ns.SlownikiXml.DajNazweKolumny(sKodTyt, "GRP_KOD_TYT_UB");
                    string regTMP = rocRows[i].Attributes[sIdGrupy].Value; // typ towarzystwa
                    sKoDTytUb = rocRows[i].Attributes[sTegoSzukamy].Value;// KodTytUb

                    if (POMINSTRCMP(regTMP, "6") == 0 || POMINSTRCMP(regTMP, "7") == 0)  //6	towarzystwo ubezp. na życie // 7 extra
                    {
                        if (sKoDTytUb.Length > 0)
                        {
                            // A new command is created for each lookup and disposed as soon as
                            // TablicaOkresowPodleganiaUbezp returns.
                            using (DbCommand cmd = Connection.CreateCommand())
                            {

                                tabUbezpDaty = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), sKoDTytUb, "", cmd);
                            }

                            if (SprawdzCzyWOkresie(tabUbezpDaty, dtIPracOd, dtIPracDo))
                            {
                                OK = true;
                            }

                            tabUbezpDaty.Clear();
                        }
                    } //if Towarzystwo
                }//for
                // If the dictionary has no row of group 6 or 7 with a non-empty code, OK stays
                // false and the rule fails.
                if (!OK)
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion
    #endregion
    #endregion
    #region Sekcja B
        #region Zakończenie okresu podlegania obowiązkowym ubezpieczeniom
        public long XA0002_1(string i_sKodPrzyczyny, string i_sDataRozwiazania, string i_sKodWygasniecia, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona)
        {
            // Looks for a row of dictionary 10069 whose Reguła column equals "XA0002_1" and whose
            // Wartość column equals the reason code. When such a row exists, filling any of the
            // five following fields returns -1.
            if (POMINSPACJE(i_sKodPrzyczyny) > 0)
            {
                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("Reguła", eOperator.rowny, "XA0002_1"));
                lWarunki.Insert(0, new cWarunek("Wartość", eOperator.rowny, i_sKodPrzyczyny));


                bool bCheck = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10069), lWarunki);
                if (bCheck)
                {
                    if ((POMINSPACJE(i_sDataRozwiazania) > 0 ||
                        POMINSPACJE(i_sKodWygasniecia) > 0 ||
                        POMINSPACJE(i_sKodPodstawy) > 0 ||
                        POMINSPACJE(i_sPodstawaPrawna) > 0 ||
                        POMINSPACJE(i_sStrona) > 0))
                    {
                        return (-1);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Triggers when the reason code has a row for "XA0003_1" in dictionary 10069, the title
        /// code is found in sheet 10068, and deregistration falls more than one day after the
        /// RIA_ROK_DO date. The termination date, expiry code, basis code and party must then all
        /// be filled; the legal-basis text is not required.
        /// </summary>
        public long XA0003_1(string i_sKodTytuluUbezp, string i_sDataWyrejestrowania, string i_sKodPrzyczyny, string i_sDataRozwiazania, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona)
        {
            if (POMINSPACJE(i_sKodTytuluUbezp) > 0 && POMINSPACJE(i_sKodPrzyczyny) > 0 && POMINSPACJE(i_sDataWyrejestrowania) > 0)
            {
                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("Reguła", eOperator.rowny, "XA0003_1"));
                lWarunki.Insert(0, new cWarunek("Wartość", eOperator.rowny, i_sKodPrzyczyny));

                bool bCheck = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10069), lWarunki);



                //parametr RIA_ROK_DO roku
                DataRow[] rParam;
                // The parameter lookup runs before bCheck is used, so a missing RIA_ROK_DO row or
                // code throws even when the reason code is not listed.
                rParam = m_slowniki.PrzeszukajTablice(SYVAFEN.TABLEINDEX.SLU.enNazwaSlownika.RodzajParametru, "SRP_NAZWAPARAM", "RIA_ROK_DO");

                if (rParam.Length == 0)
                {
                    throw new System.Exception("Brak wiersza z parametrem slu_RodzajParametru.RIA_ROK_DO");
                }

                object SRP_PARAM = rParam[0]["SRP_KODPARAM"];

                if (SRP_PARAM == null)
                {
                    throw new System.Exception("Brak wartości w parametrze slu_RodzajParametru.RIA_ROK_DO");
                }

				// Reads the parameter value from column SPA_WARTOSC_PAR_D, with today's date as
				// both bounds. If no value is returned, the rule passes.
				List<string> Parametrw = sl_DajParametryWarKolumna(SRP_PARAM.ToString(), DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), "SPA_WARTOSC_PAR_D");


				if (Parametrw.Count == 0)
				{
					return 0; 
				}
			    
				// Convert.ToDateTime parses with the current thread culture, unlike the fixed
				// culture used for the form date on the next line.
				DateTime dtParam = Convert.ToDateTime(Parametrw.First());
                // Only the presence of the deregistration date was tested earlier, so it must
                // already be a valid ddMMyyyy value here; ParseExact throws otherwise.
                DateTime dtDataWyreja = DateTime.ParseExact(i_sDataWyrejestrowania, "ddMMyyyy", culture); ;

                // The comparison is strict against the day after the parameter. With a parameter
                // of 31.12.2022, a deregistration on 02.01.2023 triggers the check and one on
                // 01.01.2023 does not.
                if (bCheck &&
                    this.fb_WRFKodSprawdzArkusze(10068/*DATATABCHECKTYTUB*/, i_sKodTytuluUbezp, 0) &&
                    dtDataWyreja > dtParam.AddDays(1))
                {
                    if ((POMINSPACJE(i_sDataRozwiazania) == 0 ||
                        POMINSPACJE(i_sKodWygas) == 0 ||
                        POMINSPACJE(i_sKodPodstawy) == 0 ||
                        POMINSPACJE(i_sStrona) == 0))
                    {
                        return (-1);
                    }
                }
            }
            return 0;
        }
        #endregion
    #region Wskazanie płatnika składek
        /// <summary>
        /// Fails when the fill-in date, after WRFDelSpacje, parses as ddMMyyyy and is later than
        /// the RIA_ROK_DO date parameter valid today. A date that does not parse passes.
        /// </summary>
        public long GP0040_10(string i_sDataWypeln)
        {
            // Through ref, WRFDelSpacje rewrites only this method's parameter variable; the
            // caller's variable is unchanged.
            WRFDelSpacje(ref i_sDataWypeln);
            if (i_sDataWypeln.Length > 0)
            {
                string stmp;
                if (!this.fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out stmp))
                {
                    return 0;
                }

                // Convert.ToDateTime reads the parameter text with the current thread culture.
                DateTime param = Convert.ToDateTime(stmp);
                DateTime dataWypel;
                // With a parameter of 31.12.2023, an input of 01012024 returns -1 and 31122023
                // returns 0.
                if (DateTime.TryParseExact(i_sDataWypeln, "ddMMyyyy", culture, DateTimeStyles.None, out dataWypel) &&
                    dataWypel > param)
                {
                    return (-1);
                }
            }

            return 0;
        }
            #endregion
    #region Informacje o pracy w szczególnym charakterze i o wymiarze czasu pracy
        /// <summary>
        /// Accepts only a POMINSPACJE value of 0, 5 or 9. Values 5 and 9 are the cases that
        /// XP0163_6 and XP0163_7 check further.
        /// </summary>
        public long XP0163_5(string i_sKodPracyWSzWar)
        {
            if (POMINSPACJE(i_sKodPracyWSzWar) > 0 && POMINSPACJE(i_sKodPracyWSzWar) != 5 && POMINSPACJE(i_sKodPracyWSzWar) != 9)
            {
                return (-1);
            }
            return (0);
        }
        /// <summary>
        /// For the value-5 case with both period bounds present, the whole code must appear in
        /// sheet 10070 for the value derived from the period start.
        /// </summary>
        public long XP0163_6(string i_sKodPracyWSzWar, string i_sOkresOd, string i_sOkresDo)
        {
            if (POMINSPACJE(i_sKodPracyWSzWar) == 5 && POMINSPACJE(i_sOkresOd) > 0 && POMINSPACJE(i_sOkresDo) > 0)
            {
                if (!fb_WRFKodSprawdzArkusze(10070, i_sKodPracyWSzWar, sl_iPrzeksztalcDateDlaSlownika(i_sOkresOd)))
                {
                    return (-1);
                }
            }
            return (0);
        }
        public long XP0163_7(string i_sKodPracyWSzWar, string i_sOkresOd, string i_sOkresDo)
        {
            if (POMINSPACJE(i_sKodPracyWSzWar) == 9 && POMINSPACJE(i_sOkresOd) > 0 && POMINSPACJE(i_sOkresDo) > 0)
            {
                // Only the two characters at index 5 and 6 of the untrimmed code are looked up in
                // sheet 10071. Substring throws ArgumentOutOfRangeException if the string has
                // fewer than seven characters.
                if (!fb_WRFKodSprawdzArkusze(10071, i_sKodPracyWSzWar.Substring(5, 2), sl_iPrzeksztalcDateDlaSlownika(i_sOkresOd)))
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// After WRFDelSpacje, a nine-character code must end in two characters that isWRFdigit
        /// accepts, and the last must not be '0'. Codes of any other length pass. An ending of "12"
        /// passes; "10" or "1A" fails.
        /// </summary>
        public long XP0163_8(string i_sKodPracyWSzWar)
        {
            WRFDelSpacje(ref i_sKodPracyWSzWar);
            if (i_sKodPracyWSzWar.Length == 9)
            {
                if (!this.isWRFdigit(i_sKodPracyWSzWar[7]) ||
                   !this.isWRFdigit(i_sKodPracyWSzWar[8]) ||
                    (i_sKodPracyWSzWar[8] == '0'))
                {
                    return (-1);
                }
            }

            return 0;
        }
    #endregion
    #region Okres podlegania ubezpieczeniom emerytalno-rentowym - wypełnia płatnik (U)

        /// <summary>
        /// dtWybranaData is the date that f_DajNajnizszaDate produces from the six fields. When
        /// that call returns false, or the title code is empty, the rule passes.
        /// </summary>
        public long XM0042_1(string i_sKodTyt,
            string i_sDataVI1,
            string i_sDataVII1,
            string i_sDataVIII2,
            string i_sDataVIII4,
            string i_sDataVIII6,
            string i_sDataIX1)
        {
            DateTime dtWybranaData;
            if (f_DajNajnizszaDate(out dtWybranaData, i_sDataVI1, i_sDataVII1, i_sDataVIII2, i_sDataVIII4, i_sDataVIII6, i_sDataIX1) &&
                POMINSPACJE(i_sKodTyt) > 0)
            {
                bool CheckOK = false;

                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3")); //Klasyfikacja zawodu 
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                // The title code must belong to group "3" of dictionary 10065. Only then is
                // f_CzyIstniejePodleganieDla called with "5", -1 and true, and a true result fails
                // the rule.
                CheckOK = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki);


                if (CheckOK && f_CzyIstniejePodleganieDla(dtWybranaData, "5", -1, true))
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// Same check as XM0042_1, but the date comes from only the two fields passed here.
        /// </summary>
        public long XM0042_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1)
        {
            DateTime dtWybranaData;
            if (f_DajNajnizszaDate(out dtWybranaData, i_sDataVI1, i_sDataVII1) &&
                POMINSPACJE(i_sKodTyt) > 0)
            {

                bool CheckOK = false;
                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3")); //Klasyfikacja zawodu 
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                CheckOK = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki);

                if (CheckOK && f_CzyIstniejePodleganieDla(dtWybranaData, "5", -1, true))
                {
                    return (-1);
                }
            }
            return 0;
        }

        /// <summary>
        /// Fails when the payment year is numerically below the income year, for example 2020
        /// against 2021; equal years pass.
        /// </summary>
        public long XA0005_5(string i_sRokWyplaty, string i_sPrzychodZaRok)
        {
            if (POMINSPACJE(i_sRokWyplaty) > 0 && POMINSPACJE(i_sPrzychodZaRok) > 0)
            {
                if (atol(i_sRokWyplaty) < atol(i_sPrzychodZaRok))
                {
                    return (-1);
                }
            }
            return 0;
        }
        /// <summary>
        /// Fails when the title code is in group "3" of dictionary 10065, the chosen date lies
        /// before the MDG_PLUS_MC_OD date or in another year, f_CzyIstniejePodleganieDla returns
        /// true for "8", and the dobryPowod exemption does not apply.
        /// </summary>
        public long XM0044_1(string i_sKodTyt,
            string i_sDataVI1,
            string i_sDataVII1,
            string i_sDataVIII2,
            string i_sDataVIII4,
            string i_sDataVIII6,
            string i_sDataIX1)
        {
            DateTime dtWybranaData;
            if (f_DajNajnizszaDate(out dtWybranaData, i_sDataVI1, i_sDataVII1, i_sDataVIII2, i_sDataVIII4, i_sDataVIII6, i_sDataIX1) &&
                POMINSPACJE(i_sKodTyt) > 0)
            {
                bool CheckOK = false;

                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3")); //Klasyfikacja zawodu 
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                CheckOK = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki);

                string sBliskaData;
                // A missing MDG_PLUS_MC_OD parameter, or one not in yyyy-MM-dd form, makes the
                // rule pass.
                if (!this.fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out sBliskaData))
                {
                    return 0;
                }

                DateTime dtBliskaData;
                if (!DateTime.TryParseExact(sBliskaData, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out dtBliskaData))
                {
                    return 0;
                }

                bool dobryPowod = false;
                // AddMonths clamps to the last valid day, so 31.03.2023 becomes 28.02.2023. Month
                // and year are passed as strings without a leading zero, for example "2" and
                // "2023".
                DateTime dt60PoprzedMc = (dtWybranaData.AddMonths(-1));
                // Okres60mcProwadzeniaDG and f_liczbaDniMDG run on every evaluation, even when
                // CheckOK is already false.
                DGdane dg = Okres60mcProwadzeniaDG(dt60PoprzedMc.Month.ToString(), dt60PoprzedMc.Year.ToString());
                int ilDniPoprzedMiesiaca = this.f_liczbaDniMDG(dt60PoprzedMc.Month.ToString(), dt60PoprzedMc.Year.ToString(), dg.miesiac.ToString(), dg.rok.ToString());
                string sMdg;
                int iLmdg;
                // The exemption needs all five conditions: an integer MDG_2PLUS_LMC_MDG parameter
                // for the chosen date, and that date between 1 September and 31 December 2023
                // inclusive. The title code must be in the MDG group, the f_liczbaDniMDG count
                // must reach the parameter, and f_czyMalyZUSWOkresie must be true for 2023.
                if (this.fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", dtWybranaData, out sMdg) && int.TryParse(sMdg, out iLmdg) &&
                            dtWybranaData >= new DateTime(2023, 9, 1) && dtWybranaData <= new DateTime(2023, 12, 31) &&
                            this.fb_CzyIstniejeKodTytZid(i_sKodTyt, this.sl_dajIdGrupy("MDG"), "") &&
                            ilDniPoprzedMiesiaca >= iLmdg &&
                            f_czyMalyZUSWOkresie("2023-01-01", "2023-12-31")
                       )
                            {
                            dobryPowod = true;
                }

                // CheckOK is kept only for a date in a different year from dtBliskaData, or
                // earlier than it in the same year. With dtBliskaData 01.07.2024, dates 15.03.2024
                // and 10.10.2023 keep it, while 01.08.2024 clears it.
                CheckOK = CheckOK && ((dtBliskaData.Year != dtWybranaData.Year) || (dtBliskaData.Year == dtWybranaData.Year && dtWybranaData < dtBliskaData));

                if (CheckOK && f_CzyIstniejePodleganieDla(dtWybranaData, "8", 0, false) && dobryPowod == false)
                {
                    return (-1);
                }
            }

            return 0;
        }
        /// <summary>
        /// Same logic as XM0044_1, with the date chosen from two fields only.
        /// </summary>
        public long XM0044_2(string i_sKodTyt, string i_sDataVI1, string i_sDataVII1)
        {
            DateTime dtWybranaData;
            if (f_DajNajnizszaDate(out dtWybranaData, i_sDataVI1, i_sDataVII1) &&
                POMINSPACJE(i_sKodTyt) > 0)
            {
                bool CheckOK = false;


                List<cWarunek> lWarunki = new List<cWarunek>();
                lWarunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3")); //Klasyfikacja zawodu 
                lWarunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodTyt));
                CheckOK = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), lWarunki);


                string sBliskaData;
                if (!this.fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out sBliskaData))
                {
                    return 0;
                }

                DateTime dtBliskaData;
                if (!DateTime.TryParseExact(sBliskaData, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out dtBliskaData))
                {
                    return 0;
                }

                bool dobryPowod = false;
                DateTime dt60PoprzedMc = (dtWybranaData.AddMonths(-1));
                DGdane dg = Okres60mcProwadzeniaDG(dt60PoprzedMc.Month.ToString(), dt60PoprzedMc.Year.ToString());
                int ilDniPoprzedMiesiaca = this.f_liczbaDniMDG(dt60PoprzedMc.Month.ToString(), dt60PoprzedMc.Year.ToString(), dg.miesiac.ToString(), dg.rok.ToString());
                string sMdg;
                int iLmdg;
                if (this.fs_DajParamW("MDG_2PLUS_LMC_MDG", "S", dtWybranaData, out sMdg) && int.TryParse(sMdg, out iLmdg) &&
                            dtWybranaData >= new DateTime(2023, 9, 1) && dtWybranaData <= new DateTime(2023, 12, 31) &&
                            this.fb_CzyIstniejeKodTytZid(i_sKodTyt, this.sl_dajIdGrupy("MDG"), "") &&
                            ilDniPoprzedMiesiaca >= iLmdg &&
                            f_czyMalyZUSWOkresie("2023-01-01", "2023-12-31")
                       )
                            {
                            dobryPowod = true;
                }


                CheckOK = CheckOK && ((dtBliskaData.Year != dtWybranaData.Year) || (dtBliskaData.Year == dtWybranaData.Year && dtWybranaData < dtBliskaData));

                if (CheckOK && f_CzyIstniejePodleganieDla(dtWybranaData, "8", 0, false) && dobryPowod == false)
                {
                    return (-1);
                }
            }
            return 0;
        }

        /// <summary>
        /// Fails when the year is numerically below the MDG_ROK_OD parameter read for today. A
        /// missing parameter makes the rule pass.
        /// </summary>
        public long XM0045_1(string i_sRok)
        {
            if (POMINSPACJE(i_sRok) > 0)
            {
                string sRokMin;
                if (!this.fs_DajParamW("MDG_ROK_OD", "S", DateTime.Now, out sRokMin))
                {
                    return 0;
                }
                int iRokMin = this.atol(sRokMin);

                if (atol(i_sRok) < iRokMin)
                {
                    return (-1);
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies only to identifier 1 in a year not later than the MDG_PLUS_ROK_OD parameter. In
        /// that case income must be present and not negative, and the base must be above zero.
        /// </summary>
        public long XM0046_1(string i_sIdent, string i_sPrzychod, string i_sPodstawa, string i_sRok)
        {
            if (POMINSPACJE(i_sIdent) > 0 && POMINSPACJE(i_sRok) > 0)
            {
                string sRokMin;
                if (!this.fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sRokMin))
                {
                    return 0;
                }
                int iRokMin = this.atol(sRokMin);

                // With a parameter of 2023, identifier "1", year 2022 and income "5000", a base of
                // "0" returns -1 and a base of "100" returns 0.
                if (atol(i_sIdent) == 1 && atol(i_sRok) <= iRokMin)
                {
                    if (POMINSPACJE(i_sPrzychod) == 0)
                    {
                        return (-1);
                    }
                    else
                    {
                        /*Dodanie do uodatku 2
                            A) dla kodu podstawy podlegania płatnik może wykazać jako przychód
                            wartości ujemne. W takiej sytuacji należy wykazać jako podstawę dodatnią.
                            B) dla kodu podstawy podlegania działalność płatnik może wykazać jako
                            podstawę wartość 0. Wtedy jako przychód należy wykazać 0.
                        */
                        if (atof(i_sPrzychod) < 0 || atof(i_sPodstawa) <= 0)
                        {
                            return (-1);
                        }
                    }
                }
            }
            return 0;
        }

		/// <summary>
		/// Covers identifiers 2 to 39 in a year not later than MDG_PLUS_ROK_OD. Unlike XM0046_1,
		/// the year's presence is not tested before atol reads it. Income and base must both be
		/// present.
		/// </summary>
		public long XM0046_2(string i_sIdent, string i_sPrzychod, string i_sPodstawa, string i_sRok)
		{
			if (POMINSPACJE(i_sIdent) > 0)
			{
				string sRokMin;
				if (!this.fs_DajParamW("MDG_PLUS_ROK_OD", "S", DateTime.Now, out sRokMin))
				{
					return 0;
				}
				int iRokMin = this.atol(sRokMin);

				if (atol(i_sIdent) > 1 && atol(i_sIdent) < 40 && atol(i_sRok) <= iRokMin)
				{
					if (POMINSPACJE(i_sPrzychod) == 0 || POMINSPACJE(i_sPodstawa) == 0)
					{
						return (-1);
					}
					else
					{
						/*Dodanie do uodatku 2
                            A) dla kodu podstawy podlegania płatnik może wykazać jako przychód
                            wartości ujemne. W takiej sytuacji należy wykazać jako podstawę dodatnią.
                            B) dla kodu podstawy podlegania działalność płatnik może wykazać jako
                            podstawę wartość 0. Wtedy jako przychód należy wykazać 0.
						*/
						if (atof(i_sPrzychod) != 0 || atof(i_sPodstawa) != 0)
						{
							// Income 0 with base 0 passes, and income 0 with base 100 passes.
							// Income -10 with base 100, or income 100 with base 0, returns -1.
							if (atof(i_sPrzychod) < 0 || atof(i_sPodstawa) <= 0)
							{
								return (-1);
							}
						}
					}

				}
			}
			return 0;
		}
        #endregion
    #endregion
    }
}
