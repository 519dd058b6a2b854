/*
 * Verification rules that check values of the current document against data stored for earlier
 * documents in the same TKL number range. Each public rule returns 0 when it passes or does not
 * apply, and a nonzero code when it fails: 69004204 for XU0042_4 and -1 for the others. Most rules
 * share the same opening guards: no check when PODNR_KOMPLETU is positive or the identifier number
 * is zero. They also look up the TKL NUMER for RegulySkrosneGuidKEDU through the shared Command.
 * The XU0045_n rules only fill SQL templates and delegate to XU0045_common. XU0045_common reads
 * limits K and P from the slU_PodstawyKontrola dictionary and builds one EXISTS-style query from
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;
using SlownikiXml_ns;
using System.Globalization;
using SYVAFEN.BAZAINFO;
using System.Data.Common;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Reguly weryfikacyjne

        #region Reguła XU0042_4
        /// <summary>
        /// Fails with 69004204 when the period is older than the look-back window and the replica
        /// row for this TKL number has VIII_3 below the given amount. It returns 0 in every other
        /// case, including missing data and unparsable input.
        /// </summary>
        public Int64 XU0042_4(String i_sIdentyfikator_numer, String i_sIdentyfikator_okres, String i_sKwota_FPFGSP)
        {

            // atol of PODNR_KOMPLETU above zero marks an exchange, and the rule is not applied to
            // it.
            bool lBylaWymiana = atol(Daj_PODNR_KOMPLETU()) > 0;
            if (lBylaWymiana)
                return 0;

            if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
                return 0;
              
            if (i_sIdentyfikator_okres == null)
                return 0;
            // The period must be six characters in MMyyyy form. Anything else ends the check with
            // 0 before any database access.
            if (i_sIdentyfikator_okres.Trim().Length != 6)
                return 0;

            // Reorders MMyyyy into an ISO first-of-month string, e.g. "032021" becomes
            // "2021-03-01". The dictionary conditions and DateTime.TryParse below both use this
            // string.
            i_sIdentyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

            // ExecuteScalar returns null when no TKL row has this KEDU GUID, and the rule then
            // passes.
            Command.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            object scNumer = Command.ExecuteScalar();
            if (scNumer != null)
            {
                string sNumer = scNumer.ToString();
                DateTime dtIdentyfikator_okres;

                if (DateTime.TryParse(i_sIdentyfikator_okres, out dtIdentyfikator_okres))
                {
                    List<cWarunek> lW = new List<cWarunek>();
                    // Picks the Parametr_wstecz row whose validity range contains the period
                    // (DATA_OD <= period < DATA_DO).
                    lW.Add(new cWarunek("WAR_KOD_NAZWA", eOperator.rowny, "Parametr_wstecz"));
                    lW.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, i_sIdentyfikator_okres));
                    lW.Add(new cWarunek("DATA_DO", eOperator.wiekszy, i_sIdentyfikator_okres));
                    System.Xml.XmlNode ndSlownikRodzajeNiep;
                    ndSlownikRodzajeNiep = SlownikiXml.DajWierszW("slU_KodNaDokWar", lW);
                    DateTime dtOkresWstecz;
                    if (ndSlownikRodzajeNiep != null)
                    {
                        string sNazwaKolumny = SlownikiXml.DajNazweKolumny("slU_KodNaDokWar", "WAR_KOD_WARTOSC");
                        string sKodSlownika = ndSlownikRodzajeNiep.Attributes[sNazwaKolumny].Value;
                        // An empty WAR_KOD_WARTOSC disables the rule rather than defaulting to
                        // zero months.
                        if (String.IsNullOrEmpty(sKodSlownika)) { return 0; };
                        // The cutoff is the current moment minus one month plus the dictionary
                        // count. With a value of 2, the cutoff lies three months before now.
                        dtOkresWstecz = DateTime.Now.AddMonths(-1 - Convert.ToInt16(sKodSlownika));
                    }
                    else
                        return 0;

                    // Periods at or after the cutoff are recent enough and pass. Only older
                    // periods reach the replica query.
                    if (dtIdentyfikator_okres.CompareTo(dtOkresWstecz) >= 0) return 0;

                    string sIdentyfikator_numer;

                    sIdentyfikator_numer = i_sIdentyfikator_numer;
                    Int32 iNumer_bz;
                    // A non-numeric identifier leaves iNumer_bz at 0. That value is then compared
                    // with the oldest number of the range.
                    Int32.TryParse(sIdentyfikator_numer, out iNumer_bz);
                    string sTmpKP;
                    int iTkl_najstarszy, iTmpKL;
                    // Only iTkl_najstarszy, the oldest number in the identifier's range, is used
                    // here. The first document of a range has nothing earlier to compare against,
                    // so it is skipped.
                    ZakresPrzedzialuTKL(null, iNumer_bz, out iTkl_najstarszy, out iTmpKL, out sTmpKP);

                    if (iNumer_bz == iTkl_najstarszy) return 0;

                    // The table depends on the document type (see NazwaTabeliRepliki). The amount
                    // goes through KonwertujKwote before it is placed in the comparison with
                    // VIII_3.
                    string szapytanie = "SELECT TKL1 FROM " + NazwaTabeliRepliki() + " WHERE TKL1='" + sNumer + "' " +
                    "AND (VIII_3 < '" + KonwertujKwote(i_sKwota_FPFGSP) + "' )";

                    Command.CommandText = szapytanie;
                    scNumer = Command.ExecuteScalar();
                    // Jeżeli istnieje przynajmniej jeden rekord ze składką mniejszą ustawiamy blad
                    if (scNumer != null)
                    {
                        // ExecuteScalar yields the first matching TKL1, so a single stored row
                        // below the amount is enough to fail.
                        return 69004204;
                    }


                }
            }


            return 0;
        }
        #endregion

        #region XU0045_pomocnicza_slU_PodstawyKontrola
        /// <summary>
        /// Fetches the absolute limit K and the percentage limit P for a title code, scope and
        /// date. Each out value stays null when its dictionary row is absent. It returns false only
        /// when both rows are absent, and XU0045_common then skips the whole check.
        /// </summary>
        bool XU0045_pomocnicza_slU_PodstawyKontrola(string i_KodTytulu, string i_Okres, string i_ZakresPar, out decimal? o_wartoscK, out decimal? o_wartoscP)
        {
            m_log.ZapiszParametry("XU0045_pomocnicza_slU_PodstawyKontrola parametry wejsciowe: ", i_KodTytulu, i_Okres, i_ZakresPar);

            o_wartoscK = null;
            o_wartoscP = null;

            List<cWarunek> lW = new List<cWarunek>();
            lW.Add(new cWarunek("KOD_TYTULU", eOperator.rowny, i_KodTytulu));
            // The K and P lookups differ only in RODZAJ_PAR. This condition is at index 1, which
            // is the entry the line after the first lookup overwrites.
            lW.Add(new cWarunek("RODZAJ_PAR", eOperator.rowny, "K"));
            lW.Add(new cWarunek("ZAKRES_PAR", eOperator.rowny, i_ZakresPar));
            lW.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, i_Okres));
            lW.Add(new cWarunek("DATA_DO", eOperator.wiekszy, i_Okres));
            System.Xml.XmlNode ndSlownikPodstawyKontroli = SlownikiXml.DajWierszW("slU_PodstawyKontrola", lW);
            // Reuses the same condition list and changes only RODZAJ_PAR to "P". Inserting another
            // condition before this one would shift the index and break the second lookup.
            lW[1].m_oWartosc = "P";
            System.Xml.XmlNode ndSlownikPodstawyKontroli2 = SlownikiXml.DajWierszW("slU_PodstawyKontrola", lW);

            // Both rows store their value in the physical column mapped to WYS_OGRANICZENIA, so
            // one resolved name serves both.
            string sWartosc = SlownikiXml.DajNazweKolumny("slU_PodstawyKontrola", "WYS_OGRANICZENIA");

            if (ndSlownikPodstawyKontroli == null && ndSlownikPodstawyKontroli2 == null)
            {
                m_log.ZapiszParametry("XU0045_pomocnicza_slU_PodstawyKontrola - brak wpisów: ", i_KodTytulu, i_Okres, i_ZakresPar);
                return false;
            }

            if (ndSlownikPodstawyKontroli != null)
            {
                System.Xml.XmlAttribute xXmlAtrSlownikRodzajeNiep = ndSlownikPodstawyKontroli.Attributes[sWartosc];
                // K is taken as stored, parsed with the invariant culture, so the dictionary value
                // must use a dot as its decimal separator.
                o_wartoscK = decimal.Parse(xXmlAtrSlownikRodzajeNiep.Value, CultureInfo.InvariantCulture);
                m_log.ZapiszParametr("XU0045_pomocnicza_slU_PodstawyKontrola K", xXmlAtrSlownikRodzajeNiep.Value);
            }

            if (ndSlownikPodstawyKontroli2 != null)
            {
                System.Xml.XmlAttribute xXmlAtrSlownikRodzajeNiep2 = ndSlownikPodstawyKontroli2.Attributes[sWartosc];
                // P is stored as a percentage and turned into a fraction, e.g. "30" becomes 0.30.
                // The templates then multiply the field by this fraction.
                o_wartoscP = (decimal.Parse(xXmlAtrSlownikRodzajeNiep2.Value, CultureInfo.InvariantCulture)) / 100;
                m_log.ZapiszParametr("XU0045_pomocnicza_slU_PodstawyKontrola P", xXmlAtrSlownikRodzajeNiep2.Value);
            }


            // True here means at least one of K and P was found. Callers must still check each
            // value for null.
            return true;
        }
        #endregion

        #region Reguła XU0033_1
        /// <summary>
        /// Fails with -1 when three conditions hold: the stored rate III_3 differs from the
        /// previous declaration's rate, and a qualifying report exists at or before that
        /// declaration, and no matching ZUSRCA_III row is present. The previous declaration has the
        /// same period and the number one lower.
        /// </summary>
        public Int64 XU0033_1(String stopaWypadkowa, String iOkres, String iIdentyfikatorNumer)
        {

            bool lBylaWymiana = atol(Daj_PODNR_KOMPLETU()) > 0;
            if (lBylaWymiana)
                return 0;

            if (SparawdzZerowoscNumeru(iIdentyfikatorNumer))
                return 0;

            Command.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            object scNumer = Command.ExecuteScalar();
            if (scNumer != null)
            {
                string sNumer = scNumer.ToString();
                string sNumerOdic=sNumer.Substring(11);
                // Reads the declaration number I_2_1 of the ZUSDRA document stored for this TKL
                // and KEDU. This number, not the identifier parameter, is used for the range check
                // below.
                Command.CommandText = "SELECT I_2_1 FROM ZUSDRA,DOKUMENT WHERE ZUSDRA.GUIDDOKUMENT=DOKUMENT.GUIDDOKUMENT AND TKL='" + sNumer + "' AND GUIDKEDU=" + GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
                scNumer = Command.ExecuteScalar();
                    if(scNumer!=null)
                    {
                        sNumerOdic = scNumer.ToString();

                        // If I_2_1 is not numeric, iNumer_bz is 0.
                        Int32.TryParse(sNumerOdic, out Int32 iNumer_bz);
                        String sTmpKP;
                        int iTkl_najstarszy, iTmpKL;
                        ZakresPrzedzialuTKL(null, iNumer_bz, out iTkl_najstarszy, out iTmpKL, out sTmpKP);

                        // The first number in the range has no predecessor, so the rule passes.
                        if (iNumer_bz == iTkl_najstarszy) return 0;

                        string sOkres = "";
                        string dataOd = "";
                        // Looks for the previous declaration: I_2_1 exactly one lower and the same
                        // period I_2_2. When none exists, sOkres stays empty and the comparison
                        // block is skipped.
                        Command.CommandText = "SELECT DEK.I_2_1 FROM DOKROZL_DEKLARACJA DEK, ZUSDRA WHERE DEK.I_2_1=(ZUSDRA.I_2_1-1)  AND DEK.I_2_2 = ZUSDRA.I_2_2 AND ZUSDRA.TKL = '" + sNumer + "' ";
                         scNumer = Command.ExecuteScalar();
                            if(scNumer !=null)
                            {
                            sOkres = scNumer.ToString();
                                }

                        object  zgloszenie = "";
                        if (dataOd.Length > 0 || sOkres.Length > 0)
                        {
                            // A missing current rate becomes "". A missing previous rate also
                            // becomes "", so two missing rates count as equal.
                            Command.CommandText = "SELECT III_3 FROM ZUSDRA WHERE TKL= '" + sNumer + "'";
                            object scStopa = Command.ExecuteScalar();
                            if (scStopa == null)
                                scStopa = "";

                            zgloszenie = sOkres.Length > 0 ? sOkres : dataOd;
                            // zgloszenie holds the previous declaration's number and is placed
                            // into the SQL unquoted as a numeric literal.
                            Command.CommandText = "SELECT DEK.III_3 FROM DOKROZL_DEKLARACJA DEK, ZUSDRA WHERE DEK.I_2_1=" + zgloszenie.ToString() + " AND DEK.I_2_2 = ZUSDRA.I_2_2 AND ZUSDRA.TKL = '" + sNumer + "' ";
                            object scStopaPoprz = Command.ExecuteScalar();
                            if (scStopaPoprz == null)
                                scStopaPoprz = "";

                            if (scStopa.ToString() != scStopaPoprz.ToString())
                            {
                                // Searches reports up to the previous declaration number with
                                // TYP=5 and at least one of III_B_10, 14, 18, 22 or 26 above zero.
                                // The NOT EXISTS part keeps only entries with no ZUSRCA_III row
                                // matching on TKL, ID_UB_DRAMERO and the three III_B_1 fields.
                                string zapyt="SELECT RAP.I_1_1 FROM DOKROZL_RAPORT RAP, UBEZP_SKLAD RAPSKL WHERE RAP.I_1_1 <=" + zgloszenie.ToString() + " AND RAP.ID_DOK_DRAMERO = RAPSKL.ID_DOK_DRAMERO AND RAPSKL.TKL1 = '" + sNumer + "' AND RAPSKL.TYP=5 ";
                                zapyt += "AND ( RAPSKL.III_B_10 > 0 OR RAPSKL.III_B_14 > 0 OR RAPSKL.III_B_18 > 0 OR RAPSKL.III_B_22 > 0 OR RAPSKL.III_B_26 > 0 )AND NOT EXISTS (SELECT TKL FROM ZUSRCA_III RCA WHERE RCA.TKL=RAPSKL.TKL1 AND RCA.ID_UB_DRAMERO=RAPSKL.ID_UB_DRAMERO AND RCA.III_B_1_1=RAPSKL.III_B_1_1 AND RCA.III_B_1_2=RAPSKL.III_B_1_2 AND RCA.III_B_1_3=RAPSKL.III_B_1_3 )";

                                Command.CommandText = zapyt;
                                scNumer = Command.ExecuteScalar();
                                    if(scNumer!=null)
                                    {
                                    return -1;
                                    }
                            }
                        }

                }
            }

            return 0;
        }
        #endregion

        #region Reguła XU0034_1
        /// <summary>
        /// Fails with -1 when an earlier declaration in the same number range and period has a
        /// III_2 value that differs from the given one. III_2 is read as 0 when it is NULL.
        /// </summary>
        public Int64 XU0034_1(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iWniosek_o_dofin)
        {

            bool lBylaWymiana = atol(Daj_PODNR_KOMPLETU()) > 0;
            if (lBylaWymiana)
                return 0;
          

            if (SparawdzZerowoscNumeru(iIdentyfikatorNumer))
                return 0;

            // An empty value is treated as "0", matching the coalesce(III_2,0) used in the query.
            if (iWniosek_o_dofin.Length == 0) iWniosek_o_dofin = "0";

            GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            object scOkres;
            string sIdentyfikator_numer;

            sIdentyfikator_numer = iIdentyfikatorNumer;
            // A non-numeric identifier becomes 0 before the range lookup.
            Int32.TryParse(sIdentyfikator_numer, out Int32 iNumer_bz);
            string sTmpKP;
            int iTkl_najstarszy, iTmpKL;
            ZakresPrzedzialuTKL(null, iNumer_bz, out iTkl_najstarszy, out iTmpKL, out sTmpKP);

            DateTime okresDokumentu;

            // Expects MMyyyy. If parsing fails, okresDokumentu keeps the default DateTime value
            // and the query searches that date.
            DateTime.TryParseExact(iIdentyfikatorOkres, "MMyyyy", culture, DateTimeStyles.None, out okresDokumentu);
            // The oldest number in the range has no earlier declarations, so it passes.
            if (iNumer_bz == iTkl_najstarszy) return 0;

            // Restricts the search to numbers from the oldest in the range up to, but not
            // including, the current one, within the same period I_2_2.
            Command.CommandText = "SELECT coalesce(III_2,0) FROM DOKROZL_DEKLARACJA DEK WHERE DEK.I_2_1<" + iNumer_bz.ToString(CultureInfo.InvariantCulture) + " AND DEK.I_2_1>=" + iTkl_najstarszy.ToString() + " AND DEK.I_2_2= DateTime('" + okresDokumentu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "')";

            scOkres = Command.ExecuteScalar();
            if (scOkres != null)
            {

                string store = scOkres.ToString();

                // Compared as trimmed text, so equal numbers written differently (e.g. "1" and
                // "1.0") count as different. Only the first row returned by ExecuteScalar is
                // checked.
                if (store.Trim() != iWniosek_o_dofin.Trim())
                {
                    return -1;
                }

            }

            return 0;
        }
        #endregion

        #region Reguła XU0145_common
        /// <summary>
        /// Variant without a title filter: it passes the fixed code "9999" and a null iSQLKodTyt.
        /// XU0045_common reads that null as lPrzerwa, so the dictionary date becomes today and a
        /// zero amount passes at once.
        /// </summary>
        public Int64 XU0145_common(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKwotaSkladek, String iNazwaTabeli, String iSQLPodstawaK, String iSQLPodstawaP, String iNazwaPolaPodstawy, String iZakresPar)
        {
            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, "9999", iKwotaSkladek, iNazwaTabeli, null, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar);
        }
        #endregion

        #region Reguła XU0045_common
        /// <summary>
        /// Shared engine for the base-limit rules. It builds a query for a stored row of the same
        /// TKL whose field, compared with the given amount under the K and/or P template, matches.
        /// It returns -1 when such a row exists. iAddMonths selects between checking the previous
        /// month's key (nonzero) and checking earlier documents of the range (zero).
        /// </summary>
        public Int64 XU0045_common(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawaOrKwotaSkladek, 
            String iNazwaTabeli, String iSQLKodTyt, String iSQLPodstawaK, String iSQLPodstawaP, String iNazwaPolaPodstawy, String iZakresPar, 
            String iSQLdodatkowe = "", Int32 iAddMonths = 0)
        {

            bool lBylaWymiana = atol(Daj_PODNR_KOMPLETU()) > 0;
            if (lBylaWymiana)
                return 0;

            if (SparawdzZerowoscNumeru(iIdentyfikatorNumer))
                return 0;

            // An empty title code disables the check.
            if (iKodtytulu.Trim() == "") return 0;

            
            string szapytanie = null;
            decimal kwotaSkladek = 0;
            if (iIdentyfikatorOkres == null) return 0;
            if (iIdentyfikatorOkres.Trim().Length != 6) return 0;
            // Converts MMyyyy to an ISO first-of-month string, e.g. "052020" becomes "2020-05-01".
            iIdentyfikatorOkres = iIdentyfikatorOkres.Substring(2, 4) + "-" + iIdentyfikatorOkres.Substring(0, 2) + "-01";
            // A null title-code condition marks the lPrzerwa variant used by XU0145_common.
            bool lPrzerwa = iSQLKodTyt == null;

            DateTime dtIdentyfikatorOkres;
            bool kwotaOK = decimal.TryParse(iPodstawaOrKwotaSkladek, out kwotaSkladek);
            // Both the period and the amount must parse, otherwise the rule passes. The amount is
            // parsed with the current culture.
            if (DateTime.TryParse(iIdentyfikatorOkres, out dtIdentyfikatorOkres) && kwotaOK)
            {
                string sDataOkresuPodstawyRepliki;
                
                // In the lPrzerwa variant a zero amount has nothing to compare and passes.
                if (lPrzerwa && kwotaSkladek == 0) return 0;
                // The XU0045 wrappers pass -1 or 0 here. With -1, a March period moves to the
                // first of February.
                dtIdentyfikatorOkres = dtIdentyfikatorOkres.AddMonths(iAddMonths);

                #region

                string sIdentyfikator_numer;

                sIdentyfikator_numer = iIdentyfikatorNumer;
                Int32.TryParse(sIdentyfikator_numer, out Int32 iNumer_bz);
                string sTmpKP;
                int iTkl_najstarszy, iTmpKL;
                ZakresPrzedzialuTKL(null, iNumer_bz, out iTkl_najstarszy, out iTmpKL, out sTmpKP);

                #endregion

                // The dictionary is read for today's date in the lPrzerwa variant. Otherwise it
                // uses the document's own period string, not the shifted date.
                if (lPrzerwa)
                    sDataOkresuPodstawyRepliki = DateTime.Now.ToString("yyyy-MM-dd");
                else
                    sDataOkresuPodstawyRepliki = iIdentyfikatorOkres;


                if (XU0045_pomocnicza_slU_PodstawyKontrola(iKodtytulu, sDataOkresuPodstawyRepliki, iZakresPar, out decimal? parametrK, out decimal? parametrP))
                {
                    // The amount carries two implied decimal places: 123456 becomes 1234.56. This
                    // happens only after the dictionary lookup succeeds.
                    kwotaSkladek /= 100;

                    Command.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
                    object scNumer = Command.ExecuteScalar();
                    if (scNumer != null)
                    {
                        string sNumer = scNumer.ToString();
                        // Keys shorter than 12 characters are rejected. This also ensures
                        // Substring(10) below has characters left to keep.
                        if (sNumer.Length < 12) return 0;

                        if (iAddMonths != 0)
                        {
                            // With a month shift, only the first document of the range is checked.
                            // Its first ten characters are replaced with the shifted period in
                            // yyyy-MM-01 form, so the query targets the previous month's key with
                            // the same suffix.
                            if (iNumer_bz != iTkl_najstarszy) return 0;
                            sNumer = sNumer.Substring(10);
                            sNumer = dtIdentyfikatorOkres.ToString("yyyy-MM-01") + sNumer;
                        }
                        else
                        {
                            // Without a shift, the first document of the range is skipped instead,
                            // which is the reverse of the shifted case.
                            if (iNumer_bz == iTkl_najstarszy) return 0;
                            
                        }
                        // {0} is the table, {1} the TKL key and {2} the title code with single
                        // quotes doubled.
                        szapytanie = "SELECT TKL1 FROM {0} WHERE TKL1='{1}' ";

                        if (iSQLKodTyt != null)
                        {
                            // The _KODTYT_ placeholder becomes {2} before String.Format runs, so
                            // the title code is filled in by the same call.
                            iSQLKodTyt = iSQLKodTyt.Replace("_KODTYT_", "{2}");
                            szapytanie += " AND " + iSQLKodTyt + " ";
                        }

                        szapytanie = String.Format(szapytanie, iNazwaTabeli, sNumer, iKodtytulu.Replace("'", "''"));

                        // The TYP filter is appended after formatting and never passes through
                        // String.Format.
                        szapytanie += iSQLdodatkowe;

                        if (iNazwaTabeli != "DOKROZL_DEKLARACJA")
                        {
                            // Tables other than DOKROZL_DEKLARACJA are also filtered by the
                            // current ID_UB_DRAMERO. A value of 0 ends the check with a pass.
                            if (ID_UB_DRAMERO == 0) return 0;
                            szapytanie += " AND ID_UB_DRAMERO=" + ID_UB_DRAMERO + " ";
                        }

                        string SQLP = "";
                        string SQLK = "";
                        
                        // A rule that supplies no K or P template drops that limit even when the
                        // dictionary has it.
                        if (iSQLPodstawaK == null)
                            parametrK = null;

                        if (iSQLPodstawaP == null)
                            parametrP = null;

                        // Despite its name, SQLP holds the K condition. Example: amount 1234.56, K
                        // 100 and field X_2 with the template "_PODSTAWA_ >
                        // _POLE_PODSTAWY_+_PARAM_K_" produce "(1234.56 > X_2+100.00)".
                        if (parametrK != null)
                            SQLP = "(" + iSQLPodstawaK.Replace("_PODSTAWA_", kwotaSkladek.ToString("0.00", CultureInfo.InvariantCulture)).Replace("_PARAM_K_", parametrK.Value.ToString("0.00", CultureInfo.InvariantCulture)).Replace("_POLE_PODSTAWY_", iNazwaPolaPodstawy) + ")";
                        // P is written with two decimals, e.g. 0.30. The template multiplies the
                        // field by it, giving "(amount > X_2+X_2*0.30)".
                        if (parametrP != null)
                            SQLK = "(" + iSQLPodstawaP.Replace("_PODSTAWA_", kwotaSkladek.ToString("0.00", CultureInfo.InvariantCulture)).Replace("_PARAM_P_", parametrP.Value.ToString("0.00", CultureInfo.InvariantCulture)).Replace("_POLE_PODSTAWY_", iNazwaPolaPodstawy) + ")";
                        szapytanie = szapytanie + "AND (" + SQLP;
                        // When both limits exist the conditions are joined with OR, so exceeding
                        // either limit fails the rule. When only one exists, the other string is
                        // empty and no OR is added.
                        szapytanie += (parametrK != null && parametrP != null) ? " OR " : "";
                        szapytanie = szapytanie + SQLK + ")";



                        Command.CommandText = szapytanie;
                        scNumer = Command.ExecuteScalar();
                        if (scNumer != null)
                        {
                            // A single matching stored row is enough to fail.
                            return -1;
                        }
                    }
                }
            }
            return 0;

        }
        #endregion

        #region Metody do XU0045_1... XU0045_17

        /// <summary>
        /// DRA documents are compared against DOKROZL_DEKLARACJA. All other document types use
        /// UBEZP_SKLAD.
        /// </summary>
        string NazwaTabeliRepliki()
        {
            if (m_DokRow.Table.TableName == "ZUSDRA")
            {
                return "DOKROZL_DEKLARACJA";
            }
            else
            {
                return "UBEZP_SKLAD";
            }
        }

        /// <summary>
        /// Gives the title-code condition for the table chosen above. _KODTYT_ is later turned into
        /// a String.Format slot by XU0045_common.
        /// </summary>
        string XU0045_KodTyt()
        {
            if (m_DokRow.Table.TableName == "ZUSDRA")
            {
                return "X_1_1='_KODTYT_'";
            }
            else
            {
                return "III_B_1_1='_KODTYT_'";
            }
        }

        /// <summary>
        /// Limits UBEZP_SKLAD rows to TYP 5 for RCA and TYP 9 for RZA documents. Other types get no
        /// extra filter.
        /// </summary>
        string XU0045_SQLDodatkowe()
        {
            if (m_DokRow.Table.TableName == "ZUSRCA")
            {
                return " AND TYP=5 ";
            }
            else if (m_DokRow.Table.TableName == "ZUSRZA")
            {
                return " AND TYP=9 ";
            }

            
            return "";


        }
        #endregion

        #region Reguła XU0045_1
        /// <summary>
        /// Upper-limit check ("Mg") on X_2 or III_B_4 against the previous month's key. The
        /// expression 0-1 passes -1.
        /// </summary>
        public Int64 XU0045_1(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Mg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_2";
            else
                iNazwaPolaPodstawy = "III_B_4";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0-1);
        }
        #endregion

        #region Reguła XU0045_5
        /// <summary>
        /// Same upper-limit test on X_2 or III_B_4 with scope "Wg" and no month shift, so earlier
        /// documents of the range are checked.
        /// </summary>
        public Int64 XU0045_5(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_2";
            else
                iNazwaPolaPodstawy = "III_B_4";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe);
        }
        #endregion

        #region Reguła XU0045_2
        /// <summary>
        /// Upper-limit check ("Mg") on X_3 or III_B_5 against the previous month's key.
        /// </summary>
        public Int64 XU0045_2(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Mg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_3";
            else
                iNazwaPolaPodstawy = "III_B_5";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_6
        /// <summary>
        /// Upper-limit check ("Wg") on X_3 or III_B_5 against earlier documents of the same range,
        /// with no month shift.
        /// </summary>
        public Int64 XU0045_6(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();
            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_3";
            else
                iNazwaPolaPodstawy = "III_B_5";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0);
        }
        #endregion

        #region Reguła XU0045_3
        /// <summary>
        /// Upper-limit check ("Mg") on X_4 or III_B_6 against the previous month's key.
        /// </summary>
        public Int64 XU0045_3(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Mg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_4";
            else
                iNazwaPolaPodstawy = "III_B_6";


            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_7
        /// <summary>
        /// Upper-limit check ("Wg") on X_4 or III_B_6 against earlier documents of the range.
        /// </summary>
        public Int64 XU0045_7(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();
            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_4";
            else
                iNazwaPolaPodstawy = "III_B_6";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe);
        }
        #endregion

        #region Reguła XU0045_4
        /// <summary>
        /// Upper-limit check ("Mg") on X_5, or III_C_1 for non-DRA documents, against the previous
        /// month's key.
        /// </summary>
        public Int64 XU0045_4(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Mg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();
            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_5";
            else
                iNazwaPolaPodstawy = "III_C_1";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_8
        /// <summary>
        /// Upper-limit check ("Wg") on X_5 or III_C_1 against earlier documents of the range.
        /// </summary>
        public Int64 XU0045_8(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wg";
            string iSQLPodstawaK = "_PODSTAWA_ > _POLE_PODSTAWY_+_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ > _POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();
            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_5";
            else
                iNazwaPolaPodstawy = "III_C_1";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0);
        }
        #endregion

        #region Reguła XU0045_15
        /// <summary>
        /// Lower-limit check ("Md") on X_2 or III_B_4 against the previous month's key. It fails
        /// when the amount falls below the field minus K, or minus the field times P.
        /// </summary>
        public Int64 XU0045_15(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            // Title code 0110 is excluded from every lower-limit rule.
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Md";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_2";
            else
                iNazwaPolaPodstawy = "III_B_4";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_9
        /// <summary>
        /// Lower-limit check ("Wd") on X_2 or III_B_4 against earlier documents of the range, with
        /// no month shift.
        /// </summary>
        public Int64 XU0045_9(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wd";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_2";
            else
                iNazwaPolaPodstawy = "III_B_4";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0);
        }
        #endregion

        #region Reguła XU0045_16
        /// <summary>
        /// Lower-limit check ("Md") on X_3 or III_B_5 against the previous month's key.
        /// </summary>
        public Int64 XU0045_16(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Md";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_3";
            else
                iNazwaPolaPodstawy = "III_B_5";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_10
        /// <summary>
        /// Lower-limit check ("Wd") on X_3 or III_B_5 against earlier documents of the range.
        /// </summary>
        public Int64 XU0045_10(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wd";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_3";
            else
                iNazwaPolaPodstawy = "III_B_5";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0);
        }
        #endregion

        #region Reguła XU0045_17
        /// <summary>
        /// Lower-limit check ("Md") on X_4 or III_B_6 against the previous month's key.
        /// </summary>
        public Int64 XU0045_17(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Md";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_4";
            else
                iNazwaPolaPodstawy = "III_B_6";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0 - 1);
        }
        #endregion

        #region Reguła XU0045_11
        /// <summary>
        /// Lower-limit check ("Wd") on X_4 or III_B_6 against earlier documents of the range.
        /// </summary>
        public Int64 XU0045_11(String iIdentyfikatorNumer, String iIdentyfikatorOkres, String iKodtytulu, String iPodstawa)
        {
            if (iKodtytulu == "0110") return 0;

            string tabela = NazwaTabeliRepliki();
            string iZakresPar = "Wd";
            string iSQLPodstawaK = "_PODSTAWA_ < _POLE_PODSTAWY_-_PARAM_K_";
            string iSQLPodstawaP = "_PODSTAWA_ < _POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_";
            string iSQLdodatkowe = XU0045_SQLDodatkowe();
            string iNazwaPolaPodstawy;
            string iSQLKodTyt = XU0045_KodTyt();

            if (m_DokRow.Table.TableName == "ZUSDRA")
                iNazwaPolaPodstawy = "X_4";
            else
                iNazwaPolaPodstawy = "III_B_6";

            return XU0045_common(iIdentyfikatorNumer, iIdentyfikatorOkres, iKodtytulu, iPodstawa, tabela, iSQLKodTyt, iSQLPodstawaK, iSQLPodstawaP, iNazwaPolaPodstawy, iZakresPar, iSQLdodatkowe, 0);
        }
        #endregion

        #endregion
    }
}
