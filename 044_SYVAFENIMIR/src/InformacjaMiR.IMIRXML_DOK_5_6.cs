/*
 * Writes IMIR XML files for one insured person of one payer from settlement documents in an MS
 * SQL, Access or SQLite database, and returns the written file as a file URI string, or else an
 * empty string or a BL-IMIR error text. A call with an empty ConnectionString only stores the XSL
 * folder, and it must come before real calls for the stylesheets to be copied. A real call reads
 * payer and insured identity data, then loops over settlement periods and, within each period,
 * over title-code triples, turning series-7, series-5, RSA and RPA query rows into XML elements. A
 * given ROK yields one IR_ file for all periods; an empty ROK yields one IM_ file per period.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using SlownikiXml_ns;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Globalization;
#region RaportIR
#endregion

namespace SYVAFEN.IMIR
{
    #region Interface

    public partial class InformacjaMiR : IInformacjaMiR
    {
        public string IMIRXML_DOK_5_6(string PatchIn, int ID_UB_DRAMERO, int ID_PL_DRAMERO, string OKROZLOD, string OKROZLDO, string ROK, string NUMER, String ConnectionString)
        {
            // The outer handler only sees exceptions that the inner catch cannot absorb itself.
            // One example is a failure before the log writer has been opened for this call, when
            // the inner catch's own log call then throws. In that case the result is an error text
            // built from Komunikat and the exception, not a path.
            try
            {
                // Configuration call. It only stores the folder holding imir.xsl and imirm.xsl.
                // The trailing directory separator is required because the copies below join it to the file
                // name with plain concatenation (LokalizacjaKataloguXSL + "imir.xsl"), not
                // Path.Combine.
                if (ConnectionString == "" || ConnectionString == null)
                {
                    LokalizacjaKataloguXSL = PatchIn;
                    LokalizacjaKataloguXSL += Path.DirectorySeparatorChar;
                    return "";
                }

                // A null PatchIn cannot form an output path, so the call ends with an empty result
                // before any folder, log or connection is touched.
                if (PatchIn == null)
                {
                    return "";
                }
                if (NUMER == null)
                {
                    NUMER = "01";
                }
                if (NUMER == "-1")
                {
                    NUMER = "01";
                }
                if (NUMER.Length == 1)
                {
                    NUMER = "0" + NUMER;
                }
                // sBasePath starts at PatchIn with a trailing separator. It is then narrowed step
                // by step as the payer folder, the mode folder and the person or year folder are
                // created below, so every output file and stylesheet copy lands in the deepest
                // folder.
                PatchIn += Path.DirectorySeparatorChar;
                // Holds the bare name of the current output file. A per-period file that gets
                // deleted clears it again, and its final value, or NazwaPewna as a fallback,
                // decides what the method returns.
                string sFileImirRoczny = "";
                string sBasePath = PatchIn;
                // From here on, any exception is logged, appended to Komunikat and turned into an
                // empty return after the current xml stream is closed. A file that was only partly
                // written is not removed by that path.
                try
                {
                    // The connection string is parsed only to read its provider key. SQLOLEDB or
                    // MSOLEDBSQL sets msSQL, and MICROSOFT.JET.OLEDB sets msAccess. Both checks
                    // upper-case the value first, so the provider text can be in any case. A
                    // string without a provider key, such as a SQLite one, leaves both flags as
                    // they were before the call.
                    DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
                    csb.ConnectionString = ConnectionString;
                    object name = null;
                    // DbConnectionStringBuilder compares keys without regard to case, so Provider
                    // and PROVIDER match too. When the key is absent, TryGetValue returns false
                    // and both flag checks are skipped.
                    if (csb.TryGetValue("provider", out name))
                    {
                        if (name.ToString().ToUpper().StartsWith("SQLOLEDB") || name.ToString().ToUpper().StartsWith("MSOLEDBSQL"))
                        {
                            msSQL = true;
                        }
                        if (name.ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB"))
                        {
                            msAccess = true;
                        }
                    }

                    // Check was the given path correct
                    if (!Directory.Exists(sBasePath))
                    {
                        Directory.CreateDirectory(sBasePath);
                    }
            
                   
                    // CreateFactory receives the raw connection string after the provider flags
                    // are set and before CreateConnection or UtworzCommand are used below.
                    CreateFactory(ConnectionString);
                   
                    DirectoryInfo dir = new DirectoryInfo(sBasePath);
                    // The LOG folder sits directly under the base path, before the payer subfolder
                    // is added, so all payers share one log folder. CreateSubdirectory returns the
                    // existing folder when it is already there.
                    DirectoryInfo subDir = dir.CreateSubdirectory(WyczyscZnaki("LOG"));
                    string LogDir = subDir.ToString();
                    // The file name carries the current date and hour in yyyy_MM_dd_HH form
                    // followed by __log_DOK_IMIR.txt. The StreamWriter opens it in append mode
                    // with the Kodwoanie encoding, so every call within the same clock hour adds
                    // lines to one file.
                    string sNameLogTxt = WyczyscZnaki(DateTime.Now.ToString("yyyy_MM_dd_HH") + "__log_DOK_IMIR.txt");
                    log = new StreamWriter(Path.Combine(LogDir, sNameLogTxt), true, Kodwoanie);
                    // If CreateConnection hands back a connection that is already open, it is
                    // closed first, because calling Open on an open connection throws.
                    m_Connection = CreateConnection(ConnectionString);
                    m_Connection.ConnectionString = CreateConnectionString(ConnectionString);
                    if (m_Connection.State == ConnectionState.Open)
                    {
                        m_Connection.Close();
                    }
                    m_Connection.Open();
                    // For MS SQL, UstawCommandTimeout runs while the connection is open.
                    // Afterwards the connection is closed, its string is rebuilt by
                    // CreateConnectionString and it is opened again, so every later query runs on
                    // the reopened connection.
                    if (msSQL)
                    {
                        UstawCommandTimeout();
                        m_Connection.Close();
                        m_Connection.ConnectionString = CreateConnectionString(ConnectionString);
                        m_Connection.Open();
                    }
                    // SQLite is recognised by the connection's runtime type rather than by a
                    // provider key. The flag selects the parameterised period filter and the
                    // PierwszyWiersz calls made before the TOP 1 queries.
                    bool sqLite = m_Connection is System.Data.SQLite.SQLiteConnection;
                    DbCommand m_Query = UtworzCommand(m_Connection, false);
                    // Confirms that the insured ID belongs to the payer ID; both integers are
                    // concatenated into the SQL text. For example, ID_PL 12 and ID_UB 345 give
                    // WHERE ID_PLATNIK =12 AND ID = 345.
                    m_Query.CommandText = " SELECT ID_PLATNIK,ID FROM [UBEZPIECZONY]  where ID_PLATNIK  =" + ID_PL_DRAMERO + " AND ID = " + ID_UB_DRAMERO + " ";
                    DbDataReader rdr = m_Query.ExecuteReader();
                    // The IDs as passed in are kept. Every query on insured data below filters
                    // with ID_UB_DRAMERO_Temp, and the log lines for a missing record report these
                    // original values.
                    int ID_PL_DRAMERO_Temp = ID_PL_DRAMERO;
                    int ID_UB_DRAMERO_Temp = ID_UB_DRAMERO;

                    // HasRows reports whether the result had any row at all, so checking it after
                    // Read gives the same answer whether or not Read advanced to a row.
                    rdr.Read();
                    if (rdr.HasRows)
                    {

                        // A matching row carries the same values as the filter, so the IDs do not
                        // actually change. An insured ID of 0 can only match when 0 was passed in,
                        // and that case is logged as a missing insured person before the call
                        // ends.
                        ID_PL_DRAMERO = rdr.GetInt32(0);
                        ID_UB_DRAMERO = rdr.GetInt32(1);
                        rdr.Close();
                        // With MS SQL and WersjaSQL below 9, the shared connection is closed after
                        // this reader. The same pattern follows most readers below.
                        if (msSQL && WersjaSQL < 9)
                        {
                            m_Query.Connection.Close(); //Zamkniecie 
                        }
                        if (ID_UB_DRAMERO == 0)
                        {
                            string sCommand = "BRAK Ubezpieczony -> " + ID_UB_DRAMERO + " Platnik -> " + ID_PL_DRAMERO;
                            log.WriteLine(DateTime.Now.ToString() + sCommand);
                            log.Flush();
                            log.Close();
                            return "";
                        }
                       
                    }
                    else
                    {
                        // No matching row means the insured ID does not exist under this payer.
                        // The log line uses the IDs as passed in, and the call ends before the
                        // payer folder or any XML file is created.
                        rdr.Close();
                        if (msSQL)
                        {
                            m_Query.Connection.Close(); //Zamkniecie 
                        }
                        string sCommand = "BRAK Ubezpieczony -> " + ID_UB_DRAMERO_Temp + " Platnik -> " + ID_PL_DRAMERO_Temp;
                        log.WriteLine(DateTime.Now.ToString() + sCommand);
                        log.Flush();
                        log.Close();
                        return "";
                    }
                    // Exactly one of the two flags is true. An empty or null ROK sets
                    // blDeclaracjaRoczna, which writes one IM_ file with an InformacjaMiesieczna
                    // root per settlement period. A ROK value sets blDeclaracjaMiesieczna, which
                    // writes a single IR_ file with an InformacjaRoczna root collecting all
                    // periods. Most of the code below branches on these two flags.
                    bool blDeclaracjaMiesieczna = false;
                    bool blDeclaracjaRoczna = false;
                    if (ROK == "" || ROK == null)
                    {
                        blDeclaracjaMiesieczna = false;
                        blDeclaracjaRoczna = true;
                    }
                    else
                    {
                        blDeclaracjaMiesieczna = true;
                        blDeclaracjaRoczna = false;
                    }
                    DbCommand SqlCommand1 = UtworzCommand(m_Connection, false);
                    // Both bounds must be in dd-MM-yyyy form with a two-digit day and month. Any
                    // other text makes ParseExact throw a FormatException, which the inner catch
                    // logs, and the call returns an empty string.
                    DateTime DataOD = DateTime.ParseExact(OKROZLOD, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime DataDO = DateTime.ParseExact(OKROZLDO, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // SqlCommand1 lists the distinct settlement periods recorded for the payer in
                    // DOKUMENT. Each row it returns drives one pass of the period loop further
                    // down.
                    SqlCommand1.CommandText = " SELECT DISTINCT [ID_PLATNIK] ,[OKRROZL]  FROM [DOKUMENT] ";
                    // The two dates are compared through their default string form. Any two
                    // different dates, even within one month, take the range branch; equal dates
                    // take the single-period branch.
                    if (DataOD.ToString() != DataDO.ToString())
                    {
                            if (msSQL)
                            {
                                // OKRROZL holds MMyyyy text, so characters 3 to 6 followed by
                                // characters 1 to 2 rebuild yyyyMM. Fixed-width yyyyMM strings
                                // sort correctly as text, so for example MMYYYY becomes YYYYMM and
                                // is compared against the bounds in the same form. The day part of
                                // the input dates is dropped, so a month counts whenever it falls
                                // inside the range.
                                SqlCommand1.CommandText += " WHERE  (Substring(OKRROZL,3,4) + Substring(OKRROZL,1,2))  >= '"
                                                          + DataOD.ToString("yyyyMM")
                                                          + "' AND (Substring(OKRROZL,3,4) + Substring(OKRROZL,1,2)) <= '"
                                                          + DataDO.ToString("yyyyMM")
                                                          + "' AND ID_PLATNIK = " + ID_PL_DRAMERO;
                            }
                            if (sqLite)
                            {
                                // The SQLite variant uses substr and the || operator for the same
                                // yyyyMM rebuild. Its bounds and payer ID are bound as command
                                // parameters through Parametr rather than concatenated into the
                                // text.
                                SqlCommand1.CommandText += " WHERE  (substr(OKRROZL,3,4) || substr(OKRROZL,1,2))  >= @OD"
                                                          + " AND (substr(OKRROZL,3,4) || substr(OKRROZL,1,2)) <= @DO AND ID_PLATNIK = @ID_PLATNIK";
                                Parametr(SqlCommand1, "@OD", DataOD.ToString("yyyyMM"));
                                Parametr(SqlCommand1, "@DO", DataDO.ToString("yyyyMM"));
                                Parametr(SqlCommand1, "@ID_PLATNIK", ID_PL_DRAMERO);
                            }
                            if (msAccess)
                            {
                                // The Access variant rebuilds yyyyMM with MID and joins the parts
                                // with +, otherwise matching the MS SQL filter.
                                SqlCommand1.CommandText += " WHERE  (MID(OKRROZL,3,4) + MID(OKRROZL,1,2))  >= '"
                                                          + DataOD.ToString("yyyyMM")
                                                          + "' AND (MID(OKRROZL,3,4) + MID(OKRROZL,1,2)) <= '"
                                                          + DataDO.ToString("yyyyMM")
                                                          + "' AND ID_PLATNIK = " + ID_PL_DRAMERO;
                            }
                    }
                    else
                    {
                        // With equal bounds, the single period is matched exactly in MMyyyy form
                        // taken from DataOD. This WHERE is appended for every provider, unlike the
                        // range filters above.
                        SqlCommand1.CommandText += " WHERE OKRROZL = '" + DataOD.ToString("MMyyyy") + "' AND  OKRROZL = '" + DataOD.ToString("MMyyyy")+ "' AND ID_PLATNIK = " + ID_PL_DRAMERO;
                    }
                    // ORDER BY sorts the MMyyyy text, so rows come ordered by month number first
                    // and by year second. Across two years, month 01 of the later year sorts
                    // before month 02 of the earlier one.
                    SqlCommand1.CommandText += " ORDER BY [OKRROZL] ";
                    

                    #region Nagłówek

                    DbCommand SqlCommand2 = (DbCommand)UtworzCommand(m_Connection, false);
                    // Reads payer identification from PLATN_IDENT rows with STATUS_DANE 'K',
                    // together with the PLATNIK record, and only the first row is used. Both
                    // tables expose a NAZWASKR column, which is why those two values and the birth
                    // date are read by position (7, 9 and 8) while the others are read by name.
                    SqlCommand2.CommandText = " SELECT [NIP] ,[REGON] ,[PESEL] ,[RODZDOK] ,[SERIANRDOK] ,[NAZWISKO]  ,[IMIEPIERW] ,PLATN_IDENT.[NAZWASKR],[DATAURODZ],PLATNIK.[NAZWASKR],1   FROM  [PLATN_IDENT],PLATNIK  WHERE STATUS_DANE = 'K'" + " AND ID_PLATNIK = " + ID_PL_DRAMERO + " AND PLATNIK.ID = " + ID_PL_DRAMERO + "";
                    // The payer fields default to empty strings, so when no header row exists,
                    // part II is still written with every element present but empty.
                    string NIP_PLATNIKA_IR = "";
                    string REGON_PLATNIKA_IR = "";
                    string PESEL_PLATNIKA_IR = "";
                    string RODZAJ_DOKUM_TOZSAMOSCI_PLATNIKA = "";
                    string NUMER_DOKUM_TOZSAMOSCI_PLATNIKA = "";
                    string NAZWISKO_PLATNIKA_IR = "";
                    string IMIE_PIERWSZE_PLATNIKA = "";
                    string NAZWA_PLATNIKA = "";
                    string NAZWA_PLATNIKA_SKROCONA = "";
                    string DataUrodzenia = "";

                    DbDataReader rdrIMIR = SqlCommand2.ExecuteReader();
                    // When no header row exists, no payer subfolder is created, and the mode
                    // folder below is created directly under the base path.
                    rdrIMIR.Read();
                    if (rdrIMIR.HasRows)
                    {
                        // The birth date is read by position. A DBNull value converts to an empty
                        // string and is skipped; otherwise the date is formatted as yyyy-MM-dd for
                        // p9 of part II.
                        object temp = rdrIMIR.GetValue(8);
                        if (temp != null && temp.ToString() != "")
                        {
                            DataUrodzenia = rdrIMIR.GetDateTime(8).ToString("yyyy-MM-dd");
                        }

                        // GetValue returns DBNull.Value for SQL NULL. That value is not null and
                        // converts to an empty string, so a NULL column produces an empty XML
                        // element rather than an exception.
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("NIP"));
                        if (temp != null)
                        {
                            NIP_PLATNIKA_IR = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("REGON"));
                        if (temp != null)
                        {
                            REGON_PLATNIKA_IR = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("PESEL"));
                        if (temp != null)
                        {
                            PESEL_PLATNIKA_IR = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("RODZDOK"));
                        if (temp != null)
                        {
                            RODZAJ_DOKUM_TOZSAMOSCI_PLATNIKA = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("SERIANRDOK"));
                        if (temp != null)
                        {
                            NUMER_DOKUM_TOZSAMOSCI_PLATNIKA = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("NAZWISKO"));
                        if (temp != null)
                        {
                            NAZWISKO_PLATNIKA_IR = temp.ToString();
                        }
                        temp = rdrIMIR.GetValue(rdrIMIR.GetOrdinal("IMIEPIERW"));
                        if (temp != null)
                        {
                            IMIE_PIERWSZE_PLATNIKA = temp.ToString();
                        }
                        // Column 7 is PLATN_IDENT.NAZWASKR, which is written as p8 of part II.
                        temp = rdrIMIR.GetValue(7);
                        if (temp != null)
                        {
                            NAZWA_PLATNIKA_SKROCONA = temp.ToString();
                        }
                        // Column 9 is PLATNIK.NAZWASKR. It only names the payer folder and is not
                        // written into the XML.
                        temp = rdrIMIR.GetValue(9);
                        if (temp != null)
                        {
                            NAZWA_PLATNIKA = temp.ToString();
                        }
                        // The payer name is passed through WyczyscZnaki and trimmed before it
                        // becomes the payer subfolder. dir moves into that folder, so later
                        // subfolders nest beneath it.
                        dir = dir.CreateSubdirectory(WyczyscZnaki(NAZWA_PLATNIKA).Trim());
                        sBasePath = dir.ToString();
                    }
                    rdrIMIR.Close();
                    if (msSQL && WersjaSQL < 9)
                    {
                        SqlCommand2.Connection.Close(); //Zamkniecie 
                    }
                    #endregion

                    // An empty ROK (blDeclaracjaRoczna) puts files under INFORMACJE MIESIĘCZNE,
                    // which matches the InformacjaMiesieczna root those files get. A given ROK
                    // puts them under INFORMACJE ROCZNE, matching the InformacjaRoczna root.
                    if (blDeclaracjaRoczna)
                    {
                        dir = dir.CreateSubdirectory("INFORMACJE MIESIĘCZNE");
                        sBasePath = dir.ToString();
                    }
                    else
                    {
                        dir = dir.CreateSubdirectory("INFORMACJE ROCZNE");
                        sBasePath = dir.ToString();

                    }

                    DbCommand SqlCommand3 = UtworzCommand(m_Connection, false);
                    // Joins the identity rows with STATUS_DANE 'K' to UBEZP_INNE to obtain
                    // KODKASY. Because of this join, an insured person without a UBEZP_INNE row is
                    // reported as not found and no file is produced.
                    SqlCommand3.CommandText = "SELECT  [NAZWISKO]  ,[IMIEPIERW] ,[PESEL] ,[NIP] ,[RODZDOK] ,[SERIANRDOK]  ,KODKASY   FROM [UBEZP_IDENT],UBEZP_INNE  WHERE  UBEZP_IDENT.ID_UBEZPIECZONY = UBEZP_INNE.ID_UBEZPIECZONY " +
                                              "  AND UBEZP_IDENT.STATUS_DANE = 'K' AND  UBEZP_IDENT.ID_UBEZPIECZONY =" + ID_UB_DRAMERO_Temp;

                    DbDataReader rdrUB = SqlCommand3.ExecuteReader();
                    string NAZWISKO_UB = "";
                    string IMIE_UB = "";
                    string Tytul_TYP_POSIADANEGO_DOKUMENT = "";
                    string Tytul_Numer_POSIADANEGO_DOKUMENT = "";
                    // PESEL starts as null, unlike the other fields, so the identifier choice
                    // below checks for both null and empty.
                    string PESEL = null;
                    string NIP = "";
                    string KOD_KASY = "";
                    string Identyfikator = "";
                    string PESEL_NIP_SERIANRDOK_UB = "";

                    // Only the first row is read. When the join finds nothing, a message is logged
                    // and the call ends with an empty string before any XML file is opened.
                    rdrUB.Read();
                    if (rdrUB.HasRows)
                    {                                                                    
                        // GetString throws on a NULL surname or first name. The inner catch then
                        // logs the error and the call returns an empty string.
                        NAZWISKO_UB = rdrUB.GetString(rdrUB.GetOrdinal("NAZWISKO"));
                        IMIE_UB = rdrUB.GetString(rdrUB.GetOrdinal("IMIEPIERW"));
                        object temp = rdrUB.GetValue(rdrUB.GetOrdinal("RODZDOK"));
                        if (temp != null)
                        {
                            Tytul_TYP_POSIADANEGO_DOKUMENT = temp.ToString();
                        }
                        temp = rdrUB.GetValue(rdrUB.GetOrdinal("SERIANRDOK"));
                        if (temp != null)
                        {
                            Tytul_Numer_POSIADANEGO_DOKUMENT = temp.ToString();
                        }
                        // KOD_KASY appears in the output in two places. Under
                        // blDeclaracjaMiesieczna it is written once per period in the A block, and
                        // under blDeclaracjaRoczna it is written as p4 of every title-code block.
                        temp = rdrUB.GetValue(rdrUB.GetOrdinal("KODKASY"));
                        if (temp != null)
                        {
                            KOD_KASY = temp.ToString();
                        }
                        temp = rdrUB.GetValue(rdrUB.GetOrdinal("PESEL"));
                        if (temp != null)
                        {
                            PESEL = temp.ToString();
                        }
                        temp = rdrUB.GetValue(rdrUB.GetOrdinal("NIP"));
                        if (temp != null)
                        {
                            NIP = temp.ToString();
                        }
                    }
                    else
                    {
                        log.WriteLine("Nie znaleziono danych ubezpieczonego od ID = " + ID_UB_DRAMERO_Temp);
                        log.Flush();
                        log.Close();
                        return "";
                    }
                    rdrUB.Close();

                    if (msSQL && WersjaSQL < 9)
                    {
                        SqlCommand3.Connection.Close(); //Zamkniecie 
                    }

                    // Chooses the person identifier used in the file name and in part III. A
                    // non-empty PESEL gives type P. Otherwise a non-empty document number gives
                    // the RODZDOK value as type. Otherwise the NIP is used with type N. For
                    // example, an empty PESEL, document number ABC123 and RODZDOK 1 give type 1
                    // and number ABC123.
                    if (PESEL != null && PESEL != "")
                    {
                        PESEL_NIP_SERIANRDOK_UB = PESEL;
                        Identyfikator = "P";
                    }
                    else if (Tytul_Numer_POSIADANEGO_DOKUMENT != null && Tytul_Numer_POSIADANEGO_DOKUMENT != "")
                    {
                        PESEL_NIP_SERIANRDOK_UB = Tytul_Numer_POSIADANEGO_DOKUMENT;
                        Identyfikator = Tytul_TYP_POSIADANEGO_DOKUMENT;
                    }
                    else
                    {
                        PESEL_NIP_SERIANRDOK_UB = NIP;
                        Identyfikator = "N";
                    }

                    if (blDeclaracjaMiesieczna)
                    {
                        // The yearly name is IR_surname_firstname_type_number_ROK_NUMER.XML. Each
                        // part is trimmed and the whole name is passed through WyczyscZnaki. For
                        // example, type P, ROK R and NUMER 07 end the name with
                        // _P_number_R_07.XML.
                        sFileImirRoczny = WyczyscZnaki("IR_" + NAZWISKO_UB.Trim() + "_" + IMIE_UB.Trim() + "_" + Identyfikator.Trim() + "_" + PESEL_NIP_SERIANRDOK_UB.Trim() + "_" + ROK + "_" + NUMER + ".XML");
                    }
                    if (blDeclaracjaRoczna)
                    {
                        // An empty ROK gives one folder per person, named like the file stem
                        // without the prefix and period, so all per-period files of that person
                        // collect in it.
                        dir = dir.CreateSubdirectory(WyczyscZnaki   
                            (NAZWISKO_UB.Trim() + "_" + IMIE_UB.Trim() + "_" + Identyfikator.Trim() + "_" + PESEL_NIP_SERIANRDOK_UB.Trim() 
                            ));
                        sBasePath = dir.ToString();
                    }
                    else
                    {
                        // ROK is used as the folder name as given, without WyczyscZnaki, so all
                        // IR_ files of the payer for that year share this folder.
                        dir = dir.CreateSubdirectory(ROK);
                        sBasePath = dir.ToString();
                    }
                    #region Nagłowek2

                    if (blDeclaracjaMiesieczna)
                    {

                        // An existing file is not overwritten directly. The new name gets today's
                        // yyyy_MM_dd_ prefix, and only that prefixed file is deleted when it also
                        // exists. Repeated runs on the same day therefore replace the dated copy
                        // and keep the first file.
                        if (File.Exists(Path.Combine(sBasePath, sFileImirRoczny)) == true)
                        {
                            sFileImirRoczny = DateTime.Now.ToString("yyyy_MM_dd") + "_" + sFileImirRoczny;
                            if (File.Exists(Path.Combine(sBasePath, sFileImirRoczny)) == true)
                            {
                                File.Delete(Path.Combine(sBasePath, sFileImirRoczny));
                            }
                        }
                        // Constructing XmlTextWriter with a path creates or truncates that file.
                        // Kodwoanie sets the encoding, and WriteStartDocument then declares it in
                        // the XML header.
                        xml = new XmlTextWriter(Path.Combine(sBasePath, sFileImirRoczny), Kodwoanie);
                        // imir.xsl is refreshed beside the output whenever LokalizacjaKataloguXSL
                        // holds it. An existing local copy is deleted first because File.Copy
                        // without overwrite throws when the target exists. If the source folder
                        // lacks the file, an existing local copy is kept and a missing one stays
                        // missing.
                        if (File.Exists(Path.Combine(sBasePath, "imir.xsl")) == true)
                        {
                            if (File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imir.xsl")) == true)
                            {
                                File.Delete(Path.Combine(sBasePath, "imir.xsl"));
                                File.Copy(LokalizacjaKataloguXSL + "imir.xsl", Path.Combine(sBasePath, "imir.xsl"));
                            }
                        }
                        else
                        {
                            if (File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imir.xsl")) == true)
                            {
                                File.Copy(LokalizacjaKataloguXSL + "imir.xsl", Path.Combine(sBasePath, "imir.xsl"));
                            }
                        }
                        xml.WriteStartDocument();
                        string sStylesheet = "type='text/xsl' href='imir.xsl'";
                        // The stylesheet instruction refers to imir.xsl by a relative name, so the
                        // XSL only applies when the copy made above sits in the same folder as the
                        // XML.
                        xml.WriteProcessingInstruction("xml-stylesheet", sStylesheet);
                        xml.WriteStartElement("IMIR");
                        // The root IMIR declares the default namespace and the xsi prefix.
                        // schemaLocation is written with its prefixed name as a plain attribute,
                        // pointing to imir.xsd by a relative name.
                        xml.WriteAttributeString("xsi:schemaLocation", null, "http://www.dramero.pl/2013/IMIR imir.xsd");
                        xml.WriteAttributeString("xmlns", "http://www.dramero.pl/2013/IMIR");
                        xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                        // The writer is created without setting Formatting, so these
                        // WriteWhitespace calls, here and below, are the only line breaks and
                        // indentation in the output file.
                        xml.WriteWhitespace("\n");
                        xml.WriteStartElement("program");
                        xml.WriteElementString("producent", "SYVAFEN POLAND SA");
                        xml.WriteElementString("symbol", "A1");
                        xml.WriteElementString("wersja", "10.02.002");
                        xml.WriteEndElement();
                        // The program block and this XML comment are identical in both modes. The
                        // per-period header further down repeats them, so a change here must be
                        // mirrored there.
                        xml.WriteComment("IMIR przygotowany na podstawie danych z dokumentów RCA,RZA,RSA,RPA w seri 5 i 6 oraz 7");

                        // InformacjaRoczna is left open here. The period loop adds IV blocks
                        // inside it, and the footer after the loop closes it together with the
                        // document.
                        xml.WriteStartElement("InformacjaRoczna");
                        //Część I
                        xml.WriteStartElement("I");
                        xml.WriteStartElement("p1");
                        xml.WriteElementString("p1", NUMER);
                        xml.WriteElementString("p2", ROK);
                        xml.WriteEndElement();
                        xml.WriteEndElement();

                        //Część II
                        xml.WriteStartElement("II");
                        // Part II lists the payer's NIP, REGON, PESEL, document type, document
                        // number, surname, first name, short name and birth date as p1 to p9, in
                        // the order the header query read them.
                        xml.WriteElementString("p1", NIP_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p2", REGON_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p3", PESEL_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p4", RODZAJ_DOKUM_TOZSAMOSCI_PLATNIKA); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p5", NUMER_DOKUM_TOZSAMOSCI_PLATNIKA); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p6", NAZWISKO_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p7", IMIE_PIERWSZE_PLATNIKA); xml.WriteWhitespace("\n  ");

                        xml.WriteElementString("p8", NAZWA_PLATNIKA_SKROCONA); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p9", DataUrodzenia); xml.WriteWhitespace("\n  ");
                        xml.WriteEndElement();

                        //Część III
                        xml.WriteStartElement("III");
                        // Part III gives the insured person's surname, first name, identifier type
                        // and the number chosen by the identifier rule above.
                        xml.WriteElementString("p1", NAZWISKO_UB); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p2", IMIE_UB); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p3", Identyfikator); xml.WriteWhitespace("\n  ");
                        xml.WriteElementString("p4", PESEL_NIP_SERIANRDOK_UB); xml.WriteWhitespace("\n  ");
                        xml.WriteEndElement();

                        #endregion
                    }
                  
                    // Data starts as DataOD and is then set to each period read. After the loop it
                    // still holds the last period, which the final log lines report.
                    DateTime Data = DataOD;

                    // If an MS SQL close above has left the connection closed, it is reopened
                    // before the period reader runs.
                    if (SqlCommand1.Connection.State == ConnectionState.Closed)
                    {
                        SqlCommand1.Connection.Open();
                    }
                    DbDataReader rdrD = SqlCommand1.ExecuteReader();
                    
                    // This counter is set to 1 under blDeclaracjaMiesieczna once any period yields
                    // title codes. While it stays 0, the footer deletes the IR_ file and the call
                    // returns an empty string.
                    int iInformacjaRocznaZnaleziona = 0;
                    while (rdrD.Read())
                    {
                        // OKRROZL is parsed as MMyyyy, which gives the first day of that month.
                        // Every dictionary lookup below compares against this day in yyyy-MM-dd
                        // form. A value not in MMyyyy form throws and ends the whole call through
                        // the inner catch.
                        Data = DateTime.ParseExact(rdrD.GetString(rdrD.GetOrdinal("OKRROZL")), "MMyyyy", CultureInfo.InvariantCulture);

                        if (NUMER == "0")
                        {
                            NUMER = "00";
                        }
                        if (blDeclaracjaRoczna)
                        {
                            // Under blDeclaracjaRoczna each period gets its own file,
                            // IM_surname_firstname_type_number_yyyy-MM_DOK_5_6NUMER.XML, where
                            // NUMER follows DOK_5_6 without a separator. For example, NUMER 01
                            // gives a name ending in _yyyy-MM_DOK_5_601.XML.
                            sFileImirRoczny = WyczyscZnaki("IM_" + NAZWISKO_UB.Trim() + "_" + IMIE_UB.Trim() + "_" + Identyfikator.Trim() + "_" + PESEL_NIP_SERIANRDOK_UB.Trim() + "_" + Data.ToString("yyyy-MM") + "_DOK_5_6" + NUMER + ".XML");

                            if (File.Exists(Path.Combine(sBasePath, sFileImirRoczny)) == true)
                            {
                                // The same rule applies as for the IR_ file: an existing name gets
                                // today's prefix, and only a same-day prefixed copy is replaced.
                                sFileImirRoczny = DateTime.Now.ToString("yyyy_MM_dd") + "_" + sFileImirRoczny;
                                if (File.Exists(Path.Combine(sBasePath, sFileImirRoczny)) == true)
                                {
                                    File.Delete(Path.Combine(sBasePath, sFileImirRoczny));
                                }
                            }
                            // The xml field receives a new writer for each period. The writer of
                            // the previous period was either finished by its footer or closed when
                            // its file was discarded.
                            xml = new XmlTextWriter(Path.Combine(sBasePath, sFileImirRoczny), Kodwoanie);
                            // imirm.xsl is refreshed with the same delete-then-copy rule used for
                            // imir.xsl, so the per-period folders get the stylesheet their files
                            // refer to.
                            if (File.Exists(Path.Combine(sBasePath, "imirm.xsl")) == true)
                            {
                                if (File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imirm.xsl")) == true)
                                {
                                    File.Delete(Path.Combine(sBasePath, "imirm.xsl"));
                                    File.Copy(LokalizacjaKataloguXSL + "imirm.xsl", Path.Combine(sBasePath, "imirm.xsl"));
                                }
                            }
                            else
                            {
                                if (File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imirm.xsl")) == true)
                                {
                                    File.Copy(LokalizacjaKataloguXSL + "imirm.xsl", Path.Combine(sBasePath, "imirm.xsl"));
                                }
                            }
                            xml.WriteStartDocument();
                            string sStylesheet = "type='text/xsl' href='imirm.xsl'";
                            xml.WriteProcessingInstruction("xml-stylesheet", sStylesheet);
                            xml.WriteStartElement("IMIR");
                            xml.WriteAttributeString("xsi:schemaLocation", null, "http://www.dramero.pl/2013/IMIR imir.xsd");
                            xml.WriteAttributeString("xmlns", "http://www.dramero.pl/2013/IMIR");
                            xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                            xml.WriteWhitespace("\n");
                            xml.WriteStartElement("program");
                            xml.WriteElementString("producent", "SYVAFEN POLAND SA");
                            xml.WriteElementString("symbol", "A1");
                            xml.WriteElementString("wersja", "10.02.002");
                            xml.WriteEndElement();
                            xml.WriteComment("IMIR przygotowany na podstawie danych z dokumentów RCA,RZA,RSA,RPA w seri 5 i 6 oraz 7");
                            xml.WriteStartElement("InformacjaMiesieczna");
                            //Część I
                            xml.WriteStartElement("I");
                            xml.WriteStartElement("p1");
                            xml.WriteElementString("p1", NUMER);
                            xml.WriteElementString("p2", Data.ToString("MMyyyy"));
                            xml.WriteEndElement();
                            xml.WriteEndElement();

                            //Część II
                            xml.WriteStartElement("II");
                            xml.WriteElementString("p1", NIP_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p2", REGON_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p3", PESEL_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p4", RODZAJ_DOKUM_TOZSAMOSCI_PLATNIKA); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p5", NUMER_DOKUM_TOZSAMOSCI_PLATNIKA); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p6", NAZWISKO_PLATNIKA_IR); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p7", IMIE_PIERWSZE_PLATNIKA); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p8", NAZWA_PLATNIKA_SKROCONA); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p9", DataUrodzenia); xml.WriteWhitespace("\n  ");
                            xml.WriteEndElement();

                            //Część III
                            xml.WriteStartElement("III");
                            xml.WriteElementString("p1", NAZWISKO_UB); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p2", IMIE_UB); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p3", Identyfikator); xml.WriteWhitespace("\n  ");
                            xml.WriteElementString("p4", PESEL_NIP_SERIANRDOK_UB); xml.WriteWhitespace("\n  ");
                            xml.WriteEndElement();
                        }
                        // The filter is appended right after a table prefix such as UBEZP_ZUSRCA.,
                        // so it has to start with the column name statuspt. Statusy is inserted
                        // verbatim between the parentheses of the IN list.
                        string FILTR_O_USUNIETE_I_WYDMUCHANE = "statuspt IN ( " + Statusy + ") ";

                        #region Pobieranie Danych z bazy


                        // A new SqlCommand4 is created for each period. Its reader rdr1 drives the
                        // inner loop over the title-code triples found for that period.
                        DbCommand SqlCommand4 = (DbCommand)UtworzCommand(m_Connection, false);
                        string Format_IN_OKRES = "";
                        string FILTRSERIA = "";
                        // FILTRSERIA is empty, so queries that use it take every series.
                        // FILTRSERIA_WYLACZ keeps SERIA below 6, and FILTRSERIA_WLACZ keeps SERIA
                        // above 5. Each filter ends with AND, because the join condition follows
                        // it directly.
                        string FILTRSERIA_WYLACZ = " SERIA < 6 AND ";
                        string FILTRSERIA_WLACZ = " SERIA > 5 AND ";

                        if (msAccess)
                        {
                            // Both provider branches produce the same quoted literal; for example,
                            // period MMYYYY becomes 'MMYYYY', which the queries compare against
                            // I_1_2OKRROZL.
                            Format_IN_OKRES = "'" + Data.ToString("MMyyyy") + "'";                    
                        }
                        else
                        {
                            Format_IN_OKRES = "'" + Data.ToString("MMyyyy") + "'";                    

                        }
 
                        // Collects the distinct title-code triples (the three III_B_1 columns)
                        // reported for the insured person in this period across RCA, RSA, RZA and
                        // RPA documents. UNION removes duplicates across the four parts. The RPA
                        // columns are renamed so that all parts share the III_B_1 names. Each
                        // triple becomes one block in the XML.
                        SqlCommand4.CommandText = "SELECT DISTINCT   [III_B_1_1kodtytub] ,[III_B_1_2prdoem] ,[III_B_1_3stniep] FROM  ZUSRCA,UBEZP_ZUSRCA " +

                                                  "     where		ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                             FILTRSERIA +
                                                  "		UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND    	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                  "                  UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                  "     union    SELECT distinct   [III_B_1_1kodtytub] ,[III_B_1_2prdoem] ,[III_B_1_3stniep] FROM  ZUSRSA,UBEZP_ZUSRSA " +

                                                  "     where		ZUSRSA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                             FILTRSERIA +
                                                  "		UBEZP_ZUSRSA.Id_DOK_NAD = ZUSRSA.ID_DOKUMENT  AND    	UBEZP_ZUSRSA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                  "                  UBEZP_ZUSRSA." + FILTR_O_USUNIETE_I_WYDMUCHANE +

                                                  "     union    SELECT distinct   [III_B_1_1kodtytub] ,[III_B_1_2prdoem] ,[III_B_1_3stniep] FROM  ZUSRZA,UBEZP_ZUSRZA " +

                                                  "     where		ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                             FILTRSERIA +
                                                  "		UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND    	UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                  "                  UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +

                                                  "     union    SELECT distinct   [III_A_5_1KODTYTUB] AS [III_B_1_1kodtytub] ,[III_A_5_2prdoem] AS [III_B_1_2prdoem] ,[III_A_5_3stniep] AS [III_B_1_3stniep] FROM  ZUSRPA,UBEZP_ZUSRPA " +

                                                  "     where		ZUSRPA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                             FILTRSERIA +
                                                  "		UBEZP_ZUSRPA.Id_DOK_NAD = ZUSRPA.ID_DOKUMENT  AND    	UBEZP_ZUSRPA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                  "                  UBEZP_ZUSRPA." + FILTR_O_USUNIETE_I_WYDMUCHANE + "  ";



                        DbDataReader rdr1 = SqlCommand4.ExecuteReader();

                        #region Pętla

                        // With no title codes for the period, under blDeclaracjaRoczna the IM_
                        // file just opened is closed and deleted, and its name is cleared. Under
                        // blDeclaracjaMiesieczna the period simply adds nothing to the IR_ file.
                        if (!rdr1.HasRows)
                        {
                            if (blDeclaracjaMiesieczna == false)
                            {
                                log.WriteLine(DateTime.Now.ToString() +
                                            "  Nie znaleziono kodów tytułu ubezpieczonego o ID = " +
                                            ID_UB_DRAMERO_Temp + " dla okresu " +
                                           Data.ToShortDateString());

                                // The writer is closed before File.Delete so that the file handle
                                // is released. Clearing the name keeps the end of the method from
                                // reporting the deleted file.
                                xml.Close();
                                File.Delete(Path.Combine(sBasePath, sFileImirRoczny));
                                sFileImirRoczny = "";
                            }
                        }
                        else
                        {
                            // The counter marks that the IR_ file received data. NazwaPewna keeps
                            // the most recent file name that received data, and the end of the
                            // method falls back to it when a later empty period has cleared
                            // sFileImirRoczny.
                            if (blDeclaracjaMiesieczna)
                                iInformacjaRocznaZnaleziona = 1; //Znalazło ir

                            if (sFileImirRoczny != "")
                                NazwaPewna = sFileImirRoczny;
                            if (blDeclaracjaMiesieczna)
                            {
                                // Under blDeclaracjaMiesieczna each period opens an IV element
                                // with an A block holding the period and KOD_KASY. IV stays open
                                // across all of the period's triples and is closed after the
                                // triple loop.
                                xml.WriteStartElement("IV");
                                xml.WriteStartElement("A");
                                xml.WriteElementString("p1", Data.ToString("MMyyyy"));
                                xml.WriteElementString("p2", KOD_KASY);
                                xml.WriteEndElement();
                            }
                            while (rdr1.Read())
                            {
                                // Element nesting per triple: under blDeclaracjaRoczna the triple
                                // is wrapped in IV and starts with A; under blDeclaracjaMiesieczna
                                // it is wrapped in BCD and starts with B. That first element is
                                // closed after p3, or after p4 under blDeclaracjaRoczna.
                                if (blDeclaracjaRoczna)
                                {
                                    xml.WriteStartElement("IV");
                                }
                                if (blDeclaracjaMiesieczna)
                                {
                                    xml.WriteStartElement("BCD");
                                    xml.WriteStartElement("B");
                                }
                                else
                                {
                                    xml.WriteStartElement("A");
                                }
                                object temp = rdr1.GetValue(0);
                                string SRC_Tytul_Tytul, SRC_Tytul_Symbol_Tytul_Ubezp, SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty , SRC_Tytul_Stopin_Niepeln;
                                string SRC_Tytul_Kod_Prawa_Emerytury, SRC_Tytul_Kod_Stopnia_Niepeln;
                                // Each code is turned into two forms: a SQL predicate for the
                                // queries below and a plain value for dictionary lookups. A
                                // non-empty value gives = 'value' with single quotes doubled.
                                // DBNull or empty gives is NULL with an empty lookup key, so NULL
                                // and empty codes are treated alike. For example, code 1234 gives
                                // = '1234'.
                                if (temp.ToString().Length > 0)
                                {
                                    SRC_Tytul_Tytul = " = '" + rdr1.GetString(0).Replace("'", "''") + "' ";
                                   SRC_Tytul_Symbol_Tytul_Ubezp = rdr1.GetString(0);
                                }
                                else
                                {
                                    SRC_Tytul_Tytul = " is NULL ";
                                    SRC_Tytul_Symbol_Tytul_Ubezp = "";
                                }

                                // The pension-right code, the second triple column, is turned into
                                // the same two forms.
                                temp = rdr1.GetValue(1);
                                if (temp.ToString().Length > 0)
                                {
                                    SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty = " = '" + rdr1.GetString(1).Replace("'", "''") + "' ";
                                    SRC_Tytul_Kod_Prawa_Emerytury = rdr1.GetString(1); 
                                }
                                else
                                {
                                    SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty = " is NULL ";
                                    SRC_Tytul_Kod_Prawa_Emerytury = "";
                                }
                                
                                // The disability-degree code, the third triple column, is turned
                                // into the same two forms.
                                temp = rdr1.GetValue(2);
                                if (temp.ToString().Length > 0)
                                {
                                    SRC_Tytul_Stopin_Niepeln = " = '" + rdr1.GetString(2).Replace("'", "''") + "' ";
                                    SRC_Tytul_Kod_Stopnia_Niepeln =  rdr1.GetString(2);
                                }
                                else
                                {
                                    SRC_Tytul_Stopin_Niepeln = " is NULL ";
                                    SRC_Tytul_Kod_Stopnia_Niepeln = "";
                                }

                               // Three lookups in SlownikiXml translate the codes into
                               // descriptions valid for the period. Each lookup pairs an equality
                               // on the code column with DATA_OD no later than the period date and
                               // DATA_DO no earlier than it, using the period date in yyyy-MM-dd
                               // form. When a lookup finds no row, a fixed Brak opisu text is used
                               // instead.
                               List<cWarunek> oWarunkiSCH = new List<cWarunek>();
                               cWarunek oWarunekSCH;
                               cWarunek oWarunekSCH2;

                               // The title-code dictionary lookup matches OPIS_KOD_TYT_UBEZP
                               // exactly and requires DATA_OD on or before and DATA_DO on or
                               // after the period, as the two other lookups do.
                               oWarunekSCH = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH.m_sNazwaPola = "OPIS_KOD_TYT_UBEZP";
                               oWarunekSCH.m_eOperator = eOperator.rowny;
                               oWarunekSCH.m_oWartosc =  SRC_Tytul_Symbol_Tytul_Ubezp;
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH = new cWarunek("DATA_OD", eOperator.mniejszy_rowny, Data.ToString("yyyy-MM-dd"));
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH2 = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH2.m_sNazwaPola = "DATA_DO";
                               oWarunekSCH2.m_eOperator = eOperator.wiekszy_rowny_data;
                               oWarunekSCH2.m_oWartosc = Data.ToString("yyyy-MM-dd");
                               oWarunkiSCH.Add(oWarunekSCH2);
                               // DajWierszW receives the dictionary name and the condition list. A
                               // null result leaves the default text in place.
                               XmlNode WierszW_slU_TytUbOpis = SlownikiXml.DajWierszW("slU_TytUbOpis", oWarunkiSCH);
                               string Opis_ktm_cor_tk = "Brak opisu dla kodu tytułu ";

                               if (WierszW_slU_TytUbOpis != null)
                               {
                                   // The attribute name is resolved through DajNazweKolumny rather
                                   // than hard-coded, so the dictionary's column naming is decided
                                   // there.
                                   Opis_ktm_cor_tk = WierszW_slU_TytUbOpis.Attributes[SlownikiXml.DajNazweKolumny("slU_TytUbOpis", "OPIS_TEKST")].Value.ToString();
                               }

                               // The condition list is cleared and rebuilt for the pension-right
                               // dictionary, using the same date window as the title-code lookup.
                               oWarunkiSCH.Clear();
                               oWarunekSCH = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH.m_sNazwaPola = "PRAWO_EMRE_KOD";
                               oWarunekSCH.m_eOperator = eOperator.rowny;
                               oWarunekSCH.m_oWartosc = SRC_Tytul_Kod_Prawa_Emerytury;
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH.m_sNazwaPola = "DATA_OD";
                               oWarunekSCH.m_eOperator = eOperator.mniejszy_rowny;
                               oWarunekSCH.m_oWartosc = Data.ToString("yyyy-MM-dd");
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH2 = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH2.m_sNazwaPola = "DATA_DO";
                               oWarunekSCH2.m_eOperator = eOperator.wiekszy_rowny_data;
                               oWarunekSCH2.m_oWartosc = Data.ToString("yyyy-MM-dd");
                               oWarunkiSCH.Add(oWarunekSCH2);
                               XmlNode WierszW_slU_KodEmRent = SlownikiXml.DajWierszW("slU_KodEmRent", oWarunkiSCH);
                               string Prawo_emr_bz_tmp_prawa = "Brak opisu dla kod emerytury i renty";

                               if (WierszW_slU_KodEmRent != null)
                               {
                                   Prawo_emr_bz_tmp_prawa = WierszW_slU_KodEmRent.Attributes[SlownikiXml.DajNazweKolumny("slU_KodEmRent", "PRAWO_EMRE_OPIS")].Value.ToString();
                               }

                               // The list is rebuilt once more for the disability-degree
                               // dictionary, again with the same period date window.
                               oWarunkiSCH.Clear();
                               oWarunekSCH = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH.m_sNazwaPola = "ST_NIEPEL_KOD";
                               oWarunekSCH.m_eOperator = eOperator.rowny;
                               oWarunekSCH.m_oWartosc = SRC_Tytul_Kod_Stopnia_Niepeln;
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH.m_sNazwaPola = "DATA_OD";
                               oWarunekSCH.m_eOperator = eOperator.mniejszy_rowny;
                               oWarunekSCH.m_oWartosc = Data.ToString("yyyy-MM-dd");
                               oWarunkiSCH.Add(oWarunekSCH);
                               oWarunekSCH2 = new cWarunek("", eOperator.rowny, "");
                               oWarunekSCH2.m_sNazwaPola = "DATA_DO";
                               oWarunekSCH2.m_eOperator = eOperator.wiekszy_rowny_data;
                               oWarunekSCH2.m_oWartosc = Data.ToString("yyyy-MM-dd");
                               oWarunkiSCH.Add(oWarunekSCH2);
                               XmlNode WierszW_slU_KodStNiep = SlownikiXml.DajWierszW("slU_KodStNiep", oWarunkiSCH);
                               string stopien_niepełn_bz_tmp_prawa = "Brak opisu dla kod stopnia niepełnosprawności";

                               if (WierszW_slU_KodStNiep != null)
                               {
                                   stopien_niepełn_bz_tmp_prawa = WierszW_slU_KodStNiep.Attributes[SlownikiXml.DajNazweKolumny("slU_KodStNiep", "ST_NIEPEL_OPIS")].Value.ToString();
                               }

                               // The p2 text joins the three descriptions as title, a space,
                               // pension right, a comma and a space, then disability degree. For
                               // example, descriptions T, P and N give T P, N.
                               string sPojedyncyOpis = Opis_ktm_cor_tk + " " + Prawo_emr_bz_tmp_prawa + ", " + stopien_niepełn_bz_tmp_prawa;

                                // p1 holds the raw triple as nested p1 to p3 in query column
                                // order. An empty title code is written as 0000 and an empty
                                // pension or disability code as 0, so an all-NULL triple appears
                                // as 0000, 0, 0.
                                xml.WriteStartElement("p1");
                                for (int ii = 0; ii < rdr1.FieldCount; ii++)
                                {
                                    string PoleDoRapNew = "p" + (ii + 1).ToString();
                                    string PoleDoRap = "";
                                    object VGetValue = rdr1.GetValue(ii);
                                    if (VGetValue.ToString().Length > 0)
                                    {
                                        PoleDoRap = VGetValue.ToString();
                                    }
                                    else
                                    {
                                       if (ii == 0)
                                           PoleDoRap = "0000";
                                       else
                                        PoleDoRap = "0";   
                                    }
                                    xml.WriteElementString(PoleDoRapNew, PoleDoRap);
                                    xml.WriteWhitespace("\n  ");
                                }
                                xml.WriteEndElement();
                                xml.WriteElementString("p2", sPojedyncyOpis);
                                
                                

                                #region Podzapytanie

                                // The next three scalar queries find the highest I_1_1IDRAPS for
                                // this triple among the period's RCA, RZA and RPA documents.
                                // SqlCommand2Da is reused, and each new CommandText replaces the
                                // previous query.
                                DbCommand SqlCommand2Da = UtworzCommand(m_Connection, false);
                             
                                SqlCommand2Da.CommandText = "  SELECT MAX(I_1_1IDRAPS) FROM ZUSRCA,UBEZP_ZUSRCA " +
                                                          "     where		ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     FILTRSERIA +
                                                          "		UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                          "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                          "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                          "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                          "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;

                                // MAX over no matching rows yields one NULL value, which ToString
                                // turns into an empty string.
                                string chaRCA = SqlCommand2Da.ExecuteScalar().ToString();

                                
                                SqlCommand2Da.CommandText = "  SELECT  MAX(I_1_1IDRAPS) FROM ZUSRZA,UBEZP_ZUSRZA " +
                                                          "     where		ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                          FILTRSERIA +
                                                          "		UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                          "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                          "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                          "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                          "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;

                                string chaRZA = SqlCommand2Da.ExecuteScalar().ToString();
                                

                                // RPA rows hold the triple in III_A_5 columns, so this query
                                // filters on those columns instead of the III_B_1 ones.
                                SqlCommand2Da.CommandText = "  SELECT MAX(I_1_1IDRAPS) FROM ZUSRPA,UBEZP_ZUSRPA " +
                                                          "     where		ZUSRPA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                          FILTRSERIA +
                                                          "		UBEZP_ZUSRPA.Id_DOK_NAD = ZUSRPA.ID_DOKUMENT  AND     UBEZP_ZUSRPA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                          "    UBEZP_ZUSRPA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                          "      AND [III_A_5_1kodtytub] " + SRC_Tytul_Tytul +
                                                          "    AND [III_A_5_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                          "    AND [III_A_5_3stniep] " + SRC_Tytul_Stopin_Niepeln;


                                string chaRPA = SqlCommand2Da.ExecuteScalar().ToString();

                                //Znajdowanie bardziej aktualnych ID
                                int chaRCA_INI = 0;
                                // TryParse turns an empty or non-numeric result into 0, so a
                                // missing document kind loses every comparison below.
                                int.TryParse(chaRCA, out chaRCA_INI);

                                int chaRZA_INI = 0;
                                int.TryParse(chaRZA, out chaRZA_INI);

                                int chaRPA_INI = 0;
                                int.TryParse(chaRPA, out chaRPA_INI);

                                 // All three comparisons use the integers parsed before any
                                 // reassignment. With RCA 2, RZA 1 and RPA 0, chaRZA becomes "2"
                                 // and chaRCA stays "2". With RCA 1, RZA 3 and RPA 2, chaRCA
                                 // becomes "3" at the second test and then "2" at the third, since
                                 // 2 > 1, while chaRZA stays "3".
                                 if(chaRCA_INI >  chaRZA_INI)
                                 {
                                      chaRZA = chaRCA;
                                 }
                                 if(chaRZA_INI >  chaRCA_INI)
                                 {
                                      chaRCA = chaRZA;
                                 }
                                 
                                 if(chaRPA_INI >  chaRCA_INI )
                                 {
                                       chaRCA = chaRPA;
                                 }
                        
                                 // Each ID becomes a quoted equality with any single quotes
                                 // doubled, for example = '3'. An empty ID becomes = '', and these
                                 // strings are appended directly after I_1_1IDRAPS in the queries
                                 // below.
                                 chaRCA = "= '" + chaRCA.Replace("'", "''") +"'" ;
                                 chaRZA = "= '" + chaRZA.Replace("'", "''") +"'" ;
                                 chaRPA = "= '" + chaRPA.Replace("'", "''") + "'";

                                 // Finds the newest set in ZESTAW containing an RCA document with
                                 // the chosen ID and triple for this insured person and period.
                                 // Sets are ordered by DATA_WYS, then DATA_UTW_ZEST, then
                                 // ID_ZESTAW, all descending, and only the top row is kept.
                                 SqlCommand2Da.CommandText = "  select distinct TOP 1 ZESTAW_DOKUM.ID_ZESTAW,ZESTAW.DATA_WYS,ZESTAW.DATA_UTW_ZEST from ZESTAW_DOKUM,ZESTAW  where ZESTAW.ID = ZESTAW_DOKUM.ID_ZESTAW AND ZESTAW_DOKUM.ID_DOKUMENT in  " +
                                                           " (Select ZUSRCA.ID_DOKUMENT FROM ZUSRCA,UBEZP_ZUSRCA WHERE  ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND I_1_1IDRAPS "+ chaRCA + " AND" + FILTRSERIA +
                                                           "		UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                           "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                           "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                           "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                           "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                           " )     ORDER BY ZESTAW.DATA_WYS DESC,ZESTAW.DATA_UTW_ZEST DESC ,ZESTAW_DOKUM.ID_ZESTAW DESC";




                                 // PierwszyWiersz is applied to the command only for SQLite,
                                 // before each query written with TOP 1.
                                 if (sqLite) PierwszyWiersz(SqlCommand2Da);
                                 DbDataReader rdrTemp1 = SqlCommand2Da.ExecuteReader();
                                 // When no set is found, the defaults remain: ID -1 and DateTime's
                                 // zero value, so any real date from the other query compares as
                                 // later.
                                 DateTime DateTime1 = new DateTime();
                                 DateTime DateTime2 = new DateTime();
                                 int Zsestaw = -1;
                         
                                    // Only the first row is read. Its set ID goes to Zsestaw, and
                                    // each date is read only when its text is not empty; otherwise
                                    // that date keeps the zero default.
                                    rdrTemp1.Read();
                                    if (rdrTemp1.HasRows)
                                    {
                                        object tempDa = rdrTemp1.GetValue(0);
                                        if (tempDa != null)
                                        {
                                            Zsestaw = rdrTemp1.GetInt32(0);
                                        }
                                        tempDa = rdrTemp1.GetValue(1);
                                        if (tempDa != null && tempDa.ToString().Length > 0)
                                        {
                                            DateTime1 = rdrTemp1.GetDateTime(1);
                                        }
                                        tempDa = rdrTemp1.GetValue(2);
                                        if (tempDa != null && tempDa.ToString().Length > 0)
                                        {
                                            DateTime2 = rdrTemp1.GetDateTime(2);
                                        }
                                    }

                                    rdrTemp1.Close();


                                 // The same newest-set lookup runs for RZA documents with chaRZA.
                                 // Its results go to ZsestawBO and the two BO dates.
                                 SqlCommand2Da.CommandText = "  select distinct TOP 1 ZESTAW_DOKUM.ID_ZESTAW,ZESTAW.DATA_WYS,ZESTAW.DATA_UTW_ZEST from ZESTAW_DOKUM,ZESTAW  where ZESTAW.ID = ZESTAW_DOKUM.ID_ZESTAW AND ZESTAW_DOKUM.ID_DOKUMENT in  " +
                                                         " (  Select ZUSRZA.ID_DOKUMENT FROM ZUSRZA,UBEZP_ZUSRZA WHERE ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND I_1_1IDRAPS " + chaRZA + " AND" + FILTRSERIA +
                                                         "		UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                         "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                         "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                         "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                         "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                         " )     ORDER BY ZESTAW.DATA_WYS DESC,ZESTAW.DATA_UTW_ZEST DESC ,ZESTAW_DOKUM.ID_ZESTAW DESC";

                                    if (sqLite) PierwszyWiersz(SqlCommand2Da);
                                    rdrTemp1 = SqlCommand2Da.ExecuteReader();
                                    DateTime DateTime1BO = new DateTime();
                                    DateTime DateTime2BO = new DateTime();
                                    int ZsestawBO = -1;
                                          
                                    rdrTemp1.Read();
                                    if (rdrTemp1.HasRows)
                                    {
                                        object tempDa = rdrTemp1.GetValue(0);
                                        if (tempDa != null)
                                        {
                                            ZsestawBO = rdrTemp1.GetInt32(0);
                                        }
                                        tempDa = rdrTemp1.GetValue(1);
                                        if (tempDa != null && tempDa.ToString().Length > 0)
                                        {
                                            DateTime1BO = rdrTemp1.GetDateTime(1);
                                        }
                                        tempDa = rdrTemp1.GetValue(2);
                                        if (tempDa != null && tempDa.ToString().Length > 0)
                                        {
                                            DateTime2BO = rdrTemp1.GetDateTime(2);
                                        }
                                    }

                                    rdrTemp1.Close();

                                // The same lookup runs for RPA documents with chaRPA. Only the set
                                // ID is kept, in ZsestawODP, and it limits the RPA rows read near
                                // the end of the triple.
                                SqlCommand2Da.CommandText = "  select distinct TOP 1 ZESTAW_DOKUM.ID_ZESTAW,ZESTAW.DATA_WYS,ZESTAW.DATA_UTW_ZEST from ZESTAW_DOKUM,ZESTAW  where ZESTAW.ID = ZESTAW_DOKUM.ID_ZESTAW AND ZESTAW_DOKUM.ID_DOKUMENT in  " +
                                                         " (  Select ZUSRPA.ID_DOKUMENT FROM ZUSRPA,UBEZP_ZUSRPA WHERE ZUSRPA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND I_1_1IDRAPS " + chaRPA + " AND" + FILTRSERIA +
                                                         "		UBEZP_ZUSRPA.Id_DOK_NAD = ZUSRPA.ID_DOKUMENT  AND     UBEZP_ZUSRPA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                         "    UBEZP_ZUSRPA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                         "      AND [III_A_5_1kodtytub] " + SRC_Tytul_Tytul +
                                                         "    AND [III_A_5_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                         "    AND [III_A_5_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                         " )     ORDER BY ZESTAW.DATA_WYS DESC,ZESTAW.DATA_UTW_ZEST DESC ,ZESTAW_DOKUM.ID_ZESTAW DESC";


                                    if (sqLite) PierwszyWiersz(SqlCommand2Da);
                                    rdrTemp1 = SqlCommand2Da.ExecuteReader();
                                    int ZsestawODP = -1;

                                    rdrTemp1.Read();
                                    if (rdrTemp1.HasRows)
                                    {
                                        object tempDa = rdrTemp1.GetValue(0);
                                        if (tempDa != null)
                                        {
                                            ZsestawODP = rdrTemp1.GetInt32(0);
                                        }
                               
                                    }

                                    rdrTemp1.Close();

                                    // Each if/else below overwrites ZestawGlone, so the value kept
                                    // is the one chosen by the last test. That is the RZA set when
                                    // its DATA_WYS is later than the RCA set's, otherwise the RCA
                                    // set. For example, an RCA set 10 sent before RZA set 12 gives
                                    // 12. With no RZA set it gives 10, and with neither set it
                                    // gives -1.
                                    String ZestawGlone = "0";
                                    if(ZsestawBO > Zsestaw)
                                    {
                                        ZestawGlone = ZsestawBO.ToString();
                                    }
                                    else
                                    {
                                        ZestawGlone = Zsestaw.ToString();
                                    }
                                    if(DateTime2BO > DateTime2)
                                    {
                                        ZestawGlone = ZsestawBO.ToString();
                                    }
                                    else
                                    {
                                        ZestawGlone = Zsestaw.ToString();
                                    }
                                    if(DateTime1BO > DateTime1)
                                    {
                                        ZestawGlone = ZsestawBO.ToString();
                                    }
                                    else
                                    {
                                        ZestawGlone = Zsestaw.ToString();
                                    }
                                     string ZESTAW_DOKUM_Fragment = "";

                                     // The fragment adds ZESTAW_DOKUM to the FROM list and
                                     // supplies the WHERE keyword, the set condition and a
                                     // trailing AND. Every query that appends it must therefore
                                     // end its FROM list just before it and must not have its own
                                     // WHERE.
                                     ZESTAW_DOKUM_Fragment = " ,ZESTAW_DOKUM WHERE  ZESTAW_DOKUM.ID_DOKUMENT = ID_DOK_NAD AND ZESTAW_DOKUM.ID_ZESTAW = " + ZestawGlone + " AND ";

                                #endregion

                        /************************************IV.*******************************/
                        /**********************************************************************/
                                    xml.WriteStartElement("p3");
                                    // Reads the two III_B_3 columns from RCA rows of the chosen
                                    // set, ID and triple. Only the first distinct row is written,
                                    // as p1 and p2 inside p3.
                                    SqlCommand2Da.CommandText = "SELECT DISTINCT [III_B_3_1WYMCZPRL],[III_B_3_2WYMCZPRM]    FROM ZUSRCA,UBEZP_ZUSRCA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                      FILTRSERIA +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND   	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;

                                    DbDataReader rdrTemp2 = SqlCommand2Da.ExecuteReader();
                                    rdrTemp2.Read();
                                    // With no matching row, p3 is written empty, without p1 or p2.
                                    if (rdrTemp2.HasRows)
                                    {
                                        string DaneRce="";
                                        object tempDANE = rdrTemp2.GetValue(0);


                                        if (tempDANE != null)
                                        {
                                            DaneRce =tempDANE.ToString();
                                        }
                                        xml.WriteElementString("p1", DaneRce);

                                        string DaneRcee = "";
                                        tempDANE = rdrTemp2.GetValue(1);
                                        if (tempDANE != null)
                                        {
                                            DaneRcee = tempDANE.ToString();
                                        }
                                        xml.WriteElementString("p2", DaneRcee);
                                    }
                                    rdrTemp2.Close();
                                    xml.WriteEndElement();

                                    // Under blDeclaracjaRoczna, KOD_KASY is repeated as p4 for
                                    // every triple. Under blDeclaracjaMiesieczna it was already
                                    // written once in the period's A block.
                                    if (blDeclaracjaRoczna)
                                    {
                                        xml.WriteElementString("p4", KOD_KASY);
                                    }
                                    // Closes the A element under blDeclaracjaRoczna or the B
                                    // element under blDeclaracjaMiesieczna, which leaves the
                                    // enclosing IV or BCD open for the blocks that follow.
                                    xml.WriteEndElement();


                                    //Część IV
                                    DbCommand SqlCommand3Da = UtworzCommand(m_Connection, false);
                                    DbCommand SqlCommand4Da = UtworzCommand(m_Connection, false);

                                    // The inner query gives one summed RCA row plus at most one
                                    // RZA row, since RZA is grouped by the fixed triple, and the
                                    // outer SELECT adds them. The RZA part feeds only III_C_1 to
                                    // III_C_5, and coalesce turns NULL sums into 0. The 32 outer
                                    // columns fix the p numbers: III_C_1 is p4, III_C_4 p9,
                                    // III_C_2 p14, III_C_3 p19, III_C_5 p24, the literal 0 p29,
                                    // and III_B_27 to III_B_29 are p30 to p32.
                                    SqlCommand3Da.CommandText = "  SELECT   " +
                                                                " SUM  ([III_B_4])   AS [III_B_4]  " +
                                                                ",SUM  ([III_B_5])   AS [III_B_5]  " +
                                                                ",SUM  ([III_B_6])   AS [III_B_6]  " +
                                                                ",SUM  ([III_C_1])   AS [III_C_1]  " +
                                                                ",SUM  ([III_B_7])   AS [III_B_7]  " +
                                                                ",SUM  ([III_B_8])   AS [III_B_8]  " +
                                                                ",SUM  ([III_B_9])   AS [III_B_9]  " +
                                                                ",SUM  ([III_B_10])  AS [III_B_10] " +
                                                                ",SUM  ([III_C_4])   AS [III_C_4]  " +
                                                                ",SUM  ([III_B_11])  AS [III_B_11]  " +
                                                                ",SUM  ([III_B_12])  AS [III_B_12]  " +
                                                                ",SUM  ([III_B_13])  AS [III_B_13]  " +
                                                                ",SUM  ([III_B_14])  AS [III_B_14]  " +
                                                                ",SUM  ([III_C_2])   AS [III_C_2]  " +
                                                                ",SUM  ([III_B_15])  AS [III_B_15]  " +
                                                                ",SUM  ([III_B_16])  AS [III_B_16]  " +
                                                                ",SUM  ([III_B_17])  AS [III_B_17]  " +
                                                                ",SUM  ([III_B_18])  AS [III_B_18]  " +
                                                                ",SUM  ([III_C_3])   AS [III_C_3]  " +
                                                                ",SUM  ([III_B_23])  AS [III_B_23]  " +
                                                                ",SUM  ([III_B_24])  AS [III_B_24]  " +
                                                                ",SUM  ([III_B_25])  AS [III_B_25]  " +
                                                                ",SUM  ([III_B_26])  AS [III_B_26]  " +
                                                                ",SUM  ([III_C_5])   AS [III_C_5]  " +
                                                                ",SUM  ([III_B_19])  AS [III_B_19]  " +
                                                                ",SUM  ([III_B_20])  AS [III_B_20]  " +
                                                                ",SUM  ([III_B_21])  AS [III_B_21]  " +
                                                                ",SUM  ([III_B_22])  AS [III_B_22]  " +
                                                                ",0  " +
                                                                ",SUM  ([III_B_27])  AS [III_B_27]  " +
                                                                ",SUM  ([III_B_28])  AS [III_B_28]   " +
                                                                ",SUM  ([III_B_29])  AS [III_B_29]    " +
                                                                 " FROM  (" +
                                                                 "  SELECT   " +
                                                                               " coalesce(SUM([III_B_4_PODWYMER])		  ,0)  AS [III_B_4]  " +
                                                                              " ,coalesce(SUM([III_B_5_PODWYMCH])		  ,0)  AS [III_B_5]  " +
                                                                              " ,coalesce(SUM([III_B_6_PODWYMWY])		  ,0)  AS [III_B_6]  " +
                                                                              " ,coalesce(SUM([III_B_6_PODWYMZDR])	  ,0)  AS [III_C_1]  " +
                                                                              " ,coalesce(SUM([III_B_7_KWSKLEU_R_N])	  ,0)  AS [III_B_7]  " +
                                                                              " ,coalesce(SUM([III_B_8_KWSKLRU_R_N])	  ,0)  AS [III_B_8]  " +
                                                                              " ,coalesce(SUM([III_B_9_KWSKLCHU_R_N])	  ,0)  AS [III_B_9]  " +
                                                                              " ,coalesce(SUM([III_B_10_KWSKLWYU_R])	  ,0)  AS [III_B_10]  " +
                                                                              " ,coalesce(SUM([III_C_4_KWSKLZU_R])	  ,0)  AS [III_C_4]  " +
                                                                              " ,coalesce(SUM([III_B_11_KWSKLEP_R_N])	  ,0)  AS [III_B_11]  " +
                                                                              " ,coalesce(SUM([III_B_12_KWSKLRP_R_N])	  ,0)  AS [III_B_12]  " +
                                                                              " ,coalesce(SUM([III_B_13_KWSKLCHP_R])	  ,0)  AS [III_B_13]  " +
                                                                              " ,coalesce(SUM([III_B_14_KWSKLWYP_R])	  ,0)  AS [III_B_14]  " +
                                                                              " ,coalesce(SUM([III_C_2_KWSKLZP_R])	  ,0)  AS [III_C_2]  " +
                                                                              " ,coalesce(SUM([III_B_15_KWSKLEBP_R])	  ,0)  AS [III_B_15]  " +
                                                                              " ,coalesce(SUM([III_B_16_KWSKLRBP_R])	  ,0)  AS [III_B_16]  " +
                                                                              " ,coalesce(SUM([III_B_17_KWSKLCHBP_R])	  ,0)  AS [III_B_17]  " +
                                                                              " ,coalesce(SUM([III_B_18_KWSKLWYBP_R])	  ,0)  AS [III_B_18]  " +
                                                                              " ,coalesce(SUM([III_C_3_KWSKLZBP_R])	  ,0)  AS [III_C_3]  " +
                                                                              " ,coalesce(SUM([III_B_23_KWSKLEFK_R])	  ,0)  AS [III_B_23]  " +
                                                                              " ,coalesce(SUM([III_B_24_KWSKLRFK_R])	  ,0)  AS [III_B_24]  " +
                                                                              " ,coalesce(SUM([III_B_25_KWSKLCHFK_R])	  ,0)  AS [III_B_25]  " +
                                                                              " ,coalesce(SUM([III_B_26_KWSKLWYFK_R])	  ,0)  AS [III_B_26]  " +
                                                                              " ,coalesce(SUM([III_C_5_KWSKLZFK_R])	  ,0)  AS [III_C_5]  " +
                                                                              " ,coalesce(SUM([III_B_19_KWSKLEPFRON_R])  ,0)  AS [III_B_19]  " +
                                                                              " ,coalesce(SUM([III_B_20_KWSKLRPFRON_R])  ,0)  AS [III_B_20]  " +
                                                                              " ,coalesce(SUM([III_B_21_KWSKLCHPFRON_R]) ,0)  AS [III_B_21]  " +
                                                                              " ,coalesce(SUM([III_B_22_KWSKLWYPFRON_R]) ,0)  AS [III_B_22]  " +
                                                                              " ,0                                            AS [INFO]    "+
                                                                              " ,coalesce(SUM([III_B_14_KWOBPROGE])      ,0)  AS [III_B_27]     " +
                                                                              " ,coalesce(SUM([III_PPK])         ,0)  AS [III_B_28]    "+
                                                                              " ,coalesce(SUM([III_B_15_LKWSKL])         ,0)  AS [III_B_29]      "+
                                                                      " FROM ZUSRCA,UBEZP_ZUSRCA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND   	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                     "  UNION ALL  SELECT   " +
                                                                                 " SUM(0)		AS [III_B_4]  " +
                                                                                ",SUM(0)		AS [III_B_5]  " +
                                                                                ",SUM(0)		AS [III_B_6]  " +
                                                                                ",coalesce(SUM([III_B_2_PODSTWYMSK]) 	 ,0)  AS [III_C_1]  " +
                                                                                ",SUM(0)		AS [III_B_7]  " +
                                                                                ",SUM(0)		AS [III_B_8]  " +
                                                                                ",SUM(0)		AS [III_B_9]  " +
                                                                                ",SUM(0)		AS [III_B_10]  " +
                                                                                ",coalesce(SUM([III_B_5_KWSKLZU_R]) 		 ,0)  AS [III_C_4]  " +
                                                                                ",SUM(0)		AS [III_B_11]  " +
                                                                                ",SUM(0)		AS [III_B_12]  " +
                                                                                ",SUM(0)		AS [III_B_13]  " +
                                                                                ",SUM(0)		AS [III_B_14]  " +
                                                                                ",coalesce(SUM([III_B_3_KWSKLZP_R]) 		 ,0)  AS [III_C_2]  " +
                                                                                ",SUM(0)		AS [III_B_15]  " +
                                                                                ",SUM(0)		AS [III_B_16]  " +
                                                                                ",SUM(0)		AS [III_B_17]  " +
                                                                                ",SUM(0)		AS [III_B_18]  " +
                                                                                ",coalesce(SUM([III_B_4_KWSKLZBP_R]) 		 ,0)  AS [III_C_3]  " +
                                                                                ",SUM(0)		AS [III_B_23]  " +
                                                                                ",SUM(0)		AS [III_B_24]  " +
                                                                                ",SUM(0)		AS [III_B_25]  " +
                                                                                ",SUM(0)		AS [III_B_26]  " +
                                                                                ",coalesce(SUM([III_B_6_KWSKLZFK_R])  	 ,0)  AS [III_C_5]  " +
                                                                                ",SUM(0)		AS [III_B_19]  " +
                                                                                ",SUM(0)		AS [III_B_20]  " +
                                                                                ",SUM(0)		AS [III_B_21]  " +
                                                                                ",SUM(0)		AS [III_B_22]  " +
                                                                                ",0             AS [INFO]   " +
                                                                                ",SUM(0)                            AS [III_B_27]     " +
                                                                                ",SUM(0)                            AS [III_B_28]     " +
                                                                                ",SUM(0)                            AS [III_B_29]       " +
                                                                      " FROM ZUSRZA,UBEZP_ZUSRZA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                          FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND   	UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "     AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "   AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln + 
                                                                     " GROUP BY     [III_B_1_1kodtytub],[III_B_1_2prdoem] ,[III_B_1_3stniep] " + 
                                                                     " ) WYNIK";

                                    // Access has no coalesce, so each column uses
                                    // iif(isnull(x),0,x) inside SUM, and the zero columns are
                                    // written as iif(isnull(0),0,0). When msAccess is set, this
                                    // text replaces the query built above, with the same column
                                    // order.
                                    if (msAccess)
                                    {
                       SqlCommand3Da.CommandText = "  SELECT   " +
                                                                "SUM ([III_B_4])  AS [III_B_4]  " +
                                                                                ",SUM ([III_B_5])  AS [III_B_5]  " +
                                                                                ",SUM ([III_B_6])  AS [III_B_6]  " +
                                                                                ",SUM ([III_C_1])  AS [III_C_1]  " +
                                                                                ",SUM ([III_B_7])  AS [III_B_7]  " +
                                                                                ",SUM ([III_B_8])  AS [III_B_8]  " +
                                                                                ",SUM ([III_B_9])  AS [III_B_9]  " +
                                                                                ",SUM ([III_B_10]) AS [III_B_10] " +
                                                                                ",SUM ([III_C_4])  AS [III_C_4]  " +
                                                                                ",SUM ([III_B_11]) AS [III_B_11]  " +
                                                                                ",SUM ([III_B_12]) AS [III_B_12]  " +
                                                                                ",SUM ([III_B_13]) AS [III_B_13]  " +
                                                                                ",SUM ([III_B_14]) AS [III_B_14]  " +
                                                                                ",SUM ([III_C_2])  AS [III_C_2]  " +
                                                                                ",SUM ([III_B_15]) AS [III_B_15]  " +
                                                                                ",SUM ([III_B_16]) AS [III_B_16]  " +
                                                                                ",SUM ([III_B_17]) AS [III_B_17]  " +
                                                                                ",SUM ([III_B_18]) AS [III_B_18]  " +
                                                                                ",SUM ([III_C_3])  AS [III_C_3]  " +
                                                                                ",SUM ([III_B_23]) AS [III_B_23]  " +
                                                                                ",SUM ([III_B_24]) AS [III_B_24]  " +
                                                                                ",SUM ([III_B_25]) AS [III_B_25]  " +
                                                                                ",SUM ([III_B_26]) AS [III_B_26]  " +
                                                                                ",SUM ([III_C_5])  AS [III_C_5]  " +
                                                                                ",SUM ([III_B_19]) AS [III_B_19]  " +
                                                                                ",SUM ([III_B_20]) AS [III_B_20]  " +
                                                                                ",SUM ([III_B_21]) AS [III_B_21]  " +
                                                                                ",SUM ([III_B_22]) AS [III_B_22]  " +
                                                                                ",0  " +
                                                                                ",SUM ([III_B_27]) AS [III_B_27]  " +
                                                                                ",SUM ([III_B_28]) AS [III_B_28]   " +
                                                                                ",SUM ([III_B_29]) AS [III_B_29]     " +
                                                                 " FROM  (" +
                                                                 "  SELECT   " +
                                                                           " SUM (iif(isnull([III_B_4_PODWYMER])		,0,[III_B_4_PODWYMER])		)  AS [III_B_4]  " +
                                                                          " ,SUM (iif(isnull([III_B_5_PODWYMCH])		,0,[III_B_5_PODWYMCH])		)  AS [III_B_5]  " +
                                                                          " ,SUM (iif(isnull([III_B_6_PODWYMWY])		,0,[III_B_6_PODWYMWY])		)  AS [III_B_6]  " +
                                                                          " ,SUM (iif(isnull([III_B_6_PODWYMZDR])		,0,[III_B_6_PODWYMZDR])		)  AS [III_C_1]  " +
                                                                          " ,SUM (iif(isnull([III_B_7_KWSKLEU_R_N])	,0,[III_B_7_KWSKLEU_R_N])	)  AS [III_B_7]  " +
                                                                          " ,SUM (iif(isnull([III_B_8_KWSKLRU_R_N])	,0,[III_B_8_KWSKLRU_R_N])	)  AS [III_B_8]  " +
                                                                          " ,SUM (iif(isnull([III_B_9_KWSKLCHU_R_N])	,0,[III_B_9_KWSKLCHU_R_N])	)  AS [III_B_9]  " +
                                                                          " ,SUM (iif(isnull([III_B_10_KWSKLWYU_R])	,0,[III_B_10_KWSKLWYU_R])	)  AS [III_B_10]  " +
                                                                          " ,SUM (iif(isnull([III_C_4_KWSKLZU_R])		,0,[III_C_4_KWSKLZU_R])		)  AS [III_C_4]  " +
                                                                          " ,SUM (iif(isnull([III_B_11_KWSKLEP_R_N])	,0,[III_B_11_KWSKLEP_R_N])	)  AS [III_B_11]  " +
                                                                          " ,SUM (iif(isnull([III_B_12_KWSKLRP_R_N])	,0,[III_B_12_KWSKLRP_R_N])	)  AS [III_B_12]  " +
                                                                          " ,SUM (iif(isnull([III_B_13_KWSKLCHP_R])	,0,[III_B_13_KWSKLCHP_R])	)  AS [III_B_13]  " +
                                                                          " ,SUM (iif(isnull([III_B_14_KWSKLWYP_R])	,0,[III_B_14_KWSKLWYP_R])	)  AS [III_B_14]  " +
                                                                          " ,SUM (iif(isnull([III_C_2_KWSKLZP_R])		,0,[III_C_2_KWSKLZP_R])		)  AS [III_C_2]  " +
                                                                          " ,SUM (iif(isnull([III_B_15_KWSKLEBP_R])	,0,[III_B_15_KWSKLEBP_R])	)  AS [III_B_15]  " +
                                                                          " ,SUM (iif(isnull([III_B_16_KWSKLRBP_R])	,0,[III_B_16_KWSKLRBP_R])	)  AS [III_B_16]  " +
                                                                          " ,SUM (iif(isnull([III_B_17_KWSKLCHBP_R])	,0,[III_B_17_KWSKLCHBP_R])	)  AS [III_B_17]  " +
                                                                          " ,SUM (iif(isnull([III_B_18_KWSKLWYBP_R])	,0,[III_B_18_KWSKLWYBP_R])	)  AS [III_B_18]  " +
                                                                          " ,SUM (iif(isnull([III_C_3_KWSKLZBP_R])		,0,[III_C_3_KWSKLZBP_R])	)  AS [III_C_3]  " +
                                                                          " ,SUM (iif(isnull([III_B_23_KWSKLEFK_R])	,0,[III_B_23_KWSKLEFK_R])	)  AS [III_B_23]  " +
                                                                          " ,SUM (iif(isnull([III_B_24_KWSKLRFK_R])	,0,[III_B_24_KWSKLRFK_R])	)  AS [III_B_24]  " +
                                                                          " ,SUM (iif(isnull([III_B_25_KWSKLCHFK_R])	,0,[III_B_25_KWSKLCHFK_R])	)  AS [III_B_25]  " +
                                                                          " ,SUM (iif(isnull([III_B_26_KWSKLWYFK_R])	,0,[III_B_26_KWSKLWYFK_R])	)  AS [III_B_26]  " +
                                                                          " ,SUM (iif(isnull([III_C_5_KWSKLZFK_R])		,0,[III_C_5_KWSKLZFK_R])	)  AS [III_C_5]  " +
                                                                          " ,SUM (iif(isnull([III_B_19_KWSKLEPFRON_R])	,0,[III_B_19_KWSKLEPFRON_R])	)  AS [III_B_19]  " +
                                                                          " ,SUM (iif(isnull([III_B_20_KWSKLRPFRON_R])	,0,[III_B_20_KWSKLRPFRON_R])	)  AS [III_B_20]  " +
                                                                          " ,SUM (iif(isnull([III_B_21_KWSKLCHPFRON_R]) ,0,[III_B_21_KWSKLCHPFRON_R]) )  AS [III_B_21]  " +
                                                                          " ,SUM (iif(isnull([III_B_22_KWSKLWYPFRON_R]) ,0,[III_B_22_KWSKLWYPFRON_R]) )  AS [III_B_22]  " +
                                                                          " ,0  " +
                                                                          " ,SUM (III_B_14_KWOBPROGE)    AS [III_B_27]  " +
                                                                          " ,SUM (III_PPK) AS [III_B_28]   " +
                                                                          " ,SUM (III_B_15_LKWSKL) AS [III_B_29]     " +
                                                                      " FROM  ZUSRCA,UBEZP_ZUSRCA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                      "    UNION ALL   SELECT   " +
                                                                                 " SUM (iif(isnull(0)		,0,0)		)  AS [III_B_4]  " +
                                                                                ",SUM (iif(isnull(0)		,0,0)		)  AS [III_B_5]  " +
                                                                                ",SUM (iif(isnull(0)		,0,0)		)  AS [III_B_6]  " +
                                                                                ",SUM (iif(isnull([III_B_2_PODSTWYMSK])		,0,[III_B_2_PODSTWYMSK])		)  AS [III_C_1]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_7]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_8]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_9]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_10]  " +
                                                                                ",SUM (iif(isnull([III_B_5_KWSKLZU_R])		,0,[III_B_5_KWSKLZU_R])		)  AS [III_C_4]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_11]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_12]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_13]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_14]  " +
                                                                                ",SUM (iif(isnull([III_B_3_KWSKLZP_R])		,0,[III_B_3_KWSKLZP_R])		)  AS [III_C_2]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_15]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_16]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_17]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_18]  " +
                                                                                ",SUM (iif(isnull([III_B_4_KWSKLZBP_R])		,0,[III_B_4_KWSKLZBP_R])	)  AS [III_C_3]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_23]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_24]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_25]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_26]  " +
                                                                                ",SUM (iif(isnull([III_B_6_KWSKLZFK_R])		,0,[III_B_6_KWSKLZFK_R])	)  AS [III_C_5]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	) AS [III_B_19]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	) AS [III_B_20]  " +
                                                                                ",SUM (iif(isnull(0)     ,0,0)   ) AS [III_B_21]  " +
                                                                                ",SUM (iif(isnull(0)     ,0,0)   ) AS [III_B_22]  " +
                                                                                ",0  " +
                                                                                ",SUM (0) " +
                                                                                ",SUM (0) " +
                                                                                ",SUM (0)   " +
                                                                      " FROM  ZUSRZA,UBEZP_ZUSRZA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                          FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "   AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                     " GROUP BY     [III_B_1_1kodtytub],[III_B_1_2prdoem],[III_B_1_3stniep] ORDER BY 1,2,3 " +
                                                                     " )";
                            }

                            // This query has the same shape and column order as SqlCommand3Da but
                            // covers SERIA below 6, with a different source mapping. Both III_B_5
                            // and III_B_6 sum III_B_5_PODWYMCIW, III_B_10 sums III_B_13_KWSKLWYP,
                            // and III_C_4 sums III_B_10_KWSKLZDR. III_B_13 to III_B_26 and
                            // III_C_2, III_C_3 and III_C_5 are zero. The RZA part fills III_C_1
                            // from III_B_2_PODSTWYMSK and III_C_4 from III_B_3_KWSKLADKI.
                            SqlCommand4Da.CommandText = " SELECT   " +
                                                                " SUM  ([III_B_4])   AS [III_B_4]  " +
                                                                ",SUM  ([III_B_5])   AS [III_B_5]  " +
                                                                ",SUM  ([III_B_6])   AS [III_B_6]  " +
                                                                ",SUM  ([III_C_1])   AS [III_C_1]  " +
                                                                ",SUM  ([III_B_7])   AS [III_B_7]  " +
                                                                ",SUM  ([III_B_8])   AS [III_B_8]  " +
                                                                ",SUM  ([III_B_9])   AS [III_B_9]  " +
                                                                ",SUM  ([III_B_10])  AS [III_B_10] " +
                                                                ",SUM  ([III_C_4])   AS [III_C_4]  " +
                                                                ",SUM  ([III_B_11])  AS [III_B_11]  " +
                                                                ",SUM  ([III_B_12])  AS [III_B_12]  " +
                                                                ",SUM  ([III_B_13])  AS [III_B_13]  " +
                                                                ",SUM  ([III_B_14])  AS [III_B_14]  " +
                                                                ",SUM  ([III_C_2])   AS [III_C_2]  " +
                                                                ",SUM  ([III_B_15])  AS [III_B_15]  " +
                                                                ",SUM  ([III_B_16])  AS [III_B_16]  " +
                                                                ",SUM  ([III_B_17])  AS [III_B_17]  " +
                                                                ",SUM  ([III_B_18])  AS [III_B_18]  " +
                                                                ",SUM  ([III_C_3])   AS [III_C_3]  " +
                                                                ",SUM  ([III_B_23])  AS [III_B_23]  " +
                                                                ",SUM  ([III_B_24])  AS [III_B_24]  " +
                                                                ",SUM  ([III_B_25])  AS [III_B_25]  " +
                                                                ",SUM  ([III_B_26])  AS [III_B_26]  " +
                                                                ",SUM  ([III_C_5])   AS [III_C_5]  " +
                                                                ",SUM  ([III_B_19])  AS [III_B_19]  " +
                                                                ",SUM  ([III_B_20])  AS [III_B_20]  " +
                                                                ",SUM  ([III_B_21])  AS [III_B_21]  " +
                                                                ",SUM  ([III_B_22])  AS [III_B_22]  " +
                                                                ",0  " +
                                                                ",SUM  ([III_B_27])  AS [III_B_27]  " +
                                                                ",SUM  ([III_B_28])  AS [III_B_28]   " +
                                                                ",SUM  ([III_B_29])  AS [III_B_29]     " +
                                                                " FROM  (" +
                                                                 "  SELECT   " +
                                                                               " coalesce(SUM([III_B_4_PODWYMER])	  ,0)  AS [III_B_4]  " +
                                                                              " ,coalesce(SUM([III_B_5_PODWYMCIW])	  ,0)  AS [III_B_5]  " +
                                                                              " ,coalesce(SUM([III_B_5_PODWYMCIW])	  ,0)  AS [III_B_6]  " +
                                                                              " ,coalesce(SUM([III_B_6_PODWYMZDR])	  ,0)  AS [III_C_1]  " +
                                                                              " ,coalesce(SUM([III_B_7_KWSKLEU_R])	  ,0)  AS [III_B_7]  " +
                                                                              " ,coalesce(SUM([III_B_8_KWSKLRU_R])	  ,0)  AS [III_B_8]  " +
                                                                              " ,coalesce(SUM([III_B_9_KWSKLCH_R])	  ,0)  AS [III_B_9]  " +
                                                                              " ,coalesce(SUM([III_B_13_KWSKLWYP])	  ,0)  AS [III_B_10]  " +
                                                                              " ,coalesce(SUM([III_B_10_KWSKLZDR])	  ,0)  AS [III_C_4]  " +
                                                                              " ,coalesce(SUM([III_B_11_KWSKLEP_R])	  ,0)  AS [III_B_11]  " +
                                                                              " ,coalesce(SUM([III_B_12_KWSKLRP_R])     ,0)  AS [III_B_12]  " +
                                                                              " ,SUM(0)	                 AS [III_B_13]  " +
                                                                              " ,SUM(0)	                 AS [III_B_14]  " +
                                                                              " ,SUM(0)	                 AS [III_C_2]  " +
                                                                              " ,SUM(0)	                 AS [III_B_15]  " +
                                                                              " ,SUM(0)	                 AS [III_B_16]  " +
                                                                              " ,SUM(0)	                 AS [III_B_17]  " +
                                                                              " ,SUM(0)	                 AS [III_B_18]  " +
                                                                              " ,SUM(0)	                 AS [III_C_3]  " +
                                                                              " ,SUM(0)	                 AS [III_B_23]  " +
                                                                              " ,SUM(0)	                 AS [III_B_24]  " +
                                                                              " ,SUM(0)	                 AS [III_B_25]  " +
                                                                              " ,SUM(0)	                 AS [III_B_26]  " +
                                                                              " ,SUM(0)	                 AS [III_C_5]  " +
                                                                              " ,SUM(0)	                 AS [III_B_19]  " +
                                                                              " ,SUM(0)	                 AS [III_B_20]  " +
                                                                              " ,SUM(0) 	                 AS [III_B_21]  " +
                                                                              " ,SUM(0)  	                 AS [III_B_22]  " +
                                                                              " ,0                                  AS [INFO]    " +
                                                                              " ,coalesce(SUM([III_B_14_KWOBPROGE])      	  ,0)  AS [III_B_27]     " +
                                                                              " ,coalesce(SUM([III_PPK])         	  ,0)  AS [III_B_28]     " +
                                                                              " ,coalesce(SUM([III_B_15_LKWSKL])         	  ,0)  AS [III_B_29]       " +
                                                                      " FROM ZUSRCA,UBEZP_ZUSRCA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND   	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "  AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                     "  UNION ALL  SELECT   " +
                                                                                 " SUM(0)	AS [III_B_4]  " +
                                                                                ",SUM(0)	AS [III_B_5]  " +
                                                                                ",SUM(0)	AS [III_B_6]  " +
                                                                                ",coalesce(SUM([III_B_2_PODSTWYMSK])		, 0)	AS [III_C_1]  " +
                                                                                ",SUM(0)	AS [III_B_7]  " +
                                                                                ",SUM(0)	AS [III_B_8]  " +
                                                                                ",SUM(0)	AS [III_B_9]  " +
                                                                                ",SUM(0)	AS [III_B_10]  " +
                                                                                ",coalesce(SUM([III_B_3_KWSKLADKI])			    , 0)	AS [III_C_4]  " +
                                                                                ",SUM(0)	AS [III_B_11]  " +
                                                                                ",SUM(0)	AS [III_B_12]  " +
                                                                                ",SUM(0)	AS [III_B_13]  " +
                                                                                ",SUM(0)	AS [III_B_14]  " +
                                                                                ",SUM(0)	AS [III_C_2]  " +
                                                                                ",SUM(0)	AS [III_B_15]  " +
                                                                                ",SUM(0)	AS [III_B_16]  " +
                                                                                ",SUM(0)	AS [III_B_17]  " +
                                                                                ",SUM(0)	AS [III_B_18]  " +
                                                                                ",SUM(0)	AS [III_C_3]  " +
                                                                                ",SUM(0)	AS [III_B_23]  " +
                                                                                ",SUM(0)	AS [III_B_24]  " +
                                                                                ",SUM(0)	AS [III_B_25]  " +
                                                                                ",SUM(0)	AS [III_B_26]  " +
                                                                                ",SUM(0) 	AS [III_C_5]  " +
                                                                                ",SUM(0)	AS [III_B_19]  " +
                                                                                ",SUM(0)	AS [III_B_20]  " +
                                                                                ",SUM(0)	AS [III_B_21]  " +
                                                                                ",SUM(0)	AS [III_B_22]  " +
                                                                                ",0         AS [INFO]   " +
                                                                                ",SUM(0)                           	AS [III_B_27]     " +
                                                                                ",SUM(0)                            	AS [III_B_28]     " +
                                                                                ",SUM(0)                            	AS [III_B_29]       " +
                                                                      " FROM ZUSRZA,UBEZP_ZUSRZA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                          FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND   	UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "     AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "   AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln + 
                                                                     " GROUP BY     [III_B_1_1kodtytub],[III_B_1_2prdoem] ,[III_B_1_3stniep] " + 
                                                                     " ) WYNIK";

                                // This Access text replaces the query above when msAccess is set.
                                // It keeps the same column order, but position 29 of the inner RCA
                                // select is NULL rather than 0, and III_B_27 to III_B_29 are
                                // summed without isnull.
                                if (msAccess)
                                {
                  SqlCommand4Da.CommandText = "  SELECT   " +
                                                                    "SUM ([III_B_4])  AS [III_B_4]  " +
                                                                                    ",SUM ([III_B_5])  AS [III_B_5]  " +
                                                                                    ",SUM ([III_B_6])  AS [III_B_6]  " +
                                                                                    ",SUM ([III_C_1])  AS [III_C_1]  " +
                                                                                    ",SUM ([III_B_7])  AS [III_B_7]  " +
                                                                                    ",SUM ([III_B_8])  AS [III_B_8]  " +
                                                                                    ",SUM ([III_B_9])  AS [III_B_9]  " +
                                                                                    ",SUM ([III_B_10]) AS [III_B_10] " +
                                                                                    ",SUM ([III_C_4])  AS [III_C_4]  " +
                                                                                    ",SUM ([III_B_11]) AS [III_B_11]  " +
                                                                                    ",SUM ([III_B_12]) AS [III_B_12]  " +
                                                                                    ",SUM ([III_B_13]) AS [III_B_13]  " +
                                                                                    ",SUM ([III_B_14]) AS [III_B_14]  " +
                                                                                    ",SUM ([III_C_2])  AS [III_C_2]  " +
                                                                                    ",SUM ([III_B_15]) AS [III_B_15]  " +
                                                                                    ",SUM ([III_B_16]) AS [III_B_16]  " +
                                                                                    ",SUM ([III_B_17]) AS [III_B_17]  " +
                                                                                    ",SUM ([III_B_18]) AS [III_B_18]  " +
                                                                                    ",SUM ([III_C_3])  AS [III_C_3]  " +
                                                                                    ",SUM ([III_B_23]) AS [III_B_23]  " +
                                                                                    ",SUM ([III_B_24]) AS [III_B_24]  " +
                                                                                    ",SUM ([III_B_25]) AS [III_B_25]  " +
                                                                                    ",SUM ([III_B_26]) AS [III_B_26]  " +
                                                                                    ",SUM ([III_C_5])  AS [III_C_5]  " +
                                                                                    ",SUM ([III_B_19]) AS [III_B_19]  " +
                                                                                    ",SUM ([III_B_20]) AS [III_B_20]  " +
                                                                                    ",SUM ([III_B_21]) AS [III_B_21]  " +
                                                                                    ",SUM ([III_B_22]) AS [III_B_22]  " +
                                                                                    ",0  " +
                                                                                    ",SUM ([III_B_27]) AS [III_B_27]  " +
                                                                                    ",SUM ([III_B_28]) AS [III_B_28]   " +
                                                                                    ",SUM ([III_B_29]) AS [III_B_29]     " +
                                                                    " FROM  (" +
                                                                     "  SELECT   " +
                                                                               " SUM (iif(isnull([III_B_4_PODWYMER])	 ,0,[III_B_4_PODWYMER])	     )  AS [III_B_4]  " +
                                                                              " ,SUM (iif(isnull([III_B_5_PODWYMCIW])	 ,0,[III_B_5_PODWYMCIW])	 )  AS [III_B_5]  " +
                                                                              " ,SUM (iif(isnull([III_B_5_PODWYMCIW])	 ,0,[III_B_5_PODWYMCIW])	 )  AS [III_B_6]  " +
                                                                              " ,SUM (iif(isnull([III_B_6_PODWYMZDR])	 ,0,[III_B_6_PODWYMZDR])	 )  AS [III_C_1]  " +
                                                                              " ,SUM (iif(isnull([III_B_7_KWSKLEU_R])	 ,0,[III_B_7_KWSKLEU_R])	 )  AS [III_B_7]  " +
                                                                              " ,SUM (iif(isnull([III_B_8_KWSKLRU_R])	 ,0,[III_B_8_KWSKLRU_R])	 )  AS [III_B_8]  " +
                                                                              " ,SUM (iif(isnull([III_B_9_KWSKLCH_R])	 ,0,[III_B_9_KWSKLCH_R])	 )  AS [III_B_9]  " +
                                                                              " ,SUM (iif(isnull([III_B_13_KWSKLWYP])	 ,0,[III_B_13_KWSKLWYP])	 )  AS [III_B_10]  " +
                                                                              " ,SUM (iif(isnull([III_B_10_KWSKLZDR])	 ,0,[III_B_10_KWSKLZDR])	 )  AS [III_C_4]  " +
                                                                              " ,SUM (iif(isnull([III_B_11_KWSKLEP_R])	 ,0,[III_B_11_KWSKLEP_R])	 )  AS [III_B_11]  " +
                                                                              " ,SUM (iif(isnull([III_B_12_KWSKLRP_R])   ,0,[III_B_12_KWSKLRP_R])    )  AS [III_B_12]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_13]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_14]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_C_2]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_15]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_16]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_17]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_18]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_C_3]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_23]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_24]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_25]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_26]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_C_5]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_19]  " +
                                                                              " ,SUM (iif(isnull(0)	                     ,0,0)	                     )  AS [III_B_20]  " +
                                                                              " ,SUM (iif(isnull(0) 	                     ,0,0) 	                     )  AS [III_B_21]  " +
                                                                              " ,SUM (iif(isnull(0)  	                     ,0,0)  	                 )  AS [III_B_22]  " +
                                                                              " ,NULL  " +
                                                                              " ,SUM            ([III_B_14_KWOBPROGE])                                  AS [III_B_27]  " +
                                                                              " ,SUM            ([III_PPK])                                     AS [III_B_28]   " +
                                                                              " ,SUM            ([III_B_15_LKWSKL])                                     AS [III_B_29]     " +
                                                                      " FROM  ZUSRCA,UBEZP_ZUSRCA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                      "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                     "    UNION ALL   SELECT   " +
                                                                                 " SUM (iif(isnull(0)		,0,0)		)  AS [III_B_4]  " +
                                                                                ",SUM (iif(isnull(0)		,0,0)		)  AS [III_B_5]  " +
                                                                                ",SUM (iif(isnull(0)		,0,0)		)  AS [III_B_6]  " +
                                                                                ",SUM (iif(isnull([III_B_2_PODSTWYMSK])		,0,[III_B_2_PODSTWYMSK])		)  AS [III_C_1]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_7]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_8]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_9]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_B_10]  " +
                                                                                ",SUM (iif(isnull([III_B_3_KWSKLADKI])		,0,[III_B_3_KWSKLADKI])		)  AS [III_C_4]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_11]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_12]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_13]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_14]  " +
                                                                                ",SUM (iif(isnull(0)		,0,0)	)  AS [III_C_2]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_15]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_16]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_17]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_18]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_C_3]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_23]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_24]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_25]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_26]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)   )  AS [III_C_5]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_19]  " +
                                                                                ",SUM (iif(isnull(0)	    ,0,0)	)  AS [III_B_20]  " +
                                                                                ",SUM (iif(isnull(0)     ,0,0)   )  AS [III_B_21]  " +
                                                                                ",SUM (iif(isnull(0)     ,0,0)   )  AS [III_B_22]  " +
                                                                                ",0  " +
                                                                                ",SUM (0) " +
                                                                                ",SUM (0) " +
                                                                                ",SUM (0)   " +
                                                                      " FROM  ZUSRZA,UBEZP_ZUSRZA " + ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                          FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln + 
                                                                     " GROUP BY     [III_B_1_1kodtytub],[III_B_1_2prdoem],[III_B_1_3stniep] ORDER BY 1,2,3 " +
                                                                     " )";
                                }

                            // These two flags decide which sum blocks are written.
                            // ConDataACheckZUSRCA becomes true when RCA rows, or failing that RZA
                            // rows, with SERIA below 6 exist in the chosen set.
                            // ConDataACheckZUSRZA becomes true when such rows exist with SERIA
                            // above 5. Only HasRows is checked, and no row is read.
                            bool ConDataACheckZUSRCA = false;
                            bool ConDataACheckZUSRZA = false;
                            
                            DbCommand SqlCommandCA = UtworzCommand(m_Connection, false);
                            // The SELECT text ends at the table list, because
                            // ZESTAW_DOKUM_Fragment supplies the join table, the WHERE keyword and
                            // the set condition that follow.
                            SqlCommandCA.CommandText = " select ID_DOK_NAD  FROM ZUSRCA,UBEZP_ZUSRCA " ;

                                SqlCommandCA.CommandText +=     ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND   	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;

                                // When this reader has rows, it stays open until just before
                                // SqlCommandCA2 executes.
                                DbDataReader rdrTemp5 = SqlCommandCA.ExecuteReader();
                                if (rdrTemp5.HasRows)
                                {
                                    ConDataACheckZUSRCA = true;
                                }
                                else
                                {
                                    rdrTemp5.Close();
                                    // Only when RCA has no series-below-6 rows is the same check
                                    // repeated on RZA rows, using chaRZA.
                                    SqlCommandCA.CommandText = "SELECT ID_DOK_NAD  FROM  ZUSRZA,UBEZP_ZUSRZA ";

                                    SqlCommandCA.CommandText +=       ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                      FILTRSERIA_WYLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;
                                    rdrTemp5 = SqlCommandCA.ExecuteReader();
                                    if (rdrTemp5.HasRows)
                                    {
                                        // A match found in RZA alone also sets
                                        // ConDataACheckZUSRCA, so that flag covers both document
                                        // kinds for SERIA below 6.
                                        ConDataACheckZUSRCA = true;
                                    }
                                }


                                DbCommand SqlCommandCA2 = UtworzCommand(m_Connection, false);
                                // The second pair of checks uses FILTRSERIA_WLACZ, testing RCA
                                // first and then RZA for rows with SERIA above 5.
                                SqlCommandCA2.CommandText = " select ID_DOK_NAD  FROM ZUSRCA,UBEZP_ZUSRCA ";   
                                
                                SqlCommandCA2.CommandText +=       ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                          FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND   	UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;

                                // Closes the reader left from the first pair of checks, whichever
                                // of its two queries ran last, before the next reader starts.
                                rdrTemp5.Close();
                                rdrTemp5 = SqlCommandCA2.ExecuteReader();
                                if (rdrTemp5.HasRows)
                                {
                                    ConDataACheckZUSRZA = true;
                                }
                                else
                                {
                                    rdrTemp5.Close();
                                    SqlCommandCA2.CommandText = "select ID_DOK_NAD  FROM  ZUSRZA,UBEZP_ZUSRZA ";

                                    SqlCommandCA2.CommandText +=       ZESTAW_DOKUM_Fragment +
                                                                     "	ZUSRZA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " + 
                                                                     "	I_1_1IDRAPS " + chaRZA + " AND" +
                                                                      FILTRSERIA_WLACZ +
                                                                     "	UBEZP_ZUSRZA.Id_DOK_NAD = ZUSRZA.ID_DOKUMENT  AND     UBEZP_ZUSRZA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRZA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;
                                    rdrTemp5 = SqlCommandCA2.ExecuteReader();
                                    if (rdrTemp5.HasRows)
                                    {
                                        ConDataACheckZUSRZA = true;
                                    }
                                }
                                rdrTemp5.Close();
                                // Both commands share m_Connection, so under the old MS SQL
                                // condition one close is enough and the second check finds the
                                // connection already closed.
                                if (msSQL && WersjaSQL < 9)
                                {
                                    SqlCommandCA.Connection.Close(); //Zamkniecie 
                                }
                                if (msSQL && WersjaSQL < 9)
                                {
                                    SqlCommandCA2.Connection.Close(); //Zamkniecie 
                                }
                            
                            //Zapis

                            if (SqlCommand3Da.Connection.State == ConnectionState.Closed)
                            {
                                SqlCommand3Da.Connection.Open();
                            }
                            // An aggregate SELECT without GROUP BY returns one row even when no
                            // source rows match. HasRows therefore holds here, and
                            // ConDataACheckZUSRZA is what actually decides whether the series-7
                            // block is written.
                            DbDataReader rdrTempDA = SqlCommand3Da.ExecuteReader();
                                rdrTempDA.Read();
                                if (rdrTempDA.HasRows)
                                {
                                    if (ConDataACheckZUSRZA)
                                    {
                                        // This sum block is named C under blDeclaracjaMiesieczna,
                                        // following the triple's B, and B under
                                        // blDeclaracjaRoczna, following its A.
                                        if (blDeclaracjaMiesieczna)
                                        {
                                            xml.WriteStartElement("C");
                                        }
                                        else
                                        {
                                            xml.WriteStartElement("B");
                                        }
                                        // Each column becomes p1 to p32 in order. Doubles are
                                        // written with F2 and decimals with F, and both give two
                                        // decimals under the invariant culture. For example, a
                                        // double 1234.5 becomes 1234.50. Values of other types,
                                        // such as the literal 0 or integer sums, keep their plain
                                        // ToString text.
                                        for (int pRc = 0; pRc < rdrTempDA.FieldCount; pRc++)
                                        {
                                            string Pole_pRc = "p" + (pRc + 1).ToString();
                                            string str_pRc = "";
                                            decimal dTmp = 0.0M;
                                            object getVal_pRc = rdrTempDA.GetValue(pRc);
                                            if (getVal_pRc != null)
                                            {
                                                str_pRc = getVal_pRc.ToString();
                                            }
                                            if (str_pRc.Length > 0)
                                            {
                                                if (rdrTempDA.GetFieldType(pRc) == System.Type.GetType("System.Double"))
                                                {
                                                    str_pRc = rdrTempDA.GetDouble(pRc).ToString("F2", CultureInfo.InvariantCulture); 
                                                }
                                                if (rdrTempDA.GetFieldType(pRc) == System.Type.GetType("System.Decimal"))
                                                {
                                                    str_pRc = rdrTempDA.GetDecimal(pRc).ToString("F", CultureInfo.InvariantCulture);
                                                }
                                            }
                                            else
                                            {
                                                // An empty value, which is how DBNull converts, is
                                                // written as 0.00.
                                                str_pRc = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                            }
                                            // p29 is skipped because that position holds the
                                            // literal 0 placeholder. The real p29 is written after
                                            // the loop from III_B_2_INFOPRRPOD, so in the element
                                            // it appears after p32.
                                            if (Pole_pRc != "p29")
                                            {
                                                 xml.WriteElementString(Pole_pRc, str_pRc);
                                            }
                                            xml.WriteWhitespace("\n  ");
                                        }
                                        DbCommand SqlCommand2CA = UtworzCommand(m_Connection, false);
                                        // Looks up III_B_2_INFOPRRPOD in RCA rows of the chosen
                                        // set and ID, with no SERIA filter. Only the first
                                        // distinct value is written, and with no row p29 is absent
                                        // from the block.
                                        SqlCommand2CA.CommandText = "SELECT DISTINCT [III_B_2_INFOPRRPOD] AS [III_B_2]    FROM ZUSRCA,UBEZP_ZUSRCA " +
                                            ZESTAW_DOKUM_Fragment +
                                                                     "	   ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                     "	   UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;


                                       
                                        DbDataReader rdrTempDAInfoProwaPodmiot = SqlCommand2CA.ExecuteReader();
                                        rdrTempDAInfoProwaPodmiot.Read();
                                        if (rdrTempDAInfoProwaPodmiot.HasRows)
                                        {
                                            string DaneinfoProwaRcee = "";
                                            object tempDANEinfoProwaPodmiot = rdrTempDAInfoProwaPodmiot.GetValue(0);
                                            if (tempDANEinfoProwaPodmiot != null)
                                            {
                                                DaneinfoProwaRcee = tempDANEinfoProwaPodmiot.ToString();
                                            }
                                            xml.WriteElementString("p29", DaneinfoProwaRcee);
                                        }
                                        rdrTempDAInfoProwaPodmiot.Close();
                                        // SERIA 7 ends the block and marks its sums as coming from
                                        // documents with SERIA above 5.
                                        xml.WriteElementString("SERIA", "7");
                                        xml.WriteEndElement();
                                    }
                                }
                                rdrTempDA.Close();


                            if (msSQL && WersjaSQL < 9)
                            {
                                // The connection is closed after the series-7 sums under the old
                                // MS SQL condition, and the check before SqlCommand4Da reopens it.
                                SqlCommand3Da.Connection.Close(); //Zamkniecie 
                            }

                            if (SqlCommand4Da.Connection.State == ConnectionState.Closed)
                            {
                                SqlCommand4Da.Connection.Open();
                            }
                            DbDataReader rdrTempPA = SqlCommand4Da.ExecuteReader();
                                rdrTempPA.Read();
                                if (rdrTempPA.HasRows)
                                {
                                    // Written only when rows with SERIA below 6 exist. The layout
                                    // matches the series-7 block and ends with SERIA 5.
                                    if (ConDataACheckZUSRCA)
                                    {
                                        if (blDeclaracjaMiesieczna)
                                        {
                                            xml.WriteStartElement("C");
                                        }
                                        else
                                        {
                                            xml.WriteStartElement("B");
                                        }
                                        for (int pRa = 0; pRa < rdrTempPA.FieldCount; pRa++)
                                        {
                                            string Pole_pRa = "p" + (pRa + 1).ToString();
                                            string str_pRa = "";
                                            object getVal_pa = rdrTempPA.GetValue(pRa);
                                            if (getVal_pa != null)
                                            {
                                                str_pRa = getVal_pa.ToString();
                                            }
                                            if (str_pRa.Length > 0)
                                            {
                                                decimal dTmp = 0.0M;
                                                rdrTempPA.GetFieldType(pRa).ToString();
                                                if (rdrTempPA.GetFieldType(pRa) == System.Type.GetType("System.Double"))
                                                {
                                                    str_pRa = rdrTempPA.GetDouble(pRa).ToString("F2", CultureInfo.InvariantCulture); ;
                                                }
                                                if (rdrTempPA.GetFieldType(pRa) == System.Type.GetType("System.Decimal"))
                                                {
                                                    str_pRa = rdrTempPA.GetDecimal(pRa).ToString("F", CultureInfo.InvariantCulture);
                                                }
                                                // III_B_5 and III_B_6 carry the same PODWYMCIW sum.
                                                // III_B_5, written as p2, keeps it only when III_B_9
                                                // is non-zero, and III_B_6, written as p3, keeps it
                                                // only when III_B_10 is non-zero; otherwise each is
                                                // written as 0.00. For example, a sum of 3000.00
                                                // with III_B_9 at 0 and III_B_10 at 150.00 gives p2
                                                // 0.00 and p3 3000.00.
                                                if (rdrTempPA.GetName(pRa).ToUpper() == "III_B_5")
                                                {
                                                    //III_B_9
                                                    object GetValue_PN = rdrTempPA.GetValue(rdrTempPA.GetOrdinal("III_B_9"));
                                                    // DBNull is not null, so a NULL III_B_9 takes the
                                                    // else branch, where its empty text also forces
                                                    // 0.00. The zero test itself covers only Double and
                                                    // Decimal column types.
                                                    if (GetValue_PN == null)
                                                    {
                                                        str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                    }
                                                    else
                                                    {
                                                        string strr_PN = GetValue_PN.ToString();
                                                        if (strr_PN != "")
                                                        {
                                                            if (rdrTempPA.GetFieldType(rdrTempPA.GetOrdinal("III_B_9")) == System.Type.GetType("System.Double"))
                                                            {
                                                                if (rdrTempPA.GetDouble(rdrTempPA.GetOrdinal("III_B_9")) == 0.0)
                                                                    str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                            }
                                                            if (rdrTempPA.GetFieldType(rdrTempPA.GetOrdinal("III_B_9")) == System.Type.GetType("System.Decimal"))
                                                            {
                                                                if (rdrTempPA.GetDecimal(rdrTempPA.GetOrdinal("III_B_9")) == 0M)
                                                                    str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                }

                                                // III_B_6 follows the same rule, with III_B_10 as
                                                // the column that must be non-zero for the sum to be
                                                // kept.
                                                if (rdrTempPA.GetName(pRa).ToUpper() == "III_B_6")
                                                {
                                                    //III_B_10
                                                    object GetValue_PN = rdrTempPA.GetValue(rdrTempPA.GetOrdinal("III_B_10"));
                                                    if (GetValue_PN == null)
                                                    {
                                                        str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                    }
                                                    else
                                                    {
                                                        string strr_PN = GetValue_PN.ToString();
                                                        if (strr_PN != "")
                                                        {
                                                            if (rdrTempPA.GetFieldType(rdrTempPA.GetOrdinal("III_B_10")) == System.Type.GetType("System.Double"))
                                                            {
                                                                if (rdrTempPA.GetDouble(rdrTempPA.GetOrdinal("III_B_10")) == 0.0)
                                                                    str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                            }
                                                            if (rdrTempPA.GetFieldType(rdrTempPA.GetOrdinal("III_B_10")) == System.Type.GetType("System.Decimal"))
                                                            {
                                                                if (rdrTempPA.GetDecimal(rdrTempPA.GetOrdinal("III_B_10")) == 0M)
                                                                    str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            str_pRa = dTmp.ToString("F", CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                }
                                            }
                                            if (Pole_pRa != "p29")
                                            {
                                                xml.WriteElementString(Pole_pRa, str_pRa);
                                            }
                                            xml.WriteWhitespace("\n  ");
                                        }
                                        // p29 for the series-5 block comes from the same RCA query
                                        // as for the series-7 block, so both blocks can carry the
                                        // same value.
                                        DbCommand SqlCommand2A = UtworzCommand(m_Connection, false);
                                        SqlCommand2A.CommandText = "SELECT DISTINCT [III_B_2_INFOPRRPOD] AS [III_B_2]    FROM ZUSRCA,UBEZP_ZUSRCA " +
                                            ZESTAW_DOKUM_Fragment +
                                                                     "	   ZUSRCA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                     "	   UBEZP_ZUSRCA.Id_DOK_NAD = ZUSRCA.ID_DOKUMENT  AND     UBEZP_ZUSRCA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRCA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;          

                                        DbDataReader rdrTempDAInfoProwaPodmiot = SqlCommand2A.ExecuteReader();
                                        rdrTempDAInfoProwaPodmiot.Read();
                                        if (rdrTempDAInfoProwaPodmiot.HasRows)
                                        {
                                            string DanewinfoProwaRcee = "";
                                            object tempDANEinfoProwaPodmiot = rdrTempDAInfoProwaPodmiot.GetValue(0);
                                            if (tempDANEinfoProwaPodmiot != null)
                                            {
                                                DanewinfoProwaRcee = tempDANEinfoProwaPodmiot.ToString();
                                            }
                                            xml.WriteElementString("p29", DanewinfoProwaRcee);
                                        }
                                        rdrTempDAInfoProwaPodmiot.Close();

                                        // SERIA 5 ends the block and marks its sums as coming from
                                        // documents with SERIA below 6.
                                        xml.WriteElementString("SERIA", "5");
                                        xml.WriteEndElement();
                                }
                            }
                            rdrTempPA.Close();

                            if (msSQL && WersjaSQL < 9)
                            {
                                SqlCommand4Da.Connection.Close(); //Zamkniecie 
                            }

                            //Pobranie Info Zestavu
                             DbCommand SqlCommand5Swiad = UtworzCommand(m_Connection, false);

                                 // RSA rows are located separately from the sum blocks. First the
                                 // highest RSA I_1_1IDRAPS for the triple is found, then the
                                 // newest set holding that document, and that set's ID limits the
                                 // benefit rows read below.
                                 SqlCommand2Da.CommandText = "  SELECT  MAX(I_1_1IDRAPS) FROM ZUSRSA,UBEZP_ZUSRSA " +
                                                          "     where		ZUSRSA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                          FILTRSERIA +
                                                          "		UBEZP_ZUSRSA.Id_DOK_NAD = ZUSRSA.ID_DOKUMENT  AND     UBEZP_ZUSRSA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                          "    UBEZP_ZUSRSA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                          "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                          "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                          "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln;


                                 // A NULL MAX becomes an empty string, which gives I_1_1IDRAPS =
                                 // '' in the next queries. Single quotes are doubled here because
                                 // the queries below place the value between quotes themselves.
                                 string chaRSAUmowa = SqlCommand2Da.ExecuteScalar().ToString().Replace("'", "''");

                                 // The newest set holding that RSA document is chosen with the
                                 // same ordering and TOP 1 used for the other document kinds.
                                 SqlCommand2Da.CommandText = "  select distinct TOP 1 ZESTAW_DOKUM.ID_ZESTAW,ZESTAW.DATA_WYS,ZESTAW.DATA_UTW_ZEST from ZESTAW_DOKUM,ZESTAW  where ZESTAW.ID = ZESTAW_DOKUM.ID_ZESTAW AND ZESTAW_DOKUM.ID_DOKUMENT in  " +
                                                         " (Select ZUSRSA.ID_DOKUMENT FROM ZUSRSA,UBEZP_ZUSRSA WHERE  ZUSRSA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND I_1_1IDRAPS = '" + chaRSAUmowa +
                                                         "' AND" + FILTRSERIA +
                                                         "		UBEZP_ZUSRSA.Id_DOK_NAD = ZUSRSA.ID_DOKUMENT  AND     UBEZP_ZUSRSA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                         "    UBEZP_ZUSRSA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                         "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                         "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                         "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                         " )     ORDER BY ZESTAW.DATA_WYS DESC,ZESTAW.DATA_UTW_ZEST DESC ,ZESTAW_DOKUM.ID_ZESTAW DESC";


                                 if (sqLite) PierwszyWiersz(SqlCommand2Da);
                                 DbDataReader rdrTemp2ZestawBadz = SqlCommand2Da.ExecuteReader();
                                    // The default -1 remains when no set is found, and it is
                                    // placed into the set condition of the fragment below.
                                    int ZsestawZ1per = -1;
                                    
                                    rdrTemp2ZestawBadz.Read();
                                    if (rdrTemp2ZestawBadz.HasRows)
                                    {
                                        object tempDa = rdrTemp2ZestawBadz.GetValue(0);
                                        if (tempDa != null)
                                        {
                                            ZsestawZ1per = rdrTemp2ZestawBadz.GetInt32(0);
                                        }
                                    }

                                    rdrTemp2ZestawBadz.Close();




                                     string ZESTAW_DOKUM_Fragment2 = "";

                                     // This fragment has the same form as ZESTAW_DOKUM_Fragment
                                     // but uses the RSA set, so the benefit rows come only from
                                     // that set.
                                     ZESTAW_DOKUM_Fragment2 = " ,ZESTAW_DOKUM WHERE  ZESTAW_DOKUM.ID_DOKUMENT = ID_DOK_NAD AND ZESTAW_DOKUM.ID_ZESTAW = " + ZsestawZ1per + " AND ";

                                     // Selects five columns aliased III_B_2 to III_B_6: the
                                     // benefit code, the from and to dates, the day count and the
                                     // amount. GROUP BY collapses identical rows, and ORDER BY
                                     // 1,2,3 sorts by code and then by the two dates.
                                     SqlCommand5Swiad.CommandText = "  SELECT          [III_B_2_KODSWPRZER] AS  [III_B_2]          ,[III_B_3_OKROD_RSA]  AS  [III_B_3]" +
                                                         "          ,[III_B_4_OKRDO_RSA]  AS  [III_B_4]          ,[III_B_5_LDNIZASILK] AS  [III_B_5]          ,[III_B_7_KWOTASW]    AS  [III_B_6]     FROM ZUSRSA,UBEZP_ZUSRSA " + ZESTAW_DOKUM_Fragment2 +
                                                         "	ZUSRSA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                         "	I_1_1IDRAPS = '" + chaRSAUmowa + "' AND" +
                                                         FILTRSERIA +
                                                         "	UBEZP_ZUSRSA.Id_DOK_NAD = ZUSRSA.ID_DOKUMENT  AND   	UBEZP_ZUSRSA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                         "    UBEZP_ZUSRSA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                         "      AND [III_B_1_1kodtytub] " + SRC_Tytul_Tytul +
                                                         "    AND [III_B_1_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                         "    AND [III_B_1_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                         " GROUP BY      [III_B_1_1kodtytub]  ,[III_B_1_2prdoem]  ,[III_B_1_3stniep]  ,[III_B_2_KODSWPRZER]" +
                                                         "  ,[III_B_3_OKROD_RSA]  ,[III_B_4_OKRDO_RSA]  ,[III_B_5_LDNIZASILK]  ,[III_B_7_KWOTASW] ORDER BY 1,2,3 ";
                                    DbDataReader rdr2Pet = SqlCommand5Swiad.ExecuteReader();
              
                                        // Each benefit row becomes a D element under
                                        // blDeclaracjaMiesieczna or a C element under
                                        // blDeclaracjaRoczna.
                                        while (rdr2Pet.Read())
                                        {
                                            // The code text is reset for each row, so the lookup
                                            // at column 1 only sees the code of the current row.
                                            string Data_Oswiadczenia_moment = "";
                                            if (blDeclaracjaMiesieczna)
                                            {
                                                xml.WriteStartElement("D");
                                            }
                                            else
                                            {
                                                xml.WriteStartElement("C");
                                            }
                                            // Column 0 becomes p1. Before column 1 is written, p2
                                            // receives the dictionary description of the code read
                                            // from column 0. Columns 1 to 4 then shift to p3 to
                                            // p6, so a row of code, from, to, 14 and 500.00 gives
                                            // p1 code, p2 description, p3 from, p4 to, p5 14 and
                                            // p6 500.00.
                                            for (int pR = 0; pR < rdr2Pet.FieldCount; pR++)
                                            {
                                                string Pole = "p" + (pR + 1).ToString();
                                                // slU_SwiadPrzerw is searched by KOD_SWIADPRZERW,
                                                // with DATA_WAZN_OD no later than and DATA_WAZN_DO
                                                // no earlier than the period's first day. When
                                                // nothing matches, Brak opisu is written as p2.
                                                if (pR == 1)
                                                {
                                                     cWarunek oWarunekSCH_cor_tk;
                                                     cWarunek oWarunekSCH_cor_tk2;
                                                     List<cWarunek> oWarunkiSCH_cor_tk = new List<cWarunek>();
                                                         
                                                     oWarunekSCH_cor_tk = new cWarunek("", eOperator.rowny, "");
                                                        oWarunekSCH_cor_tk.m_sNazwaPola = "KOD_SWIADPRZERW";
                                                        oWarunekSCH_cor_tk.m_eOperator = eOperator.rowny;
                                                        oWarunekSCH_cor_tk.m_oWartosc = Data_Oswiadczenia_moment;
                                                        oWarunkiSCH_cor_tk.Add(oWarunekSCH_cor_tk);
                                                        oWarunekSCH_cor_tk2 = new cWarunek("", eOperator.rowny, "");
                                                        oWarunekSCH_cor_tk2.m_sNazwaPola = "DATA_WAZN_OD";
                                                        oWarunekSCH_cor_tk2.m_eOperator = eOperator.mniejszy_rowny;
                                                        oWarunekSCH_cor_tk2.m_oWartosc = Data.ToString("yyyy-MM-dd");
                                                        oWarunkiSCH_cor_tk.Add(oWarunekSCH_cor_tk2);
                                                        oWarunekSCH_cor_tk2 = new cWarunek("", eOperator.rowny, "");
                                                        oWarunekSCH_cor_tk2.m_sNazwaPola = "DATA_WAZN_DO";
                                                        oWarunekSCH_cor_tk2.m_eOperator = eOperator.wiekszy_rowny_data;
                                                        oWarunekSCH_cor_tk2.m_oWartosc = Data.ToString("yyyy-MM-dd");
                                                        oWarunkiSCH_cor_tk.Add(oWarunekSCH_cor_tk2);
                                                        XmlNode WierszW_cor_tk = SlownikiXml.DajWierszW("slU_SwiadPrzerw", oWarunkiSCH_cor_tk);
                                                        string Cor_Opis_Swiadczenia_moment_INS = "Brak opisu";
                                                        if (WierszW_cor_tk != null)
                                                        {
                                                            Cor_Opis_Swiadczenia_moment_INS = WierszW_cor_tk.Attributes[SlownikiXml.DajNazweKolumny("slU_SwiadPrzerw", "OPIS")].Value.ToString();
                                                        }
                                                        xml.WriteElementString("p2", Cor_Opis_Swiadczenia_moment_INS);
                                                }
                                                if (pR >= 1)
                                                {
                                                    // From column 1 on, the element number is the column
                                                    // index plus 2, which leaves room for the
                                                    // description in p2.
                                                    Pole = "p" + (pR +2).ToString();
                                                }
                                                string sPRow = "";
                                                object getVal_pR = rdr2Pet.GetValue(pR);
                                                if (getVal_pR != null)
                                                {
                                                    sPRow = getVal_pR.ToString();
                                                }
                                                // Non-empty values are formatted by column type:
                                                // doubles as F2, decimals as F and dates as
                                                // yyyy-MM-dd. Empty values are written as empty
                                                // elements, not as 0.00.
                                                if (sPRow.Length > 0)
                                                {
                                                    rdr2Pet.GetFieldType(pR).ToString();
                                                    if (rdr2Pet.GetFieldType(pR) == System.Type.GetType("System.Double"))
                                                    {
                                                        sPRow = rdr2Pet.GetDouble(pR).ToString("F2", CultureInfo.InvariantCulture); ;
                                                    }
                                                    if (rdr2Pet.GetFieldType(pR) == System.Type.GetType("System.Decimal"))
                                                    {
                                                        sPRow = rdr2Pet.GetDecimal(pR).ToString("F", CultureInfo.InvariantCulture);
                                                    }
                                                    if (rdr2Pet.GetFieldType(pR) == System.Type.GetType("System.DateTime"))
                                                    {
                                                        sPRow = rdr2Pet.GetDateTime(pR).ToString("yyyy-MM-dd");
                                                    }
                                                }

                                                xml.WriteElementString(Pole, sPRow);
                                                xml.WriteWhitespace("\n  ");

                                                // Remembers the text of column 0, aliased III_B_2,
                                                // so that the lookup made before column 1 can use
                                                // it.
                                                if (rdr2Pet.GetName(pR) == "III_B_2")
                                                {
                                                    Data_Oswiadczenia_moment = sPRow;
                                                }
                                            }
                                            xml.WriteEndElement();
                                        }
                                        rdr2Pet.Close();

                                        if (msSQL && WersjaSQL < 9)
                                        {
                                            SqlCommand5Swiad.Connection.Close(); //Zamkniecie 
                                        }



                                    string ZESTAW_DOKUM_Fragment3 = "";

                                     // This fragment limits the RPA rows to the set found for RPA
                                     // earlier (ZsestawODP). That set can differ from the one used
                                     // for the sum blocks.
                                     ZESTAW_DOKUM_Fragment3 = " ,ZESTAW_DOKUM WHERE  ZESTAW_DOKUM.ID_DOKUMENT = ID_DOK_NAD AND ZESTAW_DOKUM.ID_ZESTAW = " + ZsestawODP + " AND ";

                                     DbCommand SqlCommand5PowDwa = UtworzCommand(m_Connection, false);
                                     // Selects 27 RPA columns grouped by all of them, so identical
                                     // rows collapse. The I_1_1IDRAPS filter uses chaRCA as left
                                     // by the comparisons above, which carries the RPA ID whenever
                                     // that ID exceeded the parsed RCA ID.
                                     SqlCommand5PowDwa.CommandText = "  SELECT         [III_B_1_ROK]          ,[III_B_2_KWOTA]          ,[III_B_3_ROK]          ,[III_B_4_KWOTA]          ,[III_B_5_ROK]          ,[III_B_6_KWOTA]          ,[III_C_1_ROK]          ,[III_C_2_KWOTA]          ,[III_C_3_ROK]          ,[III_C_4_KWOTA]          ,[III_C_5_ROK]          ,[III_C_6_KWOTA]          ,[III_D_1_KWOTA]          ,[III_E_1_ROK]          ,[III_E_2_KWOTA]          ,[III_E_3_ROK]          ,[III_E_4_KWOTA]          ,[III_E_5_ROK]          ,[III_E_6_KWOTA]          ,[III_F_1_OKRESOD]          ,[III_F_2_OKRESDO]          ,[III_F_3_1WYMZAJL]          ,[III_F_3_2WYMZAJM]          ,[III_F_4_OKRESOD]          ,[III_F_5_OKRESDO]          ,[III_F_6_1WYMZAJL]          ,[III_F_6_2WYMZAJM]     FROM ZUSRPA,UBEZP_ZUSRPA " + ZESTAW_DOKUM_Fragment3 +
                                     "	ZUSRPA.I_1_2OKRROZL = " + Format_IN_OKRES + " AND " +
                                                                     "	I_1_1IDRAPS " + chaRCA + " AND" +
                                                                     FILTRSERIA +
                                                                     "	UBEZP_ZUSRPA.Id_DOK_NAD = ZUSRPA.ID_DOKUMENT  AND   	UBEZP_ZUSRPA.ID_UBEZPIECZONY = " + ID_UB_DRAMERO_Temp + " AND	" +
                                                                     "    UBEZP_ZUSRPA." + FILTR_O_USUNIETE_I_WYDMUCHANE +
                                                                     "      AND [III_A_5_1kodtytub] " + SRC_Tytul_Tytul +
                                                                     "    AND [III_A_5_2prdoem] " + SRC_Tytul_Mozliwosc_Prawo_Do_Emerytury_Renty +
                                                                     "    AND [III_A_5_3stniep] " + SRC_Tytul_Stopin_Niepeln +
                                                                     " GROUP BY            [III_B_1_ROK]          ,[III_B_2_KWOTA]          ,[III_B_3_ROK]          ,[III_B_4_KWOTA]          ,[III_B_5_ROK]          ,[III_B_6_KWOTA]          ,[III_C_1_ROK]          ,[III_C_2_KWOTA]          ,[III_C_3_ROK]          ,[III_C_4_KWOTA]          ,[III_C_5_ROK]          ,[III_C_6_KWOTA]          ,[III_D_1_KWOTA]          ,[III_E_1_ROK]          ,[III_E_2_KWOTA]          ,[III_E_3_ROK]          ,[III_E_4_KWOTA]          ,[III_E_5_ROK]          ,[III_E_6_KWOTA]          ,[III_F_1_OKRESOD]          ,[III_F_2_OKRESDO]          ,[III_F_3_1WYMZAJL]          ,[III_F_3_2WYMZAJM]          ,[III_F_4_OKRESOD]          ,[III_F_5_OKRESDO]          ,[III_F_6_1WYMZAJL]          ,[III_F_6_2WYMZAJM]   ORDER BY 1,2,3 ";
                                     DbDataReader rdr3PowDwa = SqlCommand5PowDwa.ExecuteReader();

                                     
                                        // Each RPA row becomes an E element under
                                        // blDeclaracjaMiesieczna or an F element under
                                        // blDeclaracjaRoczna, with p1 to p27 in column order.
                                        while (rdr3PowDwa.Read())
                                        {
                                            if (blDeclaracjaMiesieczna)
                                            {
                                                xml.WriteStartElement("E");
                                            }
                                            else
                                            {
                                                xml.WriteStartElement("F");
                                            }
                                            // Values are formatted by column type as in the
                                            // benefit rows: doubles as F2, decimals as F and dates
                                            // as yyyy-MM-dd. Empty values stay empty.
                                            for (int pROW = 0; pROW < rdr3PowDwa.FieldCount; pROW++)
                                            {
                                                string Pole = "p" + (pROW + 1).ToString();
                                                string sPRow = "";
                                                object getVal_pROW = rdr3PowDwa.GetValue(pROW);
                                                if (getVal_pROW != null)
                                                {
                                                    sPRow = getVal_pROW.ToString();
                                                }
                                                if (sPRow.Length > 0)
                                                {
                                                    rdr3PowDwa.GetFieldType(pROW).ToString();
                                                    if (rdr3PowDwa.GetFieldType(pROW) == System.Type.GetType("System.Double"))
                                                    {
                                                        sPRow = rdr3PowDwa.GetDouble(pROW).ToString("F2", CultureInfo.InvariantCulture); ;
                                                    }
                                                    if (rdr3PowDwa.GetFieldType(pROW) == System.Type.GetType("System.Decimal"))
                                                    {
                                                        sPRow = rdr3PowDwa.GetDecimal(pROW).ToString("F", CultureInfo.InvariantCulture);
                                                    }
                                                    if (rdr3PowDwa.GetFieldType(pROW) == System.Type.GetType("System.DateTime"))
                                                    {
                                                        sPRow = rdr3PowDwa.GetDateTime(pROW).ToString("yyyy-MM-dd");
                                                    }
                                                }
                                                xml.WriteElementString(Pole, sPRow);
                                                xml.WriteWhitespace("\n  ");
                                            }
                                            xml.WriteEndElement();
                                        }
                                        rdr3PowDwa.Close();

                                        if (msSQL && WersjaSQL < 9)
                                        {
                                            SqlCommand5PowDwa.Connection.Close(); //Zamkniecie 
                                        }
                            // Closes the element wrapping this triple: IV under
                            // blDeclaracjaRoczna, BCD under blDeclaracjaMiesieczna.
                            if (blDeclaracjaRoczna)
                            {
                                xml.WriteEndElement();
                            }
                            if (blDeclaracjaMiesieczna)
                            {
                                xml.WriteEndElement();
                            }
                         }
                            // The triple reader is closed only on this branch, after all of the
                            // period's triples have been written.
                            rdr1.Close();
                            if (msSQL && WersjaSQL < 9)
                            {
                                SqlCommand4.Connection.Close(); //Zamkniecie 
                            }
                            // Closes the period's IV element that was opened with the A block
                            // before the triple loop.
                            if (blDeclaracjaMiesieczna)
                            {
                                xml.WriteEndElement();
                            }
                            // Under blDeclaracjaRoczna the period file is completed here. It gets
                            // a V element with today's date, InformacjaMiesieczna is closed,
                            // WriteEndDocument closes IMIR, and Flush pushes the content to the
                            // file. The stream stays open until a later writer replaces it or the
                            // end of the method closes it.
                            if (blDeclaracjaRoczna)
                            {
                                xml.WriteStartElement("V");
                                xml.WriteElementString("p1", DateTime.Now.ToString("yyyy-MM-dd"));
                                xml.WriteEndElement();
                                xml.WriteEndElement();
                                xml.WriteEndDocument();
                                xml.Flush();
                            }
                        }
                        
                        #endregion

                        #endregion

                    }
                    #region Stopka

                    // The period reader is closed once all periods have been processed.
                    rdrD.Close();

                    if (msSQL && WersjaSQL < 9)
                    {
                        SqlCommand1.Connection.Close(); //Zamkniecie 
                    }
                  
                    // Under blDeclaracjaMiesieczna the IR_ file is completed after all periods. It
                    // gets a V element with today's date, InformacjaRoczna is closed and then
                    // IMIR. This also happens when the period query returned no rows at all.
                    if (blDeclaracjaMiesieczna)
                    {
                        xml.WriteStartElement("V");
                        xml.WriteElementString("p1", DateTime.Now.ToString("yyyy-MM-dd"));
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                        xml.WriteEndDocument();
                        xml.Flush();
    
                    }
                    // An IR_ file into which no period wrote title codes is closed, deleted and
                    // reported in the log, and the call returns an empty string.
                    if (blDeclaracjaMiesieczna && (iInformacjaRocznaZnaleziona != 1))
                    {
                        log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono danych IR dla ubezpieczonego o ID = " +
                                            ID_UB_DRAMERO_Temp + " dla okresu " +
                                           Data.ToShortDateString());

                        log.Flush();
                        log.Close();
                        xml.Close();
                        File.Delete(Path.Combine(sBasePath, sFileImirRoczny));

                        sFileImirRoczny = "";
                        return sFileImirRoczny;
                    }
                    #endregion
                    // Flushes and closes the stream under the last writer so the file handle is
                    // released. The check skips a writer that exposes no stream.
                    if (xml != null && xml.BaseStream != null)
                    {
                        xml.BaseStream.Flush();
                        xml.BaseStream.Close();
                        xml.BaseStream.Dispose();
                    }
                    // A cleared name means the last period's file was discarded, so the result
                    // falls back to NazwaPewna, the most recent file that received data.
                    if (sFileImirRoczny == "")
                    {
                        sFileImirRoczny = NazwaPewna;
                    }
                    // Still empty means no file received data. Only under blDeclaracjaRoczna is
                    // this reported in the log, with the last period read.
                    if (sFileImirRoczny == "")
                    {
                        if (blDeclaracjaRoczna)
                        {
                            log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono danych dla ubezpieczonego o ID = " +
                                                               ID_UB_DRAMERO_Temp + " dla okresu " +
                                                              Data.ToShortDateString());
                        }


                        log.Flush();
                        log.Close();
                        return "";
                    }
                    // Logs the bare file name as prepared before returning its location.
                    log.WriteLine(DateTime.Now.ToString() + " Przygotowno " + sFileImirRoczny.ToString());
                    log.Flush();
                    log.Close();
                    // Building a Uri from the absolute path yields a file URI string, so the
                    // caller receives a file: form of the location rather than a plain path.
                    string modeOpen = new Uri(Path.Combine(sBasePath, sFileImirRoczny)).ToString();
                    return modeOpen;
                }
                catch (Exception e)
                {

                    // The exception text is appended to Komunikat, which is not cleared here, and
                    // it is also written to the log. The current xml stream is then closed so its
                    // file handle is released, and an empty string is returned.
                    Komunikat += " Błąd: " + e.ToString();
                    log.WriteLine(DateTime.Now.ToString() + " Błąd: " + e.ToString());
                    log.Flush();
                    log.Close();
                    if (xml != null && xml.BaseStream != null)
                    {
                        xml.BaseStream.Flush();
                        xml.BaseStream.Close();
                        xml.BaseStream.Dispose();
                    }

                    return "";
                }
            }
            catch (Exception e)
            {

                // The error text returned here is built from Komunikat, which may also hold
                // messages added earlier, followed by the exception's full text.
                return " BL-IMIR " + Komunikat + "  " + e.ToString();
            }
        }
    }
    #endregion

}
