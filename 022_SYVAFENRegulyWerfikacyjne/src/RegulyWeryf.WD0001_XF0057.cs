/*
 * Declaration-check rules that compare a declaration's filing date with dates from settings and
 * from the payment-deadline dictionary. Every WD0001 rule returns 0 to pass or -1 to flag, and
 * returns 0 early when an input is blank, a setting is missing or unparsable, or no deadline day
 * is found. Each one takes as the filing date the later of today and the parsed i_sDataWypel.
 * Rules with a deadline take a day of the month from slU_TerminPlatnosci, build a date from it,
 * pass it through dajPierwszyWolnyDzien, add PRZEDAW_BIEZACE_MC_WSTECZ months and pass it through
 * again. XF0057_1 works on a whole KEDU submission: it counts the distinct identifier numbers and
 * periods across its RCA, RSA, RZA and DRA documents, and records error 68000701 with its
 * locations when they do not share exactly one of each.
 */
using System;
using System.Collections.Generic;
using SYVAFEN.REGWER;
using System.Data.Common;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.STALEWERYFIKACJI;
using System.Data;
using System.Xml;
using System.Globalization;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using SlownikiXml_ns;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Funkcje

        /// <summary>
        /// Yearly rule for identifiers other than 1 and 40. It flags a filing made after the
        /// PRZEDAW_DATA_DO date for a year no later than the year of PRZEDAW_KOREKTA_DO.
        /// </summary>
        public long WD0001_2(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            // A blank identifier or year makes the rule pass; the same early exit opens every
            // WD0001 rule.
            if(POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0) {
                return 0;
            }
            // Identifiers 1 and 40 are left to WD0001_3, which accepts only those two.
            if (atol(i_sIdentNumer) == 1 || atol(i_sIdentNumer) == 40)
            {
                return 0;
            }
            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            // When parsing fails, TryParseExact sets DataWyp to DateTime.MinValue, not to today.
            // The comparison on the next line then replaces it with today.
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            // The effective filing date is never earlier than today. For example, "15032023"
            // parsed on a later day gives today's date, and an unparsable or empty string also
            // gives today.
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;
            
            string sData;
            string sKorekta;

            DateTime dKorekta;
            DateTime dData;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out sData)) { return 0; }      // okres
            if (!fs_DajParamW("PRZEDAW_DATA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }       // biezacy rok

            // dKorekta therefore receives PRZEDAW_KOREKTA_DO and dData receives PRZEDAW_DATA_DO.
            // DateTime.TryParse reads both with the current culture.
            if (!DateTime.TryParse(sData, out dKorekta)) { return 0; }
            if (!DateTime.TryParse(sKorekta, out dData)) { return 0; }

            // Example: with PRZEDAW_DATA_DO 2023-12-31 and PRZEDAW_KOREKTA_DO 2018-06-30, year
            // 2018 filed on 2024-01-10 returns -1, while year 2019 passes.
            if (DataWypelnienia > dData)
            {
                if (atol(i_sRok) <= dKorekta.Year)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Yearly deadline rule that applies only to identifiers 1 and 40. It flags a year later
        /// than the year of PRZEDAW_KOREKTA_DO when its computed deadline is already past on the
        /// filing date.
        /// </summary>
        public long WD0001_3(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0) {
                return 0;
            }
            if (atol(i_sIdentNumer) != 1 && atol(i_sIdentNumer) != 40)
            {
                return 0;
            }
            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            string sKorekta;
            string sMiesiace;
            // Day of the month used when the dictionary has no matching row or the column name
            // cannot be resolved.
            string sTermin = "20";

            DateTime dKorekta;
            int iMiesiace;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sMiesiace)) { return 0; }         // rok

            if (!DateTime.TryParse(sKorekta, out dKorekta)) { return 0; }
            if (!int.TryParse(sMiesiace, out iMiesiace)) { return 0; }

            // Selects the dictionary row whose OKRES_OD and OKRES_DO range is tested against
            // January 1 of the given year, with TERMIN_DEKLARACJI fixed at "6".
            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, "6"));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                // The dictionary column is read by the attribute name that DajNazweKolumny
                // returns; a null name keeps the default day.
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            // Only an empty attribute value reaches this exit, because sTermin starts as "20"
            // here.
            if (sTermin == "")
            {
                return 0;
            }

            // The deadline base is January of the following year. For example, year 2020 with day
            // "20" gives "2021-01-20". ParseExact throws if the composed text is not a valid date,
            // for instance a day above 31.
            DateTime dRok = DateTime.ParseExact((atol(i_sRok) + 1) + "-01-" + atol(sTermin).ToString("d2"), "yyyy-MM-dd", this.culture);
            dRok = this.dajPierwszyWolnyDzien(dRok);
            // The month count from PRZEDAW_BIEZACE_MC_WSTECZ is added after the first
            // dajPierwszyWolnyDzien step, and the result goes through it again.
            DateTime dTermin = dRok.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // Example: with PRZEDAW_KOREKTA_DO in 2018, year 2020, day 20 and 60 months, the
            // deadline is about 2026-01-20. A filing after it returns -1, and year 2018 always
            // passes.
            if (atol(i_sRok) > dKorekta.Year && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same check as WD0001_3, but for identifiers other than 1 and 40, and with the deadline
        /// month taken from UBEZP_MDG_ROK instead of January of the next year.
        /// </summary>
        public long WD0001_4(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0) {
                return 0;
            }
            if (atol(i_sIdentNumer) == 1 || atol(i_sIdentNumer) == 40)
            {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;
            
            string sKorekta;
            string sMiesiace;
            string sTermin = "20";

            DateTime dKorekta;
            int iMiesiace;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sMiesiace)) { return 0; }         // rok

            if (!DateTime.TryParse(sKorekta, out dKorekta)) { return 0; }
            if (!int.TryParse(sMiesiace, out iMiesiace)) { return 0; }            

            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, "6"));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // The year is inserted into the SQL as the number produced by atol. ExecuteScalar
            // returns the first column of the first row.
            DbCommand oCom = RegulySkrosneBazyObj.CreateCommand("SELECT MDG_MC_START FROM UBEZP_MDG_ROK A WHERE A.ROK = " + atol(i_sRok), Connection);
            object ObjDrOMC = oCom.ExecuteScalar();
            // When no row exists for the year, or its value is empty, the rule passes.
            if (ObiektZBazyJestNull(ObjDrOMC))
            {
                return 0;
            }
            // DateTime.Parse throws if the stored value cannot be read as a date in this culture.
            DateTime dMDG = DateTime.Parse(ObjDrOMC.ToString(), culture);

            // The deadline falls in the month after MDG_MC_START. For example, 2021-03-01 becomes
            // 2021-04, and with day 20 the text "20210420" is parsed.
            dMDG = dMDG.AddMonths(1);

            // dMDG.ToString("MM") and "d2" produce two-digit month and day so the text fits
            // yyyyMMdd.
            DateTime dRok = DateTime.ParseExact(dMDG.Year + dMDG.ToString("MM") + atol(sTermin).ToString("d2"), "yyyyMMdd", this.culture);
            dRok = this.dajPierwszyWolnyDzien(dRok);
            DateTime dTermin = dRok.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // Example: with PRZEDAW_KOREKTA_DO in 2019, year 2021 and a deadline of 2021-04-20
            // moved by the month count, a later filing returns -1.
            if (atol(i_sRok) > dKorekta.Year && dTermin < DataWypelnienia)
            {
                return -1;
            }
            
            return 0;
        }

        /// <summary>
        /// Same deadline rule as WD0001_3, but for identifiers other than 1 and 40, and with
        /// PRZEDAW_PIERWSZY_DO as the year limit.
        /// </summary>
        public long WD0001_5(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0) {
                return 0;
            }
            if (atol(i_sIdentNumer) == 1 || atol(i_sIdentNumer) == 40)
            {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            string sPrzedaw;
            string sMiesiace;
            string sTermin = "20";

            DateTime dPrzedaw;
            int iMiesiace;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sMiesiace)) { return 0; }         // rok

            // Only the year of dPrzedaw is used further down.
            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            if (!int.TryParse(sMiesiace, out iMiesiace)) { return 0; }

            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, "6"));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // Example: year 2021 with day 15 builds 2022-01-15 before the two
            // dajPierwszyWolnyDzien steps and the month shift.
            DateTime dRok = DateTime.ParseExact((atol(i_sRok) + 1) + "-01-" + atol(sTermin).ToString("d2"), "yyyy-MM-dd", this.culture);
            dRok = this.dajPierwszyWolnyDzien(dRok);
            DateTime dTermin = dRok.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // The year must be later than the year of PRZEDAW_PIERWSZY_DO, and the shifted
            // deadline must be before the filing date.
            if (atol(i_sRok) > dPrzedaw.Year && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Monthly rule for identifiers for which f_czyPierwszorazowy is true. It flags a period up
        /// to PRZEDAW_PIERWSZY_DO filed after PRZEDAW_DATA_DO.
        /// </summary>
        public long WD0001_6(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0) {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            // "032019" becomes 2019-03-01. ParseExact throws on any text that does not match
            // MMyyyy.
            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sPrzedaw;
            string sKorekta;

            DateTime dPrzedaw;
            DateTime dKorekta;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_DATA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }      // biezacy rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            // dKorekta here holds PRZEDAW_DATA_DO.
            if (!DateTime.TryParse(sKorekta, out dKorekta)) { return 0; }

            // Example: with PRZEDAW_PIERWSZY_DO 2019-12-31 and PRZEDAW_DATA_DO 2023-12-31, period
            // 03/2019 filed on 2024-02-01 returns -1 when f_czyPierwszorazowy is true.
            if(f_czyPierwszorazowy(i_sIdentNumer) && DataWypelnienia > dKorekta && dOkres <= dPrzedaw)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Monthly deadline rule for identifiers for which f_czyPierwszorazowy is true. It flags a
        /// period after PRZEDAW_PIERWSZY_DO whose shifted deadline passed before the filing date.
        /// </summary>
        public long WD0001_7(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            // The declaration term is also required, because it selects the dictionary row.
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0 || POMINSPACJE(i_sTerminDeklaracji) == 0) {
                return 0;
            }
            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sPrzedaw;
            string sKorekta;
            int iMiesiace;

            DateTime dPrzedaw;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            // sKorekta holds the month count here, not a date.
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sKorekta)) { return 0; }            // biezacy rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            if (!int.TryParse(sKorekta, out iMiesiace)) { return 0; }
            
            // Unlike the yearly rules there is no default day, so a missing dictionary row makes
            // the rule pass.
            string sTermin = "";

            List<cWarunek> Lwarunek = new List<cWarunek>();
            // The period's first day, written as yyyy-MM-dd, is tested against OKRES_OD and
            // OKRES_DO, and the caller's term is matched against TERMIN_DEKLARACJI.
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, i_sTerminDeklaracji));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // The deadline lies in the month after the period. For example, period 03/2019 with
            // day "15" gives 2019-04-15. The DateTime constructor throws if the day does not exist
            // in that month.
            DateTime lTermin = dOkres.AddMonths(1);
            DateTime dTermin = new DateTime(lTermin.Year, lTermin.Month, atol(sTermin));
            
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // The month shift comes after the first dajPierwszyWolnyDzien step and is followed by
            // another one.
            dTermin = dTermin.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // Example: with PRZEDAW_PIERWSZY_DO 2018-12-31, period 03/2019, day 15 and 60 months,
            // the deadline is about 2024-04-15, and a later filing returns -1.
            if (f_czyPierwszorazowy(i_sIdentNumer) && dOkres > dPrzedaw && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Counterpart of WD0001_6 for identifiers for which f_czyPierwszorazowy is false. It flags
        /// a period up to PRZEDAW_KOREKTA_DO filed after PRZEDAW_DATA_DO.
        /// </summary>
        public long WD0001_8(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0)
            {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sKorekta;
            string sData;

            DateTime dKorekta;
            DateTime dData;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_DATA_DO", "D", DateTime.Now, out sData)) { return 0; }         // biezacy rok

            if (!DateTime.TryParse(sKorekta, out dKorekta)) { return 0; }
            if (!DateTime.TryParse(sData, out dData)) { return 0; }

            // All three conditions must hold. For example, period 05/2017 with PRZEDAW_KOREKTA_DO
            // 2017-12-31, filed after PRZEDAW_DATA_DO, returns -1.
            if (!f_czyPierwszorazowy(i_sIdentNumer) && DataWypelnienia > dData && dOkres <= dKorekta)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Counterpart of WD0001_7 for identifiers for which f_czyPierwszorazowy is false, with
        /// PRZEDAW_KOREKTA_DO as the period limit.
        /// </summary>
        public long WD0001_9(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0 || POMINSPACJE(i_sTerminDeklaracji) == 0)
            {
                return 0;
            }
            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sPrzedaw;
            string sKorekta;
            int iMiesiace;

            DateTime dPrzedaw;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_KOREKTA_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sKorekta)) { return 0; }         // biezacy rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            if (!int.TryParse(sKorekta, out iMiesiace)) { return 0; }
            
            string sTermin = "";

            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, i_sTerminDeklaracji));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // The deadline is built the same way as in WD0001_7: the dictionary day in the month
            // after the period, with a month shift between two dajPierwszyWolnyDzien steps.
            DateTime lTermin = dOkres.AddMonths(1);
            DateTime dTermin = new DateTime(lTermin.Year, lTermin.Month, atol(sTermin));
            
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            dTermin = dTermin.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // The period must be after PRZEDAW_KOREKTA_DO and the shifted deadline must be before
            // the filing date.
            if (!f_czyPierwszorazowy(i_sIdentNumer) && dOkres > dPrzedaw && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same test as WD0001_8, but the period limit is PRZEDAW_PIERWSZY_DO.
        /// </summary>
        public long WD0001_10(string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0) {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sPrzedaw;
            string sKorekta;

            DateTime dPrzedaw;
            DateTime dKorekta;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_DATA_DO", "D", DateTime.Now, out sKorekta)) { return 0; }      // biezacy rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            // dKorekta here holds PRZEDAW_DATA_DO.
            if (!DateTime.TryParse(sKorekta, out dKorekta)) { return 0; }

            // Example: period 06/2018 with PRZEDAW_PIERWSZY_DO 2018-12-31, filed after
            // PRZEDAW_DATA_DO, returns -1 when f_czyPierwszorazowy is false.
            if (!f_czyPierwszorazowy(i_sIdentNumer) && DataWypelnienia > dKorekta && dOkres <= dPrzedaw)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same test as WD0001_9, but the period limit is PRZEDAW_PIERWSZY_DO.
        /// </summary>
        public long WD0001_11(string i_sTerminDeklaracji, string i_sIdentNumer, string i_sIdentOkres, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sIdentOkres) == 0 || POMINSPACJE(i_sTerminDeklaracji) == 0) {
                return 0;
            }
            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;

            DateTime dOkres = DateTime.ParseExact(i_sIdentOkres, "MMyyyy", this.culture);
            string sPrzedaw;
            string sKorekta;
            int iMiesiace;

            DateTime dPrzedaw;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sKorekta)) { return 0; }         // biezacy rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            if (!int.TryParse(sKorekta, out iMiesiace)) { return 0; }
            
            string sTermin = "";

            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, dOkres.ToString("yyyy-MM-dd")));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, i_sTerminDeklaracji));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // The month after the period gives the deadline month, and the day comes from the
            // dictionary.
            DateTime lTermin = dOkres.AddMonths(1);
            DateTime dTermin = new DateTime(lTermin.Year, lTermin.Month, atol(sTermin));
            
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            dTermin = dTermin.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // The period must be after PRZEDAW_PIERWSZY_DO and the shifted deadline must be before
            // the filing date.
            if (!f_czyPierwszorazowy(i_sIdentNumer) && dOkres > dPrzedaw && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same MDG-based deadline as WD0001_4 for identifiers other than 1 and 40, but the year
        /// limit is PRZEDAW_PIERWSZY_DO.
        /// </summary>
        public long WD0001_12(string i_sIdentNumer, string i_sRok, string i_sDataWypel)
        {
            if (POMINSPACJE(i_sIdentNumer) == 0 || POMINSPACJE(i_sRok) == 0) {
                return 0;
            }
            if (atol(i_sIdentNumer) == 1 || atol(i_sIdentNumer) == 40)
            {
                return 0;
            }

            DateTime DataCzas = new DateTime(); DataCzas = DateTime.Now;
            DateTime DataWyp = DataCzas.Date;
            DateTime.TryParseExact(i_sDataWypel, "ddMMyyyy", this.culture, DateTimeStyles.None, out DataWyp);

            DateTime DataWypelnienia;
            DataWypelnienia = DateTime.Now.Date > DataWyp ? DateTime.Now.Date : DataWyp;
            
            string sPrzedaw;
            string sMiesiace;
            string sTermin = "20";

            DateTime dPrzedaw;
            int iMiesiace;

            // Ustawienia
            if (!fs_DajParamW("PRZEDAW_PIERWSZY_DO", "D", DateTime.Now, out sPrzedaw)) { return 0; }    // okres
            if (!fs_DajParamW("PRZEDAW_BIEZACE_MC_WSTECZ", "S", DateTime.Now, out sMiesiace)) { return 0; }         // rok

            if (!DateTime.TryParse(sPrzedaw, out dPrzedaw)) { return 0; }
            if (!int.TryParse(sMiesiace, out iMiesiace)) { return 0; }

            List<cWarunek> Lwarunek = new List<cWarunek>();
            Lwarunek.Insert(0, new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sRok + "-01-01"));
            Lwarunek.Add(new cWarunek("TERMIN_DEKLARACJI", eOperator.rowny, "6"));

            XmlNode Row = SlownikiXml.DajWierszW("slU_TerminPlatnosci", Lwarunek);
            if (Row != null)
            {
                string i = SlownikiXml.DajNazweKolumny("slU_TerminPlatnosci", "DZIEN_MIESIACA");
                if (i != null)
                {
                    sTermin = Row.Attributes[i].Value;
                }
            }

            if (sTermin == "")
            {
                return 0;
            }

            // When no UBEZP_MDG_ROK row exists for the year, the rule passes instead of flagging.
            DbCommand oCom = RegulySkrosneBazyObj.CreateCommand("SELECT MDG_MC_START FROM UBEZP_MDG_ROK A WHERE A.ROK = " + atol(i_sRok), Connection);
            object ObjDrOMC = oCom.ExecuteScalar();
            if (ObiektZBazyJestNull(ObjDrOMC))
            {
                return 0;
            }
            DateTime dMDG = DateTime.Parse(ObjDrOMC.ToString(), culture);

            // Example: MDG_MC_START 2022-11-01 becomes 2022-12, so with day 20 the base deadline
            // is 2022-12-20.
            dMDG = dMDG.AddMonths(1);

            DateTime dRok = DateTime.ParseExact(dMDG.Year + dMDG.ToString("MM") + atol(sTermin).ToString("d2"), "yyyyMMdd", this.culture);
            dRok = this.dajPierwszyWolnyDzien(dRok);
            DateTime dTermin = dRok.AddMonths(iMiesiace);
            dTermin = this.dajPierwszyWolnyDzien(dTermin);

            // The year must be later than the year of PRZEDAW_PIERWSZY_DO and the shifted deadline
            // must be before the filing date.
            if (atol(i_sRok) > dPrzedaw.Year && dTermin < DataWypelnienia)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns false only when recording the error or one of its locations fails; when the
        /// check passes it returns true.
        /// </summary>
        public bool XF0057_1(Guid iGuidKEDU, DbCommand command, string sKlasaBledu)
        {
            int ILiczbaNumerowIdentyfikacyjnych = 0;
            int ILiczbaOkresowRozliczeniowych = 0;
            int ILiczbaSekcji = 0;
            string sSQL;
            string sGUID;
            bool brezultat = true;
            bool wystapilBlad = false;
            // GuidFormat renders the KEDU GUID in a form suited to the command's connection, and
            // that form is inserted into each branch of the SQL.
            sGUID = GuidFormat.ToString(iGuidKEDU, command.Connection);
            // The UNION collects the distinct identifier number, period and document type of every
            // RCA, RSA, RZA and DRA in the submission. DRA uses its I_2 columns, and only DRA rows
            // with X_1_1, X_1_2 and X_1_3 all null are included.
            sSQL = "SELECT A.I_1_1 AS Num, A.I_1_2 AS Okr, 'RCA' AS Dok " +
                "FROM ZUSRCA A,DOKUMENT B,KEDU C " +
                "WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGUID + " " +
                "UNION SELECT A.I_1_1 AS Num, A.I_1_2 AS Okr, 'RSA' AS Dok " +
                "FROM ZUSRSA A,DOKUMENT B,KEDU C " +
                "WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGUID + " " +
                "UNION SELECT A.I_1_1 AS Num, A.I_1_2 AS Okr, 'RZA' AS Dok " +
                "FROM ZUSRZA A,DOKUMENT B,KEDU C " +
                "WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGUID + " " +
                "UNION SELECT A.I_2_1 AS Num, A.I_2_2 AS Okr, 'DRA' AS Dok " +
                "FROM ZUSDRA A,DOKUMENT B,KEDU C " +
                "WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT AND C.GUIDKEDU=" + sGUID + " " +
                "AND A.X_1_1 is NULL AND A.X_1_2 is NULL AND A.X_1_3 IS NULL ";	// LINIA TZW.
			// The outer query returns a single row of three counts. COUNT(DISTINCT ...) ignores
			// nulls, so a null number or period adds nothing to its count.
			command.CommandText = "SELECT COUNT(DISTINCT Num) AS IleNum, COUNT(DISTINCT Okr ) AS IleOkr, " +
                "COUNT(DISTINCT Dok  ) AS IleDok FROM (" + sSQL + ")";
            object obj;
            DbDataReader iDrDane = command.ExecuteReader();
            if (iDrDane.HasRows)
            {
                // The aggregate yields one row. The error flag also stops the loop as soon as it
                // is set.
                while (iDrDane.Read() && !wystapilBlad)
                {
                    obj = iDrDane.GetValue(0);
                    if (ObiektMaWartosc(obj))
                    {
                        // Convert.ToInt16 throws OverflowException for a count above 32767.
                        ILiczbaNumerowIdentyfikacyjnych = Convert.ToInt16(obj);
                        obj = iDrDane.GetValue(1);
                        if (ObiektMaWartosc(obj))
                        {
                            ILiczbaOkresowRozliczeniowych = Convert.ToInt16(obj);
                            obj = iDrDane.GetValue(2);
                            if (ObiektMaWartosc(obj))
                            {
                                ILiczbaSekcji = Convert.ToInt16(obj);
                                // A submission with none of these documents has zero types and is
                                // never flagged.
                                if (ILiczbaSekcji > 0)
                                {
                                    // Example: an RCA with period 032019 and a DRA with period
                                    // 042019 give IleOkr = 2, which is an error. Documents whose
                                    // numbers are all null give IleNum = 0, which is also an
                                    // error.
                                    if (ILiczbaNumerowIdentyfikacyjnych != 1 || ILiczbaOkresowRozliczeniowych != 1)	// Modyfikacja dodatkowy warunek - LINIA TZW.
                                    {
                                        wystapilBlad = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The reader is closed before the inserts, because they run through the same command.
            iDrDane.Close();
            if (wystapilBlad)
            {	//Powstaje błąd
                // The error row is written first, and all four location inserts then refer to this
                // GUID.
                Guid nowyBladGUID = System.Guid.NewGuid();
                brezultat = InsertBlad_BladKeduKodKlasaOpis(nowyBladGUID, iGuidKEDU, "68000701", sKlasaBledu, sOpis_68000701, command, 0);
                if (brezultat)
                {
                    // W przypadku RCA i RSA lokalizacja w sekcji SLD
                    brezultat = InsertMiejsceBledu_XF_0057_1(enTypDokumentu.RCA, iGuidKEDU, nowyBladGUID, command);
                }
                // Each later insert runs only if every earlier one succeeded, so the first failure
                // stops the chain and its false is returned.
                if (brezultat)
                {
                    brezultat = InsertMiejsceBledu_XF_0057_1(enTypDokumentu.RSA, iGuidKEDU, nowyBladGUID, command);
                }
                if (brezultat)
                {
                    // W przypadku RZA lokalizacja w sekcji SLRZASchemat2
                    brezultat = InsertMiejsceBledu_XF_0057_1(enTypDokumentu.RZA, iGuidKEDU, nowyBladGUID, command);
                }
                if (brezultat)
                {
                    // W przypadku DRA lokalizacja w sekcji SLD
                    brezultat = InsertMiejsceBledu_XF_0057_1(enTypDokumentu.DRA, iGuidKEDU, nowyBladGUID, command);
                }
            }
            return brezultat;
        }

        #endregion Funkcje
    }
}
