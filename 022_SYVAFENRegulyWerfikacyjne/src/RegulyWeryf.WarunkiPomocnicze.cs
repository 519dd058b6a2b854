/*
 * Helper checks for the verification rules: each one queries the database through the shared
 * Connection and RegulySkrosneBazyObj, or looks up XML dictionaries through SlownikiXml, and
 * returns a yes/no answer or a derived value. Most SQL is built by joining strings. Text values
 * pass through f_sBezpiecznyTekstSql before they are placed inside quotes, and year values are
 * bound with f_DodajParametr. Many checks filter on the instance fields ID_PL_DRAMERO and
 * ID_UB_DRAMERO, so those must hold the current payer and insured person before any call. Dates
 * move between methods as ddMMyyyy, yyyy-MM-dd or yyyyMMdd strings.
 */
#region Using directives

using System;
using System.Collections.Generic;  // for List
using System.Linq;
using System.Data;  // for DataTable
using SYVAFEN.NARZEDZIA;
using SlownikiXml_ns;
using System.Linq.Expressions;
using System.Xml;
using System.Globalization;
using System.Data.Common;
using System.Dynamic;
using System.Xml.XPath;

#endregion

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Bool metody do tworzenia pod wyrażenia np.

        /// <summary>
        /// Doubles every apostrophe so the value can sit between single quotes in a SQL literal,
        /// for example O'Neil becomes O''Neil. A null input returns null.
        /// </summary>
        private static string f_sBezpiecznyTekstSql(string i_sTekst)
        {
            return i_sTekst == null ? null : i_sTekst.Replace("'", "''");
        }

        /// <summary>
        /// Creates the parameter through the command's own provider. A null value is stored as
        /// DBNull.Value, so the database receives SQL NULL.
        /// </summary>
        private static void f_DodajParametr(DbCommand i_oPolecenie, string i_sNazwa, object i_oWartosc)
        {
            DbParameter oParametr = i_oPolecenie.CreateParameter();
            oParametr.ParameterName = i_sNazwa;
            oParametr.Value = i_oWartosc ?? DBNull.Value;
            i_oPolecenie.Parameters.Add(oParametr);
        }

        /// <summary>
        /// Returns true when at least one ZUSZUA or ZZA document under the KEDU identified by
        /// RegulySkrosneGuidKEDU matches the payer, the insured person and all three codes, and has
        /// a date column not later than the fill date. The UNION merges identical document ids
        /// before COUNT runs.
        /// </summary>
        private bool f_Jest_ZUA_ZZA(long i_nIdPl, long i_nIdUb, string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sData_wypelnienia)
        {
            DateTime dT_data;
            // The parse result is not checked. If the text is not eight digits in day-month-year
            // order, dT_data stays DateTime.MinValue, and the date conditions compare against
            // 0001-01-01.
            DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out dT_data);
            // The GUID text comes from GuidFormat for this connection. It is appended to the SQL
            // unquoted, exactly as returned.
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            string strZapytanie;

            using (DbCommand cmdOK = Connection.CreateCommand())
            {
                // Both ids are long values, so they are appended without quotes.
                strZapytanie = " AND K.ID_UB_DRAMERO = " + i_nIdUb + " AND K.ID_PL_DRAMERO = " + i_nIdPl;
                // When POMINSPACJE returns a positive value for a code, the column must equal that
                // code. Otherwise the column must be NULL, so an empty argument matches only rows
                // with no value. The same pattern repeats for the next two codes.
                if (POMINSPACJE(i_sKod_tyt) > 0)
                {
                    strZapytanie += " AND K.V_1_1 = '" + f_sBezpiecznyTekstSql(i_sKod_tyt) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_1 IS NULL";
                }
                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                {
                    strZapytanie += " AND K.V_1_2 = '" + f_sBezpiecznyTekstSql(i_sPrawo_em_rent) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_2 IS NULL";
                }
                if (POMINSPACJE(i_sSt_niep) > 0)
                {
                    strZapytanie += " AND K.V_1_3 = '" + f_sBezpiecznyTekstSql(i_sSt_niep) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_3 IS NULL";
                }
                // The date is written with the invariant culture and compared as text, so it must
                // match the stored layout. For example, "15032023" becomes '2023-03-15 00:00:00'.
                // ZUSZUA uses column XIV_1 and ZUSZZA uses XI_1.
                cmdOK.CommandText = "SELECT COUNT(*) FROM " +
                                        "( " +
                                            "SELECT K.ID_DOKUMENTU FROM ZUSZUA K,DOKUMENT B,KEDU C WHERE K.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKEDU + " AND K.XIV_1 <= '" + dT_data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" + strZapytanie + " " +
                                            "UNION " +
                                            "SELECT K.ID_DOKUMENTU FROM ZUSZZA K,DOKUMENT B,KEDU C WHERE K.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKEDU + " AND K.XI_1 <= '" + dT_data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" + strZapytanie +
                                        ")";

                // ExecuteScalar returns the single COUNT value, and any positive count means a
                // match.
                return Convert.ToInt32(cmdOK.ExecuteScalar()) > 0;

            }
        }

        /// <summary>
        /// Same check as f_Jest_ZUA_ZZA, but it reads the K_ZUSZUA and K_ZUSZZA tables directly,
        /// with no KEDU join, and ignores rows whose STATUSPT is 'N'.
        /// </summary>
        private bool f_Jest_K_ZUA_ZZA(long i_nIdPl, long i_nIdUb, string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, string i_sData_wypelnienia)
        {
            DateTime dT_data;
            DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", this.culture, DateTimeStyles.None, out dT_data);

            string strZapytanie;

            using (DbCommand cmdOK = Connection.CreateCommand())
            {
                // The separate IS NULL test is needed because STATUSPT <> 'N' is not true for NULL
                // in SQL. Without it, rows that have no status would be dropped.
                strZapytanie = " AND ((K.STATUSPT IS NULL) OR (K.STATUSPT <> 'N'))  AND K.ID_UB_DRAMERO = " + i_nIdUb + " AND K.ID_PL_DRAMERO = " + i_nIdPl;
                if (POMINSPACJE(i_sKod_tyt) > 0)
                {
                    strZapytanie += " AND K.V_1_1 = '" + f_sBezpiecznyTekstSql(i_sKod_tyt) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_1 IS NULL";
                }
                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                {
                    strZapytanie += " AND K.V_1_2 = '" + f_sBezpiecznyTekstSql(i_sPrawo_em_rent) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_2 IS NULL";
                }
                if (POMINSPACJE(i_sSt_niep) > 0)
                {
                    strZapytanie += " AND K.V_1_3 = '" + f_sBezpiecznyTekstSql(i_sSt_niep) + "'";
                }
                else
                {
                    strZapytanie += " AND K.V_1_3 IS NULL";
                }
                cmdOK.CommandText = "SELECT COUNT(*) FROM " +
                                        "( SELECT K.ID_DOKUMENTU FROM K_ZUSZUA K WHERE K.XIV_1 <= '" + dT_data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" + strZapytanie + " " +
                                        "UNION " +
                                        "SELECT K.ID_DOKUMENTU FROM K_ZUSZZA K WHERE K.XI_1 <= '" + dT_data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" + strZapytanie + ")";

                return Convert.ToInt32(cmdOK.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Checks for a matching K_ZUSZWUA row on payer, insured person and the IV_1_1..IV_1_3
        /// codes. STATUSPT 'N' rows are skipped, and there is no date condition.
        /// </summary>
        private bool f_Jest_K_ZWUA(long i_nIdPl, long i_nIdUb, string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep)
        {
            string strZapytanie;

            using (DbCommand cmdOK = Connection.CreateCommand())
            {

                strZapytanie = " AND ((K.STATUSPT IS NULL) OR (K.STATUSPT <> 'N'))  AND K.ID_UB_DRAMERO = " + i_nIdUb + " AND K.ID_PL_DRAMERO = " + i_nIdPl;
                if (POMINSPACJE(i_sKod_tyt) > 0)
                {
                    strZapytanie += " AND K.IV_1_1 = '" + f_sBezpiecznyTekstSql(i_sKod_tyt) + "'";
                }
                else
                {
                    strZapytanie += " AND K.IV_1_1 IS NULL";
                }
                if (POMINSPACJE(i_sPrawo_em_rent) > 0)
                {
                    strZapytanie += " AND K.IV_1_2 = '" + f_sBezpiecznyTekstSql(i_sPrawo_em_rent) + "'";
                }
                else
                {
                    strZapytanie += " AND K.IV_1_2 IS NULL";
                }
                if (POMINSPACJE(i_sSt_niep) > 0)
                {
                    strZapytanie += " AND K.IV_1_3 = '" + f_sBezpiecznyTekstSql(i_sSt_niep) + "'";
                }
                else
                {
                    strZapytanie += " AND K.IV_1_3 IS NULL";
                }


                // WHERE 1 = 1 gives the condition string, which begins with AND, a valid place to
                // attach.
                cmdOK.CommandText = " SELECT COUNT(*) FROM K_ZUSZWUA K WHERE 1 = 1" + strZapytanie;

                return Convert.ToInt32(cmdOK.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Loads the K_ZUSZWUA rows for this payer and insured person. For each row it steps the
        /// IV_2 date back one day; if that date falls in a month before Okres, it searches
        /// slU_TypFinPodm for an entry with the same code parts that is valid on that day. It
        /// returns true on the first hit. i_sKod_tyt only decides the KONTYNUACJA value.
        /// </summary>
        private bool f_Jest_K_ZWUA_TYP_FIN(long i_nIdPl, long i_nIdUb, string i_sKod_tyt, string i_sPrawo_em_rent, string i_sSt_niep, DateTime Okres)
        {
            string strZapytanie;

            strZapytanie = @" SELECT K.IV_1_1,K.IV_1_2,K.IV_1_3,IV_2 FROM K_ZUSZWUA K  WHERE    ((K.STATUSPT IS NULL) OR (K.STATUSPT <> 'N'))   " +
            "AND K.ID_UB_DRAMERO = " + i_nIdUb + "  AND K.ID_PL_DRAMERO = " + i_nIdPl;

            DataTable oTabela_1 = new DataTable();

            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(strZapytanie, this.Connection))
            {
                adapter.Fill(oTabela_1);
            }

            foreach (DataRow dre_przykladowyWiersz in oTabela_1.Rows)
            {
                // The three code columns are joined and split by position: four characters for the
                // title code, then one each for the next two codes. For example, "0110"+"0"+"1"
                // gives "011001". A result shorter than six characters makes Substring throw.
                string sLancuch = dre_przykladowyWiersz[0].ToString() + dre_przykladowyWiersz[1].ToString() + dre_przykladowyWiersz[2].ToString();
                DateTime dDD = new DateTime();
                // DateTime.Parse uses the current culture. A DBNull value becomes "" and throws
                // FormatException.
                dDD = DateTime.Parse(dre_przykladowyWiersz["IV_2"].ToString());
                dDD = dDD.AddDays(-1);
                // Compares year-month as integers. For example, IV_2 of 2023-03-01 gives
                // 2023-02-28, so 202302 < 202303 for an Okres in March 2023 and the row is
                // checked. An IV_2 of 2023-03-02 gives 202303 and the row is skipped.
                if (int.Parse(dDD.ToString("yyyyMM")) < int.Parse(Okres.ToString("yyyyMM")))
                {
                    List<cWarunek> lstWarunki = new List<cWarunek>();
                    // The constructor values are overwritten at once. Only the fields set
                    // afterwards reach the lookup.
                    cWarunek oCWar = new cWarunek("", eOperator.rowny, "");

                    oCWar.m_sNazwaPola = "SFP_KOD_TYT_UBEZP";
                    oCWar.m_eOperator = eOperator.rowny;
                    oCWar.m_oWartosc = sLancuch.Substring(0, 4);
                    lstWarunki.Add(oCWar);

                    lstWarunki.Add(new cWarunek("SFP_KOD_PRAW_DO_ER", eOperator.rowny, sLancuch.Substring(4, 1)));

                    lstWarunki.Add(new cWarunek("SFP_KOD_ST_NIEPEL", eOperator.rowny, sLancuch.Substring(5, 1)));

                    cWarunek oCWar2 = new cWarunek("", eOperator.mniejszy_rowny, "");
                    oCWar2.m_sNazwaPola = "SFP_DATA_WAZN_OD";
                    oCWar2.m_eOperator = eOperator.mniejszy_rowny;
                    // Together with the next condition, this requires dDD to lie within
                    // SFP_DATA_WAZN_OD..SFP_DATA_WAZN_DO.
                    oCWar2.m_oWartosc = dDD.ToString("yyyy-MM-dd");
                    lstWarunki.Add(oCWar2);

                    cWarunek oCWar3 = new cWarunek("", eOperator.mniejszy_rowny, "");
                    oCWar3.m_sNazwaPola = "SFP_DATA_WAZN_DO";
                    // The lookup uses the field value wiekszy_rowny_data, not the operator passed
                    // to the constructor.
                    oCWar3.m_eOperator = eOperator.wiekszy_rowny_data;
                    oCWar3.m_oWartosc = dDD.ToString("yyyy-MM-dd");
                    lstWarunki.Add(oCWar3);

                    cWarunek oCWar4 = new cWarunek("", eOperator.mniejszy_rowny, "");
                    oCWar4.m_sNazwaPola = "KONTYNUACJA";
                    oCWar4.m_eOperator = eOperator.rowny;
                    // Exact string comparison. Only "3000" selects "1", and any other value,
                    // including null, selects "2".
                    if (i_sKod_tyt == "3000")
                    {
                        oCWar4.m_oWartosc = "1";
                    }
                    else
                    {
                        oCWar4.m_oWartosc = "2";
                    }
                    lstWarunki.Add(oCWar4);

                    XmlNode oXml;
                    oXml = SlownikiXml.DajWierszW("slU_TypFinPodm", lstWarunki);
                    if (oXml != null)
                    {
                        return true;
                    }
                    else
                    {
                        // The second attempt changes oCWar4 in place inside the same list. All
                        // other conditions stay the same and only KONTYNUACJA becomes "3".
                        oCWar4.m_eOperator = eOperator.rowny;
                        oCWar4.m_oWartosc = "3";
                        oXml = SlownikiXml.DajWierszW("slU_TypFinPodm", lstWarunki);
                        if (oXml != null)
                        {
                            return true;
                        }

                    }
                }
            }
            // Reached when there are no rows, no row falls before Okres, or neither dictionary
            // attempt finds an entry.
            return false;
        }


        #endregion

        #region Regulydowalidacji

        /// <summary>
        ///Metoda do sprawdzenia numerów - nie jest w schemacie bo tam nie działa ID_PL_DRAMERO ani ID_UB_DRAMERO
        /// </summary>
        /// <param name="i_nIdNr"></param>
        /// <param name="i_idPlDramero"></param>
        /// <param name="i_sNazwaKolumny"></param>
        /// <returns></returns>
        private bool f_NumerJestWPrzedzIdentCechaPlat(int i_nIdNr, long i_idPlDramero, string i_sNazwaKolumny)
        {
            // Reads the payer feature for the range lookup.
            string cecha_platnika;
            using (DbCommand cmdOK = Connection.CreateCommand())
            {
                cmdOK.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + i_idPlDramero;
                object oWynik = cmdOK.ExecuteScalar();
                // ExecuteScalar gives null when the payer row is missing, and the feature then
                // defaults to "0".
                if (oWynik == null)
                {
                    cecha_platnika = "0";
                }
                else
                {
                    cecha_platnika = Convert.ToString(oWynik);
                }
            }

            // Both range bounds are the number itself. The returned identifiers are then compared
            // as text to the number for an exact match.
            List<string> lstIdentyfikatory = sl_DajDajPrzedzIdentCechaPlatKolumna("", i_nIdNr.ToString(), i_nIdNr.ToString(), "", "", cecha_platnika, i_sNazwaKolumny);
            foreach (string strId in lstIdentyfikatory)
            {
                if (strId.Equals(i_nIdNr.ToString())) //jest zakres w słowniku
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// metoda znajduje najmniejszą datę z argumentów i ustwawia w DateTime data. Jeżeli któryś argument to "" to pomija go w porównaniu
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool f_DajNajnizszaDate(out DateTime data, params string[] args)
        {
            // Each non-blank argument is converted by sl_PrzeksztalcDate_DDMMRRRR to a long. The
            // minimum is then parsed as yyyyMMdd, so the helper must return values in that digit
            // order for the comparison and the parse to work. For example, 20230315 and 20220101
            // give 2022-01-01.
            List<long> lstWszystkieDaty = new List<long>();
            data = new DateTime();
            foreach (var item in args)
            {
                if (POMINSPACJE(item) > 0)
                {
                    lstWszystkieDaty.Add(sl_PrzeksztalcDate_DDMMRRRR(item));
                }
            }
            // When every argument is blank, the method returns false and data stays
            // DateTime.MinValue.
            if (lstWszystkieDaty.Count == 0)
            {
                return false;
            }
            return DateTime.TryParseExact(Convert.ToString(lstWszystkieDaty.Min()), "yyyyMMdd", culture, DateTimeStyles.None, out data);
        }

        /// <summary>
        /// Czy istnieje podleganie ubezpieczeniom o kodzie z grupy grpIDGrupy dla osoby ubezpieczonej tej deklaracji spełniajace następujące warunki: 
        /// Podleganie zaczeło się w okresie o 60 m-cy wcześniej
        /// 
        /// Mamy porównywać lata bądź dni
        /// </summary>
        /// <param name="dtmin">Data od decyduje ile lat do tyłu</param>
        /// <param name="grpIDGrupy">powinna być wyliczona w regule</param>
        /// <param name="minusRok">liczba lat dodawana do daty</param>
        /// <param name="porownajPoRoku"></param>
        /// <returns></returns>
        private bool f_CzyIstniejePodleganieDla(DateTime dtmin, string grpIDGrupy, int minusRok, bool porownajPoRoku)
        {
            // The whole table is read and filtered in memory by the current ID_PL_DRAMERO and
            // ID_UB_DRAMERO.
            string query = "SELECT A.ID_PL_DRAMERO id_platnik, A.ID_UB_DRAMERO id_ubezp, A.KODTYTUB kod_tyt, A.DATAOD data_od, A.DATADO data_do FROM UBEZP_PODLEGANIE A";
            // The whole table is filled and then filtered row by row against the current
            // ID_PL_DRAMERO and ID_UB_DRAMERO.
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(query, this.Connection))
            {
                DataTable data = new DataTable();
                adapter.Fill(data);
                foreach (DataRow row in data.Rows)
                {
                    if (Convert.ToInt32(row["id_platnik"]) == ID_PL_DRAMERO && Convert.ToInt32(row["id_ubezp"]) == ID_UB_DRAMERO)
                    {
                        var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
                        // Dictionary 10065 must contain the pair: the group id and this row's
                        // title code.
                        szukanySlownik.Insert(0, new SlownikiXml_ns.cWarunek("GRP_ID_GRUPY", SlownikiXml_ns.eOperator.rowny, grpIDGrupy));
                        szukanySlownik.Insert(0, new SlownikiXml_ns.cWarunek("GRP_KOD_TYT_UB", SlownikiXml_ns.eOperator.rowny, Convert.ToString(row["kod_tyt"])));
                        bool code_isIn = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), szukanySlownik);
                        if (code_isIn)
                        {
                            // data_od must convert to a date. f_dEmptyToNullDateTime turns data_do
                            // into a nullable value so that an open end can be detected.
                            DateTime data_od = Convert.ToDateTime(row["data_od"]);
                            DateTime? data_do = f_dEmptyToNullDateTime(row["data_do"]);
                            // Year mode compares only years. For example, dtmin 2023-06-15 with
                            // minusRok -5 gives a limit of 2018, so any start in 2018 or earlier
                            // passes; exact mode needs a start strictly before 2018-06-15.
                            bool warunekCzasowy = porownajPoRoku ? data_od.Year <= dtmin.AddYears(minusRok).Year : data_od < dtmin.AddYears(minusRok);
                            if (warunekCzasowy)
                            {
                                // An insurance record with no end date qualifies as soon as its
                                // start date passes.
                                if (data_do.HasValue)
                                {
                                    DateTime temp = (DateTime)data_do;
                                    DateTime data_doPomnniejszona = temp.AddDays(-1);
                                    // The end date is moved back one day before its year is
                                    // compared. For example, an end of 2018-01-01 becomes
                                    // 2017-12-31, which is below 2018, so the row is skipped. Rows
                                    // whose start equals their end are also skipped, and continue
                                    // moves on to the next row.
                                    if (data_doPomnniejszona.Year < dtmin.AddYears(minusRok).Year || data_od == data_do.Value)
                                    {
                                        continue;
                                    }
                                    return true;
                                }
                                return true;
                            }
                        }
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Czy dany kod tytułu znajduje się w grupie id
        /// </summary>
        /// <param name="i_sKodtyt"></param>
        /// <param name="i_sId"></param>
        /// <returns></returns>
        private bool fb_CzyIstniejeKodTytZid(string i_sKodtyt, string i_sId, string date = "")
        {
            // Requires a dictionary 10065 row with this group id and title code. When a date is
            // given, the row's GRP_OKRES_OD must be on or before it and GRP_OKRES_DO on or after
            // it.
            var szukanySlownik = new List<cWarunek>();
            szukanySlownik.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, i_sId));
            szukanySlownik.Add(new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, i_sKodtyt));
            if (date != "")
            {
                szukanySlownik.Add(new cWarunek("GRP_OKRES_OD", eOperator.mniejszy_rowny, date));
                szukanySlownik.Add(new cWarunek("GRP_OKRES_DO", eOperator.wiekszy_rowny_data, date));
            }
            var war = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), szukanySlownik);
            return war;
        }
        /// <summary>
        /// Pobierz żeby go potem rzutować na kod i stworzyć XMLa
        /// </summary>
        /// <param name="i_sId"></param>
        /// <returns></returns>
        private List<RegulyWeryf.KodTytulu> f_PobierzKodyTytZGrupy(string i_sId)
        {
            // Returns every title code of the group with its validity bounds. Attribute names are
            // resolved through DajNazweKolumny.
            var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
            szukanySlownik.Insert(0, new SlownikiXml_ns.cWarunek("GRP_ID_GRUPY", SlownikiXml_ns.eOperator.rowny, i_sId));
            var res = SlownikiXml.DajWierszeW(fb_NazwaSlownika(10065), szukanySlownik);
            var lstOfKodTytOd = new List<RegulyWeryf.KodTytulu>();
            foreach (XmlNode node in res)
            {
                // The code and start attributes must exist, or .Value throws
                // NullReferenceException. A missing end attribute becomes "".
                var kod = node.Attributes[SlownikiXml.DajNazweKolumny(fb_NazwaSlownika(10065), "GRP_KOD_TYT_UB")].Value;
                var od = node.Attributes[SlownikiXml.DajNazweKolumny(fb_NazwaSlownika(10065), "GRP_OKRES_OD")].Value;
                var oDo = node.Attributes[SlownikiXml.DajNazweKolumny(fb_NazwaSlownika(10065), "GRP_OKRES_DO")]?.Value ?? "";
                lstOfKodTytOd.Add(new RegulyWeryf.KodTytulu(kod, od, oDo));
            }
            return lstOfKodTytOd;
        }

        private bool fs_DajParamW(string nazwaParametru, string typParametru, DateTime data, out string out_wartosc)
        {
            // Two steps: first find the parameter code in slU_RodzajParametru by name and type,
            // then read its value valid on the given date.
            var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
            szukanySlownik.Insert(0, new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, nazwaParametru));
            szukanySlownik.Add(new SlownikiXml_ns.cWarunek("SRP_TYPPARAM", SlownikiXml_ns.eOperator.rowny, typParametru));
            var wynikXml = SlownikiXml.DajWierszW("slU_RodzajParametru", szukanySlownik);
            string wynik = "";
            if (wynikXml != null)
            {
                var kod = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
                if (kod != null)
                {
                    wynik = wynikXml.Attributes[kod].Value;
                }
            }
            // If no parameter code was found, the method skips the value lookup and returns false
            // with a null output.
            if (wynik != "")
            {
                // The value column is named from the type, for example type "S" reads
                // SPA_WARTOSC_PAR_S. The same date is both range bounds, and only the first
                // returned value is used.
                var wynikIndeksatora = sl_DajParametryWarKolumna(wynik, data.ToString("yyyy-MM-dd"), data.ToString("yyyy-MM-dd"), "SPA_WARTOSC_PAR_" + typParametru);
                if (wynikIndeksatora.Count > 0)
                {
                    out_wartosc = wynikIndeksatora.First();
                    return true;
                }

            }
            out_wartosc = null;
            return false;
        }

        /// <summary>
        /// Znajduje id_grupy dla zadanej grupe
        /// </summary>
        /// <param name="OPG_KOD_GRUPY"></param>
        /// <returns></returns>
        private string sl_dajIdGrupy(string OPG_KOD_GRUPY)
        {
            // Returns the OPG_ID_GRUPY of the first slU_GrupyOpis row with this group code, or ""
            // when there is none.
            var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
            szukanySlownik.Add(new SlownikiXml_ns.cWarunek("OPG_KOD_GRUPY", SlownikiXml_ns.eOperator.rowny, OPG_KOD_GRUPY));
            var wynikXml = SlownikiXml.DajWierszW("slU_GrupyOpis", szukanySlownik);
            string id_grupy = "";
            if (wynikXml != null)
            {
                var kod = SlownikiXml.DajNazweKolumny("slU_GrupyOpis", "OPG_ID_GRUPY");
                id_grupy = wynikXml.Attributes[kod].Value;
            }
            return id_grupy;
        }



        /// <summary>
        /// Walks back one year at a time from sRok to 2019 through the UBEZP_MDG_ROK records. It
        /// counts month rows coded 'T' or 'N' that are not later than the given month, newest
        /// first, until the count reaches the MDG_2PLUS_LMC_DG parameter. DGdane receives the
        /// count, the month and year where the count stopped, and the first counted month.
        /// </summary>
        private DGdane Okres60mcProwadzeniaDG(string sMiesiac, string sRok)
        {
            int rok = atol(sRok);
            int miesiac = atol(sMiesiac);
            DateTime aktualnyMiesiac = new DateTime(atol(sRok), atol(sMiesiac), 1);

            string roknieMobilnejDG_od;
            // The parameter is read as of the month after the given one. If it is missing, the
            // output is null and int.Parse throws.
            fs_DajParamW("MDG_2PLUS_LMC_DG", "S", aktualnyMiesiac.AddMonths(1), out roknieMobilnejDG_od);
            int wymaganaLiczbaMDG = int.Parse(roknieMobilnejDG_od);
            bool rozpoczete = false;
            int aktualny_rok = 0;
            int aktualny_miesiac = 0;
            int licznik = 0;
            while (rok >= 2019)
            {
                // rok-- is inside the query text, so the current year is used and then
                // decremented. This keeps the loop moving even when continue skips a year.
                var query = "SELECT ID_ZAPIS FROM UBEZP_MDG_ROK A where A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ROK = " + (rok--).ToString();
                using (DbCommand cmdOK = RegulySkrosneBazyObj.CreateCommand(query, Connection))
                {
                    object o_ZWW = cmdOK.ExecuteScalar();
                    if (o_ZWW == null)
                        continue;
                    else
                        query = o_ZWW.ToString();
                }
                string zapytanie = "SELECT * FROM UBEZP_MDG_MIESIAC A WHERE A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ID_ZAPIS_DG_ROK = " + query + " AND (A.KOD_MDG = 'T' OR A.KOD_MDG = 'N') ORDER BY OKRES DESC";
                DataTable data = new DataTable();
                using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                {
                    adapter.Fill(data);
                }
                foreach (DataRow row in data.Rows)
                {
                    // OKRES must come back as a DateTime, or the cast throws InvalidCastException.
                    if (((DateTime)row["OKRES"]) <= aktualnyMiesiac)
                    {
                        // rozpoczete lives outside both loops, so the first counted month is
                        // recorded once across all years.
                        if (!rozpoczete)
                        {
                            rozpoczete = true;
                            aktualny_rok = ((DateTime)row["OKRES"]).Year;
                            aktualny_miesiac = ((DateTime)row["OKRES"]).Month;
                        }
                        // Example: with a requirement of 3 and months 2023-05, 04 and 03, the
                        // method returns count 3, month 3, year 2023, and start 5/2023.
                        if (++licznik >= wymaganaLiczbaMDG)
                        {
                            return new DGdane(licznik, ((DateTime)row["OKRES"]).Month, ((DateTime)row["OKRES"]).Year, aktualny_miesiac, aktualny_rok);
                        }
                    }
                }
            }
            // The threshold was not reached, so January 2019 is reported as the stopping month
            // along with the partial count.
            return new DGdane(licznik, 1, 2019, aktualny_miesiac, aktualny_rok);
        }

        /// <summary>
        /// Counts month rows coded 'T' whose OKRES lies between the first days of the two given
        /// months, both included. It scans years backwards from the end year to 2019.
        /// </summary>
        private int f_liczbaDniMDG(string sMiesiac_do, string sRok_do, string sMiesiac_od, string sRok_od)
        {
            int rok = atol(sRok_do);
            int miesiac = atol(sMiesiac_do);
            int licznik = 0;
            DateTime OdK = new DateTime(atol(sRok_od), atol(sMiesiac_od), 1);
            DateTime DoK = new DateTime(atol(sRok_do), atol(sMiesiac_do), 1);


            while (rok >= 2019)
            {
                var query = "SELECT ID_ZAPIS FROM UBEZP_MDG_ROK A where A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ROK = " + (rok--).ToString();
                using (DbCommand cmdOK = RegulySkrosneBazyObj.CreateCommand(query, Connection))
                {
                    object o_ZWW = cmdOK.ExecuteScalar();
                    if (o_ZWW == null)
                        continue;
                    else
                        query = o_ZWW.ToString();
                }
                string zapytanie = "SELECT * FROM UBEZP_MDG_MIESIAC A WHERE A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ID_ZAPIS_DG_ROK = " + query + " AND A.KOD_MDG = 'T' ORDER BY OKRES DESC";
                DataTable data = new DataTable();
                using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
                {
                    adapter.Fill(data);
                }
                foreach (DataRow row in data.Rows)
                {
                    var okres = ((DateTime)row["OKRES"]);
                    if (okres <= DoK && okres >= OdK)
                    {
                        licznik++;
                    }
                    // Rows arrive newest first, so once a month at or before the start is seen
                    // nothing older can be in range. For example, a start of 2023-02 and an end of
                    // 2023-04 with rows 04, 03, 02 returns 3 at row 02.
                    if (okres <= OdK)
                    {
                        return licznik;
                    }
                }
            }
            return licznik;
        }

        /// <summary>
        /// Jeżeli jest choć jeden to true. Zakres jest domknięty wartościami!!
        /// </summary>
        /// <param name="data_od"></param>
        /// <param name="data_do"></param>
        /// <returns></returns>
        private bool f_czyMalyZUSWOkresie(string data_od, string data_do)
        {
            // strftime turns OKRES into yyyy-MM-dd text. The bounds must use the same format
            // because the comparison is by string order.
            string zapytanie = "SELECT * FROM UBEZP_MDG_MIESIAC A WHERE A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_MDG = 'T' "
                + "AND strftime('%Y-%m-%d', A.OKRES) >= '" + f_sBezpiecznyTekstSql(data_od) + "'  AND strftime('%Y-%m-%d', A.OKRES) <= '" + f_sBezpiecznyTekstSql(data_do) + "' ";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                adapter.Fill(data);
            }
            return data.Rows.Count > 0;
        }

        private bool f_czyMDGwTymMiesiacu(int rok, int miesiac)
        {
            // Matches only the first day of the month, for example 2023 and 3 give '2023-03-01'. A
            // month outside 1..12 makes the DateTime constructor throw.
            var data = new DateTime(rok, miesiac, 1);
            string zapytanie = "SELECT * FROM UBEZP_MDG_MIESIAC A WHERE A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.KOD_MDG = 'T' "
           + "AND strftime('%Y-%m-%d', A.OKRES) = '" + data.Year + "-" + data.ToString("MM") + "-01' ";
            DataTable data2 = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                adapter.Fill(data2);
            }
            return data2.Rows.Count > 0;
        }

        private bool f_czyPierwszorazowy(string i_sIdent)
        {
            var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
            // The identifier is converted to a number by atol and must equal SZND_ZAKRES_OD in
            // dictionary 10072.
            szukanySlownik.Insert(0, new SlownikiXml_ns.cWarunek("SZND_ZAKRES_OD", SlownikiXml_ns.eOperator.rowny, atol(i_sIdent)));

            bool istnieje = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10072), szukanySlownik);
            return istnieje;
        }

        private bool f_bCzyNowaDzialanoscGospodarcza(string dataOd, string dataDo)
        {
            string sDataOd = f_sBezpiecznyTekstSql(dataOd);
            string sDataDo = f_sBezpiecznyTekstSql(dataDo);
            // The three OR branches match periods that start inside the range, cover the whole
            // range, or end inside it. The sort puts rows with a NULL DATADO last by treating them
            // as 9999-12-31.
            string query = " SELECT A.KODPRZWYREJ kod " +
                " FROM PLATN_OBOWOPLSKL A " +
                "WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO + "' " +
                "AND ((A.DATAOD <= '" + sDataDo + "' AND A.DATAOD >= '" + sDataOd + "') OR (A.DATAOD <= '" + sDataOd + "' AND A.DATADO >= '" + sDataDo + "') OR (A.DATADO >= '" + sDataOd + "' AND A.DATADO <= '" + sDataDo + "')) " +
                "ORDER BY IFNULL(A.DATADO,'9999-12-31') ";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(query, this.Connection))
            {
                adapter.Fill(data);
            }
            if (data.Rows.Count > 0)
            {
                // The earliest-ending overlapping period is discarded. Any later one with a code
                // other than "210" gives true. For example, codes in end order [110, 210] give
                // false and [210, 110] give true.
                data.Rows.RemoveAt(0);
            }
            bool flagaPokazoNowa = false;
            foreach (DataRow row in data.Rows)
            {
                var kod = row["kod"].ToString();
                if (kod != "210")
                {
                    flagaPokazoNowa = true;
                }
            }

            return flagaPokazoNowa;
        }
        /// <summary>
        /// Sprawdzanie istnienia wniosku płatnika i ubezpieczonego w podanym roku
        /// </summary>
        /// <param name="rok"></param>
        /// <returns></returns>
        private bool f_czyIstniejePotwierdzonyWniosekOZwrot(string rok)
        {
            // The year is bound as @rok, while the payer and insured ids are appended to the text.
            string zapytanie = "SELECT * FROM RZSR_WNIOSEK A WHERE  A.ID_PL_DRAMERO = " + ID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + ID_UB_DRAMERO
                + " AND A.ROK_WNS  = @rok";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                f_DodajParametr(adapter.SelectCommand, "@rok", rok);
                adapter.Fill(data);
            }
            if (data.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Daje pierwszy dzień wolny poczynając od podanej daty
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private DateTime dajPierwszyWolnyDzien(DateTime d)
        {
            // Returns d itself when it is a weekday not listed in dictionary 10073. Otherwise it
            // moves forward a day at a time; for example, a Saturday leads to Monday unless Monday
            // is listed.
            DateTime dt = d;
            while (true)
            {
                var current = dt.DayOfWeek;
                var szukanySlownik = new List<SlownikiXml_ns.cWarunek>();
                szukanySlownik.Add(new SlownikiXml_ns.cWarunek("SDW_DATA", eOperator.rowny, dt.ToString("yyyy-MM-dd")));
                if (!current.Equals(DayOfWeek.Saturday) && !current.Equals(DayOfWeek.Sunday) && !SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10073), szukanySlownik))
                {
                    break;
                }
                dt = dt.AddDays(1);
            }
            return dt;
        }

        private bool fb_czyDGwTymRokuBezMDG(string rok)
        {
            // IFNULL treats a NULL month count as 0, so year records with no count value also
            // match.
            string zapytanie = "SELECT * FROM UBEZP_MDG_ROK A WHERE  A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ROK  = @rok AND IFNULL(A.LICZBA_MC_MDG, 0) = 0";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                f_DodajParametr(adapter.SelectCommand, "@rok", rok);
                adapter.Fill(data);
            }
            return data.Rows.Count > 0;
        }

        private bool fb_czyDGwTymRoku(string rok)
        {
            // True when any UBEZP_MDG_ROK row exists for the insured person in that year.
            string zapytanie = "SELECT * FROM UBEZP_MDG_ROK A WHERE  A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.ROK  = @rok";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                f_DodajParametr(adapter.SelectCommand, "@rok", rok);
                adapter.Fill(data);
            }
            return data.Rows.Count > 0;
        }

        private bool f_czyBonusMDGwOkresie(string data_od, string data_do)
        {
            // Same inclusive text-range check as f_czyMalyZUSWOkresie, but on the BONUS_2023 flag
            // instead of KOD_MDG.
            string zapytanie = "SELECT * FROM UBEZP_MDG_MIESIAC A WHERE A.ID_UB_DRAMERO = " + ID_UB_DRAMERO + " AND A.BONUS_2023 = 'T' "
           + "AND strftime('%Y-%m-%d', A.OKRES) >= '" + f_sBezpiecznyTekstSql(data_od) + "'  AND strftime('%Y-%m-%d', A.OKRES) <= '" + f_sBezpiecznyTekstSql(data_do) + "' ";
            DataTable data = new DataTable();
            using (DbDataAdapter adapter = this.RegulySkrosneBazyObj.CreateDataAdapter(zapytanie, this.Connection))
            {
                adapter.Fill(data);
            }
            return data.Rows.Count > 0;
        }

        #endregion Regulydowalidacji

        #region dane

        private partial class OdDo
        {
            /// <summary>
            /// A pair of dates. Only DataOd has a reader here.
            /// </summary>
            private DateTime DataOd;
            private DateTime DataDo;

            /// <summary>
            /// Both dates start as DateTime.MinValue.
            /// </summary>
            public OdDo()
            {
                DataOd = new DateTime();
                DataDo = new DateTime();
            }

            public OdDo(DateTime Od, DateTime Do)
            {
                DataOd = Od;
                DataDo = Do;
            }
            public DateTime GetDataOd()
            {
                return DataOd;
            }
        }
    }
    #endregion Dane
}
