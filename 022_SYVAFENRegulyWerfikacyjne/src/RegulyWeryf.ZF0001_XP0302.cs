/*
 * Each method checks one rule over text fields of a report and returns either 0 or one fixed Int64
 * code for that rule. Most rules combine POMINSPACJE, atol and atof results, the date helpers and
 * the fb_WRFZaleznosci… lookups, which take a code, a short type tag and the report period.
 * ZF0001_1 is the only method here that reads the database through m_Connection and the XML
 * dictionaries through SlownikiXml, and it needs the fields ID_PL_DRAMERO, RegulySkrosneGuidKEDU,
 * Connection and culture to be set beforehand. None of the methods writes to class state, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SYVAFEN.Reguly_Werfikacyjne;
using System.Globalization;
using System.Xml;
using SlownikiXml_ns;
using SYVAFEN.NARZEDZIA;
using System.Data.OleDb;
using System.Data;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region SzablonMetod
        /// <summary>
        /// Every failed precondition returns 0, not a code: SparawdzZerowoscNumeru true,
        /// POMINSPACJE of the number, period or base equal to 0, a nonzero sl_PoprawnaData_MMRRRR,
        /// or a period that does not parse. A matching ZUSDRA row also returns 0. Only a missing
        /// rate gives 66000101.
        /// </summary>
        public Int64 ZF0001_1(String i_sIdentyfikator_numer, String i_sIdentyfikator_okres, String i_sPodstawa_wypadkowa)
        {
            DateTime myDate;
            string stopa;

            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
                return 0;


            if ((POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0))
                return 0;

            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) != 0)
            {
                return 0;
            }

            // The period arrives as MMyyyy, and the "01" prefix turns it into the first day of
            // that month for the ddMMyyyy parse. For example, "032004" becomes "01032004", which
            // is 1 March 2004.
            i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;

            if (POMINSPACJE(i_sPodstawa_wypadkowa) == 0)
                return 0;

            // The guid text is spliced straight into the SQL below, so GuidFormat.ToString must
            // already give text in the form that query expects.
            string guid = SYVAFEN.NARZEDZIA.GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The exact format must match the eight-character string built above. The class field
            // culture is used for the parse.
            if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "ddMMyyyy", culture, DateTimeStyles.None, out myDate))
                return 0;

            // Only the branch for periods from 2003 on assigns stopa. If it is still empty after
            // the rows are read, the method returns 66000101.
            stopa = "";
            // The same number is used as I_2_1 in the query below and, as text, in the range
            // lookup further down.
            Int64 numerDeklaracji = atol(i_sIdentyfikator_numer);

            var komenda = m_Connection.CreateCommand();
            // The query joins ZUSDRA to DOKUMENT to KEDU and looks for a row with the same KEDU
            // guid, the same first-of-month date in I_2_2 and the same number in I_2_1. Dates are
            // written as yyyy-MM-dd inside DATETIME(...).
            komenda.CommandText = "SELECT III_3 FROM ZUSDRA A,DOKUMENT B,KEDU C WHERE C.GUIDKEDU = B.GUIDKEDU AND B.GUIDDOKUMENT = A.GUIDDOKUMENT AND C.GUIDKEDU=" + guid + " AND A.I_2_2 =  DATETIME('" + myDate.ToString("yyyy-MM-dd") + "')  AND A.I_2_1 = " + numerDeklaracji.ToString();

            // ExecuteScalar gives null only when no row comes back. A row whose III_3 is SQL NULL
            // arrives as DBNull, which is not null, so it still ends the check with 0.
            object obj = komenda.ExecuteScalar();
            if (obj != null)
            {
                return 0;
            }

            // Periods from January 2003 on take the rate from the payer's own data in the
            // database. Earlier periods take it from the slU_StopaProcSkl XML dictionary.
            if (myDate >= new DateTime(2003, 1, 1))
            {
                var dataCommand = m_Connection.CreateCommand();
                String cechaPlatnik;

                // ID_PL_DRAMERO is concatenated into the text as it stands.
                dataCommand.CommandText = "SELECT PLATNIK_DRAMERO.CECHA_PLATNIKA FROM PLATNIK_DRAMERO where ID_PL_DRAMERO = " + ID_PL_DRAMERO;
                var dataReader = dataCommand.ExecuteReader();
                object v;
                cechaPlatnik = null;

                // Only the first row is read. cechaPlatnik stays null when there are no rows or
                // when the value is blank; a DBNull value prints as "", so it is treated as blank.
                if (dataReader.HasRows)
                {
                    dataReader.Read();

                    v = dataReader.GetValue(0);
                    if (v.ToString().Trim().Length > 0)
                    {
                        cechaPlatnik = v.ToString();
                    }

                }

                // The reader is closed before dataCommand gets new CommandText and is executed a
                // second time.
                dataReader.Close();


                // A null range is turned into "" so that it compares equal to rows whose
                // ZAKRES_NUMEROW_DEKLARACJI is empty or NULL. For example, a null range and a
                // DBNull column both end up as "" and match.
                String zakres = SlownikiXml.DajZakresDlaIdentyfikatora(myDate.ToString("MMyyyy"), numerDeklaracji.ToString(), cechaPlatnik);
                if (zakres == null)
                {
                    zakres = "";
                }

                // The query picks STOPASKLWYP rows for this payer that are valid on the date:
                // DATAOD is on or before it, and DATADO is on or after it or NULL.
                dataCommand.CommandText = "SELECT  * FROM PLATN_DANEROZL  where  (ID_PL_DRAMERO = " + ID_PL_DRAMERO + ")  AND NAZWA = 'STOPASKLWYP' AND DATAOD <= DATETIME('"
                                              + myDate.ToString("yyyy-MM-dd") + "') AND  (DATADO >= DATETIME('" + myDate.ToString("yyyy-MM-dd") + "') OR DATADO is NULL) ";
                dataReader = dataCommand.ExecuteReader();
                if (dataReader.HasRows)
                {
                    // Every row is scanned and stopa is overwritten on each match. If several rows
                    // share the range, the last one read wins.
                    while (dataReader.Read())
                    {
                        // SQL NULL comes back as DBNull, not null, so this test passes for NULL
                        // columns. ToString then yields "", which matches an empty range.
                        v = dataReader.GetValue(dataReader.GetOrdinal("ZAKRES_NUMEROW_DEKLARACJI"));
                        if (v != null)
                        {
                            String zakresZasileniaZUSu = dataReader.GetValue(dataReader.GetOrdinal("ZAKRES_NUMEROW_DEKLARACJI")).ToString();
                            if (zakresZasileniaZUSu == null)
                            {
                                zakresZasileniaZUSu = "";
                            }

                            if (zakresZasileniaZUSu == zakres)
                            {
                                // Only whether stopa is empty matters afterwards; its numeric
                                // value is never checked.
                                stopa = dataReader.GetString(dataReader.GetOrdinal("WARTOSC"));
                            }
                        }
                    }
                }

                dataReader.Close();

                if ((stopa == "") || (stopa == null))
                {
                    return 66000101;
                }

            }
            else
            {


                // The two conditions select the dictionary row whose DATA_WAZN_OD is on or before
                // the date and whose DATA_WAZN_DO passes wiekszy_rowny_data against it. The
                // constructor arguments are overwritten by the field assignments that follow.
                List<cWarunek> lista = new List<cWarunek>();
                //w;,0002,DATADOD,<=,yyyy-mm-dd,
                cWarunek jeden = new cWarunek("", eOperator.mniejszy_rowny, "");
                jeden.m_sNazwaPola = "DATA_WAZN_OD";
                jeden.m_eOperator = eOperator.mniejszy_rowny;
                jeden.m_oWartosc = myDate.ToString("yyyy-MM-dd");
                lista.Add(jeden);

                //w;,0002,DATAODD,>=,yyyy-mm-dd,
                cWarunek dwa = new cWarunek("", eOperator.mniejszy_rowny, "");
                dwa.m_sNazwaPola = "DATA_WAZN_DO";
                dwa.m_eOperator = eOperator.wiekszy_rowny_data;
                dwa.m_oWartosc = myDate.ToString("yyyy-MM-dd");
                lista.Add(dwa);

                // The attribute name for WY_PROC_SKL is looked up through DajNazweKolumny, not
                // used literally.
                XmlNode rekordSTU_WagaDek = SlownikiXml.DajWierszW("slU_StopaProcSkl", lista);

                //w;,0002,WY_PROC_ZDR,fl,%f09.3;
                decimal stopaFinansowania = 0;
                // Parsing allows only a decimal point in the invariant culture, which is why the
                // value is trimmed first. A comma, a sign or a failed parse leaves 0, which leads
                // to 66000101. For example, " 2.450 " becomes 2.450, which is above 0, so the
                // method returns 0.
                decimal.TryParse(rekordSTU_WagaDek.Attributes[SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "WY_PROC_SKL")].Value.Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out stopaFinansowania);
                if (stopaFinansowania > 0)
                {
                    //dopuszczamy jakakolwiek stope
                    return 0;
                }

                return 66000101;
            }

            // This line is reached only from the branch for 2003 on, after a non-empty stopa was
            // found.
            return 0;
        }

        /// <summary>
        /// The rule applies only when sl_PrzeksztalcDate_MMRRRR of the period exceeds 200403 and at
        /// least one of the four amounts, read by bw_GetSafeAtoL64, is above 0. A title code of
        /// 1010, 1011 or 1020 (compared with POMINSTRCMP) then gives 61002802.
        /// </summary>
        public Int64 XP0028_2(String i_sKod_tytulu, String i_sIdentOkres, String i_sSkladka_zdrowotna_pp, String i_sSkladka_zdrowotna_bp, String i_sSkladka_zdrowotna_pu, String i_sSkladka_zdrowotna_fk)
        {

            if (sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) > 200403)
            {

                if (bw_GetSafeAtoL64(i_sSkladka_zdrowotna_pp) > 0 || bw_GetSafeAtoL64(i_sSkladka_zdrowotna_bp) > 0 ||
                     bw_GetSafeAtoL64(i_sSkladka_zdrowotna_pu) > 0 || bw_GetSafeAtoL64(i_sSkladka_zdrowotna_fk) > 0)
                {
                    if (
                         (POMINSTRCMP(i_sKod_tytulu, "1010") == 0) ||
                         (POMINSTRCMP(i_sKod_tytulu, "1011") == 0) ||
                         (POMINSTRCMP(i_sKod_tytulu, "1020") == 0)
                       )
                    {
                        return 61002802;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 61003001 needs a positive amount, POMINSPACJE lengths of 4 and 3, and a nonzero lookup
        /// result for all of the tags M, W, S, S1 and N. Because &amp;&amp; short-circuits, the
        /// lookups stop at the first tag that returns 0, and the method then returns 0.
        /// </summary>
        public Int64 XP0030_1(String i_sKwota, String i_sKod_tytulu_ubezpieczenia, String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres)
        {

            if (atof(i_sKwota) > 0 &&
                   POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 4 &&
                   POMINSPACJE(i_sKod_swiadczenia_przerwy) == 3 &&
                   ((fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "M", i_sIdentyfikator_raportu___okres) != 0)
                        && (fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "W", i_sIdentyfikator_raportu___okres) != 0)
                        && (fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "S", i_sIdentyfikator_raportu___okres) != 0)
                        && (fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "S1", i_sIdentyfikator_raportu___okres) != 0)
                        && (fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "N", i_sIdentyfikator_raportu___okres) != 0)
                   )
               )
            {
                return 61003001;
            }

            return 0;
        }
        /// <summary>
        /// The amount is checked only when all of these hold: days above 0, a title of POMINSPACJE
        /// length 4, a non-blank benefit code, a period for which sl_PoprawnaData_MMRRRR gives 0,
        /// and an S1 lookup result of 0. An amount that is not positive then gives 61003101.
        /// </summary>
        public Int64 XP0031_1(String i_sKod_swiadczenia_przerwy, String i_sKod_tytulu_ubezpieczenia, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres, String i_sKwota)
        {

            if (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) > 0 &&
                                 POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 4 && POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 &&
                                 sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu___okres) == 0 &&
                                 fb_WRFZaleznosciKodSwKwotaTyp(i_sKod_tytulu_ubezpieczenia, i_sKod_swiadczenia_przerwy, "S1", i_sIdentyfikator_raportu___okres) == 0
                    )
            {

                if (atof(i_sKwota) > 0)
                {
                    return 0;
                }
                else
                {
                    return 61003101;
                }

            }

            return 0;
        }
        /// <summary>
        /// 61003301 is returned for a three-character code with days above 0 only when all six tags
        /// (DN, DT, W, AS, DS and T1) give a nonzero lookup. Any single 0 makes the method return
        /// 0.
        /// </summary>
        public Int64 XP0033_1(String i_sKod_swiadczenia_przerwy, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres)
        {

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) == 3 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) > 0 &&
                    (
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DN", i_sIdentyfikator_raportu___okres) != 0
                        ) &&
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DT", i_sIdentyfikator_raportu___okres) != 0
                        ) &&
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "W", i_sIdentyfikator_raportu___okres) != 0
                        ) &&
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "AS", i_sIdentyfikator_raportu___okres) != 0
                        ) &&
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DS", i_sIdentyfikator_raportu___okres) != 0
                        ) &&
                        (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "T1", i_sIdentyfikator_raportu___okres) != 0
                        )
                    )
               )
            {

                return 61003301;

            }

            return 0;
        }

        /// <summary>
        /// The rule applies to a zero amount with a non-blank code when any of AS, DS, T1 or Z
        /// gives 0. The day count must then be 0; for example, 2 gives 61003401.
        /// </summary>
        public Int64 XP0034_1(String i_sKwota, String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres, String i_sLiczba_dni_zasilkowych_liczba_wyplat)
        {
            if (atof(i_sKwota) == 0 && POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && (
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "AS", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DS", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "T1", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "Z", i_sIdentyfikator_raportu___okres) == 0
                        )
                )
            {
                if (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) == 0)
                {
                    return 0;
                }
                else
                {
                    return 61003401;
                }

            }

            return 0;
        }
        /// <summary>
        /// For a three-character AS code with a positive amount and a nonzero day count, the count
        /// must lie in 1..10. For example, 11 or -1 gives 61003501.
        /// </summary>
        public Int64 XP0035_1(String i_sKod_swiadczenia_przerwy, String i_sKwota, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres)
        {
            if (atof(i_sKwota) > 0 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) != 0 && POMINSPACJE(i_sKod_swiadczenia_przerwy) == 3 &&
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "AS", i_sIdentyfikator_raportu___okres) == 0
                )
            {
                if (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) < 1 || atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) > 10)
                {
                    return 61003501;
                }
            }
            return 0;
        }
        /// <summary>
        /// For a T1 code with a positive amount and a nonzero count, the count must lie in 1..12.
        /// For example, 13 or a negative count gives 61003601.
        /// </summary>
        public Int64 XP0036_1(String i_sKod_swiadczenia_przerwy, String i_sKwota, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres)
        {
            if (atof(i_sKwota) > 0 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) != 0 && POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 &&
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "T1", i_sIdentyfikator_raportu___okres) == 0
                )
            {
                if (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) >= 1 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) <= 12)
                {
                    return 0;
                }
                else
                {
                    return 61003601;
                }
            }

            return 0;
        }
        /// <summary>
        /// 61003602 is returned only when every condition holds: a count of 2..12, both dates
        /// present and passing sl_PoprawnaData_DDMMRRRR, a T1 code, and f_WRFRoznicaDni(Do, Od)
        /// equal to the count minus one. For example, a count of 5 needs a difference of 4.
        /// </summary>
        public Int64 XP0036_2(String i_sKod_swiadczenia_przerwy, String i_sKwota, String i_sOkresOd, String i_sOkresDo, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres)
        {
            if (atof(i_sKwota) > 0 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) >= 2 && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) <= 12 &&
                        POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && POMINSPACJE(i_sOkresOd) > 0 && POMINSPACJE(i_sOkresDo) > 0 &&
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "T1", i_sIdentyfikator_raportu___okres) == 0 &&
                        sl_PoprawnaData_DDMMRRRR(i_sOkresOd) == 0 && sl_PoprawnaData_DDMMRRRR(i_sOkresDo) == 0 &&
                        f_WRFRoznicaDni(i_sOkresDo, i_sOkresOd) == (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) - 1)
                    )
            {

                return 61003602;

            }

            return 0;
        }
        /// <summary>
        /// A blank period or a nonzero f_WRFElemT_DATA_MMRRRR skips the rule. Otherwise, a positive
        /// amount with a code matching AS, DS or T1 requires a nonzero day count, and a count of 0
        /// gives 61003701.
        /// </summary>
        public Int64 XP0037_1(String i_sKod_swiadczenia_przerwy, String i_sKwota, String i_sIdentyfikator_raportu___okres, String i_sLiczba_dni_zasilkowych_liczba_wyplat)
        {
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }
            if (atof(i_sKwota) > 0 && POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && (
                              (
                            fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "AS", i_sIdentyfikator_raportu___okres) == 0
                            ) ||
                            (
                            fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DS", i_sIdentyfikator_raportu___okres) == 0
                            ) ||
                           (
                                fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "T1", i_sIdentyfikator_raportu___okres) == 0
                           )
                    )
                )
            {
                if (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) == 0)
                {
                    return 61003701;
                }
            }

            return 0;
        }
        /// <summary>
        /// When both the code and Od are present, the method returns 0 only if the period passes
        /// f_WRFElemT_DATA_MMRRRR and any of T, W, T2 or N gives 0. Every other case, including a
        /// period that fails, gives 61003801.
        /// </summary>
        public Int64 XP0038_1(String i_sKod_swiadczenia_przerwy, String i_sOkresOd, String i_sIdentyfikator_raportu___okres)
        {

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && POMINSPACJE(i_sOkresOd) > 0)
            {

                if (f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) == 0)
                {
                    if (fb_WRFZaleznosciKodSwOkresOdTyp(i_sKod_swiadczenia_przerwy, "T", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresOdTyp(i_sKod_swiadczenia_przerwy, "W", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresOdTyp(i_sKod_swiadczenia_przerwy, "T2", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresOdTyp(i_sKod_swiadczenia_przerwy, "N", i_sIdentyfikator_raportu___okres) == 0
                     )
                    {
                        return 0;
                    }
                }

                return 61003801;
            }

            return 0;
        }
        /// <summary>
        /// This mirrors XP0038_1 for the Do date, using the OkresDo lookup with the same four tags,
        /// and falls through to 61003901.
        /// </summary>
        public Int64 XP0039_1(String i_sKod_swiadczenia_przerwy, String i_sOkresDo, String i_sIdentyfikator_raportu___okres)
        {

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && POMINSPACJE(i_sOkresDo) > 0)
            {
                if (f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) == 0)
                {
                    if (fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "T", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "W", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "T2", i_sIdentyfikator_raportu___okres) == 0 ||
                        fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "N", i_sIdentyfikator_raportu___okres) == 0
                       )
                    {
                        return 0;
                    }
                }

                return 61003901;
            }

            return 0;
        }

        /// <summary>
        /// After the period precondition, a code that matches T through the OkresOd lookup needs a
        /// non-blank Od date. A blank one gives 61004001.
        /// </summary>
        public Int64 XP0040_1(String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres, String i_sOkresOd)
        {
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && fb_WRFZaleznosciKodSwOkresOdTyp(i_sKod_swiadczenia_przerwy, "T", i_sIdentyfikator_raportu___okres) == 0 && POMINSPACJE(i_sOkresOd) == 0)
            {
                return 61004001;
            }

            return 0;
        }
        /// <summary>
        /// After the period precondition, a code that matches T through the OkresDo lookup needs a
        /// non-blank Do date. A blank one gives 61004101.
        /// </summary>
        public Int64 XP0041_1(String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres, String i_sOkres_Do)
        {
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "T", i_sIdentyfikator_raportu___okres) == 0 && POMINSPACJE(i_sOkres_Do) == 0)
            {
                return 61004101;
            }

            return 0;
        }
        /// <summary>
        /// A code that matches T2 passes when at least one of Do or Od is non-blank. Both blank
        /// gives 61004201.
        /// </summary>
        public Int64 XP0042_1(String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres, String i_sOkres_Do, String i_sOkres_Od)
        {
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "T2", i_sIdentyfikator_raportu___okres) == 0)
            {

                if (POMINSPACJE(i_sOkres_Do) > 0 || POMINSPACJE(i_sOkres_Od) > 0)
                {
                    return 0;
                }
                else
                {
                    return 61004201;
                }
            }

            return 0;
        }
        /// <summary>
        /// A T2 code with both dates present gives 61004301 when POMINSTRCMP finds the two dates
        /// different. Equal dates return 0.
        /// </summary>
        public Int64 XP0043_1(String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres, String i_sOkres_Do, String i_sOkres_Od)
        {
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && POMINSPACJE(i_sOkres_Do) > 0 && POMINSPACJE(i_sOkres_Od) > 0 &&
                 fb_WRFZaleznosciKodSwOkresDoTyp(i_sKod_swiadczenia_przerwy, "T2", i_sIdentyfikator_raportu___okres) == 0 &&
                 POMINSTRCMP(i_sOkres_Do, i_sOkres_Od) != 0)
            {
                return 61004301;

            }

            return 0;
        }
        /// <summary>
        /// The rule applies only when EXIST is true for the code and the count, the count is above
        /// 0, and both dates pass sl_PoprawnaData_DDMMRRRR. For DN, DT or DS codes,
        /// f_WRFRoznicaDni(Do, Od) must then equal the count minus one. For example, 10 days needs
        /// 9, and any other result gives 61004401.
        /// </summary>
        public Int64 XP0044_1(String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sOkres_Od, String i_sOkres_Do, String i_sKod_swiadczenia_przerwy, String i_sIdentyfikator_raportu___okres)
        {
            if (EXIST(i_sKod_swiadczenia_przerwy) &&
                        EXIST(i_sLiczba_dni_zasilkowych_liczba_wyplat) && atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) > 0
                        && sl_PoprawnaData_DDMMRRRR(i_sOkres_Od) == 0 && sl_PoprawnaData_DDMMRRRR(i_sOkres_Do) == 0)
            {

                if (fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DN", i_sIdentyfikator_raportu___okres) == 0 ||
                       fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DT", i_sIdentyfikator_raportu___okres) == 0 ||
                       fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DS", i_sIdentyfikator_raportu___okres) == 0
                    )
                {
                    if (f_WRFRoznicaDni(i_sOkres_Do, i_sOkres_Od) != (atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) - 1))
                    {

                        return 61004401;

                    }
                }

            }

            return 0;
        }
        /// <summary>
        /// A non-blank code that matches DT, with a day count whose POMINSPACJE is 0, gives
        /// 61004501.
        /// </summary>
        public Int64 XP0045_1(String i_sKod_swiadczenia_przerwy, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentyfikator_raportu___okres)
        {
            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) > 0 && POMINSPACJE(i_sLiczba_dni_zasilkowych_liczba_wyplat) == 0 &&
                        fb_WRFZaleznosciKodSwLiczbaDniSkladkiTyp(i_sKod_swiadczenia_przerwy, "DT", i_sIdentyfikator_raportu___okres) == 0 &&
                        POMINSPACJE(i_sLiczba_dni_zasilkowych_liczba_wyplat) == 0)
            {
                return 61004501;
            }

            return 0;
        }
        /// <summary>
        /// The rule applies only after 200309, for code 214 with a positive count, and compares the
        /// per-day amount with 5000. For example, 20000 over 3 days is about 6666, which gives
        /// 61004602, while 15000 over 3 is exactly 5000 and passes.
        /// </summary>
        public Int64 XP0046_2(String i_sKod_swiadczenia_przerwy, String i_sKwota, String i_sLiczba_dni_zasilkowych_liczba_wyplat, String i_sIdentOkres)
        {
            if (sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) > 200309 && POMINSTRCMP(i_sKod_swiadczenia_przerwy, "214") == 0 &&
                  atol(i_sLiczba_dni_zasilkowych_liczba_wyplat) > 0 &&
                  (atof(i_sKwota) / atol(i_sLiczba_dni_zasilkowych_liczba_wyplat)) > 5000)
            {
                return 61004602;
            }

            return 0;
        }
        public Int64 XP0048_1(String i_sKod_swiadczenia_przerwy, String i_sOkres_Od, String i_sIdentyfikator_raportu___okres, String i_sOkres_Do)
        {
            string OkresOd, OkresDo, OkresRaport;
            if (POMINSPACJE(i_sIdentyfikator_raportu___okres) == 0 || f_WRFElemT_DATA_MMRRRR(i_sIdentyfikator_raportu___okres) != 0)
            {
                return 0;
            }

            // With both dates empty there is nothing to compare. When only one date is present, it
            // is copied into the other so that both comparisons below use it.
            if ((String.IsNullOrEmpty(i_sOkres_Od) == true) && (String.IsNullOrEmpty(i_sOkres_Do) == true))
                return 0;

            OkresOd = i_sOkres_Od;
            OkresDo = i_sOkres_Do;

            if (String.IsNullOrEmpty(OkresOd) == true)
                OkresOd = OkresDo;

            if (String.IsNullOrEmpty(OkresDo) == true)
                OkresDo = OkresOd;

            // The fallback builds the period from today's month and year without zero padding. For
            // example, March 2024 gives "32024", not "032024".
            if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu___okres) == 0)
                OkresRaport = i_sIdentyfikator_raportu___okres;
            else
                OkresRaport = (System.DateTime.Now.Month.ToString() + System.DateTime.Now.Year.ToString());

            if (POMINSPACJE(i_sKod_swiadczenia_przerwy) == 3)
            {


                // Remove(0, 2) drops the day from a ddMMyyyy date, leaving MMyyyy; for example,
                // "15032024" becomes "032024". A date shorter than two characters makes Remove
                // throw.
                string OkresDoProponowany = OkresDo.Remove(0, 2);
                string OkresOdProponowany = OkresOd.Remove(0, 2);


                // Only equality matters here. If either date's month differs from the report
                // period, the code must give 0 for P or W in the MSC lookup, or the method returns
                // 61004801.
                if (OkresRaport.CompareTo(OkresOdProponowany) != 0 || OkresRaport.CompareTo(OkresDoProponowany) != 0)
                {
                    if (fb_WRFZaleznosciKodSw_MSCTyp(i_sKod_swiadczenia_przerwy, "P", i_sIdentyfikator_raportu___okres) != 0 &&
                                         fb_WRFZaleznosciKodSw_MSCTyp(i_sKod_swiadczenia_przerwy, "W", i_sIdentyfikator_raportu___okres) != 0)
                    {
                        return 61004801;
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// The method returns 66004002 when POMINSPACJE of its single argument is 0, and 0
        /// otherwise.
        /// </summary>
        public Int64 ZF0004_2(String i_sAktualneDane)
        {
            if (POMINSPACJE(i_sAktualneDane) == 0)
            {
                return 66004002;
            }

            return 0;
        }
        /// <summary>
        /// This is the same pattern as ZF0004_2, with code 66004003.
        /// </summary>
        public Int64 ZF0004_3(String i_sBrakDostepuDoKolejki)
        {
            if (POMINSPACJE(i_sBrakDostepuDoKolejki) == 0)
            {
                return 66004003;
            }

            return 0;
        }
        /// <summary>
        /// This is the same pattern as ZF0004_2, with code 66004004.
        /// </summary>
        public Int64 ZF0004_4(String i_sBrakDostepuDoDanych)
        {
            if (POMINSPACJE(i_sBrakDostepuDoDanych) == 0)
            {
                return 66004004;
            }

            return 0;
        }

        /// <summary>
        /// When all three fields have a POMINSPACJE of 0, the rule is skipped.
        /// </summary>
        public Int64 XP0389_1(String i_sKodTytUbezp, String i_sPrawoDoEmIRent, String i_sKodStopniaNiepelnosprawnosci, String i_sIdRapOkres)
        {
            if (POMINSPACJE(i_sKodTytUbezp) == 0 && POMINSPACJE(i_sPrawoDoEmIRent) == 0 && POMINSPACJE(i_sKodStopniaNiepelnosprawnosci) == 0)
                return 0;

            // The period is passed through sl_PrzeksztalcDate_MMRRRR and then
            // fb_Int_2_strRRRRMMDD, and the parameter is overwritten so the converted text is what
            // sl_bSprawdzTytUbezpEmIRentNiepel receives.
            i_sIdRapOkres = (fb_Int_2_strRRRRMMDD(sl_PrzeksztalcDate_MMRRRR(i_sIdRapOkres)));

            if (sl_bSprawdzTytUbezpEmIRentNiepel(i_sKodTytUbezp, i_sPrawoDoEmIRent, i_sKodStopniaNiepelnosprawnosci, i_sIdRapOkres) == true)
                return 0;
            else
                return 61038901;
        }
        /// <summary>
        /// 61030501 is returned when f_WRFElemT_DATA_DDMMRRRR accepts the date (returns 0) while
        /// all four insurance fields have a POMINSPACJE of 0.
        /// </summary>
        public Int64 XP0305_2(String i_sEmerytalne_obow, String i_sRentowe_obow, String i_sChorobowe, String i_sWypadkowe, String i_sData_powstania_obowiazku)
        {
            if (f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku) == 0 &&
                 POMINSPACJE(i_sEmerytalne_obow) == 0 && POMINSPACJE(i_sRentowe_obow) == 0 && POMINSPACJE(i_sChorobowe) == 0 && POMINSPACJE(i_sWypadkowe) == 0)
            {
                return 61030501;
            }

            return 0;
        }
        /// <summary>
        /// This is the converse of XP0305_2, but it uses sl_PoprawnaData_DDMMRRRR: any non-blank
        /// insurance field with a date that helper rejects gives 61030502.
        /// </summary>
        public Int64 XP0305_3(String i_sEmerytalne_obow, String i_sRentowe_obow, String i_sChorobowe, String i_sWypadkowe, String i_sData_powstania_obowiazku)
        {
            if ((POMINSPACJE(i_sEmerytalne_obow) > 0 || POMINSPACJE(i_sRentowe_obow) > 0 || POMINSPACJE(i_sChorobowe) > 0 || POMINSPACJE(i_sWypadkowe) > 0) &&
                 sl_PoprawnaData_DDMMRRRR(i_sData_powstania_obowiazku) != 0)
            {
                return 61030502;
            }

            return 0;
        }
        /// <summary>
        /// 61030403 is returned when exactly one of the two fields has a POMINSPACJE of 0. Both
        /// blank, or both present, return 0.
        /// </summary>
        public Int64 XP0304_1(String i_sUbezpieczenie, String i_sOd_dnia)
        {
            if ((POMINSPACJE(i_sUbezpieczenie) > 0 && POMINSPACJE(i_sOd_dnia) == 0) ||
                  (POMINSPACJE(i_sUbezpieczenie) > 0 && POMINSPACJE(i_sOd_dnia) == 0)
               )
            {
                return 61030403;
            }

            if ((POMINSPACJE(i_sUbezpieczenie) == 0 && POMINSPACJE(i_sOd_dnia) > 0) ||
                (POMINSPACJE(i_sUbezpieczenie) == 0 && POMINSPACJE(i_sOd_dnia) > 0))

            {
                return 61030403;
            }

            return 0;
        }
        /// <summary>
        /// A date that passes sl_PoprawnaData_DDMMRRRR with a blank NFZ code gives 61030203.
        /// XP0302_4 returns the same code for the voluntary pair.
        /// </summary>
        public Int64 XP0302_3(String i_sZdrowotne_obowiazkowe, String i_sKod_NFZ_obowiazkowe)
        {
            if (sl_PoprawnaData_DDMMRRRR(i_sZdrowotne_obowiazkowe) == 0 &&
                 POMINSPACJE(i_sKod_NFZ_obowiazkowe) == 0)
            {
                return 61030203;
            }

            return 0;
        }
        public Int64 XP0302_4(String i_sZdrowotne_dobrowolne, String i_sKod_NFZ_dobrowolne)
        {
            if (sl_PoprawnaData_DDMMRRRR(i_sZdrowotne_dobrowolne) == 0 &&
                 POMINSPACJE(i_sKod_NFZ_dobrowolne) == 0)
            {
                return 61030203;
            }

            return 0;
        }
        /// <summary>
        /// A non-blank NFZ code with a date that sl_PoprawnaData_DDMMRRRR rejects gives 61030204.
        /// </summary>
        public Int64 XP0302_5(String i_sKod_NFZ, String i_sZdrowotne_data)
        {
            if (POMINSPACJE(i_sKod_NFZ) > 0 && sl_PoprawnaData_DDMMRRRR(i_sZdrowotne_data) != 0)
            {
                return 61030204;
            }

            return 0;
        }
        #endregion SzablonMetod
    }
}
