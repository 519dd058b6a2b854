/*
 * Validation rules for declaration fields, each a public method of the partial RegulyWeryf class
 * that takes field values as strings and returns 0 when the rule holds or a fixed nonzero result
 * code when it is broken. Most rules pass at once when their field is blank by POMINSPACJE. They
 * then check the format character by character, compare parsed dates and amounts with fixed
 * thresholds, or look the value up in a dictionary. Lookups go through SlownikiXml, through
 * fb_WRFKodSprawdzArkusze with a numbered sheet and a date, or through the shared dictionary
 * helpers. A few rules query the database through the class's Command and Connection, keyed by the
 * current ID_PL_DRAMERO and ID_UB_DRAMERO. The methods here do not call one another and share only
 * those class members.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml;
using SlownikiXml_ns;
using System.Data;
using System.Data.Common;
using System.Globalization;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Fails with 64005501 when the FGSP contribution is too high for a number that matches a
        /// row of the slU_Zakresy dictionary valid for the reported month. For such a number, a
        /// positive FP contribution caps FGSP directly. With no positive FP, the cap is the
        /// dictionary parameter Parametr_wysokoscFP for that month, multiplied by 100. Every path
        /// that never sets status to false passes, including a number matching no row or a missing
        /// parameter row.
        /// </summary>
        public long GB0055_1(string i_sIdentyfikatorNumer, string i_sSkladkaFGSP, string i_sSkladkaFP, string i_sIdentyfikatorOkres)
        {
            bool status = true;
            List<cWarunek> lista = new List<cWarunek>();

            // A number judged zero by SparawdzZerowoscNumeru is exempt before any parsing or
            // dictionary lookup happens.
            if (SparawdzZerowoscNumeru(i_sIdentyfikatorNumer))
            {
                return 0;
            }

            double sklFgsp = atof(i_sSkladkaFGSP);
            // Only a present number and a strictly positive FGSP amount enter the check; FGSP of
            // 0, a negative value or a blank field passes.
            if ((EXIST(i_sIdentyfikatorNumer)) && (EXIST(i_sSkladkaFGSP)) && (sklFgsp > 0))
            {
                // The MMRRRR period is turned into a full date string so DateFirstDayInMonth and
                // DateLastDayInMonth can bound the month; both dictionary lookups use these same
                // bounds for their validity columns.
                string data = Convert.ToString(fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikatorOkres)));
                int nr = atol(i_sIdentyfikatorNumer);
                // The four conditions compare the number with the row's range columns, and the
                // month's first and last day with the row's validity columns.
                lista.Add(new cWarunek("SZND_ZAKRES_OD", eOperator.mniejszy, nr));
                lista.Add(new cWarunek("SZND_ZAKRES_DO", eOperator.wiekszy, nr));
                lista.Add(new cWarunek("SZND_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(data)));
                lista.Add(new cWarunek("SZND_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(data)));
                bool istnieje = SlownikiXml.CzyIstniejeWierszW("slU_Zakresy", lista);

                if (istnieje == true)
                {
                    // Example: FGSP 150 with FP 100 fails; FGSP 100 with FP 150 passes, and the
                    // parameter lookup is skipped because FP is positive.
                    if ((atof(i_sSkladkaFP) > 0) && (sklFgsp > atof(i_sSkladkaFP)))
                    {
                        status = false;
                    }
                    else if (atof(i_sSkladkaFP) <= 0)
                    {
                        // The range conditions are dropped so they are not applied to the
                        // slU_KodNaDokWar lookup, which filters only by parameter name and
                        // validity dates.
                        lista.Clear();
                        lista.Add(new cWarunek("WAR_KOD_NAZWA", eOperator.rowny, "Parametr_wysokoscFP"));
                        lista.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(data)));
                        lista.Add(new cWarunek("DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(data)));
                        XmlNode warXML = SlownikiXml.DajWierszW("slU_KodNaDokWar", lista);
                        if (warXML != null)
                        {
                            // The attribute holding WAR_KOD_WARTOSC is found through
                            // DajNazweKolumny instead of being read under that name directly.
                            String nazwaKol = SlownikiXml.DajNazweKolumny("slU_KodNaDokWar", "WAR_KOD_WARTOSC");
                            String warStr = warXML.Attributes[nazwaKol].Value;
                            // The parameter is scaled by 100 before comparing: a stored value of
                            // 12.5 gives a limit of 1250, so FGSP 1300 fails and FGSP 1250 passes.
                            if (sklFgsp > (atof(warStr) * 100))
                            {
                                status = false;
                            }
                        }
                    }
                }
            }
            if (status == true)
            {
                return 0;
            }

            return 64005501;
        }

        /// <summary>
        /// Pole ‘Numer decyzji’ wypełnione nie jest można przystąpić do wprowadzania wpłat przelewem.
        /// </summary>
        public long GP0015_2(string i_sNumer_decyzji, string i_sTyp_wplaty)
        {
            // Both the decision number and the payment type must be non-blank; the type is then
            // compared exactly and case-sensitively with "S" and "M", so "s" or " S" does not
            // produce 62001503.
            if ((POMINSPACJE(i_sNumer_decyzji) > 0) && (POMINSPACJE(i_sTyp_wplaty) > 0))
            {
                if (i_sTyp_wplaty.Equals("S") || i_sTyp_wplaty.Equals("M"))
                {
                    return 62001503;
                }
            }
            return 0;
        }

        /// <summary>
        /// Validates a date written as DD-MM-RRRR (10 characters) or DDMMRRRR (8 characters),
        /// returning 60006201 on any format or calendar error and 0 for null or empty input. After
        /// the character checks, day, month and year are cut out by position. The month must be 1
        /// to 12, the day must fit the month under Gregorian leap years, and the year must also
        /// pass f_WRFZakresRoku.
        /// </summary>
        public long WD0002_1(string sPole)
        {
            string sDzien;
            string sMiesiac;
            string sRok;

            int i, d, m, y;
            byte k;

            // Row 0 holds month lengths for ordinary years and row 1 for leap years; k selects the
            // row and m - 1 the month.
            byte[,] aDzien = new byte[2, 12] { { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
                                               { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };


            if (string.IsNullOrEmpty(sPole))
            {
                return 0;
            }

            // Any other length, including a date padded with spaces, is rejected before parsing.
            if ((sPole.Length != 10) && (sPole.Length != 8))
            {
                return 60006201;
            }

            sDzien = "";
            sMiesiac = "";
            sRok = "";

            if (sPole.Length == 10)
            {
                i = 0;
                foreach (char c in sPole)
                {
                    // Positions 2 and 5 are the separators and every other position must be a
                    // digit, so "01/05/2020" fails at position 2.
                    if ((i == 2) || (i == 5))
                    {

                        if (c != '-')
                        {
                            return 60006201;
                        }

                        i++;
                        continue;
                    }

                    if (!Char.IsDigit(c))
                    {
                        return 60006201;
                    }

                    i++;
                }
            }

            if (sPole.Length == 8)
            {
                d = 0;
                foreach (char c in sPole)
                {
                    if (!Char.IsDigit(c))
                    {
                        return 60006201;
                    }

                    d++;
                }
            }

            if (sPole.Length == 10)
            {
                // For the 10-character form, Remove(2) keeps characters 0-1 as the day, Remove(0,
                // 3).Remove(2) keeps 3-4 as the month, and Remove(0, 6) keeps 6-9 as the year.
                sDzien = sPole.Remove(2);
                sMiesiac = sPole.Remove(0, 3).Remove(2);
                sRok = sPole.Remove(0, 6);
            }

            if (sPole.Length == 8)
            {
                // For the 8-character form the day is characters 0-1, the month 2-3 and the year
                // 4-7, e.g. "31122020" gives 31, 12 and 2020.
                sDzien = sPole.Remove(2);
                sMiesiac = sPole.Remove(0, 2).Remove(2);
                sRok = sPole.Remove(0, 4);
            }

            d = Convert.ToInt32(sDzien);
            m = Convert.ToInt32(sMiesiac);
            y = Convert.ToInt32(sRok);

            if ((m < 1) || (m > 12))
            {
                return 60006201;
            }

            // A year is a leap year when divisible by 4 but not by 100, or when divisible by 400.
            // So 2000 gives k = 1 (29 days in February), 2100 gives k = 0 (28), and "29022100" is
            // rejected.
            if ((((y % 4 == 0) && (y % 100 != 0))) || (y % 400 == 0))
            {
                k = 1;
            }
            else
            {
                k = 0;
            }

            // Day 0 is rejected explicitly because the table only caps the upper end.
            if ((d == 0) || (d > aDzien[k, m - 1]))
            {
                return 60006201;
            }

            // The year string, not the parsed number, is handed to f_WRFZakresRoku; any nonzero
            // result rejects the date.
            if (f_WRFZakresRoku(sRok) != 0)
            {
                return 60006201;
            }

            return 0;
        }

        /// <summary>
        /// Rejects with 62004001 a filling date that is well formed as DDMMRRRR but later than
        /// sl_Now(""). An ill-formed date passes here, because the format check must return 0
        /// before the comparison runs.
        /// </summary>
        public long GP0040_6(string i_sDataWypelnienia)
        {
            // atod of the field and sl_Now("") are compared as plain numbers, so both must yield
            // dates in the same numeric form.
            if ((f_WRFElemT_DATA_DDMMRRRR(i_sDataWypelnienia) == 0) && (atod(i_sDataWypelnienia) > sl_Now("")))
            {
                return 62004001;
            }

            return 0;
        }

        /// <summary>
        /// Shares result code 62004001 with GP0040_6 but enforces a lower bound instead: a blank
        /// date passes, and a well-formed date numerically below 19990101 fails.
        /// </summary>
        public long GP0040_1(string i_sDataWypelnienia)
        {
            if (POMINSPACJE(i_sDataWypelnienia) == 0)
            {
                return 0;
            }

            // The literal 19990101 is written year, month, day, so atod is compared as a RRRRMMDD
            // number; malformed dates skip the comparison and pass.
            if ((f_WRFElemT_DATA_DDMMRRRR(i_sDataWypelnienia) == 0) && (atod(i_sDataWypelnienia) < 19990101))
            {
                return 62004001;
            }

            return 0;
        }

        public long WD0007_1(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            // Blank input passes and returns before sPole[0] and the last character are read.
            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            // A slash is allowed inside the value but never as the first or last character, e.g.
            // "12/A" passes and "/12A" fails with 60007501.
            if ((sPole[0] == '/') || (sPole[sPole.Length - 1] == '/'))
            {
                return 60007501;
            }

            foreach (char tekstChar in sPole)
            {
                // A character is rejected only when it is not a letter by f_WRFElemT_LITERA
                // (nonzero result), not a digit by isWRFdigit, and not a space or slash.
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    ((regulyWeryf.isWRFdigit(tekstChar)) == false) &&
                    (tekstChar != ' ') &&
                    (tekstChar != '/')
                )
                {
                    return 60007501;
                }
            }

            return 0;
        }

        public long WD0007_3(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            // Only letters and digits are accepted; unlike WD0007_1, spaces and slashes are
            // rejected with 60007503.
            foreach (char tekstChar in sPole)
            {
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    ((regulyWeryf.isWRFdigit(tekstChar)) == false)
                )
                {
                    return 60007503;
                }
            }

            return 0;
        }

        public long WD0006_1(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            // Letters plus apostrophe, space, hyphen, underscore and dot are allowed, and digits
            // are rejected, so "Anna-Maria" passes and "Anna2" fails with 60006401.
            foreach (char tekstChar in sPole)
            {
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    (tekstChar != '\'') &&
                    (tekstChar != ' ') &&
                    (tekstChar != '-') &&
                    (tekstChar != '_') &&
                    (tekstChar != '.')
                )
                {
                    return 60006401;
                }
            }

            return 0;
        }

        public long WD0010_1(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            // Accepts the same character set as WD0006_1 but reports 60006601 instead of 60006401.
            foreach (char tekstChar in sPole)
            {
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    (tekstChar != ' ') &&
                    (tekstChar != '-') &&
                    (tekstChar != '\'') &&
                    (tekstChar != '_') &&
                    (tekstChar != '.')
                )
                {
                    return 60006601;
                }
            }

            return 0;
        }

        public long WD0009_1(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            // Letters, digits, space and - & / \ , " _ . ( ) are allowed. The apostrophe is not,
            // which is the only difference from WD0009_2, and both rules report 60006601.
            foreach (char tekstChar in sPole)
            {
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    (tekstChar != ' ') &&
                    (tekstChar != '-') &&
                    (tekstChar != '&') &&
                    (tekstChar != '/') &&
                    (tekstChar != '\\') &&
                    (tekstChar != ',') &&
                    (tekstChar != '"') &&
                    (tekstChar != '_') &&
                    (tekstChar != '.') &&
                    (tekstChar != '(') &&
                    (tekstChar != ')') &&
                    (regulyWeryf.isWRFdigit(tekstChar) == false)
                )
                {
                    return 60006601;
                }
            }

            return 0;
        }

        public long WD0009_2(string sPole)
        {
            RegulyWeryf regulyWeryf = this;

            if (POMINSPACJE(sPole) == 0)
            {
                return 0;
            }

            foreach (char tekstChar in sPole)
            {
                // Same set as WD0009_1 plus the apostrophe.
                if
                (
                    ((regulyWeryf.f_WRFElemT_LITERA(tekstChar)) != 0) &&
                    (tekstChar != ' ') &&
                    (tekstChar != '-') &&
                    (tekstChar != '&') &&
                    (tekstChar != '/') &&
                    (tekstChar != '\\') &&
                    (tekstChar != ',') &&
                    (tekstChar != '"') &&
                    (tekstChar != '\'') &&
                    (tekstChar != '_') &&
                    (tekstChar != '.') &&
                    (tekstChar != '(') &&
                    (tekstChar != ')') &&
                    (regulyWeryf.isWRFdigit(tekstChar) == false)
                )
                {
                    return 60006601;
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks the first two characters of the code against sheet 10047 at today's date from
        /// sl_Now(""). Blank input or a blank two-character prefix passes, and an unknown prefix
        /// fails with 60004202.
        /// </summary>
        public long WD0019_19(string i_sSymbol_kod)
        {
            string sSymbol;

            if (POMINSPACJE(i_sSymbol_kod) == 0)
            {
                return 0;
            }

            // Example: "1234" is reduced to "12" before the lookup, while "7" is checked whole as
            // "7".
            if (i_sSymbol_kod.Length > 2)
            {
                sSymbol = i_sSymbol_kod.Remove(2);
            }
            else
            {
                sSymbol = i_sSymbol_kod;
            }

            if (POMINSPACJE(sSymbol) == 0)
            {
                return 0;
            }

            if (fb_WRFKodSprawdzArkusze(10047, sSymbol, (int)sl_Now("")))
            {
                return 0;
            }

            return 60004202;
        }

        public long WD0019_14(string i_sKod_TJO)
        {
            // This rule and the similar one-line rules below only choose which Slowniki_Int
            // dictionary the shared helper checks the value against; the result code comes from
            // that helper.
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_TJOZUS, i_sKod_TJO);
        }

        public long WD0019_4(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_TYP_IDENTYFIKATORA_PRZELEW, i_sT_SLOWNIK);
        }

        public long WD0019_17(string i_sObywatelstwo)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_OBYWATELSTWA, i_sObywatelstwo);
        }

        public long WD0019_25(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_ZGL_CZL_RODZINY_KOR_DANYCH_IDENT, i_sT_SLOWNIK);
        }

        public long WD0019_24(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_ZGL_RACH_KOR_DANYCH_IDENT, i_sT_SLOWNIK);
        }

        public long WD0019_22(string i_sSymbol_kod)
        {
            // Uses ZgodnaZeSlownikiem rather than GdyJestToZgodnaZeSlownikiem, as WD0019_2 does
            // too.
            return ZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_EM_RENT, i_sSymbol_kod);
        }

        /// <summary>
        /// Same two-character prefix check against sheet 10047 as WD0019_19, but the date for the
        /// check comes from i_sData instead of always being today.
        /// </summary>
        public long WD0019_18(string i_sSymbol_kod, string i_sData)
        {
            string sSymbol;
            int Data = 0;

            if (i_sSymbol_kod.Length > 2)
            {
                sSymbol = i_sSymbol_kod.Remove(2);
            }
            else
            {
                sSymbol = i_sSymbol_kod;
            }

            if (POMINSPACJE(sSymbol) == 0)
            {
                return 0;
            }

            // The date format is chosen by length: 8 characters are read as DDMMRRRR and 6 as
            // MMRRRR. Anything else is passed to sl_Now, whose result is cast to int like the
            // others.
            switch (i_sData.Length)
            {
                case 8:
                    Data = (int)sl_PrzeksztalcDate_DDMMRRRR(i_sData);
                    break;

                case 6:
                    Data = (int)sl_PrzeksztalcDate_MMRRRR(i_sData);
                    break;

                default:
                    Data = (int)sl_Now(i_sData);
                    break;
            }

            if (fb_WRFKodSprawdzArkusze(10047, sSymbol, Data))
            {
                return 0;
            }

            return 60004202;
        }

        /// <summary>
        /// Non-blank input must be exactly five characters by POMINSPACJE, with the first four
        /// digits and the fifth a letter. So "4711K" passes, while "47110" and "4711" fail with
        /// 60002201. Blank input passes.
        /// </summary>
        public long WD0022_2(string i_sRodzaj_dzial)
        {
            long status = 0;

            int Longueur = POMINSPACJE(i_sRodzaj_dzial);

            if (Longueur != 0)
            {
                if (Longueur != 5)
                {
                    status = 60002201;
                }
                else
                {
                    int c = 1;
                    // c counts positions from 1, so c == 5 selects the fifth character; the loop
                    // stops at the first failure.
                    foreach (char tekst in i_sRodzaj_dzial)
                    {
                        if (c == 5)
                        {
                            if (Char.IsLetter(tekst) == false)
                            {
                                status = 60002201;
                                break;
                            }
                        }
                        else
                        {
                            if (Char.IsDigit(tekst) == false)
                            {
                                status = 60002201;
                                break;
                            }
                        }
                        c++;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Applies only when the code is five characters by POMINSPACJE and the year exists; any
        /// other input passes. The code passes if sheet 10050 or sheet 10051 accepts it at the
        /// year's last day, otherwise it fails with 60004201.
        /// </summary>
        public long WD0019_21(string i_sRodzaj_dzial, string i_sIdentyfikator_informacji_rok)
        {
            if ((POMINSPACJE(i_sRodzaj_dzial) == 5) && (EXIST(i_sIdentyfikator_informacji_rok)))
            {
                // The year becomes a RRRRMMDD value for 31 December, e.g. 2023 gives 2023 * 10000
                // + 1231 = 20231231.
                int data = Convert.ToInt32(i_sIdentyfikator_informacji_rok) * 10000 + 1231;
                if (fb_WRFKodSprawdzArkusze(10050, i_sRodzaj_dzial, data))
                {
                    return 0;
                }
                // Sheet 10051 is consulted only after sheet 10050 has not accepted the code.
                if (fb_WRFKodSprawdzArkusze(10051, i_sRodzaj_dzial, data))
                {
                    return 0;
                }
                return 60004201;
            }
            return 0;
        }

        public long WD0019_16(string i_sTyp_wplaty)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_TYP_WPLATY, i_sTyp_wplaty);
        }

        public long WD0019_15(string i_sWniosek_dofinansowanie)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_WNIOSKU_O_DOFINANSOWANIE, i_sWniosek_dofinansowanie);
        }

        public long WD0019_5(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_TYP_IDENTYFIKATORA, i_sT_SLOWNIK);
        }

        public long WD0019_1(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_ZGL_ZMN_KOR_DANYCH_IDENTYFIKACYJNYCH, i_sT_SLOWNIK);
        }

        public long WD0019_3(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_PRZEK_ROCZNEJ_PODST_WYM, i_sT_SLOWNIK);
        }

        public long WD0019_23(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_ZGL_ADRES_DZIAL_KOR_DANYCH_IDENT, i_sT_SLOWNIK);
        }

        public long WD0019_2(string i_sT_SLOWNIK)
        {
            return ZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_RODZAJ_DOKUMENTU, i_sT_SLOWNIK);
        }

        public long WD0019_11(string i_sT_SLOWNIK)
        {
            return GdyJestToZgodnaZeSlownikiem(Slowniki_Int.SL_KOD_PLEC, i_sT_SLOWNIK);
        }

        public long XP0004_2(string i_sZgloszenie_nowego_czlonka_rodziny,
                             string i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego)
        {
            // When the new-family-member flag compares equal to "2" through POMINSTRCMP, the
            // entitlement date must be filled, else the rule fails with 61000402; other flag
            // values pass.
            if (POMINSTRCMP(i_sZgloszenie_nowego_czlonka_rodziny, "2") == 0)
            {
                if (POMINSPACJE(i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego) == 0)
                {
                    return 61000402;
                }
            }

            return 0;
        }

        public long XP0004_3(string i_sZgloszenie_nowego_czlonka_rodziny,
                             string i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego)
        {
            // Mirror of XP0004_2 for flag "1", reporting 61000401.
            if (POMINSTRCMP(i_sZgloszenie_nowego_czlonka_rodziny, "1") == 0)
            {
                if (POMINSPACJE(i_sData_uzyskania___utraty_uprawnien_do_ubezpieczenia_zdrowotnego) == 0)
                {
                    return 61000401;
                }
            }

            return 0;
        }

        public long XP0009_2(string i_sKod_tytulu_ubezpieczenia,
                 string i_sPrawo_do_emerytury_i_renty,
                 string i_sKod_stopnia_niepelnosprawnosci,
                 string i_sPodstawa__emer_i_rent_,
                 string i_sPodstawa__chor_,
                 string i_sPodstawa__wypadk_,
                 string i_sPodstawa__zdrowotne_,
                 string i_sInformacja_o_przekroczeniu,
                 string i_sPESEL,
                 string i_sNazwisko,
                 string i_sImie_pierwsze,
                 string i_sRodzaj_dokumentu,
                 string i_sSeria_i_numer_dokumentu)
        {
            int longueur = POMINSPACJE(i_sPESEL);
            // The identification requirement applies only when a code field or the exceeding
            // information is non-blank, or one of the four bases parses to more than 0; otherwise
            // the rule passes.
            if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) ||
                (POMINSPACJE(i_sPrawo_do_emerytury_i_renty) > 0) ||
                (POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) ||
                (atof(i_sPodstawa__emer_i_rent_) > 0) ||
                (atof(i_sPodstawa__chor_) > 0) ||
                (atof(i_sPodstawa__wypadk_) > 0) ||
                (atof(i_sPodstawa__zdrowotne_) > 0) ||
                (POMINSPACJE(i_sInformacja_o_przekroczeniu) > 0))
            {
                // The person counts as identified in either of two ways. One is a PESEL accepted
                // by f_WRFIsZnakAndLenght with length 11, plus surname and first name. The other
                // is a non-blank document type accepted by fb_WRFPoleRodzajDokumentu, with its
                // series and number, surname and first name. Failing both gives 61000902.
                if (((f_WRFIsZnakAndLenght(i_sPESEL, 11) == 0) &&
                       (POMINSPACJE(i_sNazwisko) > 0) &&
                       (POMINSPACJE(i_sImie_pierwsze) > 0)) ||
                    ((POMINSPACJE(i_sRodzaj_dokumentu) > 0) &&
                      (fb_WRFPoleRodzajDokumentu(i_sRodzaj_dokumentu) == 0) &&
                      (POMINSPACJE(i_sSeria_i_numer_dokumentu) > 0) &&
                      (POMINSPACJE(i_sNazwisko) > 0) &&
                      (POMINSPACJE(i_sImie_pierwsze) > 0)))
                {
                    return 0;
                }
                return 61000902;
            }
            return 0;
        }

        public long XP0009_3(string i_sKod_tytulu_ubezpieczenia,
                 string i_sPrawo_do_emerytury_i_renty,
                 string i_sKod_stopnia_niepelnosprawnosci,
                 string i_sPodstawa__emer_i_rent_,
                 string i_sPodstawa__chor_,
                 string i_sPodstawa__wypadk_,
                 string i_sPodstawa__zdrowotne_,
                 string i_sInformacja_o_przekroczeniu,
                 string i_sPESEL,
                 string i_sNazwisko,
                 string i_sImie_pierwsze)
        {
            int longueur = POMINSPACJE(i_sPESEL);

            // Same trigger as XP0009_2, but this rule checks that a person identified by PESEL and
            // both names matches the stored record; input not identified that way passes.
            if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) ||
               (POMINSPACJE(i_sPrawo_do_emerytury_i_renty) > 0) ||
               (POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) ||
               (atof(i_sPodstawa__emer_i_rent_) > 0) ||
               (atof(i_sPodstawa__chor_) > 0) ||
               (atof(i_sPodstawa__wypadk_) > 0) ||
               (atof(i_sPodstawa__zdrowotne_) > 0) ||
               (POMINSPACJE(i_sInformacja_o_przekroczeniu) > 0))
            {
                // The class's shared Command object is reused, so its CommandText is replaced by
                // this query.
                var sqlCmd = this.Command;

                var ident = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
                if ((f_WRFIsZnakAndLenght(i_sPESEL, 11) == 0) &&
                    (POMINSPACJE(i_sNazwisko) > 0) &&
                    (POMINSPACJE(i_sImie_pierwsze) > 0))
                {
                    // Counts rows for the current ID_PL_DRAMERO and ID_UB_DRAMERO whose first
                    // name, surname or PESEL differs from the input. Single quotes are doubled so
                    // a value containing an apostrophe stays inside its SQL literal.
                    sqlCmd.CommandText = "SELECT COUNT(*) FROM UBEZP_IDENT WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " " +
                        "AND (IMIEPIERW <> '" + i_sImie_pierwsze.Replace("'","''") + 
                        "' OR  NAZWISKO <> '" + i_sNazwisko.Replace("'", "''") + "' OR PESEL <> '" + i_sPESEL.Replace("'", "''") + "')";
                    // A count of 0 means no stored row differs, including when none exists, and
                    // the rule passes; any differing row fails with 61000902.
                    if (Convert.ToInt32(sqlCmd.ExecuteScalar()) == 0)
                    {
                        return 0;
                    }
                    return 61000902;
                }
                return 0;
            }

            return 0;
        }

        public long XP0022_2(string i_sRodzaj_dokumentu,
                 string i_sSeria_i_numer_dokumentu)
        {
            // Fails with 61002202 only when both fields are filled, the document type is found in
            // sheet 10052 (looked up with 0 as the date argument) and the series and number fail
            // f_WRFElemT_DOWOD_NOWY_I_STARY.
            if ((POMINSPACJE(i_sRodzaj_dokumentu) > 0) &&
                (POMINSPACJE(i_sSeria_i_numer_dokumentu) > 0) &&
                (fb_WRFKodSprawdzArkusze(10052, i_sRodzaj_dokumentu, 0)) &&
                (f_WRFElemT_DOWOD_NOWY_I_STARY(i_sSeria_i_numer_dokumentu) != 0))
            {
                return 61002202;
            }
            return 0;
        }

        public long XB0006_1(string i_sKod_tytulu_ubezpieczenia,
                string i_sIdentOkres)
        {
            // The converted period is compared as a number with 200310; a lower value combined
            // with title code 1310 fails with 63000601.
            if ((sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) < 200310) &&
                (POMINSTRCMP(i_sKod_tytulu_ubezpieczenia, "1310") == 0))
            {
                return 63000601;
            }

            return 0;
        }

        public long XB0041_1(string i_sIdentyfikator_raportu___numer,
                 string i_sIdentyfikator_raportu___okres,
                 string i_sKod_tytulu_ubezpieczenia)
        {
            // All six conditions must hold for 63004101. The Length == 4 test comes before
            // Remove(2), and && stops evaluation early, so Remove never runs on a shorter code.
            // Example: with the other conditions met, "1240" fails and "1140" passes.
            if ((POMINSPACJE(i_sIdentyfikator_raportu___numer) > 0) &&
                (atol(i_sIdentyfikator_raportu___numer) < 90) &&
                (POMINSPACJE(i_sIdentyfikator_raportu___okres) > 0) &&
                (sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_raportu___okres) < 200106) &&
                (i_sKod_tytulu_ubezpieczenia.Length == 4) &&
                (i_sKod_tytulu_ubezpieczenia.Remove(2).Equals("12")))
            {
                return 63004101;
            }

            return 0;
        }

        public long XP0003_7(string i_sPESEL, string i_sRodzaj_dokumentu, string i_sSeria_i_numer_dokumentu, string i_sNIP)
        {
            // A NIP is rejected with 61000307 when the person is already identified by a valid
            // PESEL, or by both document type and series and number. The single | evaluates both
            // sides but gives the same result as ||.
            if ((POMINSPACJE(i_sNIP) > 0) &&
                ((f_WRFElemT_PESEL(i_sPESEL) == 0) | ((POMINSPACJE(i_sRodzaj_dokumentu) > 0) && (POMINSPACJE(i_sSeria_i_numer_dokumentu) > 0))))
            {
                return 61000307;
            }

            return 0;
        }

        public long XP0023_2(string TypIdentyfikatora, string Identyfikator)
        {
            // Spaces are removed only from the local copy of Identyfikator; the caller's variable
            // is unchanged because the parameter itself is passed by value.
            WRFDelSpacje(ref Identyfikator);

            // Type "1" goes through the identity card check, "2" through the passport check and
            // "N" through the NIP check, all reporting 61002302; any other type passes.
            if (POMINSTRCMP(TypIdentyfikatora, "1") == 0)
            {
                if (f_WRFElemT_DOWOD_NOWY_I_STARY(Identyfikator) != 0)
                {
                    return 61002302;
                }
            }
            else if (POMINSTRCMP(TypIdentyfikatora, "2") == 0)
            {
                if (f_WRFElemT_PASZPORT(Identyfikator) != 0)
                {
                    return 61002302;
                }
            }
            else if ((POMINSTRCMP(TypIdentyfikatora, "N") == 0) && (f_WRFElemT_NIP(Identyfikator) != 0))
            {
                return 61002302;
            }

            return 0;
        }

        public long XP0023_3(string TypIdentyfikatora, string Identyfikator)
        {
            WRFDelSpacje(ref Identyfikator);

            // Only type "P" is checked, against f_WRFElemT_PESEL, failing with 61002303.
            if ((POMINSTRCMP(TypIdentyfikatora, "P") == 0) && (f_WRFElemT_PESEL(Identyfikator) != 0))
            {
                return 61002303;
            }

            return 0;
        }

        public long XP0028_1(string i_sKod_tytulu,
            string i_sIdentOkres,
            string i_sSkladka_zdrowotna_pp,
            string i_sSkladka_zdrowotna_bp,
            string i_sSkladka_zdrowotna_pu,
            string i_sSkladka_zdrowotna_fk)
        {
            // Applies only to periods whose converted value is below 200404. There, any positive
            // health contribution read with bw_GetSafeAtoL64, combined with title code 1010, 1011
            // or 1020, fails with 61002801.
            if (sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) < 200404)
            {
                if ((bw_GetSafeAtoL64(i_sSkladka_zdrowotna_pp) > 0) ||
                    (bw_GetSafeAtoL64(i_sSkladka_zdrowotna_bp) > 0) ||
                    (bw_GetSafeAtoL64(i_sSkladka_zdrowotna_pu) > 0) ||
                    (bw_GetSafeAtoL64(i_sSkladka_zdrowotna_fk) > 0))
                {
                    if ((POMINSTRCMP(i_sKod_tytulu, "1010") == 0) ||
                        (POMINSTRCMP(i_sKod_tytulu, "1011") == 0) ||
                        (POMINSTRCMP(i_sKod_tytulu, "1020") == 0))
                    {
                        return 61002801;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Requires a document number to be covered for the current payer in the reported month,
        /// and fails with 66004001 otherwise. A positive Daj_PODNR_KOMPLETU, payer id 0, or a zero,
        /// blank or invalid number or period passes at once. The checks then run in order: a list
        /// of exceptions for the payer feature, then F_Daj_KL_dla_dokumentu, then the queue of the
        /// payer's first range. The first of these that succeeds passes the rule.
        /// </summary>
        public long ZF0004_1(string i_sIdentyfikator_numer,
                             string i_sIdentyfikator_okres)
        {
            //nie tyczy sie dróg urzędowych
            if (atol(Daj_PODNR_KOMPLETU()) > 0)
                return 0;
            //ESU nie dotycza
            if (ID_PL_DRAMERO == 0)
                return 0;

            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer)) return 0;

            if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0)
            {
                return 0;
            }

            // A period rejected by sl_PoprawnaData_MMRRRR passes this rule rather than failing it.
            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) != 0)
                return 0;

            // Prefixing "01" turns MMRRRR into the first day of the month, e.g. "032015" becomes
            // "01032015"; this reassigned value is also what f_DajZakresyPlatnika receives later.
            i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;

            DateTime date;
            // Parsing uses the class's culture field and the exact format ddMMyyyy; a failed parse
            // passes the rule.
            if(!DateTime.TryParseExact(i_sIdentyfikator_okres, "ddMMyyyy", culture, DateTimeStyles.None, out date)) return 0;

            // The comparisons and lookups below use the text of this parsed number, not the raw
            // input string.
            int id_IND_WEW_DRAMERO = atol(i_sIdentyfikator_numer);
            //sprawdzenie czy to przypadek szczególny - CECHA_PLATNIKA
            string sCecha;
            using (System.Data.Common.DbCommand command = Connection.CreateCommand())
            {
                // ExecuteScalar returns null when the payer has no row, which gives "0". A
                // database NULL comes back as DBNull, which Convert.ToString turns into an empty
                // string.
                command.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO;
                object wynik = command.ExecuteScalar();

                if (wynik == null) sCecha = "0";
                else sCecha = Convert.ToString(wynik);
            }

            // Fetches the NR_POCZ values for the payer feature, with the document number as both
            // bounds; an exact match with the number passes the rule.
            List<string> l_sIdentyfikator_numer = sl_DajDajPrzedzIdentCechaPlatKolumna("", 
                id_IND_WEW_DRAMERO.ToString(), id_IND_WEW_DRAMERO.ToString(), "", "", sCecha, "NR_POCZ");

            foreach (string s in l_sIdentyfikator_numer)
            {
                if (s.Equals(id_IND_WEW_DRAMERO.ToString()))
                {
                    return 0;
                }
            }
            //end przypadek szczególny
            object[] aDaneKL;
            DataTable oDane;

            // A true result, with its data returned in aDaneKL, passes the rule before any range
            // is looked up.
            if (F_Daj_KL_dla_dokumentu(id_IND_WEW_DRAMERO.ToString(), date, ID_PL_DRAMERO, out aDaneKL))
            {
                return 0;
            }

            // The payer's ranges are looked up with the "01MMRRRR" period; an empty list fails
            // with 66004001.
            List<string> Zakresy = f_DajZakresyPlatnika(ID_PL_DRAMERO, id_IND_WEW_DRAMERO.ToString(), i_sIdentyfikator_okres);
            if (Zakresy.Count == 0)
            {
                return 66004001;
            }

            // Only the first range returned is checked for a queue at the document date; a true
            // result passes, otherwise the rule fails with 66004001.
            if (f_Daj_Kolejke_dla_dokumentu(Convert.ToInt64(Zakresy[0]), date, ID_PL_DRAMERO, out oDane))
            {
                return 0;
            }

            return 66004001;
        }
    }
}
