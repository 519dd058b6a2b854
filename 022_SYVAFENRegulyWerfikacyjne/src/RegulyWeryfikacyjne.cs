/*
 * Runs a set of validation rules over the field values of one record, with each field passed as a
 * string. Each public method returns 0 when its rule passes or does not apply, and -1 when it
 * finds a violation. Most rules first skip empty inputs using POMINSPACJE. They then fetch the
 * ZDR_FORMAOPODAT_OD date through fs_DajParamW, parse the MMyyyy period to midnight on the first
 * of its month, and compare the two dates before checking amounts against parameters or dictionary
 * rows from SlownikiXml. A parameter that cannot be found or parsed makes a rule return 0 instead
 * of reporting. The methods share no state with each other; they only read members such as
 * culture, m_DokRow, Connection and the two DRAMERO ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using SlownikiXml_ns;
using System.Xml;       
using System.Xml.Schema;
using SYVAFEN.BAZAINFO;
using SYVAFEN.TABLEINDEX;
using System.Data.OleDb;
using System.Data.Odbc;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Returns -1 only for a period that starts exactly on the ZDR_FORMAOPODAT_OD date and
        /// whose basis is empty or negative. Every other path returns 0, including a missing or
        /// unparsable parameter.
        /// </summary>
        public Int64 XM0104_2(string i_sFormaOpodatkowania, string i_sPodstawa, string i_sIdentyfikatorOkres)
        {
            //warunek POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0

            //wartość parametru algorytmu: 0 (podana)
            //Sprawdzenie:
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0)
            {
                //warunek jest sprawdzony

                //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                // The parameter is looked up as of today, not as of the declared period. When no
                // value is found, the rule is skipped with 0.
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //zamieniamy je na datę
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                // Both strings must parse for the rule to run. A period such as "132022" has no
                // month 13, fails to parse and falls through to 0.
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    // This is exact equality of two midnights. With a parameter on the first of
                    // January, only the January period of that year matches; a parameter that is
                    // not the first of a month matches no period at all.
                    if (dIdentyfikatorOkres == dDataParamiowana)
                    {
                        if (POMINSPACJE(i_sPodstawa) == 0) //wartość parametru pusta
                        { return -1; }

                        // A value of 0 passes here; only a negative amount is reported.
                        double dPodstawa = atof(i_sPodstawa);

                        if (dPodstawa < 0) //mniejszy od 0
                        { return -1; }

                    }  
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same gating as XM0104_2, but here the income amount must be present and equal
        /// to zero in the month the parameter date falls on.
        /// </summary>
        public Int64 XM0104_3(string i_sFormaOpodatkowania, string i_sKwotaDochodow, string i_sIdentyfikatorOkres)
        {
            //warunek POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0

            //wartość parametru algorytmu: 0 (podana)
            //Sprawdzenie:
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0)
            {
                //warunek jest sprawdzony

                //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //zamieniamy je na datę
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    if (dIdentyfikatorOkres == dDataParamiowana)
                    {
                        if (POMINSPACJE(i_sKwotaDochodow) == 0) //wartość parametru pusta
                        { return -1; }

                        
                        double dPodstawa = atof(i_sKwotaDochodow);
                        // A value that atof reads as 0 passes, while 150 gives -1. An empty amount
                        // has already been reported just above.
                        if (dPodstawa == 0) { return 0; }
                        return -1; //nie jest 0, zatem blad

                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reports -1 when the tax form is empty but the checked field is filled; any other
        /// combination returns 0.
        /// </summary>
        public Int64 XM0110_1(string i_sFormaOpodatkowania, string i_sPole)
        {
            // The condition is negated so that the passing cases come first: a filled form, or an
            // empty field, means there is nothing to report.
            if (!(POMINSPACJE(i_sFormaOpodatkowania) == 0 && POMINSPACJE(i_sPole) > 0)) 
            {
            return 0; //warunek nie jest spełniony
            }

            return -1;
        }

        /// <summary>
        /// Same body as XM0110_1: an empty form with a filled i_sPole gives -1.
        /// </summary>
        public Int64 XM0110_2(string i_sFormaOpodatkowania, string i_sPole)
        {
            if (!(POMINSPACJE(i_sFormaOpodatkowania) == 0 && POMINSPACJE(i_sPole) > 0))
            {
                return 0; //warunek nie jest spełniony
            }

            return -1;
        }

        public Int64 XM0110_3(string i_sFormaOpodatkowania, string i_sPole)
        {
            if (!(POMINSPACJE(i_sFormaOpodatkowania) == 0 && POMINSPACJE(i_sPole) > 0))
            {
                return 0; //warunek nie jest spełniony
            }

            return -1;
        }

        public Int64 XM0110_4(string i_sFormaOpodatkowania, string i_sPole)
        {
            if (!(POMINSPACJE(i_sFormaOpodatkowania) == 0 && POMINSPACJE(i_sPole) > 0))
            {
                return 0; //warunek nie jest spełniony
            }

            return -1;
        }

        /// <summary>
        /// Same body as XM0110_1; only the method name differs.
        /// </summary>
        public Int64 XM0110_6(string i_sFormaOpodatkowania, string i_sPole)
        {
            if (!(POMINSPACJE(i_sFormaOpodatkowania) == 0 && POMINSPACJE(i_sPole) > 0))
            {
                return 0; //warunek nie jest spełniony
            }

            return -1;
        }

        /// <summary>
        /// Checks that dictionary slU_GrupyOpis has a row for the tax form whose validity range
        /// covers the period. Returns -1 when no such row exists, and 0 when one is found or either
        /// input is empty.
        /// </summary>
        public Int64 WD0019_32(string i_sIdentyfikatorOkres, string i_sFormaOpodatkowania)
        {
            //warunek POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sFormaOpodatkowania) > 0

            //wartość dzisiejsza(systemowa): FRM_FORMA = i_sFormaOpodatkowania AND FRM_OKRES_OD <= i_sIdentyfikatorOkres AND FRM_OKRES_DO >= i_sIdentyfikatorOkres  
            //Sprawdzenie:
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sFormaOpodatkowania) > 0)
            {
                //warunek jest sprawdzony

                //data okresu zaprezentowana w sposób yyyy-mm-dd
                string sOkres = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                // sOkres is built just above from MMyyyy as yyyy-MM-01, so "032021" becomes
                // "2021-03-01". It is the key compared with both range bounds. An input shorter
                // than six characters makes Substring throw.
                List<cWarunek> kryteria = new List<cWarunek>();

                kryteria.Add(new cWarunek("FRM_FORMA", eOperator.rowny, i_sFormaOpodatkowania));
                // Lower bound: the row's FRM_OKRES_OD must be on or before the first day of the
                // period.
                kryteria.Add(new cWarunek("FRM_OKRES_OD", eOperator.mniejszy_rowny, sOkres));
                // The upper bound uses the date-aware greater-or-equal operator, so the row must
                // still be valid on that first day.
                kryteria.Add(new cWarunek("FRM_OKRES_DO", eOperator.wiekszy_rowny_data, sOkres));

                // Only whether a row came back matters; no attribute of the row is read.
                XmlNode xWiersz = SlownikiXml.DajWierszW("slU_GrupyOpis", kryteria);
                if (xWiersz == null)
                {
                    return -1; //Nie znaleziono definicji grupy okresu o wartościach 'formaOpodatkowania' oraz 'DataOkreslana'.
                }
            }
            

            // Empty inputs and a found row both end here with 0.
            return 0;
        }


        /// <summary>
        /// For periods strictly after the ZDR_FORMAOPODAT_OD date and tax forms 1 or 2, an income
        /// at or below the MIN_PODSTAWA minimum requires the health basis to equal that minimum
        /// exactly. Returns -1 when it does not.
        /// </summary>
        public Int64 XM0105_1(string i_sFormaOpodatkowania, string i_sKwotaDochodu, string i_sIdentyfikatorOkres, string i_sPodstZdr)
        {
            //warunek POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sKwotaDochodu) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0
            //wartość parametru algorytmu: 1 (Zwracana jest wartość TRUE jako porównanie wartości parametru i sprawdzanej eksportowanej informacji. Gdy wartość FALSE istnieje problem w wyeksportowanych wartościach)
            //Sprawdzenie:

            //obsłużenie warunku
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sKwotaDochodu) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0)
            {
                //warunek jest sprawdzony - więc wykonujemy kod procedury

            //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //pobieramy parametr 2 z algorytmu - MIN_PODSTAWA na datę okresu podanego w postaci mmyyyy
                String sKodOkresu;
                // ParseExact throws on a malformed period, so a bad period surfaces here as an
                // exception rather than being skipped by the TryParseExact further down.
                DateTime dIdentyfikatorOkresDataTime = DateTime.ParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture);
                // MIN_PODSTAWA is taken as of the period's first day, unlike ZDR_FORMAOPODAT_OD,
                // which is taken as of today. No value skips the rule.
                if (!fs_DajParamW("MIN_PODSTAWA", "C", dIdentyfikatorOkresDataTime, out sKodOkresu)) { return 0; }

                // double.Parse without a format provider uses the current culture, so the decimal
                // separator of the stored value must match it.
                double dKodOkresu = double.Parse(sKodOkresu);


                //zamieniamy parametr '1' - zdefiniowany jako ParamDajParametrW na format data, oraz identyfikator okresu na format data
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {

                    // The comparison is strictly later. A period starting on the parameter date
                    // itself is the case that XM0104_2 and XM0104_3 test with equality.
                    if (dIdentyfikatorOkres > dDataParamiowana)
                    {
                        double dKwotaDochodu;
                        // Only the out value is used; the returned flag is not tested.
                        f_String_bTryParseKwota(i_sKwotaDochodu, out dKwotaDochodu);

                        double dPodstZdr;
                        f_String_bTryParseKwota(i_sPodstZdr, out dPodstZdr);

                        // Forms other than 1 and 2 fall out of both ifs and return 0 at the end.
                        if (atol(i_sFormaOpodatkowania) == 1 || atol(i_sFormaOpodatkowania) == 2)
                        {
                            // Example with minimum 3000: income 2500 and basis 2800 gives -1, and
                            // income 2500 with basis 3000 passes. Income 4000 passes here, since
                            // XM0106_1 applies the rule for incomes above the minimum.
                            if (dKwotaDochodu <= dKodOkresu && dPodstZdr != dKodOkresu)
                            {
                                return -1;
                            }
                            else
                            {
                                return 0;
                            }

                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Counterpart of XM0105_1 for incomes above MIN_PODSTAWA: for forms 1 or 2 in periods
        /// after the effective date, the health basis must equal the income itself.
        /// </summary>
        public Int64 XM0106_1(string i_sFormaOpodatkowania, string i_sKwotaDochodu, string i_sIdentyfikatorOkres, string i_sPodstZdr)
        {
            //warunek POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sKwotaDochodu) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0
            //wartość parametru algorytmu: 1 (Zwracana jest wartość TRUE jako porównanie wartości parametru i sprawdzanej eksportowanej informacji. Jeżeli wartość FALSE istnieje problem w wyeksportowanych wartościach.)
            //Sprawdzenie:

            //obsłużenie warunku
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sKwotaDochodu) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0)
            {
                //warunek jest sprawdzony - więc wykonujemy kod procedury

            //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //pobieramy parametr 2 z algorytmu - MIN_PODSTAWA na datę okresu podanego w postaci mmyyyy
                String sKodOkresu;
                // Same period parsing and parameter lookup as XM0105_1; a malformed period throws
                // here before any check runs.
                DateTime dIdentyfikatorOkresDataTime = DateTime.ParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture);
                if (!fs_DajParamW("MIN_PODSTAWA", "C", dIdentyfikatorOkresDataTime, out sKodOkresu)) { return 0; }

                double dKodOkresu = double.Parse(sKodOkresu);


                //zamieniamy parametr '1' - zdefiniowany jako ParamDajParametrW na format data, oraz identyfikator okresu na format data
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {

                    if (dIdentyfikatorOkres > dDataParamiowana)
                    {
                        double dKwotaDochodu;
                        f_String_bTryParseKwota(i_sKwotaDochodu, out dKwotaDochodu);

                        double dPodstZdr;
                        f_String_bTryParseKwota(i_sPodstZdr, out dPodstZdr);

                        if (atol(i_sFormaOpodatkowania) == 1 || atol(i_sFormaOpodatkowania) == 2)
                        {
                            // Example with minimum 3000: income 5000 and basis 5000 passes, while
                            // basis 4800 gives -1. Income 3000 is not above the minimum, so it
                            // passes here.
                            if (dKwotaDochodu > dKodOkresu && dPodstZdr != dKwotaDochodu)
                            {
                                return -1;
                            }
                            else
                            {
                                return 0;
                            }

                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// For form 3 in periods after the effective date, the health basis must equal MIN_PODSTAWA
        /// for the period regardless of income. Other forms return 0.
        /// </summary>
        public Int64 XM0107_1(string i_sFormaOpodatkowania, string i_sIdentyfikatorOkres, string i_sPodstZdr)
        {
            //warunek POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0
            //wartość parametru algorytmu: 1 (Zwracana jest wartość TRUE jako porównanie wartości parametru i sprawdzanej eksportowanej informacji. Jeżeli wartość FALSE istnieje problem w wyeksportowanych wartościach.)
            //Sprawdzenie:

            //obsłużenie warunku
            if (POMINSPACJE(i_sFormaOpodatkowania) > 0 && POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sPodstZdr) > 0)
            {
                //warunek jest sprawdzony - więc wykonujemy kod procedury

                //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //pobieramy parametr 2 z algorytmu - MIN_PODSTAWA na datę okresu podanego w postaci mmyyyy
                String sKodOkresu;
                // A malformed period throws here, as in XM0105_1.
                DateTime dIdentyfikatorOkresDataTime = DateTime.ParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture);
                if (!fs_DajParamW("MIN_PODSTAWA", "C", dIdentyfikatorOkresDataTime, out sKodOkresu)) { return 0; }

                double dKodOkresu = double.Parse(sKodOkresu);


                //zamieniamy parametr '1' - zdefiniowany jako ParamDajParametrW na format data, oraz identyfikator okresu na format data
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {

                    if (dIdentyfikatorOkres > dDataParamiowana)
                    {
                        double dPodstZdr;
                        f_String_bTryParseKwota(i_sPodstZdr, out dPodstZdr);

                        if (atol(i_sFormaOpodatkowania) == 3 )
                        {
                            // This is an exact double comparison: with a minimum of 3000, a basis
                            // of 3000.00 passes and 3000.01 gives -1.
                            if (dPodstZdr != dKodOkresu)
                            {
                                return -1;
                            }
                            else
                            {
                                return 0;
                            }

                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Applies within the correction window and only when no confirmed refund application
        /// exists for the period's year. A record with a period and a form must then carry either a
        /// non-negative revenue sum, or a declaration together with a non-negative revenue amount;
        /// otherwise the method returns -1.
        /// </summary>
        public Int64 XM0108_1(string i_sFormaOpodatkowania, string i_sSumaPrzychodow, string i_sDeklaracja, string i_sKwotaPrzychodow, string i_sIdentyfikator_okres, string i_sData_wypelnienia)
        {
            //warunki:
            if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sFormaOpodatkowania) == 0) //jesli nie spelnia, return 0
            {
                return 0;
            }
            else //pobranie warunków i sprawdzenie przepływu
            {
                DateTime sIdentyfikatorOkres, dDataWypelnienia;
                DateTime? dDataMaksKoniecSrodekKorekt = null;
                // An unparsable period skips the rule.
                if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out sIdentyfikatorOkres))
                    return 0;


                string sParamZDR_MAX_DATA_KOREKTA;

                // The correction deadline is looked up as of one year after the period start, so a
                // May period queries the value valid on the first of May of the next year. If no
                // value is found, the deadline stays null, which below means no deadline limits
                // the check.
                if (fs_DajParamW("ZDR_MAX_DATA_KOREKTA", "D", sIdentyfikatorOkres.AddYears(1), out sParamZDR_MAX_DATA_KOREKTA))
                {
                    DateTime sParamZdrDateTime;
                    // A value that exists but is not in yyyy-MM-dd form skips the rule, rather
                    // than letting it run without a deadline.
                    if (DateTime.TryParseExact(sParamZDR_MAX_DATA_KOREKTA, "yyyy-MM-dd", culture, DateTimeStyles.None, out sParamZdrDateTime))
                    {
                        dDataMaksKoniecSrodekKorekt = sParamZdrDateTime;
                    }
                    else 
                    {
                        return 0;
                    }
                }

                // The reference day is the later of today and the ddMMyyyy fill-in date. A fill-in
                // date after today is therefore the day compared with the deadline, and an
                // unparsable fill-in date leaves today.
                DateTime dNow = DateTime.Now.Date;

                if (DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out dDataWypelnienia))
                    dNow = (DateTime.Now.Date > dDataWypelnienia) ? DateTime.Now.Date : dDataWypelnienia;

                // Only the period's year, as text, is passed to the application check.
                bool bCzyIstniejeWniosek = f_czyIstniejePotwierdzonyWniosekOZwrot(sIdentyfikatorOkres.Year.ToString());

                // The revenue check runs only when the deadline is null or not yet passed and no
                // confirmed application exists. Past the deadline, or with an application, the
                // method returns 0.
                if ((dDataMaksKoniecSrodekKorekt == null || dNow <= ((DateTime)dDataMaksKoniecSrodekKorekt))
                    && !bCzyIstniejeWniosek)
        
                {
                    // A negative or empty sum does not fail at once; it falls through to the
                    // declaration branch.
                    if (POMINSPACJE(i_sSumaPrzychodow) > 0 && atof(i_sSumaPrzychodow) >= 0)
                    {
                        return 0; //ok - dalsze sprawdzenia są w algorytmach: XM0109_1, XM0110_5
                    }
                    else if (POMINSPACJE(i_sDeklaracja) > 0 && POMINSPACJE(i_sKwotaPrzychodow) > 0 && atof(i_sKwotaPrzychodow) >= 0)
                    {
                        return 0; //ok - dalsze sprawdzenia są w algorytmach: XM0109_1, XM0110_5
                    }
                    else
                        return -1; //sa przychody ale bez sumy i bez kwoty deklaracji
                }
            }            

            return 0;
        }




        /// <summary>
        /// Treats the revenue sum and the declared revenue amount as mutually exclusive. Returns -1
        /// only when both are filled and both read as non-negative; if either is empty or negative,
        /// it returns 0.
        /// </summary>
        public Int64 XM0109_1(string i_sSumaPrzychodow, string i_sKwotaPrzychodow)
        {
            if( !(POMINSPACJE(i_sSumaPrzychodow) > 0 && POMINSPACJE(i_sKwotaPrzychodow) > 0
                    && atof(i_sSumaPrzychodow) >= 0 && atof(i_sKwotaPrzychodow) >= 0) )
            {
                return 0; //warunek nie jest spełniony
            }

            return -1;
        }




        /// <summary>
        /// Requires a tax form whenever any of the revenue sum, declaration, revenue amount or
        /// income amount is filled. Returns -1 only when one of them is filled and the form is
        /// empty.
        /// </summary>
        public Int64 XM0110_5(string i_sFormaOpodatkowania, string i_sSumaPrzychodow, string i_sDeklaracja, string i_sKwotaPrzychodow, string i_sKwotaDochodu)
        {

                if (POMINSPACJE(i_sSumaPrzychodow) > 0 || POMINSPACJE(i_sDeklaracja) > 0 || POMINSPACJE(i_sKwotaPrzychodow) > 0 || POMINSPACJE(i_sKwotaDochodu) > 0)
                {
                if (POMINSPACJE(i_sFormaOpodatkowania) == 0)
                {
                    return -1;
                }
                else
                {

                return 0;
                }
            }
            return 0;

        }


        /// <summary>
        /// Runs for a period on or after the effective date when the no-form field is filled. The
        /// health basis must then be present and non-zero, and its quotient by the SPM_4 parameter
        /// valid at the period start must satisfy JestCalkowita; -1 otherwise.
        /// </summary>
        public Int64 XM0117_1(string i_sIdentyfikatorOkres, string i_sBezformy, string i_sPodstZdr)
        {
            //warunek(POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sBezformy) > 0) - warunek jest sprawdzony
            //Wartość parametru algorytmu: 0 (podana)

            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sBezformy) > 0)
            {
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                DateTime dParam, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dParam)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    // Unlike XM0105_1, the period that starts exactly on the parameter date is
                    // included.
                    if (dIdentyfikatorOkres >= dParam)
                    {
                        if (POMINSPACJE(i_sPodstZdr) == 0) //wartość parametru pusta
                            return -1;

                        // The amount text is divided by 100, so "123450" becomes 1234.5.
                        double Podstawa = atof(i_sPodstZdr) / (double)100;

                        if (Podstawa == 0)
                        {
                            return -1; //równy 0
                        }

                        DateTime dataPocz, dataKon;
                        dataPocz = new DateTime();
                        dataKon = new DateTime();

                        // Only success matters for the rule here. The start date feeds the SPM_4
                        // lookup, and a period that cannot be split into start and end skips the
                        // rule.
                        if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikatorOkres, ref dataPocz, ref dataKon))
                            return 0; // nie jest parsowany

                        string sOkresPocz = dataPocz.ToString("yyyy-MM-dd");
                        string sOkresKon = dataKon.ToString("yyyy-MM-dd");

                        string sParamSPM_4;

                        // SPM_4 is taken as of the period start; no value skips the rule.
                        if (!fs_DajParamW("SPM_4", "C", dataPocz, out sParamSPM_4))
                        {
                            return 0;
                        }

                        decimal sParamSPM_4Dec = 0.1m; //1/10 jako startowa war
                        // Parsed with the invariant culture and only a decimal point allowed, so
                        // the stored value must use a dot, as in "0.10".
                        decimal.TryParse(sParamSPM_4, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out sParamSPM_4Dec);

                        // Example: basis 12.30 and parameter 0.10 give 123, and basis 12.35 gives
                        // 123.5; JestCalkowita then judges the quotient.
                        decimal powinno = (decimal)Podstawa / sParamSPM_4Dec;


                        if (!JestCalkowita((double)powinno))
                        {
                            return -1;
                        }
                        return 0;
                    }  
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs when both the no-form field and at least one tax-form field are filled, for a
        /// period on or after the effective date. The health basis must then equal the SPM_4 value
        /// exactly; -1 when it is empty, zero or different.
        /// </summary>
        public Int64 XM0117_2(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy, string i_sPodstawa)
        {
            //warunek POMINSPACJE(i_sIdentyfikatorOkres) > 0 &&
            //         (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0)
            //         && POMINSPACJE(i_sBezformy) > 0

            //Wartość parametru algorytmu: 0 (podana)
            //Sprawdzenie:

            
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 )
            {
                //warunek jest sprawdzony

                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                DateTime dParam, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dParam)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    if (dIdentyfikatorOkres >= dParam)
                    {
                        // Unlike XM0117_1, the form test sits after the date check, so a missing
                        // or unparsable effective date skips the rule whatever the form fields
                        // hold.
                        if (POMINSPACJE(i_sBezformy) > 0
                         && (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0))
                        {
                            if (POMINSPACJE(i_sPodstawa) == 0) //wartość parametru pusta
                                return -1;

                            // Example: "10" gives 0.1, which matches an SPM_4 value of 0.10; "20"
                            // gives 0.2 and is reported.
                            double Podstawa = atof(i_sPodstawa) / (double)100;

                            if (Podstawa == 0)
                            {
                                return -1; //równy 0 -- zgłaszaj
                            }

                            DateTime dataPocz, dataKon;
                            dataPocz = new DateTime();
                            dataKon = new DateTime();

                            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikatorOkres, ref dataPocz, ref dataKon))
                                return 0; // nie jest parsowany


                            string sOkresPocz = dataPocz.ToString("yyyy-MM-dd");
                            string sOkresKon = dataKon.ToString("yyyy-MM-dd");


                            string sParamSPM_4;
                            if (!fs_DajParamW("SPM_4", "C", dataPocz, out sParamSPM_4)) 
                            { 
                                return 0; 
                            }
                            decimal sParamSPM_4Dec = 0.1m; //1/10 jako startowa war
                            decimal.TryParse(sParamSPM_4, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out sParamSPM_4Dec);


                            // The decimal parameter is cast to double and compared with ==, so
                            // both sides must come out as the same double.
                            if (Podstawa != (double)sParamSPM_4Dec)
                            {
                                return -1;
                            }
                            return 0;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// For periods on or after the effective date, i_sZ_Platnik must be filled and non-zero;
        /// otherwise the method returns -1. Empty period or form, or a missing or unparsable
        /// parameter, returns 0.
        /// </summary>
        public Int64 XM0118_1(string i_sFormaOpodatkowania, string i_sIdentyfikatorOkres, string i_sZ_Platnik)
        {
            //warunek POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sFormaOpodatkowania) > 0
            //wartość parametru algorytmu: 0 (podana)
            //Sprawdzenie:

            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sFormaOpodatkowania) > 0)
            {
                //warunek jest sprawdzony

                //pobieramy parametr z algorytmu - ZDR_FORMAOPODAT_OD, razem z wartościami i datą
                string sParamDajParametrW;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamDajParametrW)) { return 0; }

                //zamieniamy je na datę
                DateTime dDataParamiowana, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamDajParametrW, "yyyy-MM-dd", culture, DateTimeStyles.None, out dDataParamiowana)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    if (dIdentyfikatorOkres >= dDataParamiowana)
                    {
                        if (POMINSPACJE(i_sZ_Platnik) == 0 || atof(i_sZ_Platnik) == 0) //wartość parametru pusta
                        { return -1; }
                    }
                }
            }


            return 0;
        }

        /// <summary>
        /// Compares the declaration value with the one stored in the most recent earlier matching
        /// record for this payer, and returns -1 when they differ. Records for which
        /// f_czyPierwszorazowy is true, records with neither revenue field filled, and cases with
        /// no earlier match all return 0.
        /// </summary>
        public Int64 XM0119_1(string i_sIdentNumer, string i_sIdentOkres, string i_sFormaOp, string i_sDeklracja, string i_sKodTyt, 
            string i_sEmRen, string i_sStNiep, string i_sSumaPrzychodow, string i_sKwotaPrzychodow)
        {
            if (POMINSPACJE(i_sIdentNumer) > 0 && POMINSPACJE(i_sIdentOkres) > 0 && POMINSPACJE(i_sFormaOp) > 0
                && POMINSPACJE(i_sKodTyt) > 0 && POMINSPACJE(i_sEmRen) > 0 && POMINSPACJE(i_sStNiep) > 0) //warunek
            {
                if (POMINSPACJE(i_sSumaPrzychodow) > 0 || POMINSPACJE(i_sKwotaPrzychodow) > 0) //warunek 2
                {
                    //0.Pierwsza deklaracja jest nieobowiązkowa
                    if (f_czyPierwszorazowy(i_sIdentNumer)) //czy jest 001
                        return 0;

                    //Wartość "VAR_CZY_DOKROZL" pobieramy z metody z obiektu m_DokRow.Table.TableName == "ZUSDRA"
                    bool bCzyDokROZL = m_DokRow.Table.TableName == "ZUSDRA";
                    // The table name of m_DokRow picks the column families and the source table. A
                    // ZUSDRA row uses XI and X columns from DOKROZL_DEKLARACJA; anything else uses
                    // III_E and III_B columns from UBEZP_SKLAD.
                    string sFieldPrefixId = (bCzyDokROZL) ? "XI" : "III_E";
                    string sTKLPrefix = (bCzyDokROZL) ? "X" : "III_B";

                    List<cWarunek> kryteria = new List<cWarunek>();
                    // SZND_ZAKRES_DO is matched against the numeric value atol gives for the
                    // identifier number.
                    kryteria.Insert(0, new cWarunek("SZND_ZAKRES_DO", eOperator.rowny, atol(i_sIdentNumer)));
                    // When such a row exists, records from the same period with the same number
                    // are also eligible, not only those with a lower number.
                    bool isSuezNumer = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10072), kryteria);

                    // TKL1 is split by position: characters 9 to 10 give the number and characters
                    // 1 to 7 give the period. The _1_1, _1_2 and _1_3 columns are compared with
                    // the title code, EmRen and StNiep values in that order. AND binds tighter
                    // than OR, so a record qualifies when _13 is set, or when _14 is non-zero and
                    // _15 is set. Rows come newest first by id.
                    string sSql = " SELECT A.TKL1 TKL1, "
                                + " substr(A.TKL1, 9, 2) identNr, "
                                + " substr(A.TKL1, 1, 7) okres, "
                                + "        A." + sFieldPrefixId + "_14 deklaracja "
                                + " FROM " + (bCzyDokROZL ? "DOKROZL_DEKLARACJA" : "UBEZP_SKLAD") + " A "
                                + " WHERE (" + (isSuezNumer ? "(okres = ? AND identNr = ?) OR " : "") + " identNr < ?)"
                                + (bCzyDokROZL ? "" : " AND A.ID_UB_DRAMERO = ?")
                                + " AND A.ID_PL_DRAMERO = ? "
                                + " AND A." + sTKLPrefix + "_1_1 = ? "
                                + " AND A." + sTKLPrefix + "_1_2 = ? "
                                + " AND A." + sTKLPrefix + "_1_3 = ? "
                                + " AND ifnull(A." + sFieldPrefixId + "_12, 0) != 0 AND (A." + sFieldPrefixId + "_13 IS NOT NULL OR ifnull(A." + sFieldPrefixId + "_14, 0) != 0 AND A." + sFieldPrefixId + "_15 IS NOT NULL) "
                                + " AND ifnull(A." + sFieldPrefixId + "_12, 0) != 0 "
                                + " AND ifnull(A." + sFieldPrefixId + "_12, 0) = ? "
                                + " ORDER BY id desc";

                    // The placeholders are positional, so values must be added in exactly the
                    // order of the ? marks in the SQL. The optional pair and ID_UB_DRAMERO are added
                    // under the same conditions that put their marks into the text.
                    List<string> wartosci = new List<string>();
                    if (isSuezNumer) { wartosci.Add(i_sIdentOkres); wartosci.Add(i_sIdentNumer); }
                    wartosci.Add(i_sIdentNumer);
                    if (!bCzyDokROZL) wartosci.Add(ID_UB_DRAMERO.ToString());
                    wartosci.Add(ID_PL_DRAMERO.ToString());
                    wartosci.Add(i_sKodTyt);
                    wartosci.Add(i_sEmRen);
                    wartosci.Add(i_sStNiep);
                    // The last mark compares column _12 with the tax form.
                    wartosci.Add(i_sFormaOp);

                    DataTable dt = new DataTable();
                    // The adapter comes from RegulySkrosneBazyObj on the shared Connection.
                    // Parameters are created from its select command so they match the provider,
                    // and the adapter is disposed once Fill has loaded dt.
                    using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSql, Connection))
                    {
                        foreach (string wartosc in wartosci)
                        {
                            DbParameter parametr = da.SelectCommand.CreateParameter();
                            parametr.Value = wartosc;
                            da.SelectCommand.Parameters.Add(parametr);
                        }
                        da.Fill(dt);
                    }


                    if (dt.Rows.Count > 0)
                    {
                        // With ORDER BY id desc, the first row is the record with the highest id.
                        DataRow row = dt.Rows[0];

                        string sDeklaracjaDB = row["deklaracja"].ToString();
                        // Both sides are trimmed, so leading and trailing spaces do not count; any
                        // other textual difference gives -1.
                        if (sDeklaracjaDB.Trim() != i_sDeklracja.Trim())
                        {
                            return -1;
                        }
                    }
                }
            }
            return 0;            
        }

        /// <summary>
        /// Applies to a title code in group ZDR_WSPOLPRAC when any form field or any amount is
        /// filled. The health basis i_Podst_Z must then equal the percentage from slu_PodstawaRowna
        /// applied to the named parameter for the period, rounded to two decimals; -1 when it is
        /// zero or differs.
        /// </summary>
        public Int64 XM0120_1(string i_sIdentyfikatorOkres, string i_sFormaWgSkali, string i_sKodTyt, 
            string i_sFormaLiniowy, string i_sFormaKarta, string i_sFormaRyczalt, string i_sBezformy,
            string i_Podst_EmRent, string i_Podst_Ch, string i_Podst_W, string i_Podst_Z, string i_E_Ubezp, string i_R_Ubezp, string i_CH_Ubezp, string i_W_Ubezp, string i_Z_Ubezp, //udających ubezp.
            string i_E_Platnik, string i_R_Platnik, string i_CH_Platnik, string i_W_Platnik, string i_Z_Platnik, //udających płatnika
            string i_E_BP, string i_R_BP, string i_CH_BP, string i_W_BP, string i_Z_BP, //dopłaty do kaptialu BP
            string i_E_PFRON, string i_R_PFRON, string i_CH_PFRON, string i_W_PFRON, //dopłaty do kaptialu PFRON
            string i_E_FK, string i_R_FK, string i_CH_FK, string i_W_FK, string i_Z_FK, //dopłaty do kaptialu FK
            string i_Zasilek_rodzinny, string i_Zasilek_pieleg, string i_Zasilek_wychow, string i_Laczna_zasilkow, string i_Kwota_obciazenia, string i_laczna_kwota_skl, string i_PPK)
        {
            if (POMINSPACJE(i_sIdentyfikatorOkres) > 0 && POMINSPACJE(i_sKodTyt) > 0) //warunek
            {
                //1.
                string sParamZdrFormaOpodat;
                if (!fs_DajParamW("ZDR_FORMAOPODAT_OD", "D", DateTime.Now, out sParamZdrFormaOpodat)) { return 0; }

                DateTime dParamZdrFormaOpodat, dIdentyfikatorOkres;
                if (DateTime.TryParseExact(sParamZdrFormaOpodat, "yyyy-MM-dd", culture, DateTimeStyles.None, out dParamZdrFormaOpodat)
                        && DateTime.TryParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out dIdentyfikatorOkres))
                {
                    // Beyond this point the period is also rebuilt as yyyy-MM-01 text for the
                    // group and dictionary lookups. A title code outside ZDR_WSPOLPRAC, or a
                    // record with every form field empty and every amount empty or zero, ends in
                    // 0.
                    if (dIdentyfikatorOkres >= dParamZdrFormaOpodat)
                    {
                        //2.
                        string DataWmmyyyy = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";

                        //3.
                        if (fb_CzyIstniejeKodTytZid(i_sKodTyt, sl_dajIdGrupy("ZDR_WSPOLPRAC"), DataWmmyyyy))
                        {
                            // 4.
                            if (POMINSPACJE(i_sFormaWgSkali) > 0 || POMINSPACJE(i_sFormaLiniowy) > 0 || POMINSPACJE(i_sFormaKarta) > 0 || POMINSPACJE(i_sFormaRyczalt) > 0 || POMINSPACJE(i_sBezformy) > 0 || !b_AllNumbersEmptyOrZero(
                                i_Podst_EmRent, i_Podst_Ch, i_Podst_W, i_Podst_Z, i_E_Ubezp, i_R_Ubezp, i_CH_Ubezp, i_W_Ubezp, i_Z_Ubezp, //udających ubezp.
                                i_E_Platnik, i_R_Platnik, i_CH_Platnik, i_W_Platnik, i_Z_Platnik, //udających płatnika
                                i_E_BP, i_R_BP, i_CH_BP, i_W_BP, i_Z_BP, //dopłaty do kaptialu BP
                                i_E_PFRON, i_R_PFRON, i_CH_PFRON, i_W_PFRON, //dopłaty do kaptialu PFRON
                                i_E_FK, i_R_FK, i_CH_FK, i_W_FK, i_Z_FK, //dopłaty do kaptialu FK
                                i_Zasilek_rodzinny, i_Zasilek_pieleg, i_Zasilek_wychow, i_Laczna_zasilkow, i_Kwota_obciazenia, i_laczna_kwota_skl, i_PPK ))
                            {
                                // 6.

                                if (POMINSPACJE(i_Podst_Z) == 0) //wartość parametru pusta
                                    return 0;

                                // An empty i_Podst_Z returns 0 just above, unlike XM0117_1. A
                                // filled value is divided by 100, so "375000" becomes 3750.
                                double Podstawa = atof(i_Podst_Z) / (double)100;

                                if (Podstawa == 0)
                                {
                                    return -1; //równy 0
                                }


                                DateTime dataPocz, dataKon;
                                dataPocz = new DateTime();
                                dataKon = new DateTime();

                                // A period that cannot be split into start and end skips the rule.
                                if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikatorOkres, ref dataPocz, ref dataKon))
                                    return 0;

                                List<cWarunek> kryteria = new List<cWarunek>();
                                // Criteria: this title code, kind ZD, and a validity range that
                                // covers the first day of the period.
                                kryteria.Insert(0, new cWarunek("POD_KODTYTUB", eOperator.rowny, i_sKodTyt)); // wartość parametru '0' (podstawiona)
                                kryteria.Add(new cWarunek("POD_RODZAJ", eOperator.rowny, "ZD")); //wartość parametru '1' (podstawiona)
                                kryteria.Add(new cWarunek("POD_OKRES_OD", eOperator.mniejszy_rowny, DataWmmyyyy)); //wartość parametru '2'
                                kryteria.Add(new cWarunek("POD_OKRES_DO", eOperator.wiekszy_rowny_data, DataWmmyyyy)); //wartość parametru '3'
                                XmlNode xWiersz = SlownikiXml.DajWierszW("slu_PodstawaRowna", kryteria);

                                // No matching row, or a column name that DajNazweKolumny cannot
                                // resolve, ends in 0.
                                if (xWiersz != null)
                                {
                                    string sParametrKolum = SlownikiXml.DajNazweKolumny("slu_PodstawaRowna", "POD_PROCENT"); //"POD_PROCENT"
                                    string sNazwa_ParamKolum = SlownikiXml.DajNazweKolumny("slu_PodstawaRowna", "POD_NAZWA_PARAM"); //"POD_NAZWA_PARAM"

                                    if (sParametrKolum != null && sNazwa_ParamKolum != null)
                                    {
                                        string sParametr = xWiersz.Attributes[sParametrKolum].Value;
                                        // The row supplies both the percentage and the name of the
                                        // parameter it applies to, so which amount is expected
                                        // depends on dictionary data.
                                        string sNazwaParam = xWiersz.Attributes[sNazwa_ParamKolum].Value;


                                        string sParamPraWyn;

                                        // The period already parsed successfully above, so
                                        // ParseExact yields the same first-of-month date the
                                        // parameter is taken at. A missing parameter skips the
                                        // rule.
                                        if (!fs_DajParamW(sNazwaParam, "C", DateTime.ParseExact(i_sIdentyfikatorOkres, "MMyyyy", culture), out sParamPraWyn))
                                        {
                                            return 0;
                                        }

                                        decimal decparamPraWyn = 0.1m; //1/10 jako startowa war
                                        decimal sParametr_2 = 0.1m; //1/10 jako startowa war
                                        // Both values use the invariant culture with a dot as the
                                        // decimal point.
                                        decimal.TryParse(sParamPraWyn, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture,  out decparamPraWyn);
                                        decimal.TryParse(sParametr, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out sParametr_2);



                                        // Example: parameter 5000.00 and percentage 75 give
                                        // 3750.00, so i_Podst_Z "375000" passes and "374999" gives
                                        // -1.
                                        decimal WPowinno = decparamPraWyn*sParametr_2/(decimal)100.0;

                                        // Math.Round on a decimal rounds half to even by default:
                                        // 1234.565 becomes 1234.56 and 1234.575 becomes 1234.58.
                                        double XaleIle = (double)System.Math.Round(WPowinno, 2);

                                        // The rounded decimal is cast to double and compared
                                        // exactly with the basis.
                                        if (Podstawa != XaleIle)
                                        {
                                            return -1;
                                        }
                                    }
                                }
                            }
                        }

                        
                    }
                }

            }
            
            return 0;
        }  
    }
}
