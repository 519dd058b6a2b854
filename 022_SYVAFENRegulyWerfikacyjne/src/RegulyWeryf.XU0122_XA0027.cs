/*
 * Verification rules for a partial class: each public rule method takes form field values as
 * strings and returns 0 when the rule passes, or -1 or a rule-specific code when it reports the
 * case. The XU0122, XU0123, XU0130 and XU0131 rules share one path: they parse the reporting
 * period, fetch coverage rows for the title code, take a start date from those rows, and then test
 * the months elapsed or compare against a minimum base read from a dictionary.
 * DajSumeStawekdziennych reads dated monthly rates from the XML dictionaries and prorates them day
 * by day through DajStawkeDlaOkresu. The remaining rules check single fields against database
 * tables, stored parameters or coded sheets, and in most cases empty input lets the rule pass.
 * Rules that query the database either reuse the shared Command, overwriting its CommandText for
 * each query, or create their own command from Connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Xml;
using SlownikiXml_ns;
using SYVAFEN.REGWER;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf : IRegulyWeryf
	{
        #region BLOK ROZSZERZEŃ
        #region PK010501 - (XU0122-1)
        /// <summary>
        /// Reports code 69012201 for title code 0540 when the only base given is Podst_Z and the
        /// reporting period ends at least six months after the month the matching coverage row
        /// starts to count.
        /// </summary>
        public Int64 XU0122_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z)
        {
            DateTime dPoczOkresu = new DateTime(); DateTime dKonOkresu = new DateTime();
            // Fills dKonOkresu and dPoczOkresu from the period identifier. If the identifier
            // cannot be parsed, the rule has nothing to measure against, so it passes.
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref dKonOkresu, ref dPoczOkresu))
                return 0;
            // Periods that end before the fixed cutoff in code are outside this rule.
            if (dKonOkresu < new DateTime(2018, 08, 01))
                return 0;
            if (Kod_tyt != "0540")
                return 0;
            // Continues only when Podst_EmRent, Podst_Ch and Podst_W are all empty or zero and
            // Podst_Z is nonzero. Any other mix of bases passes here.
            if (    !b_AllNumbersEmptyOrZero(Podst_EmRent, Podst_Ch, Podst_W)
                 || (atof(Podst_Z)==0)
                ) return 0; 

            // Each returned line is pipe-separated: field 0 is a flag string tested against
            // sOczekiwane, and field 1 starts with a yyyy-MM-dd date.
            List<string> lwynik = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt, Prawo_em_rent, St_niep, dPoczOkresu, dKonOkresu, true);

            // The five-letter pattern that a row's flag field must satisfy according to
            // PoprawnoscPodlegan. Rows that do not satisfy it are ignored.
            string sOczekiwane = "NNNNO";
            string sPoprawneZdarzeniePodstawoweSP = "N";

            DateTime dOdWarunkowy = new DateTime();
            // Every matching row overwrites dOdWarunkowy, so when several rows match, the date
            // from the last one is used.
            foreach (string slin in lwynik)
            {
                string[] lineSplittedNoW = slin.Split('|');
                if (PoprawnoscPodlegan(lineSplittedNoW[0], sOczekiwane))
                {
                    sPoprawneZdarzeniePodstawoweSP = "T";
                    // Reads only the first ten characters of field 1, so that field must have at
                    // least ten. If parsing fails, dOdWarunkowy becomes DateTime.MinValue, which
                    // fails the cutoff test further down and makes the rule pass.
                    DateTime.TryParseExact(lineSplittedNoW[1].ToString().Substring(0, 10), "yyyy-MM-dd",
                                                culture, DateTimeStyles.None, out dOdWarunkowy);
                }
            }
            // No row matched the pattern, so there is no start date and the rule passes.
            if (sPoprawneZdarzeniePodstawoweSP == "N")
                return 0;

            DateTime dDataRozliczanegoOkresu;
            // A start after the 1st of a month counts from the 1st of the next month. For example,
            // a start on the 15th of January gives the 1st of February, while a start on the 1st
            // of January stays as it is.
            if (dOdWarunkowy.Day > 1)
            {
                dDataRozliczanegoOkresu = dOdWarunkowy.AddMonths(1);
                dDataRozliczanegoOkresu = new DateTime(dDataRozliczanegoOkresu.Year, dDataRozliczanegoOkresu.Month, 1);
            }
            else
            {
                dDataRozliczanegoOkresu = dOdWarunkowy;
            }

            if (Kod_tyt == "0540")
            {
                // Rechecks the bases, this time requiring Podst_Z to be strictly positive, and
                // requires the start date to be on or after the code's lower bound.
                if (    atof(Podst_EmRent) == 0
                     && atof(Podst_Ch) == 0
                     && atof(Podst_W) == 0
                     && atof(Podst_Z) > 0
                     && dOdWarunkowy >= new DateTime(2018, 3, 31)
                   )
                {
                    // Turns each date into a month index (year*12 + month), so that subtracting
                    // the two gives whole months and works across year ends. For example, a
                    // settled month of February and a period ending in August of the same year
                    // give mies = 6.
                    int poczmies = dKonOkresu.Year * 12 + dKonOkresu.Month;
                    int zdarzmies = dDataRozliczanegoOkresu.Year * 12 + dDataRozliczanegoOkresu.Month;
                    int mies = poczmies - zdarzmies;

                    // mies + 1 counts the settled month itself. With mies = 6 the sum is 7 and the
                    // code is returned; a period ending one month earlier gives 6 and passes.
                    if (mies + 1 >= 7) // w 7 miesiącu jest ten komunikat!, gtr 6
                    {
                        {
                            return 69012201;
                        }
                    }
                }
            }

            return 0;
        }
        #endregion
        #region PK010502 - (XU0123-1)
        /// <summary>
        /// Same flow as XU0122_1 for title code 0540, but it looks only at Podst_Z, so other bases
        /// being filled in does not stop it. It reports 69012301.
        /// </summary>
        public Int64 XU0123_1(string Kod_tyt, string Prawo_em_rent, string St_niep,
                              string Identyfikator_numer, string Identyfikator_okres, string Podst_Z)
        {
            DateTime dPoczOkresu = new DateTime(); DateTime dKonOkresu = new DateTime();
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref dKonOkresu, ref dPoczOkresu))
                return 0;
            if (dKonOkresu < new DateTime(2018, 08, 01))
                return 0;
            if (Kod_tyt != "0540")
                return 0;
            // A zero or unparseable Podst_Z (as read by atof) makes the rule pass.
            if (atof(Podst_Z) == 0)
                return 0;

            List<string> lwynik = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt, Prawo_em_rent, St_niep, dPoczOkresu, dKonOkresu, true);

            string sOczekiwane = "NNNNO";
            string sPoprawneZdarzeniePodstawoweSP = "N";

            DateTime dOdWarunkowy = new DateTime();
            foreach (string slin in lwynik)
            {
                string[] lineSplittedNoW = slin.Split('|');
                // Uses the same flag pattern and the same rule that the last matching row wins as
                // in XU0122_1.
                if (PoprawnoscPodlegan(lineSplittedNoW[0], sOczekiwane))
                {
                    sPoprawneZdarzeniePodstawoweSP = "T";
                    DateTime.TryParseExact(lineSplittedNoW[1].ToString().Substring(0, 10), "yyyy-MM-dd",
                                                culture, DateTimeStyles.None, out dOdWarunkowy);
                }
            }
            if (sPoprawneZdarzeniePodstawoweSP == "N")
                return 0;

            DateTime dDataRozliczanegoOkresu;
            // Rounds the start up to the 1st of the next month unless it is already the 1st,
            // exactly as in XU0122_1.
            if (dOdWarunkowy.Day > 1)
            {
                dDataRozliczanegoOkresu = dOdWarunkowy.AddMonths(1);
                dDataRozliczanegoOkresu = new DateTime(dDataRozliczanegoOkresu.Year, dDataRozliczanegoOkresu.Month, 1);
            }
            else
            {
                dDataRozliczanegoOkresu = dOdWarunkowy;
            }

            if (Kod_tyt == "0540")
            {
                if (    atof(Podst_Z) > 0
                     && dOdWarunkowy >= new DateTime(2018, 3, 31)
                   )
                {
                    // Uses the same month-index difference; the code is returned once mies + 1
                    // reaches 7.
                    int poczmies = dKonOkresu.Year * 12 + dKonOkresu.Month;
                    int zdarzmies = dDataRozliczanegoOkresu.Year * 12 + dDataRozliczanegoOkresu.Month;
                    int mies = poczmies - zdarzmies;

                    if (mies + 1 >= 7) // w 7 miesiącu jest ten komunikat!
                    {
                        {
                            return 69012301;
                        }
                    }
                }
            }

            return 0;
        }
        #endregion
        #region PK011002 - (XU0130-1)
        /// <summary>
        /// For title code 0430, reports 69013001 when any of the four bases exceeds one hundred
        /// times the minimum base that the dictionary gives for the end of the reporting period.
        /// </summary>
        public Int64 XU0130_1(string Kod_tyt, string Prawo_em_rent, string St_niep,
                              string Identyfikator_numer, string Identyfikator_okres,
                              string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z)
        {
            DateTime dPoczOkresu = new DateTime(); DateTime dKonOkresu = new DateTime();
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref dKonOkresu, ref dPoczOkresu))
                return 0;
            if (dKonOkresu < new DateTime(2018, 1, 1))
                return 0;
            if (Kod_tyt != "0430")
                return 0;
            // If all four bases are empty or zero there is nothing to compare, so the rule passes.
            if (    b_AllNumbersEmptyOrZero(Podst_EmRent, Podst_Ch, Podst_W, Podst_Z)
                )
                return 0;
            
            List<string> lwynik = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt, Prawo_em_rent, St_niep, dPoczOkresu, dKonOkresu, true);
            // No coverage rows for the title in the period means the rule passes.
            if (lwynik.Count == 0)
                return 0;

            string sPoprawneZdarzeniePodstawoweSP = "N";

            DateTime dOdWarunkowy = new DateTime();
            // Unlike the 0540 rules, no flag filter is applied: every line sets the flag, and the
            // date of the last line is the one kept.
            foreach (string slin in lwynik)
            {
                string[] lineSplittedNoW = slin.Split('|');
                {
                    sPoprawneZdarzeniePodstawoweSP = "T";
                    DateTime.TryParseExact(lineSplittedNoW[1].ToString().Substring(0, 10), "yyyy-MM-dd",
                                                culture, DateTimeStyles.None, out dOdWarunkowy);
                }
            }
            if (sPoprawneZdarzeniePodstawoweSP == "N")
                return 0;

            if (Kod_tyt == "0430")
            {
                if (    !b_AllNumbersEmptyOrZero(Podst_EmRent, Podst_Ch, Podst_W, Podst_Z)
                         && (dOdWarunkowy >= new DateTime(2018, 1, 1))
                    )
                {
                    // The minimum base is looked up for the end of the period. An empty string
                    // means no entry was found, and the rule passes.
                    string minPodstawa50Ret = minPodstawa50Slownik(dKonOkresu);
                    if (minPodstawa50Ret != "")
                    {
                        double minPodstawa50 = atof(minPodstawa50Ret);
                        // The dictionary value is scaled by 100 before the comparison. For
                        // example, 2500.50 becomes 250050, so a base of 250051 exceeds it while
                        // 250050 does not.
                        minPodstawa50 *= 100;
                        // One base above the scaled minimum is enough to report the rule.
                        if (atof(Podst_EmRent) > minPodstawa50 || atof(Podst_Ch) > minPodstawa50
                            || atof(Podst_W) > minPodstawa50 || atof(Podst_Z) > minPodstawa50)
                        {
                            {
                                return 69013001;
                            }
                        }
                    }
                }
            }

            return 0;
        }
        #endregion
        #region PK011003 - (XU0131-1)
        /// <summary>
        /// The single-field form of XU0130_1: it compares only Podst_Z against the scaled minimum
        /// base and reports 69013101.
        /// </summary>
        public Int64 XU0131_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_Z)
        {
            DateTime dPoczOkresu = new DateTime(); DateTime dKonOkresu = new DateTime();
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref dKonOkresu, ref dPoczOkresu))
                return 0;
            if (dKonOkresu < new DateTime(2018, 1, 1))
                return 0;
            if (Kod_tyt != "0430")
                return 0;
            // An empty Podst_Z lets the rule pass before any database work is done.
            if (EMPTY(Podst_Z))
                return 0;

            List<string> lwynik = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt, Prawo_em_rent, St_niep, dPoczOkresu, dKonOkresu, true);
            if (lwynik.Count == 0)
                return 0;

            string sPoprawneZdarzeniePodstawoweSP = "N";

            DateTime dOdWarunkowy = new DateTime();
            foreach (string slin in lwynik)
            {
                string[] lineSplittedNoW = slin.Split('|');
                {
                    sPoprawneZdarzeniePodstawoweSP = "T";
                    DateTime.TryParseExact(lineSplittedNoW[1].ToString().Substring(0, 10), "yyyy-MM-dd",
                                                culture, DateTimeStyles.None, out dOdWarunkowy);
                }
            }
            if (sPoprawneZdarzeniePodstawoweSP == "N")
                return 0;

            if (    Kod_tyt == "0430"
                 && !EMPTY(Podst_Z)
                 && (dOdWarunkowy >= new DateTime(2018, 1, 1))
                )
            {
                // Looks up the minimum for the end of the reporting period; an empty result
                // passes.
                string minPodstawa50Ret = minPodstawa50Slownik(dKonOkresu);
                if (minPodstawa50Ret != "")
                {
                    double minPodstawa50 = atof(minPodstawa50Ret);
                    minPodstawa50 *= 100;
                    // The comparison is strictly greater, so a Podst_Z exactly equal to the scaled
                    // minimum passes.
                    if (atof(Podst_Z) > minPodstawa50)
                    {
                        {
                            return 69013101;
                        }
                    }
                }
            }
            return 0;
        }
        #endregion
        #endregion

        #region Stawki dzienne
        /// <summary>
        /// Returns the prorated sum of monthly rates over the range from dPoczatek to dKoniec, both
        /// days included, rounded to 2 places. It returns -1 when either dictionary lookup yields
        /// null; parsed rates cannot be negative, so -1 never collides with a real sum.
        /// </summary>
        protected decimal DajSumeStawekdziennych(DateTime dPoczatek, DateTime dKoniec)
        {
            string sPoczatek = dPoczatek.ToString("yyyy-MM-dd");
            string sKoniec = dKoniec.ToString("yyyy-MM-dd");
            decimal dSuma = 0.0m;

            List<cWarunek> lWarunki = new List<cWarunek>();
            lWarunki.Clear();
            // First finds the parameter-kind row by its name, to get the code under which the rate
            // values are stored.
            lWarunki.Add(new cWarunek("SRP_NAZWAPARAM", eOperator.rowny, "STAWKA_MIESIECZNA_DLA_329"));
            XmlNode wierszRodzaju = SlownikiXml.DajWierszW("slU_RodzajParametru", lWarunki);
            if (wierszRodzaju == null)
                return -1;

            string sKolKodParam = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
            // Reads the code through the column name that the dictionary maps for SRP_KODPARAM,
            // rather than a fixed attribute name.
            string sKodParam = wierszRodzaju.Attributes[sKolKodParam].Value;

            lWarunki.Clear();
            lWarunki.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, sKodParam));
            // Selects rate windows that overlap the range: each must start on or before the range
            // end and end on or after the range start.
            lWarunki.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, sKoniec));
            lWarunki.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, sPoczatek));
            ReadOnlyCollection<XmlNode> wiersze = SlownikiXml.DajWierszeW("slU_ParametryWar", lWarunki);
            if (wiersze == null)
                return -1;

            List<string> lStawki = new List<string>();
            string sKolDataOd = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_DATA_WAZN_OD");
            string sKolDataDo = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_DATA_WAZN_DO");
            string sKolWartosc = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
            foreach (XmlNode wiersz in wiersze)
            {
                string sDataOd = wiersz.Attributes[sKolDataOd].Value.ToString();
                string sDataDo = wiersz.Attributes[sKolDataDo].Value.ToString();
                string sWartosc = wiersz.Attributes[sKolWartosc].Value.ToString();
                // Each window is packed as "from|to|value" and split apart again below.
                lStawki.Add(sDataOd + "|" + sDataDo + "|" + sWartosc);
            }

            // A single window is clipped to the requested range the same way, so that days outside
            // its validity are not paid.
            if (lStawki.Count == 1)
            {
                DateTime dOd, dDo;
                decimal dStawka;
                DateTime.TryParseExact(lStawki[0].Split('|')[0].ToString(), "yyyy-MM-dd",
                                       culture, DateTimeStyles.None, out dOd);
                // A window with no end date is open, so only the range end limits it.
                if (!DateTime.TryParseExact(lStawki[0].Split('|')[1].ToString(), "yyyy-MM-dd",
                                            culture, DateTimeStyles.None, out dDo))
                    dDo = dKoniec;
                // AllowDecimalPoint with the invariant culture accepts forms like "1234.56" but
                // not a sign or group separators. A failed parse leaves the rate at 0.
                decimal.TryParse(lStawki[0].Split('|')[2].ToString(), NumberStyles.AllowDecimalPoint,
                                 CultureInfo.InvariantCulture, out dStawka);
                // Clips the window start to the range start.
                if (dOd <= dPoczatek)
                    dOd = dPoczatek;
                if (dDo >= dKoniec)
                    dDo = dKoniec;
                dSuma = DajStawkeDlaOkresu(dOd, dDo, dStawka);
            }
            else
            {
                foreach (string sStawka in lStawki)
                {
                    DateTime dOd, dDo;
                    decimal dStawka;
                    // Each window is clipped to the range in the same way, and their prorated
                    // amounts are added together.
                    DateTime.TryParseExact(sStawka.Split('|')[0].ToString(), "yyyy-MM-dd",
                                           culture, DateTimeStyles.None, out dOd);
                    // Here an end date that fails to parse leaves dDo at DateTime.MinValue, so
                    // that window adds 0.
                    DateTime.TryParseExact(sStawka.Split('|')[1].ToString(), "yyyy-MM-dd",
                                           culture, DateTimeStyles.None, out dDo);
                    decimal.TryParse(sStawka.Split('|')[2].ToString(), NumberStyles.AllowDecimalPoint,
                                     CultureInfo.InvariantCulture, out dStawka);
                    if (dOd <= dPoczatek)
                        dOd = dPoczatek;
                    if (dDo >= dKoniec)
                        dDo = dKoniec;
                    dSuma += DajStawkeDlaOkresu(dOd, dDo, dStawka);
                }
            }
            // Each window's amount is already rounded, and the total is rounded once more to 2
            // places, away from zero.
            return decimal.Round(dSuma, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Walks month by month from dPoczatek to dKoniec. For each month it divides the monthly
        /// rate by that month's length, multiplies by the days covered, and rounds. Example: a rate
        /// of 310 from the 15th of January to the 10th of February gives 17 days × 10 = 170.00 plus
        /// 10 × 310/28 = 110.71, for 280.71. A start after the end returns 0.
        /// </summary>
        private decimal DajStawkeDlaOkresu(DateTime dPoczatek, DateTime dKoniec, decimal StawkaMiesieczna)
        {
            decimal dSuma = 0;
            while (dPoczatek <= dKoniec)
            {
                DateTime dPoczMiesiaca = new DateTime(dPoczatek.Year, dPoczatek.Month, 1);
                DateTime dKonMiesiaca = dPoczMiesiaca.AddMonths(1).AddDays(-1);

                // The month's length in days, so 28 to 31 depending on the month and year.
                double dniMiesiaca = dKonMiesiaca.Subtract(dPoczMiesiaca).TotalDays + 1;
                decimal dStawkaDzienna = StawkaMiesieczna / (decimal)dniMiesiaca;

                double dni;
                if (dKoniec <= dKonMiesiaca)
                    dni = dKoniec.Subtract(dPoczatek).TotalDays + 1;
                else
                    dni = dKonMiesiaca.Subtract(dPoczatek).TotalDays + 1;

                // Rounds each month's share separately, so the total can differ by a few
                // hundredths from prorating the whole range in one step.
                dSuma += decimal.Round(dStawkaDzienna * (decimal)dni, 2, MidpointRounding.AwayFromZero);
                // Moves on to the 1st of the next month. The loop stops once that date passes
                // dKoniec.
                dPoczatek = dKonMiesiaca.AddDays(1);
            }
            return decimal.Round(dSuma, 2, MidpointRounding.AwayFromZero);
        }
        #endregion

        #region WERFIKACJE PK0145 (GP0087-1)
        /// <summary>
        /// One of eight thin wrappers around XU0145_common. Each fixes a flag and its base field:
        /// SP with IV_37, ZD with VII_7, FP with VIII_3, FE with IX_3.
        /// </summary>
        public Int64 XU0145_1(String iIdentyfikatorNumer,    // 0
                          String iIdentyfikatorOkres,     // 1
                          String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "SP";
            String podstawa = podstawaK_145;

            // pole podstawy
            String pole_podstawy = "IV_37";

            // Variants 1 to 4 pass podstawaK_145 in the fifth argument and null in the sixth.
            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, podstawa, null, pole_podstawy, flagaWSP);
        }
        /// <summary>
        /// The ZD flag paired with field VII_7, using podstawaK_145.
        /// </summary>
        public Int64 XU0145_2(String iIdentyfikatorNumer,    // 0
                          String iIdentyfikatorOkres,     // 1
                          String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "ZD";
            String podstawa = podstawaK_145;
            // pole podstawy
            String pole_podstawy = "VII_7";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                nazTab, podstawa, null, pole_podstawy, flagaWSP);
        }

		/// <summary>
		/// The FP flag paired with field VIII_3, using podstawaK_145.
		/// </summary>
		public Int64 XU0145_3(String iIdentyfikatorNumer,    // 0
							  String iIdentyfikatorOkres,     // 1
						      String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "FP";
            String podstawa = podstawaK_145;
            // pole podstawy
            String pole_podstawy = "VIII_3";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, podstawa, null, pole_podstawy, flagaWSP);
        }

        /// <summary>
        /// The FE flag paired with field IX_3, using podstawaK_145.
        /// </summary>
        public Int64 XU0145_4(String iIdentyfikatorNumer,    // 0
                              String iIdentyfikatorOkres,     // 1
                              String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "FE";
            String podstawa = podstawaK_145;
            // pole podstawy
            String pole_podstawy = "IX_3";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, podstawa, null, pole_podstawy, flagaWSP);
        }
        /// <summary>
        /// Variants 5 to 8 repeat the four flag and field pairs, but pass podstawaP_145 in the
        /// sixth argument, with null in the fifth.
        /// </summary>
        public Int64 XU0145_5(String iIdentyfikatorNumer,    // 0
                              String iIdentyfikatorOkres,     // 1
                              String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "SP";
            String podstawa = podstawaP_145;

            // pole podstawy
            String pole_podstawy = "IV_37";

            // The basis goes in the sixth slot here, the reverse of XU0145_1.
            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, null, podstawa, pole_podstawy, flagaWSP);
        }
        public Int64 XU0145_6(String iIdentyfikatorNumer,    // 0
                              String iIdentyfikatorOkres,     // 1
                              String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "ZD";
            String podstawa = podstawaP_145;
            // pole podstawy
            String pole_podstawy = "VII_7";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, null, podstawa, pole_podstawy, flagaWSP);
        }

        public Int64 XU0145_7(String iIdentyfikatorNumer,    // 0
                              String iIdentyfikatorOkres,     // 1
                              String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "FP";
            String podstawa = podstawaP_145;
            // pole podstawy
            String pole_podstawy = "VIII_3";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, null, podstawa, pole_podstawy, flagaWSP);
        }
        public Int64 XU0145_8(String iIdentyfikatorNumer,    // 0
                              String iIdentyfikatorOkres,     // 1
                              String iKwotaSkladek)           // 2
        {
            string nazTab = NazwaTabeliRepliki();
            // flaga do odmiany
            String flagaWSP = "FE";
            String podstawa = podstawaP_145;
            // pole podstawy
            String pole_podstawy = "IX_3";

            return XU0145_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKwotaSkladek,
                                 nazTab, null, podstawa, pole_podstawy, flagaWSP);
        }
        /// <summary>
        /// Returns -1 when the settlement declaration linked to the current GUIDKEDU has any of the
        /// four base fields positive while the matching contribution amount is zero.
        /// </summary>
        public Int64 XU0145_9(string iIdentyfikatorNumer, string iIdentyfikatorOkres,
                              string iKwotaSkladekSP, string iKwotaSkladekZD, string iKwotaSkladekFP, string iKwotaSkladekFE)
        {
            string nazTab = NazwaTabeliRepliki();
            decimal iKwotaSklad;
            // 1. jeżeli pola podstawy są niewypełnione oraz skladka jest 0
            // wtedy jest blad
            if (!decimal.TryParse(iKwotaSkladekSP, out iKwotaSklad))
            {
                // An amount that cannot be parsed is treated as zero, which can make its branch of
                // the condition true.
                iKwotaSkladekSP = "0";
            }
            else
            {
                // Amounts are divided by 100 and written with the invariant culture so they form
                // valid SQL numeric literals; for example, "12345" becomes "123.45".
                iKwotaSkladekSP = (iKwotaSklad / 100).ToString("0.00", CultureInfo.InvariantCulture);
            }

            if (!decimal.TryParse(iKwotaSkladekZD, out iKwotaSklad))
            {
                iKwotaSkladekZD = "0";
            }
            else
            {
                iKwotaSkladekZD = (iKwotaSklad / 100).ToString("0.00", CultureInfo.InvariantCulture);
            }

            if (!decimal.TryParse(iKwotaSkladekFP, out iKwotaSklad))
            {
                iKwotaSkladekFP = "0";
            }
            else
            {
                iKwotaSkladekFP = (iKwotaSklad / 100).ToString("0.00", CultureInfo.InvariantCulture);
            }

            if (!decimal.TryParse(iKwotaSkladekFE, out iKwotaSklad))
            {
                iKwotaSkladekFE = "0";
            }
            else
            {
                iKwotaSkladekFE = (iKwotaSklad / 100).ToString("0.00", CultureInfo.InvariantCulture);
            }

            // The four clauses are joined with OR, so a single base field with a zero contribution
            // is enough to match a row.
            String pole_pod = " ((IV_37 IS NOT NULL AND IV_37>0 ) AND " + iKwotaSkladekSP + " = 0) OR " +
                              "((VII_7 IS NOT NULL AND VII_7>0) AND " + iKwotaSkladekZD + " = 0) OR " +
                              " ((VIII_3 IS NOT NULL AND VIII_3>0) AND " + iKwotaSkladekFP + " = 0 ) OR " +
                              " ((IX_3 IS NOT NULL AND IX_3>0) AND " + iKwotaSkladekFE + " = 0 ) ";

            int num_deklar;
            String dRok = iIdentyfikatorNumer;
            // If the identifier number is not an integer, num_deklar stays 0.
            int.TryParse(dRok, out num_deklar);
            int poc_prz_tkl, kon_prz_tkl;
            string guidkedu_korekta;
            // Fills the range bounds for the declaration number. When the range starts at this
            // very number, the rule passes without querying.
            ZakresPrzedzialuTKL(null, num_deklar,
                                out poc_prz_tkl, out kon_prz_tkl,
                                out guidkedu_korekta);
            if (poc_prz_tkl == num_deklar)
                return 0;
            {
                // Reuses the shared command, so each query below replaces the previous
                // CommandText.
                DbCommand cmd = Command;
                // wywołanie zapytan do funkcji wyliczajacej, czy jest błąd, czy blad jest uznany przez KORZROZL jako pozytywny
                String lguid = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
                // Finds the TKL number for the current GUIDKEDU. No row means the rule passes.
                cmd.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + lguid;
                Object val = cmd.ExecuteScalar();
                if (val != null)
                {
                    String tkl1 = val.ToString();
                    // A number shorter than 12 characters is not looked up, and the rule passes.
                    if (tkl1.Length < 12) return 0;
                    string dQuery = "SELECT TKL1 FROM {0} WHERE TKL1='{1}' AND ( {2} ) ";
                    // Single quotes in the number are doubled so it stays inside its SQL string
                    // literal.
                    dQuery = string.Format(dQuery, "DOKROZL_DEKLARACJA", tkl1.Replace("'", "''"), pole_pod);
                    cmd.CommandText = dQuery;
                    val = cmd.ExecuteScalar();
                    if (val != null)
                    {
                        // A declaration row matched the zero-contribution condition.
                        return -1;
                    }
                }
            }
            return 0;
        }
        #endregion
        #region PK0101 - nazwaSkrocona (XU0101-1)
        /// <summary>
        /// Passes when the trimmed short name matches a payer's NAZWASKR. When it contains an inner
        /// space, the name also passes if it matches "first last" or "last first". It returns -1
        /// when nothing matches. An empty name, or no known payer (ID_PL_DRAMERO 0), passes.
        /// </summary>
        public Int64 XU0101_1(string nazwaSkrocona)
        {
            if (ID_PL_DRAMERO == 0)
                return 0;

            nazwaSkrocona = nazwaSkrocona.Trim();
            if (nazwaSkrocona.Length > 0)
            {
                string sSelect = "SELECT ID FROM PLATN_IDENT WHERE ";
                DbCommand cmd = Command;
                // TRIM on the column lets values stored with padding still match the trimmed
                // input.
                string sQuery = sSelect + "TRIM(NAZWASKR) = '{0}'";
                cmd.CommandText = string.Format(sQuery, nazwaSkrocona.Replace("'", "''"));
                Object val = cmd.ExecuteScalar();
                if (val != null)
                    return 0;

                if (nazwaSkrocona.IndexOf(' ') > 0)
                {
                    // These name forms are tried only if the exact short-name match found nothing.
                    sQuery = sSelect + "TRIM(IMIEPIERW)||' '||TRIM(NAZWISKO) = '{0}'";
                    cmd.CommandText = string.Format(sQuery, nazwaSkrocona.Trim().Replace("'", "''"));
                    val = cmd.ExecuteScalar();
                    if (val != null)
                        return 0;

                    // The reversed order, surname before first name, is the last attempt before
                    // the rule fails.
                    sQuery = sSelect + " TRIM(NAZWISKO)||' '||TRIM(IMIEPIERW) = '{0}'";
                    cmd.CommandText = string.Format(sQuery, nazwaSkrocona.Trim().Replace("'", "''"));
                    val = cmd.ExecuteScalar();
                    if (val != null)
                        return 0;
                }
                return -1;
            }
            return 0;
        }
        #endregion
        #region PK0102 - numerRachunkuBankowego (XU0102-1)
        /// <summary>
        /// Fails with -1 when the trimmed account number is not found among the stored account
        /// numbers. The match is exact text, so spaces inside the number must match as well.
        /// </summary>
        public Int64 XU0102_1(string numerRachunkuBankowego)
        {
            // Without a payer identifier the rule cannot apply and passes.
            if (ID_PL_DRAMERO == 0)
                return 0;

            numerRachunkuBankowego = numerRachunkuBankowego.Trim();
            if (numerRachunkuBankowego.Length > 0)
            {
                DbCommand cmd = Command;
                string sQuery = "SELECT ID FROM PLATN_RACHBANK_NRS WHERE TRIM(NR_RACH_BANK) = '{0}'";
                cmd.CommandText = string.Format(sQuery, numerRachunkuBankowego.Trim().Replace("'", "''"));
                Object val = cmd.ExecuteScalar();
                if (val == null)
                    return -1;
            }
            return 0;
        }
        #endregion
        #region PK0021 - DATA_WYPEŁNIENIA_WNIOSKU
        /// <summary>
        /// Rejects a fill-in date that falls on or before the RIA_ROK_DO parameter date. Empty
        /// input, a value that fails the format check, or a missing parameter all pass.
        /// </summary>
        public Int64 GP0040_8(string i_sDataWypelnienia)
        {
            DateTime dDataWyplaty;
            //Sprawdza czy to jest pusto
            if (POMINSPACJE(i_sDataWypelnienia) == 0)
            {
                // pusto itd.
                return 0;
            }

            // The date is compared only when f_WRFElemT_DATA_DDMMRRRR returns 0 for the input.
            if (f_WRFElemT_DATA_DDMMRRRR(i_sDataWypelnienia) == 0)
            {
                string sRokDo;
                // Reads RIA_ROK_DO as of the current moment; if the parameter cannot be read, the
                // rule passes.
                if (!fs_DajParamW("RIA_ROK_DO", "D", System.DateTime.Now, out sRokDo)) return 0;
                // Convert.ToDateTime reads the parameter text using the current culture.
                DateTime dRokDo = System.Convert.ToDateTime(sRokDo);
                WRFDelSpacje(ref i_sDataWypelnienia);

                DateTime.TryParseExact(i_sDataWypelnienia,
                                       "ddMMyyyy", culture, DateTimeStyles.None, out dDataWyplaty);
                // Strictly less than the parameter date plus one day, so a date equal to
                // RIA_ROK_DO fails and the day after passes. If the parse fails, DateTime.MinValue
                // also fails.
                if (dDataWyplaty < dRokDo.AddDays(1))
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion
        #region PK0059 - kodPodstawy_XA0004
        /// <summary>
        /// When POMINSTRCMP returns 0 for the code 550, the legal basis field must not be empty.
        /// </summary>
        public Int64 XA0004_1(string i_sKodPodstawy, string i_sPodstawaPrawna)
        {
            //Sprawdza czy to jest pusto
            if (POMINSPACJE(i_sKodPodstawy) == 0)
            {
                // pusto itd.
                return 0;
            }

            //Przypisuje kodpodst = 550
            if (POMINSTRCMP(i_sKodPodstawy, "550") == 0)
            {
                //Jezeli nie ma nic w podst prawnej 
                if (POMINSPACJE(i_sPodstawaPrawna) == 0)
                {
                    return -1;
                }
            }
            return 0;
        }
        #endregion
        #region PK0046	- icomWPKTYM_XA0005-1
        /// <summary>
        /// The payment year must be later than the income year. If either field is empty, the rule
        /// passes.
        /// </summary>
        public Int64 XA0005_1(string i_sRokWyplaty, string i_sPrzychodZaRok)
        {
            Int64 i64RokWyplaty;
            Int64 i64PrzychodZaRok;
            //Program sprawdza czy jest puste - pc->rok_wyp, pc->przychod_za_rok, 
            if (POMINSPACJE(i_sRokWyplaty) == 0 || POMINSPACJE(i_sPrzychodZaRok) == 0)
            {
                //Pusto itd
                return 0;
            }
            WRFDelSpacje(ref i_sRokWyplaty);
            WRFDelSpacje(ref i_sPrzychodZaRok);

            i64RokWyplaty = atol(i_sRokWyplaty); ;
            i64PrzychodZaRok = atol(i_sPrzychodZaRok);
            // An equal year fails, as does an earlier one: payment in year N needs income from
            // year N-1 or before.
            if (i64RokWyplaty <= i64PrzychodZaRok)
            {
                return -1;
                //blad zly rok
            }
            // XA0005 i  wszystko OK
            return 0;
        }
        #endregion
        #region PK0061 - rok. XA0006-1
        /// <summary>
        /// Fails when the payment year, read with atol after spaces are removed, is below the fixed
        /// minimum year in code.
        /// </summary>
        public Int64 XA0006_1(string i_sRokWyplaty)
        {
            Int64 i64RokWyplaty;
            //Program sprawdza czy jest puste
            if (POMINSPACJE(i_sRokWyplaty) == 0)
            {
                //Pusto itd
                return 0;
            }
            WRFDelSpacje(ref i_sRokWyplaty);
            i64RokWyplaty = atol(i_sRokWyplaty); ;
            if (i64RokWyplaty < 1999)
            {
                return -1;
                //blad zly rok
            }
            // XA0006 i  wszystko OK
            return 0;
        }
        #endregion
        #region PK0059 - kodPoslugigiwaniaSie_XA0007-1
        /// <summary>
        /// Fails when the payment year is later than the year of the RIA_ROK_DO parameter. Empty
        /// input or a parameter that cannot be read passes.
        /// </summary>
        public Int64 XA0007_1(string i_sRokWyplaty)
        {
            Int64 i64RokWyplaty;
            //Program sprawdza czy jest puste
            if (POMINSPACJE(i_sRokWyplaty) == 0)
            {
                //Pusto itd
                return 0;
            }
            WRFDelSpacje(ref i_sRokWyplaty);
            string sRokDo;
            // The parameter is read as of the current moment, and only its year is used in the
            // comparison.
            if (!fs_DajParamW("RIA_ROK_DO", "D", System.DateTime.Now, out sRokDo)) return 0;
            DateTime dRokDo = System.Convert.ToDateTime(sRokDo);
            WRFDelSpacje(ref i_sRokWyplaty);
            i64RokWyplaty = atol(i_sRokWyplaty); ;
            //Jezeli wiekszy niz RIA_ROK_DO
            if (i64RokWyplaty > dRokDo.Year)
            {
                return -1;
                //blad zly rok
            }
            // XA0007 i  wszystko OK
            return 0;
        }
        #endregion
        #region PK0070 - GdyJestToZgodnaZeSlownikiem
        /// <summary>
        /// Checks the value against the SL_KOD_ZGL_RIA dictionary through the shared helper, which
        /// produces the result.
        /// </summary>
        public Int64 WD0019_30(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_ZGL_RIA, i_sT_SLOWNIK);
        }
        /// <summary>
        /// The same check, against the SL_KOD_STR_ROZW dictionary.
        /// </summary>
        public Int64 WD0019_31(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_STR_ROZW, i_sT_SLOWNIK);
        }
        #endregion
        #region PK0073 - XP0163_3
        /// <summary>
        /// The expiry code must be valid in sheet 10063 as of the termination date. The check needs
        /// both fields, so if either is empty the rule passes.
        /// </summary>
        public Int64 XP0163_3(string i_sKodWygasniecia, string i_sDataRozwiazania)
        {
            Int64 return_value = 0;

            if (POMINSPACJE(i_sKodWygasniecia) == 0 || POMINSPACJE(i_sDataRozwiazania) == 0)
            {
                // pusto itd.
                return 0;
            }
            // Turns the date text into the integer form that the sheet lookup takes as its as-of
            // date.
            int iDataOtwarciaSL = sl_iPrzeksztalcDateDlaSlownika(i_sDataRozwiazania);

            if (fb_WRFKodSprawdzArkusze(10063, i_sKodWygasniecia, iDataOtwarciaSL) == false)
            {
                return -1; //Blad GP0231
            }
            return return_value;
        }
        #endregion
        #region PK0074 - XP0163_4
        /// <summary>
        /// The same check as XP0163_3, for the basis code against sheet 10064.
        /// </summary>
        public Int64 XP0163_4(string i_sKodPodstawy, string i_sDataRozwiazania)
        {
            Int64 return_value = 0;

            if (POMINSPACJE(i_sKodPodstawy) == 0 || POMINSPACJE(i_sDataRozwiazania) == 0)
            {
                // pusto itd.
                return 0;
            }
            int iDataOtwarciaSL = sl_iPrzeksztalcDateDlaSlownika(i_sDataRozwiazania);

            if (fb_WRFKodSprawdzArkusze(10064, i_sKodPodstawy, iDataOtwarciaSL) == false)
            {
                return -1; //Blad GP0231
            }
            return return_value;
        }
        #endregion
        #region PK0090 - XA0008_1 Wymiar czasu pracy
        /// <summary>
        /// Applies only when at least one of the eight working-time fields is filled. The title
        /// code must then be valid in sheet 10067 as of i_sRok.
        /// </summary>
        public Int64 XA0008_1(string i_sDataOd1, string i_sDataDo1, string i_sWymiarLicznik1, string i_sWymiarMianownik1, string i_sDataOd2, string i_sDataDo2, string i_sWymiarLicznik2, string i_sWymiarMianownik2, string i_sKodTyt, string i_sRok)
        {
            if (POMINSPACJE(i_sDataOd1) > 0 || POMINSPACJE(i_sDataDo1) > 0 || POMINSPACJE(i_sWymiarLicznik1) > 0 || POMINSPACJE(i_sWymiarMianownik1) > 0 ||
                POMINSPACJE(i_sDataOd2) > 0 || POMINSPACJE(i_sDataDo2) > 0 || POMINSPACJE(i_sWymiarLicznik2) > 0 || POMINSPACJE(i_sWymiarMianownik2) > 0)
            {
                //Do sprawdzenia Rok
                int iDataOtwarciaSL = sl_iPrzeksztalcDateDlaSlownika(i_sRok);

                if (!fb_WRFKodSprawdzArkusze(10067, i_sKodTyt, iDataOtwarciaSL))
                {
                    //Blad GP0231
                    return -1;
                }
            }
            return 0;
        }
        #endregion
        #region PK0091 - XA0001_1 Wymiar czasu pracy
        /// <summary>
        /// When any termination field is filled and POMINSPACJE of the title code exceeds 2, the
        /// title code must be valid in sheet 10068. The deregistration date must also fall more
        /// than one day after RIA_ROK_DO.
        /// </summary>
        public Int64 XA0001_1(string i_sKodTytUbezpieczenia, string i_sDataWyrejestrowania,
                              string i_sDataRozwiazania, string i_sKodWygas, string i_sKodPodstawy, string i_sPodstawaPrawna, string i_sStrona)
        {
            if (POMINSPACJE(i_sDataRozwiazania) > 0 || POMINSPACJE(i_sKodWygas) > 0 || POMINSPACJE(i_sKodPodstawy) > 0 || POMINSPACJE(i_sPodstawaPrawna) > 0 || POMINSPACJE(i_sStrona) > 0)
            {
                if (POMINSPACJE(i_sKodTytUbezpieczenia) > 2)
                {
                    string sRokDo;
                    // If RIA_ROK_DO cannot be read, the rule passes.
                    if (!fs_DajParamW("RIA_ROK_DO", "D", System.DateTime.Now, out sRokDo)) return 0;
                    DateTime dRokDo = System.Convert.ToDateTime(sRokDo);
                    WRFDelSpacje(ref i_sDataWyrejestrowania);

                    DateTime dDataWyrejestrowania;
                    DateTime.TryParseExact(i_sDataWyrejestrowania,
                                            "ddMMyyyy", culture, DateTimeStyles.None, out dDataWyrejestrowania);

                    // Passes 0 as the as-of date for the sheet lookup. A deregistration date that
                    // cannot be parsed becomes DateTime.MinValue and fails the date test.
                    if (fb_WRFKodSprawdzArkusze(10068, i_sKodTytUbezpieczenia, 0) == false || dDataWyrejestrowania <= dRokDo.AddDays(1))
                    {
                        return -1; //Blad GP0231
                    }
                }
            }
            return 0;
        }
        #endregion
        #region PK0032 - XA0027-1 - wersja WERF
        /// <summary>
        /// For a payer and insured person, fails when the reporting month lies outside the
        /// insurance coverage periods, no K_ZUA_ZZA record covers the case, some of the 27 detail
        /// fields are filled, and the title code is not valid in sheet 10060 for that month.
        /// </summary>
        public Int64 XA0027_1(string i_sKodTyt, string i_sPrawoEmRent, string i_sStNiep,
                              string i_sIdentOkres,
                              string i_sDataWyp,
                              string i_sDataIIIB01, string i_sKwotaIIIB02, string i_sDataIIIB03, string i_sKwotaIIIB04, string i_sDataIIIB05, string i_sKwotaIIIB06,
                              string i_sDataIIIC01, string i_sKwotaIIIC02, string i_sDataIIIBC3, string i_sKwotaIIIC04, string i_sDataIIIC05, string i_sKwotaIIIC06,
                              string i_sDataIIID01,
                              string i_sDataIIIE01, string i_sKwotaIIIE02, string i_sDataIIIE03, string i_sKwotaIIIE04, string i_sDataIIIE05, string i_sKwotaIIIE06,
                              string i_sDataOd1, string i_sDataDo1, string i_sWymiarL1, string i_sWymiarM1, string i_sDataOd2, string i_sDataDo2, string i_sWymiarL2, string i_sWymiarM2)
        {

            // Both identifiers are needed to look up coverage; if either is 0, the rule passes.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
                return 0;

            DateTime dIdentOkres;
            // The period must pass sl_PoprawnaData_MMRRRR and parse as MMyyyy; otherwise the rule
            // passes.
            if (sl_PoprawnaData_MMRRRR(i_sIdentOkres) != 0)
            {
                return 0;
            }
            if (!EXIST(i_sKodTyt) || !EXIST(i_sPrawoEmRent) || !EXIST(i_sStNiep))
            {
                return 0;
            }
            if (!DateTime.TryParseExact(i_sIdentOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentOkres))
            {
                return 0;
            }
            // The last day of the reporting month. For example, a period "022020" gives the 29th
            // because that year is a leap year.
            DateTime dKoniecOkresu = dIdentOkres.AddMonths(1).AddDays(-1);
            string where = "";
            // An empty field filters on IS NULL rather than on equality, so coverage rows match
            // only with the same presence of PRDOEM and STNIEP; quotes in the values are doubled.
            if (POMINSPACJE(i_sPrawoEmRent) > 0)
            {
                where += " AND PRDOEM = '" + i_sPrawoEmRent.Replace("'", "''") + "'";
            }
            else
            {
                where += " AND PRDOEM IS NULL";
            }
            if (POMINSPACJE(i_sStNiep) > 0)
            {
                where += " AND STNIEP = '" + i_sStNiep.Replace("'", "''") + "'";
            }
            else
            {
                where += " AND STNIEP IS NULL";
            }
            List<OdDo> lista_okresow;
            // A separate command from Connection is used here and disposed after the lookup,
            // leaving the shared Command untouched.
            using (DbCommand cmd = Connection.CreateCommand())
            {
                lista_okresow = TablicaOkresowPodleganiaUbezp(ID_PL_DRAMERO.ToString(), ID_UB_DRAMERO.ToString(), i_sKodTyt, where, cmd);
            }
            // Takes the month end first and the month start second; the remaining checks run only
            // when this returns false.
            if (!SprawdzCzyWOkresie(lista_okresow, dKoniecOkresu, dIdentOkres))
            {
                // A matching K_ZUA_ZZA record for the payment date makes the rule pass.
                if (!f_Jest_K_ZUA_ZZA(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKodTyt, i_sPrawoEmRent, i_sStNiep, i_sDataWyp))
                {
                    // If every detail and working-time field is empty or zero, the form claims
                    // nothing for the month, and the rule passes.
                    if (
                        !b_AllNumbersEmptyOrZero(i_sDataIIIB01, i_sKwotaIIIB02, i_sDataIIIB03, i_sKwotaIIIB04, i_sDataIIIB05, i_sKwotaIIIB06,
                             i_sDataIIIC01, i_sKwotaIIIC02, i_sDataIIIBC3, i_sKwotaIIIC04, i_sDataIIIC05, i_sKwotaIIIC06,
                             i_sDataIIID01,
                             i_sDataIIIE01, i_sKwotaIIIE02, i_sDataIIIE03, i_sKwotaIIIE04, i_sDataIIIE05, i_sKwotaIIIE06,
                             i_sDataOd1, i_sDataDo1, i_sWymiarL1, i_sWymiarM1, i_sDataOd2, i_sDataDo2, i_sWymiarL2, i_sWymiarM2)
                    )
                    {
                        // The sheet lookup uses the period converted by sl_PrzeksztalcDate_MMRRRR
                        // as its as-of date.
                        if (!fb_WRFKodSprawdzArkusze(10060, i_sKodTyt,
                                                        (int)sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres)))
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        #endregion
    }
}
