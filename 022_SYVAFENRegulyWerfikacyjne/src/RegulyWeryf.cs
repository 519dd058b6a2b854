/*
 * Verification rules for a declaration document: each public XU method checks one condition
 * against the payer and insured identifiers (ID_PL_DRAMERO, ID_UB_DRAMERO), the current document
 * and block rows, the database reached through Connection, and the XML dictionaries. Each rule
 * returns 0 when the check passes and a fixed error code when it fails. The Daj_ helpers read the
 * shared rows m_DokRow and m_BlokRow, and a block value overrides a document value. The XU0028
 * rules compare a reporting period with a death date from UBEZP_INNE, shifted by one month or by a
 * number of months taken from the dictionaries. XU0029_1 compares an identifier number with the
 * highest number already in use, and XU0030_1 and XU0031_1 look for a matching bank account or
 * address when the document flags it with "2".
 */
using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SlownikiXml_ns;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("8A999043-5B54-49DF-BA81-2DC795104E33")]
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region o P0 strona 1
        public long TEST(String text)
        {
            return 0;
        }
        private SYVAFEN.REGWER.DaneRegwer m_daneRegwer;
        public SYVAFEN.REGWER.DaneRegwer DaneRegwer
        {
            get { return m_daneRegwer; }
            set { m_daneRegwer = value; }
        }
        public long TEST2(String text)
        {
            return 0;
        }
        DbCommand m_Command = null;

        /// <summary>
        /// Created on first read with empty command text on Connection and cached in m_Command, so
        /// every later caller gets the same command object until the setter replaces it.
        /// </summary>
        public DbCommand Command
        {
            get
            {
                if (m_Command == null)
                {
                    m_Command = RegulySkrosneBazyObj.CreateCommand("", Connection);
                }
                return m_Command;
            }
            set { m_Command = value; }
        }

        /// <summary>
        /// SQL condition template that is true when _PODSTAWA_ lies outside the open interval
        /// (field − K, field + K), where a NULL field counts as 0. The placeholders must be
        /// replaced with SQL text before it can run.
        /// </summary>
        private const string podstawaK_145 = @" NOT ( ROUND(IFNULL(_POLE_PODSTAWY_,0) -_PARAM_K_,2)< _PODSTAWA_ AND _PODSTAWA_ < ROUND(IFNULL(_POLE_PODSTAWY_,0) + _PARAM_K_,2) ) ";
        /// <summary>
        /// Same as podstawaK_145, but the tolerance is relative: with a field of 1000 and _PARAM_P_
        /// 0.05, the interval is 950..1050, so a base of 1060 makes the condition true.
        /// </summary>
        private const string podstawaP_145 = @" NOT (ROUND(IFNULL(_POLE_PODSTAWY_-_POLE_PODSTAWY_*_PARAM_P_,0),2) < _PODSTAWA_ AND _PODSTAWA_ < ROUND(IFNULL(_POLE_PODSTAWY_+_POLE_PODSTAWY_*_PARAM_P_,0),2)) ";
        private const sbyte STATUS_OK = 0, STATUS_OK_NO = -1, STATUS_ERR = -1;
        private const UInt16 CONST_ZAKRES_DATY_MIN = 1850, CONST_ZAKRES_DATY_MAX = 2050;
        private const string SLW_KOD_S_TYPIDENTYFIKATORA_1 = "1";
        private const string SLW_KOD_S_TYPIDENTYFIKATORA_2 = "2";
        private const string SLW_KOD_S_TYPIDENTYFIKATORA_P = "P";
        private const string SLW_KOD_S_TYPIDENTYFIKATORA_N = "N";
        private const string PARAMETR_ZATRZYMANIA = "001001";
        private const string OSOBA_FIZYCZNA = "osoba fizyczna";
        private DbConnection m_BazaAdresowaConnection;
        private DbCommand m_BazaAdresowaCommand;
        private DbDataAdapter m_BazaAdresowaDataAdapter;
        public Obiekty RegulySkrosneBazyObj;
        public Guid RegulySkrosneGuidKEDU;
        private DbConnection m_Connection;
        private SYVAFEN.STALEWERYFIKACJI.enTypDokumentu m_TypDokumentu;
        public string NumerBledu_WerSkrosna;
        private DataRow m_DokRow = null;
        private DataRow m_BlokRow = null;
        #endregion
        #region o P0 strona 2
        public SCHEMAT m_SlowWyl = null;
        /// <summary>
        /// A missing column and a DBNull value both end as "" (DBNull.ToString() is empty), so
        /// either case falls back to "B". m_DokRow must not be null.
        /// </summary>
        private string Daj_PL_DRAMERO_STATUS()
        {
            string ret = "";
            if (m_DokRow.Table.Columns.Contains("ID_PL_DRAMERO_STATUS"))
                if (m_DokRow["ID_PL_DRAMERO_STATUS"] != null)
                    ret = m_DokRow["ID_PL_DRAMERO_STATUS"].ToString();
            if (ret == "")
                ret = "B";
            return ret;
        }
        /// <summary>
        /// A block row that has the column overrides the document row even when its value is
        /// DBNull, so a document value of "A" with a DBNull block value ends as "" and then "B".
        /// </summary>
        private string Daj_UB_DRAMERO_STATUS()
        {
            string ret = "B";
            if (m_DokRow.Table.Columns.Contains("ID_UB_DRAMERO_STATUS"))
                if (m_DokRow["ID_UB_DRAMERO_STATUS"] != null)
                    ret = m_DokRow["ID_UB_DRAMERO_STATUS"].ToString();
            if (m_BlokRow != null)
                if (m_BlokRow.Table.Columns.Contains("ID_UB_DRAMERO_STATUS"))
                    if (m_BlokRow["ID_UB_DRAMERO_STATUS"] != null)
                        ret = m_BlokRow["ID_UB_DRAMERO_STATUS"].ToString();
            if (ret == "")
                ret = "B";
            return ret;
        }
        /// <summary>
        /// Uses the same block-over-document lookup. When the result is "0" and a title code is
        /// given, the number is looked up in UBEZP_PODLEGANIE by payer, insured, title code, PRDOEM
        /// and the start date.
        /// </summary>
        private string Daj_NUMER_SCHEMATU(string i_sKod_tytulu_ubezpieczenia = "", string i_sEmRent = "", string DataOD = "")
        {
            string ret = "";
            if (m_DokRow.Table.Columns.Contains("NUMER_SCHEMATU"))
                if (m_DokRow["NUMER_SCHEMATU"] != null)
                    ret = m_DokRow["NUMER_SCHEMATU"].ToString();
            if (m_BlokRow != null)
                if (m_BlokRow.Table.Columns.Contains("NUMER_SCHEMATU"))
                    if (m_BlokRow["NUMER_SCHEMATU"] != null)
                        ret = m_BlokRow["NUMER_SCHEMATU"].ToString();

            if ((ret == "0") && (i_sKod_tytulu_ubezpieczenia.Length > 0))
            {
                DateTime oData = DateTime.Now.Date;
                // DataOD must be ddMMyyyy. If it fails to parse, "0" is returned without a query,
                // even when the rows held a different value.
                if (!DateTime.TryParseExact(DataOD, "ddMMyyyy", culture, DateTimeStyles.None, out oData))
                    return "0";
                string SQL = "SELECT NUMER_SCHEMATU FROM UBEZP_PODLEGANIE" +
                            " WHERE ID_UB_DRAMERO =" + this.ID_UB_DRAMERO.ToString() +
                            " AND ID_PL_DRAMERO =" + this.ID_PL_DRAMERO.ToString() +
                            " AND KODTYTUB = @KODTYTUB" +
                            " AND PRDOEM = @PRDOEM" +
                            " AND DATAOD = DATETIME('" + oData.ToString("yyyy-MM-dd") + "') ";

                using (DbCommand Command = RegulySkrosneBazyObj.CreateCommand(SQL, this.Connection))
                {
                    DbParameter parKodTytulu = Command.CreateParameter();
                    parKodTytulu.ParameterName = "@KODTYTUB";
                    parKodTytulu.Value = i_sKod_tytulu_ubezpieczenia;
                    Command.Parameters.Add(parKodTytulu);
                    DbParameter parEmRent = Command.CreateParameter();
                    parEmRent.ParameterName = "@PRDOEM";
                    parEmRent.Value = i_sEmRent ?? "";
                    Command.Parameters.Add(parEmRent);

                    // A non-empty trimmed result replaces "0" only when ID_UB_DRAMERO is positive;
                    // no row, an empty result or a non-positive insured id keeps the row value.
                    object objRetVal = Command.ExecuteScalar();
                    // jesli null to nie znalazl (nie bierz pod uwage zmienionej wartosci daj_numer_schematu)
                    if (objRetVal != null && Convert.ToString(objRetVal).Trim().Length > 0 && this.ID_UB_DRAMERO > 0)
                    { return Convert.ToString(objRetVal).Trim(); }
                }
            }
            return ret;
        }
        /// <summary>
        /// Has no default, so a missing column or DBNull in both rows yields "".
        /// </summary>
        private string Daj_PODNR_KOMPLETU()
        {
            string ret = "";
            if (m_DokRow.Table.Columns.Contains("PODNR_KOMPLETU"))
                if (m_DokRow["PODNR_KOMPLETU"] != null)
                    ret = m_DokRow["PODNR_KOMPLETU"].ToString();
            if (m_BlokRow != null)
                if (m_BlokRow.Table.Columns.Contains("PODNR_KOMPLETU"))
                    if (m_BlokRow["PODNR_KOMPLETU"] != null)
                        ret = m_BlokRow["PODNR_KOMPLETU"].ToString();
            return ret;
        }
        /// <summary>
        /// Treats the text as an amount in hundredths and inserts a decimal point before the last
        /// two digits: "12345" becomes "123.45". Texts of one or two characters are returned
        /// unchanged ("45" stays "45"), and null or "" become "0".
        /// </summary>
        private string KonwertujKwote(string iKwota)
        {
            if (iKwota == null)
                return "0";
            if (iKwota == "")
                return "0";

            if (iKwota.Length > 2)
                return iKwota.Insert(iKwota.Length - 2, ".");
            else
                return iKwota;
        }
        #endregion
        #region o P0 strona 3
        /// <summary>
        /// True both for a number that parses to 0 ("000") and for text that does not parse as a
        /// long at all ("abc", or a value beyond the long range), because TryParse leaves temp at
        /// 0.
        /// </summary>
        private bool SparawdzZerowoscNumeru(string Numer)
        {
            long temp = 0;
            long.TryParse(Numer, out temp);
            if (temp == 0)
                return true;
            return false;
        }
        #endregion
        /// <summary>
        /// Ceiling equals floor only for whole values. NaN gives false because NaN never compares
        /// equal.
        /// </summary>
        private bool JestCalkowita(double number)
        {
            return Math.Ceiling(number) == Math.Floor(number);
        }
        #region o P0 strona 4
/// <summary>
/// Returns 69002801 when a death recorded with a source other than 'P' lies more than one month
/// before the period; otherwise returns 0. i_sNazwisko is not read.
/// </summary>
public long XU0028_1
(string i_sIdentyfikator_okres
,string i_sNazwisko
        )
{
long wynik = 0;
List<string> Lista = new List<string>();

string WartoscId_UB = "0";
// Without a block row or its ID_UB_DRAMERO column, the query runs with insured id "0".
if (BlokRow != null && BlokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
   WartoscId_UB = BlokRow["ID_UB_DRAMERO"].ToString();
        // The database is only consulted when sl_PoprawnaData_MMRRRR returns 0 for the period; any
        // other result returns 0.
        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT ID_UB_DRAMERO, DATA_ZGONU, ZRODLO_ZGONU "
                + " FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = @ID_UB_DRAMERO " +
                " AND DATA_ZGONU IS NOT NULL " +
                " AND ZRODLO_ZGONU <> 'P'";
                DbParameter parIdUb = Command.CreateParameter();
                parIdUb.ParameterName = "@ID_UB_DRAMERO";
                parIdUb.Value = WartoscId_UB;
                Command.Parameters.Add(parIdUb);

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();
                int licznik = 0;

                if (Query.HasRows)
                {
                    while (Query.Read())
                    {
                        // The text form of DATA_ZGONU must begin with yyyy-MM-dd, and Substring
                        // throws if it is shorter than 10 characters. A failed parse leaves
                        // DateTime.MinValue, whose next month gives key 102, so any later period
                        // is flagged.
                        string input_string = Query["DATA_ZGONU"].ToString();
                        string Sub_date_from_DataBase = input_string.Substring(0, 10);
                        DateTime Data_Zgonu = new DateTime();
                        DateTime.TryParseExact(Sub_date_from_DataBase, "yyyy-MM-dd", culture, DateTimeStyles.None, out Data_Zgonu);

                        // Example: a death on 15 March of year Y shifts to April and gives key
                        // Y*100+4, so periods from May of Y on are flagged. The comparison assumes
                        // sl_PrzeksztalcDate_MMRRRR returns the same year*100+month form.
                        DateTime Zgon_MM_plus_Jeden = Data_Zgonu.AddMonths(1);
                        bool kontyn = sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > Zgon_MM_plus_Jeden.Year * 100 + Zgon_MM_plus_Jeden.Month;
                        if (kontyn)
                        {
                            // Any flagged row sets the code, and later rows never reset it to 0.
                            wynik = 69002801;
                        }

                        licznik++;
                    }
                }
                Query.Close();
            }
        }

    return wynik;
	}
    
/// <summary>
/// Same check as XU0028_1, but for deaths whose source is 'P', with code 69002802.
/// </summary>
public long XU0028_2
(string i_sIdentyfikator_okres
,string i_sNazwisko
        )
{
long wynik = 0;

string WartoscId_UB = "0";
if (BlokRow != null && BlokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
    WartoscId_UB = BlokRow["ID_UB_DRAMERO"].ToString();
if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT ID_UB_DRAMERO, DATA_ZGONU, ZRODLO_ZGONU " +
                " FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = @ID_UB_DRAMERO " +
                " AND DATA_ZGONU IS NOT NULL " +
                " AND ZRODLO_ZGONU = 'P'";
                DbParameter parIdUb = Command.CreateParameter();
                parIdUb.ParameterName = "@ID_UB_DRAMERO";
                parIdUb.Value = WartoscId_UB;
                Command.Parameters.Add(parIdUb);

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();
                int licznik = 0;

                if (Query.HasRows)
                {
                    while (Query.Read())
                    {
                        string input_string = Query["DATA_ZGONU"].ToString();
                        string Sub_date_from_DataBase = input_string.Substring(0, 10);
                        DateTime Data_Zgonu = new DateTime();
                        DateTime.TryParseExact(Sub_date_from_DataBase, "yyyy-MM-dd", culture, DateTimeStyles.None, out Data_Zgonu);

                        DateTime Zgon_MM_plus_Jeden = Data_Zgonu.AddMonths(1);
                        bool kontyn = sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > Zgon_MM_plus_Jeden.Year * 100 + Zgon_MM_plus_Jeden.Month;
                        if (kontyn)
                        {
                            wynik = 69002802;
                        }

                        licznik++;
                    }
                }
                Query.Close();
            }
        }
    return wynik;
	}
/// <summary>
/// Returns 69002803 when a death with a source other than 'P' fails either the period check (the
/// period must not be later than the death month shifted by the ILE_MC_ZGON months parameter) or
/// the end-date check.
/// </summary>
public long XU0028_3
(string i_sIdentyfikator_okres
,string i_sOkres_Do
        )
{
long wynik = 0;
List<string> Lista = new List<string>();

string WartoscId_UB = "0";
if (BlokRow != null && BlokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
    WartoscId_UB = BlokRow["ID_UB_DRAMERO"].ToString();
        string sNazwaIMiesiace = "";
        string sOddalenieOdZgonuWMiesiacach = "";
       
        List<cWarunek> Warunki = new List<cWarunek>();

        // First lookup: the slU_RodzajParametru row named ILE_MC_ZGON supplies the parameter code
        // through its SRP_KODPARAM column. Without that row or column the code stays empty and no
        // months offset is used.
        Warunki.Add(new cWarunek("SRP_NAZWAPARAM", eOperator.rowny, "ILE_MC_ZGON"));
        System.Xml.XmlNode oNazwaIMiesiace = SlownikiXml.DajWierszW("slU_RodzajParametru", Warunki);
        if (oNazwaIMiesiace != null)
        {
            string kolumna = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
            if (kolumna != null)
            {
                sNazwaIMiesiace = oNazwaIMiesiace.Attributes[kolumna].Value;
            }
        }

        if (sNazwaIMiesiace != "")
        {
            DateTime Data_Pocz_Miesiaca;
            // An unparsable MMyyyy period leaves DateTime.MinValue, so the validity window is
            // built for year 1, month 1.
            DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out Data_Pocz_Miesiaca);

            List<cWarunek> Warunki1 = new List<cWarunek>();
            Warunki1.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, sNazwaIMiesiace));
            // The month is written without a leading zero (year Y and March give "Y-3"). The
            // parameter row must be valid from on or before the first day of the month and until
            // on or after its last day.
            Warunki1.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(Data_Pocz_Miesiaca.Year.ToString() + "-" + Data_Pocz_Miesiaca.Month.ToString())));
            Warunki1.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(Data_Pocz_Miesiaca.Year.ToString() + "-" + Data_Pocz_Miesiaca.Month.ToString())));

            System.Xml.XmlNode oOddalenieOdZgonu = SlownikiXml.DajWierszW("slU_ParametryWar", Warunki1);
            if (oOddalenieOdZgonu != null)
            {
                string kolumna = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_S");
                // The value must be a whole number, because Convert.ToInt32 later throws a
                // FormatException on anything else.
                sOddalenieOdZgonuWMiesiacach = oOddalenieOdZgonu.Attributes[kolumna].Value;
            }
        }

        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                // A DBNull ID_UB_DRAMERO in the block gives "", which skips the query and returns
                // 0.
                if (WartoscId_UB != "")
                {
                    Command.CommandText = "SELECT ID_UB_DRAMERO, DATA_ZGONU, ZRODLO_ZGONU " +
                    " FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND ID_UB_DRAMERO = @ID_UB_DRAMERO" +
                    " AND DATA_ZGONU IS NOT NULL " +
                    " AND ZRODLO_ZGONU <> 'P'";
                    DbParameter parIdUb = Command.CreateParameter();
                    parIdUb.ParameterName = "@ID_UB_DRAMERO";
                    parIdUb.Value = WartoscId_UB;
                    Command.Parameters.Add(parIdUb);

                    System.Data.Common.DbDataReader Query = Command.ExecuteReader();
                    int licznik = 0;

                    if (Query.HasRows)
                    {
                        while (Query.Read())
                        {
                            string input_string = Query["DATA_ZGONU"].ToString();
                            string Date_from_DataBase = input_string.Substring(0, 10);
                            DateTime Data_Zgonu = new DateTime();
                            DateTime.TryParseExact(Date_from_DataBase, "yyyy-MM-dd", culture, DateTimeStyles.None, out Data_Zgonu);

                            bool czyParametr = sOddalenieOdZgonuWMiesiacach != "";
                            // Example: an offset of 3 and a death in November of Y give February
                            // of Y+1, key (Y+1)*100+2, and the period must not be later than that.
                            // Without the parameter, only the end-date check applies.
                            DateTime Zgon_MM = czyParametr ? Data_Zgonu.AddMonths(Convert.ToInt32(sOddalenieOdZgonuWMiesiacach)) : Data_Zgonu;
                            bool czyDataPocA_PoZgon = !czyParametr || sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) <= Zgon_MM.Year * 100 + Zgon_MM.Month;
                            // Compares the converted end date with the yyyy-MM-dd death text as
                            // strings, so the two only order correctly if
                            // sl_PrzeksztalcDateDlaSlownika yields the same yyyy-MM-dd form. The
                            // end date must not sort after the death date.
                            bool czyDataKonA_PoZgon = sl_PrzeksztalcDateDlaSlownika(i_sOkres_Do).CompareTo(Date_from_DataBase) <= 0;

                            if (!czyDataPocA_PoZgon || !czyDataKonA_PoZgon)
                            {
                                wynik = 69002803;
                            }
                            licznik++;
                        }
                    }
                    Query.Close();
                }
            }
        }
	
	return wynik;
	}

/// <summary>
/// Returns 69002804 for a death with source 'P' when the period is later than DATA_AKT_DATY_ZGONU
/// shifted by the ILE_MC_ZGON months, or when the end date is after DATA_ZGONU.
/// </summary>
public long XU0028_4
(string i_sIdentyfikator_okres
    ,string i_sOkres_Do
        )
{
long wynik = 0;
List<string> Lista = new List<string>();

string WartoscId_UB = "0";
if (BlokRow != null && BlokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
    WartoscId_UB = BlokRow["ID_UB_DRAMERO"].ToString();
        string sNazwaIMiesiace = "";
        string sOddalenieOdZgonuWMiesiacach = "";


        List<SlownikiXml_ns.cWarunek> Warunki = new List<SlownikiXml_ns.cWarunek>();

        Warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", eOperator.rowny, "ILE_MC_ZGON"));
        System.Xml.XmlNode oNazwaIMiesiace = SlownikiXml.DajWierszW("slU_RodzajParametru", Warunki);
        if (oNazwaIMiesiace != null)
        {
            string kolumna = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
            if (kolumna != null)
            {
                sNazwaIMiesiace = oNazwaIMiesiace.Attributes[kolumna].Value;
            }
        }

        if (sNazwaIMiesiace != "")
        {
            DateTime Data_Pocz_Miesiaca;
            DateTime.TryParseExact(i_sIdentyfikator_okres, "MMyyyy", culture, DateTimeStyles.None, out Data_Pocz_Miesiaca);

            List<SlownikiXml_ns.cWarunek> Warunki1 = new List<SlownikiXml_ns.cWarunek>();
            Warunki1.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", eOperator.rowny, sNazwaIMiesiace));
            // Unlike XU0028_3, this builds the month text with "yyyy-MM", so March gives "Y-03".
            Warunki1.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(Data_Pocz_Miesiaca.ToString("yyyy-MM"))));
            Warunki1.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(Data_Pocz_Miesiaca.ToString("yyyy-MM"))));

            System.Xml.XmlNode oOddalenieOdZgonu = SlownikiXml.DajWierszW("slU_ParametryWar", Warunki1);
            if (oOddalenieOdZgonu != null)
            {
                string kolumna = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_S");
                sOddalenieOdZgonuWMiesiacach = oOddalenieOdZgonu.Attributes[kolumna].Value;
            }
        }

        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                // Both date columns must be non-null for a row to be returned, and ObiektMaWartosc
                // guards each value again before conversion.
                Command.CommandText = "SELECT DATA_ZGONU, DATA_AKT_DATY_ZGONU " +
                " FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = @ID_UB_DRAMERO " +
                " AND DATA_ZGONU IS NOT NULL " +
                " AND DATA_AKT_DATY_ZGONU IS NOT NULL " +
                " AND ZRODLO_ZGONU = 'P'";
                DbParameter parIdUb = Command.CreateParameter();
                parIdUb.ParameterName = "@ID_UB_DRAMERO";
                parIdUb.Value = WartoscId_UB;
                Command.Parameters.Add(parIdUb);

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();

                if (Query.HasRows)
                {
                    while (Query.Read())
                    {
                        Object o = Query["DATA_ZGONU"];
                        if (ObiektMaWartosc(o))
                        {
                            DateTime Data = Convert.ToDateTime(o);

                            o = Query["DATA_AKT_DATY_ZGONU"];
                            if (ObiektMaWartosc(o))
                            {
                                DateTime Data_zgonu_zrodlo_legal = Convert.ToDateTime(o);
                                bool czyParametr = sOddalenieOdZgonuWMiesiacach != "";
                                if (czyParametr)
                                    Data_zgonu_zrodlo_legal = Data_zgonu_zrodlo_legal.AddMonths(Convert.ToInt32(sOddalenieOdZgonuWMiesiacach));

                                long int_Data_Okres_OD = sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres);
                                long iZgon_MM = Data_zgonu_zrodlo_legal.Year * 100 + Data_zgonu_zrodlo_legal.Month;
                                bool czyDataOkres_Do_jest_PoZgon = !czyParametr || int_Data_Okres_OD <= iZgon_MM;

                                // The variable is reused for the end date in
                                // year*10000+month*100+day form, so the day is compared as well:
                                // an end date one day after DATA_ZGONU is flagged.
                                int_Data_Okres_OD = sl_PrzeksztalcDate_DDMMRRRR(i_sOkres_Do);
                                long iData_legal = Data.Year * 10000 + Data.Month * 100 + Data.Day;
                                bool czyZnanyZgonLegal = int_Data_Okres_OD <= iData_legal;

                                if (!czyDataOkres_Do_jest_PoZgon || !czyZnanyZgonLegal)
                                {
                                    wynik = 69002804;
                                }
                            }
                        }
                    }
                }
                Query.Close();
            }
        }
        return wynik;
	}
/// <summary>
/// Returns 0 unless both ids are positive. Otherwise it checks deaths with a source other than 'P'
/// as XU0028_1 does, but reads the column as a DateTime instead of parsing its text, and reports
/// 69002805.
/// </summary>
public long XU0028_5
(string i_sIdentyfikator_okres
,string i_sKod_tyt
,string i_sPrawo_EmRent
,string i_sSt_niep
,string i_sPodst_EmRent
,string i_sPodst_Ch
,string i_sPodst_W
,string i_sPodst_Z
,string i_sInf_o_przekr
        )
{
if (ID_PL_DRAMERO <= 0 || ID_UB_DRAMERO <= 0)
    return 0;
long wynik = 0;
F_Czy_DRASzS(i_sKod_tyt, i_sPrawo_EmRent, i_sSt_niep, i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sInf_o_przekr);
if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT DATA_ZGONU FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                " AND DATA_ZGONU IS NOT NULL " +
                " AND ZRODLO_ZGONU <> 'P'";

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();

                if (Query.HasRows)
                {
                    while (Query.Read())
                    {
                        object o = Query.GetValue(0);
                        if (ObiektMaWartosc(o))
                        {
                            DateTime Data = Convert.ToDateTime(o);
                            Data = Data.AddMonths(1);
                            bool czy_Data_Okres_OD_I_Data_Zgonu = sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > Data.Year * 100 + Data.Month;
                            if (czy_Data_Okres_OD_I_Data_Zgonu)
                            {
                                wynik = 69002805;
                            }
                        }
                    }
                }
                Query.Close();
            }
        }
        return wynik;
	}
/// <summary>
/// Like XU0028_5, but for deaths with source 'P': it prefers DATA_AKT_DATY_ZGONU and falls back to
/// DATA_ZGONU. Rows with neither value are skipped, and the code reported is 69002806.
/// </summary>
public long XU0028_6
(string i_sIdentyfikator_okres
,string i_sKod_tyt
,string i_sPrawo_EmRent
,string i_sSt_niep
,string i_sPodst_EmRent
,string i_sPodst_Ch
,string i_sPodst_W
,string i_sPodst_Z
,string i_sInf_o_przekr
        )
{
if (ID_PL_DRAMERO <= 0 || ID_UB_DRAMERO <= 0)
    return 0;
long wynik = 0;

F_Czy_DRASzS(i_sKod_tyt, i_sPrawo_EmRent, i_sSt_niep, i_sPodst_EmRent, i_sPodst_Ch, i_sPodst_W, i_sPodst_Z, i_sInf_o_przekr);

        if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT DATA_AKT_DATY_ZGONU, DATA_ZGONU " +
                " FROM UBEZP_INNE WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                " AND DATA_ZGONU IS NOT NULL " +
                " AND ZRODLO_ZGONU = 'P'";

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();

                if (Query.HasRows)
                {
                    while (Query.Read())
                    {
                        object o_DATA_AKT_DATY_ZGONU = Query["DATA_AKT_DATY_ZGONU"];
                        object o_DATA_ZGONU = Query["DATA_ZGONU"];

                        DateTime Data;
                        if (ObiektMaWartosc(o_DATA_AKT_DATY_ZGONU))
                        {
                            Data = Convert.ToDateTime(o_DATA_AKT_DATY_ZGONU);
                        }
                        else if (ObiektMaWartosc(o_DATA_ZGONU))
                        {
                            Data = Convert.ToDateTime(o_DATA_ZGONU);
                        }
                        else
                        {
                            continue;
                        }

                        Data = Data.AddMonths(1);
                        bool czy_Data_Okres_OD_I_Data_Zgonu_Prawny = sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > Data.Year * 100 + Data.Month;
                        if (czy_Data_Okres_OD_I_Data_Zgonu_Prawny)
                        {
                            wynik = 69002806;
                        }
                    }
                }
                Query.Close();
            }
        }
    return wynik;
	}

    #endregion
/// <summary>
/// Returns 69002901 when an identifier number is not above the highest number already used by the
/// payer. The method returns 0 early for document sets with a positive PODNR_KOMPLETU, a DBNull
/// TKL, a zero or unparsable number, or a period that cannot be checked.
/// </summary>
public long XU0029_1
(string i_sIdentyfikator_numer
,string i_sIdentyfikator_okres
        )
{
// PESEL Puste lub PESEL zerowy nie jest weryfikowany
if (atol(Daj_PODNR_KOMPLETU()) > 0)
    return STATUS_OK;
// Only a TKL column that exists and holds DBNull skips the check; a missing column does not.
if (m_DokRow.Table.Columns.Contains("TKL") && m_DokRow["TKL"] == DBNull.Value)
    return STATUS_OK;
if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
    return STATUS_OK;

if (POMINSPACJE(i_sIdentyfikator_numer) == 0 || POMINSPACJE(i_sIdentyfikator_okres) == 0)
    return STATUS_OK;

long wynik = 0;

if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) != 0)
    return STATUS_OK;

// The MMyyyy period is turned into the first day of that month so that it parses as ddMMyyyy.
i_sIdentyfikator_okres = "01" + i_sIdentyfikator_okres;
DateTime Data;
if (!DateTime.TryParseExact(i_sIdentyfikator_okres, "ddMMyyyy", culture, DateTimeStyles.None, out Data))
    return STATUS_OK;

string pole_cecha_platnika;

using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
{
    Command.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " +
        ID_PL_DRAMERO.ToString();
    // ExecuteScalar returns null when the payer row is absent, giving "0". A DBNull value converts
    // to "".
    object o = Command.ExecuteScalar();

    if (o == null)
        pole_cecha_platnika = "0";
    else
        pole_cecha_platnika = Convert.ToString(o);
}

// Convert.ToInt32 drops leading zeros, so "000123" is compared as "123". A number beyond the int
// range throws.
int i_iInwencjaNr = Convert.ToInt32(i_sIdentyfikator_numer);

//Sprawdzamy czy numer nalezy do przedzialow
List<string> Przedzialy = sl_DajDajPrzedzIdentCechaPlatKolumna("", i_iInwencjaNr.ToString(), i_iInwencjaNr.ToString(), "", "", pole_cecha_platnika, "NR_KON");
// A number that sl_DajDajPrzedzIdentCechaPlatKolumna returns in its NR_KON list is accepted at
// once.
foreach (string Przedzial in Przedzialy)
{
    if (Przedzial.Equals(i_iInwencjaNr.ToString()))
        return STATUS_OK;
}

int id_pl_dramero_z_wo = 0;
object[] WynikowyObiektZWo;
// Element 4 of the returned row is taken as one candidate for the highest number in use.
if (F_Daj_KL_dla_dokumentu(i_sIdentyfikator_numer, Data, ID_PL_DRAMERO, out WynikowyObiektZWo))
    id_pl_dramero_z_wo = Convert.ToInt32(WynikowyObiektZWo[4]);

List<string> id_przed_do_4_znakow_prefiksu_sufiksu = f_DajZakresyPlatnika(ID_PL_DRAMERO, i_sIdentyfikator_numer, i_sIdentyfikator_okres);
int Max_Z_Kolejki = 0;
if (id_przed_do_4_znakow_prefiksu_sufiksu.Count > 0)
{
    DataTable Wynikowy_zbior;
    // Only the first range id returned is used to load the queue, and the largest I_2_1 value in
    // that queue is the second candidate.
    if (f_Daj_Kolejke_dla_dokumentu(Convert.ToInt64(id_przed_do_4_znakow_prefiksu_sufiksu[0]),
        Data, ID_PL_DRAMERO, out Wynikowy_zbior))
    {
        object oMaxZkolejki = Wynikowy_zbior.Compute("MAX(I_2_1)", "");
        if (ObiektMaWartosc(oMaxZkolejki))
            Max_Z_Kolejki = Convert.ToInt32(oMaxZkolejki);
    }
}

// Example: a queue maximum of 120 and a candidate of 95 from F_Daj_KL_dla_dokumentu give 120, so
// number 100 is flagged and number 121 passes.
int MaxKonta = Max_Z_Kolejki;
if (id_pl_dramero_z_wo > Max_Z_Kolejki)
    MaxKonta = id_pl_dramero_z_wo;

if (MaxKonta >= i_iInwencjaNr)
    wynik = 69002901;

return wynik;
	}
/// <summary>
/// When the account is marked as closed with "2" (compared by WRFDelSpacjeStrcmp), the trimmed
/// account number must exist among the payer's bank accounts; otherwise the method returns
/// 69003001. Any other flag returns 0.
/// </summary>
public long XU0030_1
(string i_sZamkniecie_rachunku
,string i_sNumer_rachunku
        )
{
if (ID_PL_DRAMERO == 0)
    return 0;
long wynik = 0;
if (string.Empty != ID_PL_DRAMERO.ToString())
if (0 == WRFDelSpacjeStrcmp(i_sZamkniecie_rachunku, "2"))
        {
            using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT ID, ID_PL_DRAMERO, NR_RACH_BANK " +
                    " FROM PLATN_RACHBANK" +
                    " WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                    " AND NR_RACH_BANK = @NR_RACH_BANK";
                DbParameter parNrRach = Command.CreateParameter();
                parNrRach.ParameterName = "@NR_RACH_BANK";
                parNrRach.Value = i_sNumer_rachunku.Trim();
                Command.Parameters.Add(parNrRach);

                System.Data.Common.DbDataReader Query = Command.ExecuteReader();

                if (!Query.HasRows)
                {
                    wynik = 69003001;
                }
                Query.Close();
            }
        }

    return wynik;
	}
/// <summary>
/// When the activity-end flag is "2", the given address must match one of the payer's addresses of
/// type "G"; otherwise the method returns 69003101.
/// </summary>
public long XU0031_1
(string i_sZako_dzialalnosci_pod_adresem
,string i_sKod_pocztowy
,string i_sMiejscowosc
,string i_sGmina_Dzielnica
,string i_sUlica
,string i_sNumer_domu
,string i_sNumer_lokalu
,string i_sNumer_telefonu
,string i_sSymbol_panstwa
        )
{
if (ID_PL_DRAMERO == 0)
    return 0;
if (WRFDelSpacjeStrcmp(i_sZako_dzialalnosci_pod_adresem, "2") != 0)
    return 0;
using (System.Data.Common.DbCommand Command = Connection.CreateCommand())
        {
            Command.CommandText = "SELECT " +
            "[ID], " +
            "[ID_PLATNIK], " +
            "[TYP_ADRESU], " +
            "[KODPOCZTOWY], " +
            "[MIEJSCOWOSC], " +
            "[GMINA], " +
            "[ULICA], " +
            "[NUMERDOMU],  " +
            "[NUMERLOKALU], " +
            "[SKRPOCZTOWA], " +
            "[TELEFON], " +
            "[TELDOTELETR], " +
            "[FAKS], " +
            "[ADRPOCZTYEL], " +
            "[WOJEWODZTWO], " +
            "[STATUS_DANE], " +
            "[DATAOD],\t" +
            "[ID_PL_DRAMERO] " +
            " FROM PLATN_ADRES" + " WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND TYP_ADRESU = \"G\" ";
            // No rows at all also fall through to 69003101.
            System.Data.Common.DbDataReader Query = Command.ExecuteReader();

            if (Query.HasRows)
            {
                while (Query.Read())
                {
                    // A row starts as matching and is rejected only by a pair of fields that are
                    // both non-empty (as POMINSPACJE judges) and differ after trimming. A field
                    // that is empty on either side is ignored, so an all-empty input matches any
                    // row.
                    bool czyJednakowy = true;
                    string kodpocztowy = Query["KODPOCZTOWY"].ToString();
                    string Miejscowosc = Query["MIEJSCOWOSC"].ToString();
                    string Gmina = Query["GMINA"].ToString();
                    string Ulica = Query["ULICA"].ToString();
                    string NumerDomu = Query["NUMERDOMU"].ToString();
                    string NumerLokalu = Query["NUMERLOKALU"].ToString();
                    string Telefon = Query["TELEFON"].ToString();
                    // The country symbol is read from the FAKS column and compared with
                    // i_sSymbol_panstwa.
                    string SymbolPanstwa = Query["FAKS"].ToString();

                    //Porownywanie kolejnych danych
                    if (POMINSPACJE(i_sKod_pocztowy) != 0 && POMINSPACJE(kodpocztowy) != 0)
                        if (i_sKod_pocztowy.Trim().CompareTo(kodpocztowy.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sMiejscowosc) != 0 && POMINSPACJE(Miejscowosc) != 0)
                        if (i_sMiejscowosc.Trim().CompareTo(Miejscowosc.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sGmina_Dzielnica) != 0 && POMINSPACJE(Gmina) != 0)
                        if (i_sGmina_Dzielnica.Trim().CompareTo(Gmina.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sUlica) != 0 && POMINSPACJE(Ulica) != 0)
                        if (i_sUlica.Trim().CompareTo(Ulica.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sNumer_domu) != 0 && POMINSPACJE(NumerDomu) != 0)
                        if (i_sNumer_domu.Trim().CompareTo(NumerDomu.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sNumer_lokalu) != 0 && POMINSPACJE(NumerLokalu) != 0)
                        if (i_sNumer_lokalu.Trim().CompareTo(NumerLokalu.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sNumer_telefonu) != 0 && POMINSPACJE(Telefon) != 0)
                        if (i_sNumer_telefonu.Trim().CompareTo(Telefon.Trim()) != 0)
                            czyJednakowy = false;

                    if (POMINSPACJE(i_sSymbol_panstwa) != 0 && POMINSPACJE(SymbolPanstwa) != 0)
                        if (i_sSymbol_panstwa.Trim().CompareTo(SymbolPanstwa.Trim()) != 0)
                            czyJednakowy = false;

                    // The first matching row ends the check with 0, and the reader is closed
                    // before returning.
                    if (czyJednakowy)
                    {
                        Query.Close();
                        return 0;
                    }
                }
                Query.Close();
            }
            return 69003101;
        }
}
    }
}
