/*
 * Loads benefit-calculation dictionaries from XML into in-memory lookups and answers queries
 * against them. XmlNodeListToDataTable turns each XML row set into a string-typed DataTable, and
 * the Wczytaj methods index its rows by a composite key object or by a normalised number.
 * ZnajdzWyliczenie and ZnajdzPodlegania look up a key, then keep only rows whose validity dates
 * cover the requested period. PobierzScemat and PobierzScematIndywidualny copy one schema row into
 * the shared m_PWyliczenia result. WczytajSlownikiDoWyliczen must run first, because every query
 * reads only what the loaders have filled in.
 */
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.USTAWIENIA;
using SlownikiXml_ns;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Xml;
/// <summary>
/// SYVAFEN.SHEMATYWYLICZ - moduł wyliczający schemat wyliczeń modułu WRF
/// </summary>
namespace SYVAFEN.SHEMATYWYLICZ
{
    /// <summary>
    /// Keeps loaded dictionaries and per-query state on the instance. NrDokumentu and m_PWyliczenia
    /// carry values from one call into the next, so a single instance serves one sequence of
    /// queries at a time.
    /// </summary>
    public class SCHEMAT
    {
        /// <summary>
        /// Cut-over date for the DRA_DSZ dictionaries, computed in WczytajSlownikWyboruSchematu the
        /// same way as OstatniaZmiana.
        /// </summary>
        private DateTime OstatniaZmianaDRA_DSZ = new DateTime();
        /// <summary>
        /// Latest closed end date or open-ended start date seen while loading. Queries ending on or
        /// after it use only the open-ended rows in Aktualny_slownik_wyboru_schematow.
        /// </summary>
        private DateTime OstatniaZmiana = new DateTime();
        /// <summary>
        /// Every row of slU_TypFinPodm, grouped under a key built from the row's codes and dates.
        /// The custom comparer decides which rows share a group.
        /// </summary>
        private Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>> Caly_slownik_wyboru_schematow = new Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>>(new slU_TypFinPodm.EqualityComparer());
        /// <summary>
        /// Only the rows with no end date (stored as DateTime.MaxValue), grouped the same way as
        /// the full dictionary.
        /// </summary>
        private Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>> Aktualny_slownik_wyboru_schematow = new Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>>(new slU_TypFinPodm.EqualityComparer());
        /// <summary>
        /// Open-ended rows whose CZY_DRASZS is "T".
        /// </summary>
        private Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>> DRA_DSZ_Aktualny_slownik_wyboru_schematow = new Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>>(new slU_TypFinPodm.EqualityComparer());
        /// <summary>
        /// All rows whose CZY_DRASZS is "T", whatever their end date.
        /// </summary>
        private Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>> DRA_DSZ_Caly_slownik_wyboru_schematow = new Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>>(new slU_TypFinPodm.EqualityComparer());

        /// <summary>
        /// Rows of slU_SchemUbezp grouped by slU_SchemUbezp keys, plus the synthetic rows added at
        /// the end of WczytajSlownikPodlegan.
        /// </summary>
        private Dictionary<slU_SchemUbezp, Dictionary<string, DataRow>> SlownikPodlegan = new Dictionary<slU_SchemUbezp, Dictionary<string, DataRow>>(new slU_SchemUbezp.EqualityComparer());
        /// <summary>
        /// One result object that both PobierzScemat methods overwrite and return. Fields set only
        /// by PobierzScematIndywidualny, such as OBSLUGA and the PODLEGANIE flags, keep their last
        /// values after a later PobierzScemat call.
        /// </summary>
        private ParametryWyliczenia m_PWyliczenia = new ParametryWyliczenia();
        /// <summary>
        /// Static, so it is shared by every instance and loaded once per process. It maps the
        /// integer form of KOD_TYP_POD, e.g. "7", to its row.
        /// </summary>
        private static Dictionary<string, DataRow> slownik_schematow = new Dictionary<string, DataRow>();
        /// <summary>
        /// Static map from the integer form of NUMER_SCHEM to its row, shared by all instances.
        /// </summary>
        private static Dictionary<string, DataRow> slownik_schematow_indywidualnych = new Dictionary<string, DataRow>();
        private DataRow m_dr;
        public string SFP_CZY_MASTATSZCZ = "";
        public double KOD_TYP_POD;
        /// <summary>
        /// Set by the string overload of ZnajdzWyliczenie. The OBSLUGA filter in the other overload
        /// reads it, so it persists between calls.
        /// </summary>
        public int NrDokumentu;
        public double SFP_KOD_TYP_POD;

        /// <summary>
        /// Answers whether any selection row exists for the given codes and settlement period. It
        /// builds a key and calls the list overload in rule mode, where null means no match and any
        /// non-null list means a match.
        /// </summary>
        public bool ZnajdzWyliczenie(string KOD_TYT_UBEZP, string KOD_ST_NIEPEL,string KOD_PRAW_DO_ER, string SFP_CZY_MASTATSZCZ, DateTime OkresRozliczeniowy, int NumerIdentyfikatora)
        {

            slU_TypFinPodm ParametryIn = new slU_TypFinPodm();
            int i = 0;
            // A non-numeric title code gives false straight away, before NrDokumentu is updated.
            if (int.TryParse(KOD_TYT_UBEZP, out i) == false) return false;

            // Round-tripping through int strips leading zeros, so "0110" becomes "110", the same
            // form the loader stores in its keys.
            ParametryIn.SFP_KOD_TYT_UBEZP = int.Parse(KOD_TYT_UBEZP).ToString();
            ParametryIn.SFP_KOD_ST_NIEPEL = KOD_ST_NIEPEL;
            ParametryIn.SFP_KOD_PRAW_DO_ER = KOD_PRAW_DO_ER;
            ParametryIn.SFP_CZY_MASTATSZCZ = SFP_CZY_MASTATSZCZ;
            // Both ends are set to the same date, so a row matches only if its validity range
            // contains that single day.
            ParametryIn.SFP_DATA_WAZN_OD = OkresRozliczeniowy;
            ParametryIn.SFP_DATA_WAZN_DO = OkresRozliczeniowy;
            // Stored before the lookup. It stays in effect for later calls to the list overload as
            // well.
            NrDokumentu = NumerIdentyfikatora;

            if (ZnajdzWyliczenie(ParametryIn, true) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads all four dictionaries and always returns true. Any parse or file error propagates
        /// as an exception.
        /// </summary>
        public bool WczytajSlownikiDoWyliczen()
        {
            // The data path has to be set before any DajWszystkieWiersze call made by the loaders
            // below.
            SlownikiXml.UstawSciezkeDanych(Ustawienia.DANE);
            WczytajSlownikPodlegan();
            WczytajSlownikSchematow();
            WczytajSlownikWyboruSchematu();
            WczytajSlownikSchematowIndywidualnych();
            return true;
        }

        /// <summary>
        /// Returns one five-character flag string per matching coverage row, or an empty list when
        /// the title code is not numeric or nothing matches. For example, the first synthetic row
        /// for "5000" produces "TTNNN".
        /// </summary>
        public List<String> ZnajdzPodleganiaREG(String i_sIdSchem, String i_sTypSchem, string i_sKodTytUb, string i_sPrawoEmIRent, String i_sKodKont, string i_sData)
        {
            List<String> listaPodleganRes = new List<String>();
            slU_SchemUbezp ParametryIn = new slU_SchemUbezp();

            int tytUbezp = 0;
            // A non-numeric title code gives an empty list instead of an exception. The int round
            // trip below normalises "05000" to "5000".
            if (int.TryParse(i_sKodTytUb, out tytUbezp) == false) return listaPodleganRes;
            ParametryIn.SSU_KOD_TYT_UBEZP = int.Parse(i_sKodTytUb).ToString();
            ParametryIn.SSU_PRAWODOEMIREN = i_sPrawoEmIRent;
            ParametryIn.SSU_TYP_SCHEMATU = i_sTypSchem;
            DateTime data;
            // A ten-character date is read as yyyy-MM-dd, and anything else as yyyy-MM, which
            // gives the first day of the month. If parsing fails, data is DateTime.MinValue. A
            // null i_sData throws on Length.
            if (i_sData.Length == 10)
                DateTime.TryParseExact(i_sData, 
                    "yyyy-MM-dd", 
                    CultureInfo.CurrentCulture, 
                    DateTimeStyles.None, out data);
            else
                DateTime.TryParseExact(i_sData, 
                    "yyyy-MM", 
                    CultureInfo.CurrentCulture, 
                    DateTimeStyles.None, out data);
            // Both ends carry the same day, and ZnajdzPodlegania compares rows only against
            // SSU_DATA_DO.
            ParametryIn.SSU_DATA_OD = data;
            ParametryIn.SSU_DATA_DO = data;

            // For these two codes the right value is forced to "-1". That is the value under which
            // WczytajSlownikPodlegan stores the rows it adds for "5000" and "3000".
            if ((ParametryIn.SSU_KOD_TYT_UBEZP == "5000" || ParametryIn.SSU_KOD_TYT_UBEZP == "3000"))
                ParametryIn.SSU_PRAWODOEMIREN = "-1";

            List<slU_SchemUbezp> result = ZnajdzPodlegania(ParametryIn);
            if (result != null)
            {
                foreach (slU_SchemUbezp row in result)
                {
                    // The flags are joined in a fixed order: EMERYT, RENT, CHOROB, WYPADK, ZDROW.
                    String ret_val = row.SSU_ST_UB_EMERYT + row.SSU_ST_UB_RENT + row.SSU_ST_UB_CHOROB + row.SSU_ST_UB_WYPADK + row.SSU_ST_UB_ZDROW;
                    listaPodleganRes.Add(ret_val);
                }
            }
            return listaPodleganRes;
        }

        /// <summary>
        /// Looks up the group for the key and returns a new slU_SchemUbezp for each row valid on
        /// ParametryIn.SSU_DATA_DO. It returns null when the key is absent and an empty list when
        /// the key exists but no row covers the date.
        /// </summary>
        public List<slU_SchemUbezp> ZnajdzPodlegania(slU_SchemUbezp ParametryIn)
        {
            List<slU_SchemUbezp> wynik = new List<slU_SchemUbezp>();
            Dictionary<string, DataRow> slownikWynikowy = new Dictionary<string, DataRow>();


            // The group is chosen by the comparer of slU_SchemUbezp. After that only the dates are
            // checked, row by row.
            if (SlownikPodlegan.ContainsKey(ParametryIn))
            {
                slownikWynikowy = SlownikPodlegan[ParametryIn];
            }
            else
            {
                return null;
            }

            foreach ( var klucz in slownikWynikowy.Keys)
            {
                DataRow w = slownikWynikowy[klucz];

                // An empty SSU_DATA_DO, which is also what a DBNull cell prints as, counts as
                // open-ended.
                DateTime data_od = DateTime.Parse(w["SSU_DATA_OD"].ToString());
                DateTime data_do = new DateTime();

                if (w["SSU_DATA_DO"].ToString() == "")
                {
                    data_do = DateTime.MaxValue;
                }
                else
                {
                    data_do = DateTime.Parse(w["SSU_DATA_DO"].ToString());
                }

                // Both bounds are inclusive and tested against the same query date. A row from
                // 2020-01-01 to 2020-12-31 matches a query on 2020-12-31 but not one on
                // 2021-01-01.
                if (data_od <= ParametryIn.SSU_DATA_DO && data_do >= ParametryIn.SSU_DATA_DO)
                {
                    slU_SchemUbezp slU = new slU_SchemUbezp();
                    slU.SSU_TYP_SCHEMATU = w["SSU_TYP_SCHEMATU"].ToString();
                    slU.SSU_ST_UB_CHOROB = w["SSU_ST_UB_CHOROB"].ToString();
                    slU.SSU_ST_UB_EMERYT = w["SSU_ST_UB_EMERYT"].ToString();
                    slU.SSU_ST_UB_RENT = w["SSU_ST_UB_RENT"].ToString();
                    slU.SSU_ST_UB_WYPADK = w["SSU_ST_UB_WYPADK"].ToString();
                    slU.SSU_ST_UB_ZDROW = w["SSU_ST_UB_ZDROW"].ToString();
                    wynik.Add(slU);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Picks one of four dictionaries, finds the group for the key, and filters its rows by
        /// period, the MASTATSZCZ flag and OBSLUGA. When regula is true it only tests for
        /// existence: it returns a non-null empty list on the first dated match and null otherwise.
        /// </summary>
        public List<slU_TypFinPodm> ZnajdzWyliczenie(slU_TypFinPodm ParametryIn, Boolean regula = false)
        {
            List<slU_TypFinPodm> wynik = new List<slU_TypFinPodm>();
            List<slU_TypFinPodm> wynik1 = new List<slU_TypFinPodm>(); // obsługa wirtualna
            Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>> Slownik = new Dictionary<slU_TypFinPodm, Dictionary<string, DataRow>>(new slU_TypFinPodm.EqualityComparer());
            Dictionary<string, DataRow> slownikWynikowy = new Dictionary<string, DataRow>();

            // Keys with CZY_DRASZS equal to "T" are searched only in the DRA_DSZ dictionaries.
            // Every other value uses the general ones.
            if (ParametryIn.CZY_DRASZS != "T")
            {
                // A query ending on or after the cut-over date only needs open-ended rows, so it
                // uses the smaller current dictionary. Earlier periods search the full history.
                if (ParametryIn.SFP_DATA_WAZN_DO >= OstatniaZmiana)
                {
                    Slownik = Aktualny_slownik_wyboru_schematow;
                }
                else
                {
                    Slownik = Caly_slownik_wyboru_schematow;
                }
            }
            else
            {
                if (ParametryIn.SFP_DATA_WAZN_DO >= OstatniaZmianaDRA_DSZ)
                {
                    Slownik = DRA_DSZ_Aktualny_slownik_wyboru_schematow;
                }
                else
                {
                    Slownik = DRA_DSZ_Caly_slownik_wyboru_schematow;
                }
            }


            // A missing key gives null in rule mode, so the string overload returns false, and an
            // empty list otherwise.
            if (Slownik.ContainsKey(ParametryIn))
            {
                slownikWynikowy = Slownik[ParametryIn];
            }
            else
            {
                if (regula == true)
                {
                    return null;
                }
                else
                {
                    return wynik;
                }
            }


            Boolean czy_na_druga_litere = false;


            foreach (var klucz in slownikWynikowy.Keys)
            {
                DataRow w = slownikWynikowy[klucz];

                // An empty flag is changed to "0" on the caller's object itself. The loader stores
                // the flag as an integer string, so "" could never match.
                if (ParametryIn.SFP_CZY_MASTATSZCZ == "")
                {
                    ParametryIn.SFP_CZY_MASTATSZCZ = "0";
                }

                // Rule mode ignores the MASTATSZCZ flag and considers every row in the group.
                if (regula == true || w["SFP_CZY_MASTATSZCZ"].ToString() == ParametryIn.SFP_CZY_MASTATSZCZ)
                {

                    // An empty end date is treated as open-ended through DateTime.MaxValue.
                    DateTime data_od = DateTime.Parse(w["SFP_DATA_WAZN_OD"].ToString());
                    DateTime data_do = new DateTime();

                    if (w["SFP_DATA_WAZN_DO"].ToString() == "")
                    {
                        data_do = DateTime.MaxValue;
                    }
                    else
                    {
                        data_do = DateTime.Parse(w["SFP_DATA_WAZN_DO"].ToString());
                    }

                    // The row must cover the whole requested range, from SFP_DATA_WAZN_OD through
                    // SFP_DATA_WAZN_DO.
                    if (data_od <= ParametryIn.SFP_DATA_WAZN_OD && data_do >= ParametryIn.SFP_DATA_WAZN_DO)
                    {
                        // obsługa wirtualna
                        if (regula == true)
                        {
                            // In rule mode nothing is ever added before this return, so the list
                            // is empty but non-null, which signals that a match was found.
                            return wynik;
                        }


                        slU_TypFinPodm slU = new slU_TypFinPodm();
                        // metoda Number zwracała format zależny od systemu operacyjnego
                        // ie. część systemów operacyjnych zwracała format z przecinkiem jako separatorem

                        slU.SFP_KOD_TYP_POD = int.Parse(w["SFP_KOD_TYP_POD"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString();

                        // The code is read with an invariant culture so "5.0" parses the same on
                        // any system. Values below 100 get a single leading zero: 5 becomes "05"
                        // and 12 becomes "012".
                        if (int.Parse(w["SFP_KOD_TYP_POD"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture) < 100)
                        {
                            slU.SFP_KOD_TYP_POD = "0" + slU.SFP_KOD_TYP_POD;
                        }
                        slU.OBSLUGA = w["OBSLUGA"].ToString();
                        slU.WIELOKROTNY = w["WIELOKROTNY"].ToString();
                        slU.ZGLOSZ = w["ZGLOSZ"].ToString();
                        slU.SFP_CZY_MASTATSZCZ = w["SFP_CZY_MASTATSZCZ"].ToString();

                        // The continue statements inside this switch move on to the next row of
                        // the foreach. Only OBSLUGA values not listed here reach the unconditional
                        // Add below.
                        switch (slU.OBSLUGA)
                        {
                            case "111":

                                // "111" rows are left out when NrDokumentu is between 70 and 79
                                // inclusive.
                                if ((NrDokumentu >= 70 && NrDokumentu <= 79))
                                {
                                    continue;
                                }
                                wynik.Add(slU);
                                continue;

                            // "12" and "1012" rows are kept only for NrDokumentu between 70 and 79
                            // inclusive. Keeping one also sets the flag that narrows the final
                            // result.
                            case "12":
                            case "1012":

                                if (!(NrDokumentu >= 70 && NrDokumentu <= 79))
                                {
                                    continue;
                                }
                                else
                                {
                                    wynik.Add(slU);
                                    czy_na_druga_litere = true;
                                    continue;
                                }
                        }

                        wynik.Add(slU);



                    }
                }
            }

            // In rule mode every dated match has already returned, so reaching this point means
            // none was found, wynik is empty, and null is returned.
            if (regula == true)
            {
                if (wynik.Count > 0)
                {
                    return wynik;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Once any "12" or "1012" row has been kept, the result contains only those rows.
                // For example, rows with OBSLUGA "5", "12" and "1012" and NrDokumentu 72 give just
                // the last two.
                if (czy_na_druga_litere == true)
                {
                    for (int i = 0; i < wynik.Count; i++)
                    {
                        slU_TypFinPodm slU = wynik[i];
                        if (slU.OBSLUGA == "12" || slU.OBSLUGA == "1012")
                        {
                            wynik1.Add(slU);
                        }
                    }
                    return wynik1;
                }
                else
                {
                    return wynik;
                }
            }
        }

        /// <summary>
        /// Fills m_PWyliczenia from the individual-schema row whose key equals NrSchematu. The key
        /// is not normalised here, so the caller must pass the integer form used by the loader,
        /// e.g. "7" rather than "007".
        /// </summary>
        public ParametryWyliczenia PobierzScematIndywidualny(string NrSchematu)
        {
            try
            {
                 // An unknown number raises KeyNotFoundException, which the catch below rewraps.
                 m_dr = slownik_schematow_indywidualnych[NrSchematu];
                 m_PWyliczenia.KOD_TYP_POD = Convert.ToDouble(m_dr["NUMER_SCHEM"].ToString(), CultureInfo.InvariantCulture);

                // Each optional source column pair is copied only when the table has that column.
                // Otherwise the code is set to "" and the percentage to 0.
                if (m_dr.Table.Columns.Contains("EM_ZR1"))
                {
                    m_PWyliczenia.EM_KOD_ZR_FINAN_1 = m_dr["EM_ZR1"].ToString();
                    m_PWyliczenia.EM_PROC_SKL_1 = Convert.ToDecimal(m_dr["EM_PROC1"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.EM_KOD_ZR_FINAN_1 = "";
                    m_PWyliczenia.EM_PROC_SKL_1 = 0;
                }
                if (m_dr.Table.Columns.Contains("EM_ZR2"))
                {
                    m_PWyliczenia.EM_KOD_ZR_FINAN_2 = m_dr["EM_ZR2"].ToString();
                    m_PWyliczenia.EM_PROC_SKL_2 = Convert.ToDouble(m_dr["EM_PROC2"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.EM_KOD_ZR_FINAN_2 = "";
                    m_PWyliczenia.EM_PROC_SKL_2 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("RE_ZR1"))
                {
                    m_PWyliczenia.RE_KOD_ZR_FINAN_1 = m_dr["RE_ZR1"].ToString();
                    m_PWyliczenia.RE_PROC_SKL_1 = Convert.ToDouble(m_dr["RE_PROC1"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.RE_KOD_ZR_FINAN_1 = "";
                    m_PWyliczenia.RE_PROC_SKL_1 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("RE_ZR2"))
                {
                    m_PWyliczenia.RE_KOD_ZR_FINAN_2 = m_dr["RE_ZR2"].ToString();
                    m_PWyliczenia.RE_PROC_SKL_2 = Convert.ToDouble(m_dr["RE_PROC2"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.RE_KOD_ZR_FINAN_2 = "";
                    m_PWyliczenia.RE_PROC_SKL_2 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("CH_ZR1"))
                {
                    m_PWyliczenia.CH_KOD_ZR_FINAN_1 = m_dr["CH_ZR1"].ToString();
                    // For CH, and for ZD below, the percentage is the constant 1 whenever the
                    // source column exists. No percentage column is read for them.
                    m_PWyliczenia.CH_PROC_SKL_1 = 1;
                }
                else
                {
                    m_PWyliczenia.CH_KOD_ZR_FINAN_1 = "";
                    m_PWyliczenia.CH_PROC_SKL_1 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("WY_ZR1"))
                {
                    m_PWyliczenia.WY_KOD_ZR_FINAN_1 = m_dr["WY_ZR1"].ToString();
                    m_PWyliczenia.WY_PROC_SKL_1 = Convert.ToDouble(m_dr["WY_PROC1"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.WY_KOD_ZR_FINAN_1 = "";
                    m_PWyliczenia.WY_PROC_SKL_1 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("WY_ZR2"))
                {
                    m_PWyliczenia.WY_KOD_ZR_FINAN_2 = m_dr["WY_ZR2"].ToString();
                    m_PWyliczenia.WY_PROC_SKL_2 = Convert.ToDouble(m_dr["WY_PROC2"].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    m_PWyliczenia.WY_KOD_ZR_FINAN_2 = "";
                    m_PWyliczenia.WY_PROC_SKL_2 = 0.0;
                }
                if (m_dr.Table.Columns.Contains("ZD_ZR1"))
                {
                    m_PWyliczenia.ZD_KOD_ZR_FINAN_1 = m_dr["ZD_ZR1"].ToString();
                    m_PWyliczenia.ZD_PROC_SKL_1 = 1;
                }
                else
                {
                    m_PWyliczenia.ZD_KOD_ZR_FINAN_1 = "";
                    m_PWyliczenia.ZD_PROC_SKL_1 = 0.0;
                }

                // A missing coverage column defaults to "N".
                if (m_dr.Table.Columns.Contains("EM_PODLEGANIE"))
                {
                    m_PWyliczenia.EM_PODLEGANIE = m_dr["EM_PODLEGANIE"].ToString();
                }
                else
                {
                    m_PWyliczenia.EM_PODLEGANIE = "N";
                }
                if (m_dr.Table.Columns.Contains("RE_PODLEGANIE"))
                {
                    m_PWyliczenia.RE_PODLEGANIE = m_dr["RE_PODLEGANIE"].ToString();
                }
                else
                {
                    m_PWyliczenia.RE_PODLEGANIE = "N";
                }
                if (m_dr.Table.Columns.Contains("CH_PODLEGANIE"))
                {
                    m_PWyliczenia.CH_PODLEGANIE = m_dr["CH_PODLEGANIE"].ToString();
                }
                else
                {
                    m_PWyliczenia.CH_PODLEGANIE = "N";
                }
                if (m_dr.Table.Columns.Contains("WY_PODLEGANIE"))
                {
                    m_PWyliczenia.WY_PODLEGANIE = m_dr["WY_PODLEGANIE"].ToString();
                }
                else
                {
                    m_PWyliczenia.WY_PODLEGANIE = "N";
                }

                if (m_dr.Table.Columns.Contains("ZD_PODLEGANIE"))
                {
                    m_PWyliczenia.ZD_PODLEGANIE = m_dr["ZD_PODLEGANIE"].ToString();
                }
                else
                {
                    m_PWyliczenia.ZD_PODLEGANIE = "N";
                }

                // OBSLUGA and RODZAJ are required, and a missing column throws.
                m_PWyliczenia.OBSLUGA = m_dr["OBSLUGA"].ToString();
                m_PWyliczenia.RODZAJ = m_dr["RODZAJ"].ToString();

            }
            catch (Exception ex)
            {
                // Only the original message is kept. The exception type and stack trace of the
                // inner error are not passed on.
                throw new Exception("Wystąpił błąd w module WRF - pobieranie schematu indywidualnego:" + ex.Message);
            }

            return m_PWyliczenia;
        }


        /// <summary>
        /// Fills m_PWyliczenia from the general schema row for NrSchematu. Every column is required
        /// here, and OBSLUGA and the PODLEGANIE flags are left untouched.
        /// </summary>
        public ParametryWyliczenia PobierzScemat(string NrSchematu)
        {
            try
            {

                // The number is normalised the same way as the loader's keys, so "007" finds the
                // row stored under "7". A non-numeric input throws here and is rewrapped below.
                NrSchematu = int.Parse(NrSchematu).ToString();
                m_dr = slownik_schematow[NrSchematu];


                // Number columns are parsed with an invariant culture, so a value such as "12.5"
                // reads the same whatever the system locale.
                m_PWyliczenia.KOD_TYP_POD = Convert.ToDouble(m_dr["KOD_TYP_POD"].ToString(), CultureInfo.InvariantCulture);

                m_PWyliczenia.EM_KOD_ZR_FINAN_1 = m_dr["EM_KOD_ZR_FINAN_1"].ToString();
                m_PWyliczenia.EM_PROC_SKL_1 = Convert.ToDecimal(m_dr["EM_PROC_SKL_1"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.EM_KOD_ZR_FINAN_2 = m_dr["EM_KOD_ZR_FINAN_2"].ToString();
                m_PWyliczenia.EM_PROC_SKL_2 = Convert.ToDouble(m_dr["EM_PROC_SKL_2"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.RE_KOD_ZR_FINAN_1 = m_dr["RE_KOD_ZR_FINAN_1"].ToString();
                m_PWyliczenia.RE_PROC_SKL_1 = Convert.ToDouble(m_dr["RE_PROC_SKL_1"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.RE_KOD_ZR_FINAN_2 = m_dr["RE_KOD_ZR_FINAN_2"].ToString();
                m_PWyliczenia.RE_PROC_SKL_2 = Convert.ToDouble(m_dr["RE_PROC_SKL_2"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.CH_KOD_ZR_FINAN_1 = m_dr["CH_KOD_ZR_FINAN_1"].ToString();
                m_PWyliczenia.CH_PROC_SKL_1 = Convert.ToDouble(m_dr["CH_PROC_SKL_1"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.WY_KOD_ZR_FINAN_1 = m_dr["WY_KOD_ZR_FINAN_1"].ToString();
                m_PWyliczenia.WY_PROC_SKL_1 = Convert.ToDouble(m_dr["WY_PROC_SKL_1"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.WY_KOD_ZR_FINAN_2 = m_dr["WY_KOD_ZR_FINAN_2"].ToString();
                m_PWyliczenia.WY_PROC_SKL_2 = Convert.ToDouble(m_dr["WY_PROC_SKL_2"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.ZD_KOD_ZR_FINAN_1 = m_dr["ZD_KOD_ZR_FINAN_1"].ToString();
                m_PWyliczenia.ZD_PROC_SKL_1 = Convert.ToDouble(m_dr["ZD_PROC_SKL_1"].ToString(), CultureInfo.InvariantCulture);
                m_PWyliczenia.RODZAJ = m_dr["RODZAJ"].ToString();

            }
            catch (Exception ex)
            {
                // Rewraps any lookup, missing-column or parse error, keeping only its message.
                throw new Exception("Wystąpił błąd w module WRF - pobieranie schematu do wyliczeń:" + ex.Message);

            }

            return m_PWyliczenia;
        }

        /// <summary>
        /// Renames each column that also exists in the first parent table. The new name is taken
        /// from that table's first row. It always returns true.
        /// </summary>
        private bool PrzeksztalcNazwyKolumn(DataTable Tablica)
        {

            // Throws if the table has no parent relation or the parent table has no rows.
            DataRow Wzor = Tablica.ParentRelations[0].ParentTable.Rows[0];

            foreach (DataColumn Kolumna in Tablica.Columns)
            {
                string Temp_Nazwa = Kolumna.ColumnName;
                if (Wzor.Table.Columns.Contains(Temp_Nazwa))
                {
                    string xx = Wzor[Temp_Nazwa].ToString();
                    Kolumna.ColumnName = xx;
                }
            }

            return true;
        }


        /// <summary>
        /// Builds the static schema map once. A later call returns at once, unless the earlier load
        /// left the map empty.
        /// </summary>
        private bool WczytajSlownikSchematow()
        {

            // The map is static, so one successful load serves every instance.
            if (slownik_schematow.Count > 0) return true;
            DataTable dt =  XmlNodeListToDataTable(SlownikiXml.DajWszystkieWiersze("slU_SchFinSkl"));
            Dictionary<string, DataRow> SlownikPomocniczy = new Dictionary<string,DataRow>();

            foreach (DataRow Wiersz in dt.Rows)
            {
                string Temp_KOD_TYP_POD = Wiersz["KOD_TYP_POD"].ToString();
                // Float style accepts "7.0" and gives 7. Two rows that normalise to the same
                // number make Add throw an ArgumentException.
                int zmienna = int.Parse(Temp_KOD_TYP_POD, NumberStyles.Float, CultureInfo.InvariantCulture);
                SlownikPomocniczy.Add(zmienna.ToString(), Wiersz);
            }

            // The map is swapped in only after every row has been added, so a load that throws
            // midway does not publish a partial map, and the next call tries again.
            slownik_schematow = SlownikPomocniczy;

            return true;
        }

        /// <summary>
        /// Same pattern as WczytajSlownikSchematow, keyed by the integer form of NUMER_SCHEM.
        /// </summary>
        private bool WczytajSlownikSchematowIndywidualnych()
        {
            if (slownik_schematow_indywidualnych.Count > 0) return true;
            DataTable dt = XmlNodeListToDataTable(SlownikiXml.DajWszystkieWiersze("slU_SchIndyw"));
            Dictionary<string, DataRow> SlownikPomocniczy = new Dictionary<string, DataRow>();

            foreach (DataRow Wiersz in dt.Rows)
            {
                string Temp_NUMER_SCHEM = Wiersz["NUMER_SCHEM"].ToString();
                int zmienna = int.Parse(Temp_NUMER_SCHEM, NumberStyles.Float, CultureInfo.InvariantCulture);
                // Duplicate normalised numbers throw, and the static map stays as it was.
                SlownikPomocniczy.Add(zmienna.ToString(), Wiersz);
            }

            slownik_schematow_indywidualnych = SlownikPomocniczy;

            return true;
        }

        /// <summary>
        /// Converts a list of XML elements into a DataTable with one string column per attribute
        /// and one row per element. Attribute names can be renamed through attributes on the first
        /// element's parent.
        /// </summary>
        public static DataTable XmlNodeListToDataTable(ReadOnlyCollection<XmlNode> nodes)
        {

            DataTable dt = new DataTable();


            // An empty collection throws here, because there is no first element to take the
            // columns from.
            XmlNode pierwszy_node = nodes[0];

            // The header comes from the first element's attributes. Attributes that appear only on
            // later elements are added during the row pass.
            foreach (XmlAttribute attribute in pierwszy_node.Attributes)
            {
                DataColumn nowa_kolumna = new DataColumn(attribute.Name, Type.GetType("System.String"));
                String name = attribute.Name.ToUpper();

                // If the parent element has an attribute named after this one in lower or upper
                // case, its text becomes the column name. The upper-case match wins because it is
                // checked second.
                if (pierwszy_node.ParentNode.Attributes[attribute.Name.ToLower()] != null)
                {
                    name = pierwszy_node.ParentNode.Attributes[attribute.Name.ToLower()].InnerText;
                }

                if (pierwszy_node.ParentNode.Attributes[attribute.Name.ToUpper()] != null)
                {
                    name = pierwszy_node.ParentNode.Attributes[attribute.Name.ToUpper()].InnerText;
                }


                // Header names are upper-cased. Later lookups through Contains and the row indexer
                // ignore case, so the unmodified names in the row pass still find these columns.
                nowa_kolumna.ColumnName = name.ToUpper();
                if(dt.Columns.Contains(name)==true)
                {
                    dt.Columns.Add(nowa_kolumna.ColumnName);
                }
                else
                {
                    dt.Columns.Add(nowa_kolumna);

                }
            }


            try
            {


                // Each element becomes one row, and its attribute values are stored as strings
                // under the renamed column.
                foreach (XmlNode node in nodes)
                {
                    var row = dt.NewRow();

                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        String name = attribute.Name;
                        if(node.ParentNode.Attributes[attribute.Name.ToLower()] != null)
                        {
                           name=node.ParentNode.Attributes[attribute.Name.ToLower()].InnerText;
                        }

                        if (node.ParentNode.Attributes[attribute.Name.ToUpper()] != null)
                        {
                            name = node.ParentNode.Attributes[attribute.Name.ToUpper()].InnerText;
                        }
                        
                        // Reads the value by the attribute's own name, not by the renamed column
                        // name.
                        String value = node.Attributes[attribute.Name].InnerText;

                        // An attribute with no column yet gets a new one. Rows added earlier hold
                        // DBNull there, which prints as "", and the loaders treat "" as an open
                        // end date.
                        if (row.Table.Columns.Contains(name))
                        {
                            row[name] = value;
                        }
                        else
                        {
                            DataColumn nowa_kolumna = new DataColumn(attribute.Name, Type.GetType("System.String"));
                            nowa_kolumna.ColumnName = name;
                            dt.Columns.Add(nowa_kolumna);
                            row[name] = value;
                        }

                    }
                    dt.Rows.Add(row);
                }

            }
            catch (Exception ex)
            {
                // Any error while filling rows is rewrapped with its message only.
                throw new Exception("Wystąpił błąd w module WRF " + ex.Message);

            }
            return dt;
        }


        /// <summary>
        /// Groups coverage rows under slU_SchemUbezp keys, then adds fixed rows for title codes
        /// "5000" and "3000". It runs once per instance, as long as the dictionary is non-empty
        /// after the first call.
        /// </summary>
        private bool WczytajSlownikPodlegan()
        {
            // The guard tests only for a non-empty dictionary. If a load fails partway, the
            // entries added so far stay and the next call skips loading.
            if (SlownikPodlegan.Count > 0) return true;
            DataTable dt = XmlNodeListToDataTable(SlownikiXml.DajWszystkieWiersze("slU_SchemUbezp"));
            Dictionary<string, DataRow> SlownikPomocniczy;
            int index = 0;
            foreach (DataRow Wiersz in dt.Rows)
            {
                

                slU_SchemUbezp parametry = new slU_SchemUbezp();
                // The codes are parsed through int so the key holds "110" and not "0110" or
                // "110.0", matching the form that ZnajdzPodleganiaREG builds.
                parametry.SSU_DATA_OD = DateTime.Parse(Wiersz["SSU_DATA_OD"].ToString());

                int zmienna1 = int.Parse(Wiersz["SSU_KOD_TYT_UBEZP"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
                int zmienna2 = int.Parse(Wiersz["SSU_PRAWODOEMIREN"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);

                parametry.SSU_KOD_TYT_UBEZP = zmienna1.ToString();
                parametry.SSU_PRAWODOEMIREN = zmienna2.ToString();
                parametry.SSU_DATA_OD = DateTime.Parse(Wiersz["SSU_DATA_OD"].ToString());

                if (Wiersz["SSU_DATA_DO"].ToString() == "")
                {
                    parametry.SSU_DATA_DO = DateTime.MaxValue;
                }
                else
                {
                    parametry.SSU_DATA_DO = DateTime.Parse(Wiersz["SSU_DATA_DO"].ToString());
                }
                index = index + 1;
                // Rows with equal keys under the comparer share one inner dictionary.
                if (SlownikPodlegan.TryGetValue(parametry, out SlownikPomocniczy) == false)
                {
                    SlownikPodlegan.Add(parametry, SlownikPomocniczy = new Dictionary<string, DataRow>());
                }

                // The running index gives every row a unique inner key, so rows with equal outer
                // keys never collide.
                SlownikPomocniczy.Add(index.ToString(), Wiersz);


            } 
            


            
            // Ten rows of five T/N flags, copied column for column into EMERYT, RENT, CHOROB,
            // WYPADK and ZDROW.
            string [,] tablica = new string [10,5];

            tablica[0, 0] = "T";
            tablica[0, 1] = "T";
            tablica[0, 2] = "N";
            tablica[0, 3] = "N";
            tablica[0, 4] = "N";

            tablica[1,0]="T";
            tablica[1,1]="T";
            tablica[1,2]="T";
            tablica[1,3]="N";
            tablica[1,4]="N";

            tablica[2,0]="T";
            tablica[2,1]="T";
            tablica[2,2]="T";
            tablica[2,3]="T";
            tablica[2,4]="N";

            tablica[3,0]="T";
            tablica[3,1]="T";
            tablica[3,2]="T";
            tablica[3,3]="T";
            tablica[3,4]="T";
            
            tablica[4,0]="T";
            tablica[4,1]="T";
            tablica[4,2]="N";
            tablica[4,3]="T";
            tablica[4,4]="N";

            tablica[5,0]="T";
            tablica[5,1]="T";
            tablica[5,2]="N";
            tablica[5,3]="T";
            tablica[5,4]="T";

            tablica[6,0]="T";
            tablica[6,1]="T";
            tablica[6,2]="N";
            tablica[6,3]="N";
            tablica[6,4]="T";

            tablica[7, 0] = "T";
            tablica[7, 1] = "T";
            tablica[7, 2] = "T";
            tablica[7, 3] = "N";
            tablica[7, 4] = "T";

            tablica[8, 0] = "N";
            tablica[8, 1] = "N";
            tablica[8, 2] = "N";
            tablica[8, 3] = "N";
            tablica[8, 4] = "T";

            tablica[9, 0] = "N";
            tablica[9, 1] = "N";
            tablica[9, 2] = "N";
            tablica[9, 3] = "N";
            tablica[9, 4] = "N";


            // Length / 5 gives the row count, 10. Each pass adds one row for "5000" and one for
            // "3000", twenty in all.
            for (int i = 0; i < tablica.Length / 5; i++)
            {
                DataRow row = dt.NewRow();

                // The rows are created from dt so they have its columns, but they are never added
                // to dt.Rows. They exist only inside SlownikPodlegan.
                row["SSU_ID_SCHEMATU_UB"] = -1;
                row["SSU_TYP_SCHEMATU"] = "-1";
                row["SSU_KOD_TYT_UBEZP"] = "5000";
                row["SSU_PRAWODOEMIREN"] = "-1";
                row["SSU_ST_UB_EMERYT"] = tablica[i, 0];
                row["SSU_ST_UB_RENT"] = tablica[i, 1];
                row["SSU_ST_UB_CHOROB"] = tablica[i, 2];
                row["SSU_ST_UB_WYPADK"] = tablica[i, 3];
                row["SSU_ST_UB_ZDROW"] = tablica[i, 4];
                row["SSU_KOD_KONT"] = "-1";
                row["SSU_OKRES_OD"] = DateTime.MinValue;
                row["SSU_OKRES_DO"] = DateTime.MaxValue;
                row["SSU_DATA_OD"] = DateTime.MinValue;
                row["SSU_DATA_DO"] = DateTime.MaxValue;

                // The key uses the right value "-1" and the widest possible date range, so all ten
                // rows for one code land in the same group.
                slU_SchemUbezp parametry1 = new slU_SchemUbezp();
                parametry1.SSU_DATA_OD = DateTime.Parse(row["SSU_DATA_OD"].ToString());
                int kod_tyt_ub = 5000;
                int prawo_em = -1;
                parametry1.SSU_KOD_TYT_UBEZP = kod_tyt_ub.ToString();
                parametry1.SSU_PRAWODOEMIREN = prawo_em.ToString();
                parametry1.SSU_DATA_OD = DateTime.MinValue;
                parametry1.SSU_DATA_DO = DateTime.MaxValue;
                index = index + 1;
                if (SlownikPodlegan.TryGetValue(parametry1, out SlownikPomocniczy) == false)
                {
                    SlownikPodlegan.Add(parametry1, SlownikPomocniczy = new Dictionary<string, DataRow>());
                }

                SlownikPomocniczy.Add(index.ToString(), row);

                // The same flags again under title code "3000", with its own key and index.
                DataRow row1 = dt.NewRow();

                row1["SSU_ID_SCHEMATU_UB"] = -1;
                row1["SSU_TYP_SCHEMATU"] = "-1";
                row1["SSU_KOD_TYT_UBEZP"] = "3000";
                row1["SSU_PRAWODOEMIREN"] = "-1";
                row1["SSU_ST_UB_EMERYT"] = tablica[i, 0];
                row1["SSU_ST_UB_RENT"] = tablica[i, 1];
                row1["SSU_ST_UB_CHOROB"] = tablica[i, 2];
                row1["SSU_ST_UB_WYPADK"] = tablica[i, 3];
                row1["SSU_ST_UB_ZDROW"] = tablica[i, 4];
                row1["SSU_KOD_KONT"] = "-1";
                row1["SSU_OKRES_OD"] = DateTime.MinValue;
                row1["SSU_OKRES_DO"] = DateTime.MaxValue;
                row1["SSU_DATA_OD"] = DateTime.MinValue;
                row1["SSU_DATA_DO"] = DateTime.MaxValue;

                slU_SchemUbezp parametry2 = new slU_SchemUbezp();
                parametry2.SSU_DATA_OD = DateTime.Parse(row1["SSU_DATA_OD"].ToString());
                int kod_tyt_ub2 = 3000;
                int prawo_em2 = -1;
                parametry2.SSU_KOD_TYT_UBEZP = kod_tyt_ub2.ToString();
                parametry2.SSU_PRAWODOEMIREN = prawo_em2.ToString();
                parametry2.SSU_DATA_OD = DateTime.MinValue;
                parametry2.SSU_DATA_DO = DateTime.MaxValue;
                index = index + 1;
                if (SlownikPodlegan.TryGetValue(parametry2, out SlownikPomocniczy) == false)
                {
                    SlownikPodlegan.Add(parametry2, SlownikPomocniczy = new Dictionary<string, DataRow>());
                }

                SlownikPomocniczy.Add(index.ToString(), row1);

            }
                        return true;
        }


        /// <summary>
        /// Reads slU_TypFinPodm once per instance and fills the four selection dictionaries, along
        /// with their two cut-over dates. ZnajdzWyliczenie relies on both.
        /// </summary>
        private bool WczytajSlownikWyboruSchematu()
        {
            // Only the full dictionary is checked. The other three are filled in the same pass, so
            // they are loaded whenever it is.
            if (Caly_slownik_wyboru_schematow.Count > 0) return true;


            DataTable dt =XmlNodeListToDataTable(SlownikiXml.DajWszystkieWiersze("slU_TypFinPodm"));
            Dictionary<string, DataRow> SlownikPomocniczy;


            int index = 0;
            foreach (DataRow Wiersz in dt.Rows)
            {
                int zmienna;

                zmienna=int.Parse(Wiersz["SFP_CZY_MASTATSZCZ"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
                // Resets the public field to "0" for every row. The key itself takes the row's own
                // value, set below.
                SFP_CZY_MASTATSZCZ = "0";
                slU_TypFinPodm parametry = new slU_TypFinPodm();
                parametry.CZY_DRASZS = Wiersz["CZY_DRASZS"].ToString();


                int wartosc1;
                int wartosc2;
                int wartosc3;
                // Every code is parsed with Float style and an invariant culture and stored as an
                // integer string, so "1.0" and "01" both become "1".
                parametry.SFP_DATA_WAZN_OD = DateTime.Parse(Wiersz["SFP_DATA_WAZN_OD"].ToString());

                wartosc1 = int.Parse(Wiersz["SFP_KOD_TYT_UBEZP"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);

                wartosc2 = int.Parse(Wiersz["SFP_KOD_PRAW_DO_ER"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
                wartosc3 = int.Parse(Wiersz["SFP_KOD_ST_NIEPEL"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);




                parametry.SFP_CZY_MASTATSZCZ = zmienna.ToString();
                parametry.SFP_KOD_TYT_UBEZP = wartosc1.ToString();
                parametry.SFP_KOD_ST_NIEPEL = wartosc3.ToString();
                parametry.SFP_KOD_PRAW_DO_ER = wartosc2.ToString();

                parametry.SFP_DATA_WAZN_OD = DateTime.Parse(Wiersz["SFP_DATA_WAZN_OD"].ToString());

                if (Wiersz["SFP_DATA_WAZN_DO"].ToString() == "")
                {
                    parametry.SFP_DATA_WAZN_DO = DateTime.MaxValue;
                }
                else
                {
                    parametry.SFP_DATA_WAZN_DO =DateTime.Parse(Wiersz["SFP_DATA_WAZN_DO"].ToString());
                }

                // A single index numbers the row in all four dictionaries, so inner keys match
                // across them.
                index = index + 1;
                //A. cały słownik
                if (Caly_slownik_wyboru_schematow.TryGetValue(parametry, out SlownikPomocniczy) == false)
                {
                    Caly_slownik_wyboru_schematow.Add(parametry, SlownikPomocniczy = new Dictionary<string, DataRow>());
                }
                SlownikPomocniczy.Add(index.ToString(), Wiersz);
                // A row with a closed end date pushes OstatniaZmiana up to that date. Open-ended
                // rows are not counted here.
                if (parametry.SFP_DATA_WAZN_DO > OstatniaZmiana && parametry.SFP_DATA_WAZN_DO != DateTime.MaxValue)
                {
                    OstatniaZmiana = parametry.SFP_DATA_WAZN_DO;
                }

                // Open-ended rows also go into the current dictionary. Their start date can push
                // the cut-over forward, e.g. a closed row ending 2020-12-31 and an open row
                // starting 2021-01-01 give 2021-01-01.
                if (parametry.SFP_DATA_WAZN_DO == DateTime.MaxValue)
                {
                    //B. to co w aktualny_slownik
                    if (Aktualny_slownik_wyboru_schematow.TryGetValue(parametry, out SlownikPomocniczy) == false)
                    {
                        Aktualny_slownik_wyboru_schematow.Add(parametry, SlownikPomocniczy = new Dictionary<string, DataRow>());
                    }
                    SlownikPomocniczy.Add(index.ToString(), Wiersz);

                    if (parametry.SFP_DATA_WAZN_OD > OstatniaZmiana)
                    {
                        OstatniaZmiana = parametry.SFP_DATA_WAZN_OD;
                    }
                }



                //C. to co w DRA_DSZ_Caly_slownik_wyboru_schematow
                if (Wiersz["CZY_DRASZS"].ToString() == "T")
                {
                    // Rows marked "T" go into the DRA_DSZ dictionaries as well, with their own
                    // cut-over date computed the same way.
                    if (DRA_DSZ_Caly_slownik_wyboru_schematow.TryGetValue(parametry, out SlownikPomocniczy) == false)
                    {
                        DRA_DSZ_Caly_slownik_wyboru_schematow.Add(parametry, SlownikPomocniczy = new Dictionary<string, DataRow>());
                    }
                    SlownikPomocniczy.Add(index.ToString(), Wiersz);

                    // A closed end date raises the DRA_DSZ cut-over, using the same rule as
                    // OstatniaZmiana.
                    if (parametry.SFP_DATA_WAZN_DO > OstatniaZmianaDRA_DSZ && parametry.SFP_DATA_WAZN_DO != DateTime.MaxValue)
                    {
                        OstatniaZmianaDRA_DSZ = parametry.SFP_DATA_WAZN_DO;
                    }

                    // Open-ended "T" rows go into the DRA_DSZ current dictionary, and their start
                    // date may raise its cut-over.
                    if (parametry.SFP_DATA_WAZN_DO == DateTime.MaxValue)
                    { 
                        //D. to co w DRA_DSZ_Aktualny_slownik_wyboru_schematow
                        if (DRA_DSZ_Aktualny_slownik_wyboru_schematow.TryGetValue(parametry, out SlownikPomocniczy) == false)
                        {
                            DRA_DSZ_Aktualny_slownik_wyboru_schematow.Add(parametry, SlownikPomocniczy = new Dictionary<string, DataRow>());
                        }
                        SlownikPomocniczy.Add(index.ToString(), Wiersz);
                        if (parametry.SFP_DATA_WAZN_OD > OstatniaZmianaDRA_DSZ)
                        {
                            OstatniaZmianaDRA_DSZ = parametry.SFP_DATA_WAZN_OD;
                        }
                    }
                }




            }




            return true;
        }


    }
}
