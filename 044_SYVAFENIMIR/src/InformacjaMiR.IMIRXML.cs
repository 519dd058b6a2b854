using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SlownikiXml_ns;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Diagnostics;
namespace SYVAFEN.IMIR
{

	public partial class InformacjaMiR: IInformacjaMiR
	{




		/// <summary>
		/// Returns one of three things: a file URI of the written XML; an empty string when there
		/// is nothing to write or an inner step fails; or a text starting with " BL-IMIR " when the
		/// outer handler catches an exception. ID_UB_DRAMERO and ID_PL_DRAMERO arrive as local
		/// insured and payer ids and are overwritten below with the values read from UBEZPIECZONY.
		/// OKROZLOD serves both as a mode marker and as the lower period bound.
		/// </summary>
		public string IMIRXML(string PatchIn, int ID_UB_DRAMERO, int ID_PL_DRAMERO, string OKROZLOD, string OKROZLDO, string ROK, string NUMER, string ConnectionString) {
			string rIMIRXML = null;
			try {
				// Uszczelka is a field, so when OKROZLOD is neither marker, the value left by an
				// earlier call decides which branch runs below.
				if (OKROZLOD == "WUSZCZELCE"){
					Uszczelka = true;
				}

				// In this mode OKROZLDO is stored in Statusy and the work goes to IMIRXML_DOK, not
				// to the branch below.
				if (OKROZLOD == "POZAUSZCZELKA"){
                    Uszczelka = false;
					Statusy = OKROZLDO;
				}

				// WersjaSQL restarts at zero on each call, so every WersjaSQL < 9 check below
				// closes the command's connection after its reader on SQL Server, unless the value
				// is raised in between.
				WersjaSQL = 0;
			
				if (!Uszczelka) {
					rIMIRXML = IMIRXML_DOK(PatchIn, ID_UB_DRAMERO, ID_PL_DRAMERO, OKROZLOD, OKROZLDO, ROK, NUMER, ConnectionString);
				}
				else {
					string sd = "";
					try {

						// A call with an empty or null connection string only records PatchIn plus
						// a trailing separator as the folder holding imir.xsl and imirm.xsl, then
						// returns empty. The stylesheet copies below concatenate that folder
						// directly with the file name, so the separator must be present.
						if (ConnectionString == "" || ConnectionString == null) {
							LokalizacjaKataloguXSL = PatchIn;
							LokalizacjaKataloguXSL = LokalizacjaKataloguXSL + Path.DirectorySeparatorChar;
							rIMIRXML = "";
							return rIMIRXML;
						}

						// A null output folder ends the call with an empty result before any
						// folder or log is created.
						if (PatchIn == null) {
							rIMIRXML = "";
							return rIMIRXML;
						}

						// A single-digit NUMER ends up two characters long: null or "-1" become
						// "01", and "7" becomes "07". Longer values pass through unchanged.
						if (NUMER == null) {
							NUMER = "01";
						}

						if (NUMER == "-1") {
							NUMER = "01";
						}

						if (NUMER.Length == 1) {
							NUMER = "0" + NUMER;
						}

						PatchIn = PatchIn + Path.DirectorySeparatorChar;
						string NazwaPliku = "";

						// PATCH is the root output folder; the payer folder, the report-kind
						// folder and the person or year folder are nested under it below.
						string PATCH = PatchIn;
						DbConnectionStringBuilder  Csb = new DbConnectionStringBuilder();
						Csb.ConnectionString = ConnectionString;
						object zmienna;

						// This code only ever sets the dialect flags to true. msSQL enables the
						// timeout setup and the close-after-reader steps; msAccess switches the
						// period literal and the sum query to Access syntax.
						if (Csb.TryGetValue("provider", out zmienna)) {
							if (zmienna.ToString().ToUpper().StartsWith("SQLOLEDB") || zmienna.ToString().ToUpper().StartsWith("MSOLEDBSQL") ){
								msSQL = true;
							}

							if (zmienna.ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB")) {
								msAccess = true;
							}
						}
						
						if (!Directory.Exists(PATCH)) {
							Directory.CreateDirectory(PATCH);
						}
						
						DirectoryInfo  Di = new DirectoryInfo(PATCH);
						// Logs go into a LOG subfolder of the root, one file per hour named from
						// the current time. The writer appends, so all calls within the same hour
						// share one file.
						DirectoryInfo  DiLog = Di.CreateSubdirectory(WyczyscZnaki("LOG"));
						string PatchLog = DiLog.ToString();
						string NazwaPlikLog = WyczyscZnaki(DateTime.Now.ToString("yyyy_MM_dd_HH") + "__log_KL_IMIR.txt");
						log = new StreamWriter(Path.Combine(PatchLog, NazwaPlikLog), true, Kodwoanie);
						// The connection is created from the string and its text is set through
						// CreateConnectionString. An already open connection is closed first,
						// because Open on an open connection throws.
						m_Connection = CreateConnection(ConnectionString);
						m_Connection.ConnectionString = CreateConnectionString(ConnectionString);
					
						if (m_Connection.State == ConnectionState.Open) {
							m_Connection.Close();
						}
						m_Connection.Open();

						// On SQL Server, UstawCommandTimeout runs on the open connection; the
						// connection is then reopened with a freshly rebuilt connection string.
						if (msSQL) {
							UstawCommandTimeout();
							m_Connection.Close();
							m_Connection.ConnectionString = CreateConnectionString(ConnectionString);
							m_Connection.Open();
						}
					
						// sqLite selects the third way of comparing periods: the period is passed
						// as a bound parameter named @OKRES_ROZLICZ instead of as an inline
						// literal.
						bool sqLite = m_Connection is System.Data.SQLite.SQLiteConnection;
						DbCommand m_command = UtworzCommand(m_Connection, false);
						// Looks up the external payer and insured ids for the local pair, counting
						// only rows with a non-null ID_UB_DRAMERO. As in every query of this
						// method, the ids are concatenated straight into the SQL text.
						m_command.CommandText = " " +
							" SELECT   [ID_PL_DRAMERO],[ID_UB_DRAMERO] FROM [UBEZPIECZONY]  where ID_PLATNIK  =" + ID_PL_DRAMERO + " " +
							" AND ID = " + ID_UB_DRAMERO + " " +
							" AND ID_UB_DRAMERO IS NOT NULL ";

						// sd accumulates the text of each query as it is built.
						sd = sd + " " + m_command.CommandText;

						DbDataReader m_reader = m_command.ExecuteReader();


						// The incoming ids are saved because the parameters are overwritten from
						// the row below. ID_PLATNIK and ID_UBEZPIECZONY keep the local keys used
						// in later WHERE clauses, while the overwritten ID_PL_DRAMERO filters the
						// detail tables.
						int ID_PLATNIK = ID_PL_DRAMERO;
						int ID_UBEZPIECZONY = ID_UB_DRAMERO;

						// nUB is a ready filter fragment; for example, id 42 gives
						// "ID_UBEZPIECZONY = 42". It is appended after a table prefix or after an
						// AND in the later queries.
						string nUB = "ID_UBEZPIECZONY = " + ID_UBEZPIECZONY;

						// Only the first row is read; HasRows then tells found from not found.
						m_reader.Read();

						if (m_reader.HasRows) {
							ID_PL_DRAMERO = m_reader.GetInt32(0);
							ID_UB_DRAMERO = m_reader.GetInt32(1);
							m_reader.Close();
							// A zero payer id is only logged and processing goes on; a zero
							// insured id ends the call with an empty result.
							if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0) {
								string blad = "BRAK UbezpieczonyDRAMERO -> " + Convert.ToString(ID_UB_DRAMERO) + " PlatnikDRAMERO -> " + Convert.ToString(ID_PL_DRAMERO) + " ID_UBEZPIECZONY -> " + ID_UBEZPIECZONY + " Platnik -> " + ID_PLATNIK;
								log.WriteLine(DateTime.Now + blad);
								log.Flush();
							}

							if (ID_UB_DRAMERO == 0) {
								rIMIRXML = "";
								return rIMIRXML;
							}
						}
						else {
							// When no row matches, the log is written and closed and the result is
							// empty.
							string blad = "Nie odnaleziono ID_UB_DRAMERO ,ID_PL_DRAMERO w tablicy ubezpieczony dla  ID_UBEZPIECZONY -> " + ID_UBEZPIECZONY + " Platnik -> " + ID_PLATNIK;
							m_reader.Close();
							log.WriteLine(DateTime.Now + blad);
							log.Flush();

							log.Close();
							rIMIRXML = "";
							return rIMIRXML;
						}
	
						bool miesieczne = false;
						bool roczne = false;
						// An empty or null ROK sets roczne, which writes one file per settlement
						// period under "INFORMACJE MIESIĘCZNE". A given ROK sets miesieczne, which
						// writes a single file collecting all periods under "INFORMACJE ROCZNE".
						if (ROK == "" || ROK == null) {
							miesieczne = false;
							roczne = true;
						} else {
							miesieczne = true;
							roczne = false;
						}

						m_command = UtworzCommand(m_Connection, false);
						// Selects the payer's distinct settlement periods in ascending order, up
						// to OKROZLDO. The lower bound is dropped when OKROZLOD is the
						// "WUSZCZELCE" marker; otherwise OKROZLOD is inserted verbatim as a SQL
						// expression. This command runs only after the file headers are written.
						m_command.CommandText = " SELECT DISTINCT" +
							" [ID_PLATNIK] " +
							" ,[ID_PL_DRAMERO] " +
							" ,[OKRES_ROZLICZ] " +
							" FROM [KOMPLET_DOKROZL] " +
							" WHERE " + (OKROZLOD == "WUSZCZELCE" ? "" : "OKRES_ROZLICZ >= " + OKROZLOD + " AND ") +
							" OKRES_ROZLICZ <= " + OKROZLDO +
							" AND ID_PLATNIK = " + ID_PLATNIK + " " +
							" ORDER BY [OKRES_ROZLICZ] ";

	
	
						sd = sd + " " + m_command.CommandText;

						DbCommand l_command = UtworzCommand(m_Connection, false);
						// Reads the payer's identity from the confirmed ('K') row of PLATN_IDENT
						// joined to PLATNIK. Two columns share the name NAZWASKR, so they are read
						// by position (7 and 9) rather than through GetOrdinal; the birth date is
						// read by position 8.
						l_command.CommandText = " SELECT" +
							" [NIP] " +
							" ,[REGON] " +
							" ,[PESEL] " +
							" ,[RODZDOK] " +
							" ,[SERIANRDOK] " +
							" ,[NAZWISKO] " +
							" ,[IMIEPIERW] " +
							" ,PLATN_IDENT.[NAZWASKR] " +
							" ,[DATAURODZ]" +
							" ,PLATNIK.[NAZWASKR] " +
							" FROM  " +
							" [PLATN_IDENT] " +
							",PLATNIK " +
							" WHERE STATUS_DANE = 'K' " +
							" AND ID_PLATNIK = " + ID_PLATNIK + " " +
							" AND PLATNIK.ID = " + ID_PLATNIK + "";

						sd = sd + " " + l_command.CommandText;

						string NIP = "";
						string REGON = "";
						string PESEL = "";
						string RODZDOK = "";
						string SERIANRDOK = "";
						string NAZWISKO = "";
						string IMIEPIERW = "";
						string NAZWISKOKLIENTA = "";
						string NAZWASKRPLATINIK = "";
						string DATAURODZ = "";

						DbDataReader  l_reader = l_command.ExecuteReader();
						l_reader.Read();
						if (l_reader.HasRows) {
							// GetValue returns DBNull for a database NULL, and its ToString is
							// empty, so a NULL birth date skips the GetDateTime call that would
							// throw. The later kk != null tests likewise turn NULL text columns
							// into empty strings.
							object kk = l_reader.GetValue(8);

							if (kk != null && kk.ToString() != "") {
								DateTime kk1 = l_reader.GetDateTime(8);
								DATAURODZ = kk1.ToString("yyyy-MM-dd");
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("NIP"));
							if (kk != null) {
								NIP = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("REGON"));
							if (kk != null) {
								REGON = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("PESEL"));
							if (kk != null) {
								PESEL = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("RODZDOK"));
							if (kk != null) {
								RODZDOK = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("SERIANRDOK"));
							if (kk != null) {
								SERIANRDOK = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("NAZWISKO"));
							if (kk != null) {
								NAZWISKO = kk.ToString();
							}

							kk = l_reader.GetValue(l_reader.GetOrdinal("IMIEPIERW"));
							if (kk != null) {
								IMIEPIERW = kk.ToString();
							}

							kk = l_reader.GetValue(7);
							if (kk != null) {
								NAZWISKOKLIENTA = kk.ToString();
							}

							kk = l_reader.GetValue(9);

							if (kk != null) {
								NAZWASKRPLATINIK = kk.ToString();
							}

							// The payer's short name, cleaned by WyczyscZnaki and trimmed, becomes
							// the next folder level. With no payer row, the files stay directly
							// under the root.
							Di = Di.CreateSubdirectory(WyczyscZnaki(NAZWASKRPLATINIK).Trim());
							PatchIn = Di.ToString();
						}

						l_reader.Close();
						// The same close-after-reader step follows every reader below whenever
						// msSQL is set and WersjaSQL is below 9.
						if (msSQL) {
							if (WersjaSQL < 9) {
								l_command.Connection.Close();
							}
						}
						
						// Di now points at the payer folder, or at the root, and each report kind
						// gets its own subfolder there.
						if (roczne){
							Di = Di.CreateSubdirectory("INFORMACJE MIESIĘCZNE");
							PatchIn = Di.ToString();
						} else {
							Di = Di.CreateSubdirectory("INFORMACJE ROCZNE");
							PatchIn = Di.ToString();
						}


						DbCommand o_command = UtworzCommand(m_Connection, false);
						// Reads the insured person's identity from the confirmed rows of
						// UBEZP_IDENT and UBEZP_INNE; KODKASY comes from UBEZP_INNE.
						o_command.CommandText = " SELECT " +
							" [NAZWISKO] " +
							" ,[IMIEPIERW]" +
							" ,[PESEL]" +
							" ,[NIP] " +
							" ,[RODZDOK] " +
							" ,[SERIANRDOK] " +
							" ,KODKASY " +
							" FROM [UBEZP_IDENT]," +
							"UBEZP_INNE" +
							" WHERE " +
							" UBEZP_IDENT.ID_UBEZPIECZONY = UBEZP_INNE.ID_UBEZPIECZONY " +
							" AND UBEZP_IDENT.STATUS_DANE = 'K'" +
							" AND UBEZP_INNE.STATUS_DANE = 'K'" +
							" AND  UBEZP_IDENT." + nUB + "";

						sd = sd + " " + o_command.CommandText;
						DbDataReader  o_reader = o_command.ExecuteReader();
						string NAZWISKOUBEZPIECZONEGO = "";
						string IMIEPIERWUBEZPIECZONEGO = "";
						string NAZWADOKBUBEZPIECZONEGO = "";
						string RODZDOKUBEZPIECZONEGO = "";
						string PESELINIPUBEZPIECZONEGO = null;
						string NIPPUBEZPIECZONEGO = "";
						string KODKASYUBEZPIECZONEGO = "";
						string TYPDOK = "";
						string NUMERDOK = "";
						DateTime DATAKOMPLETU = new DateTime();

						o_reader.Read();
						if (o_reader.HasRows) {
							// Surname and first name are read with GetString, so a NULL in either
							// throws and ends the call through the inner catch with an empty
							// result.
							NAZWISKOUBEZPIECZONEGO = o_reader.GetString(o_reader.GetOrdinal("NAZWISKO"));
							IMIEPIERWUBEZPIECZONEGO = o_reader.GetString(o_reader.GetOrdinal("IMIEPIERW"));

							object kk;
							kk = o_reader.GetValue(o_reader.GetOrdinal("RODZDOK"));
							if (kk != null) {
								RODZDOKUBEZPIECZONEGO = kk.ToString();
							}

							kk = o_reader.GetValue(o_reader.GetOrdinal("SERIANRDOK"));
							if (kk != null) {
								NAZWADOKBUBEZPIECZONEGO = kk.ToString();
							}
	
							kk = o_reader.GetValue(o_reader.GetOrdinal("KODKASY"));
							if (kk != null) {
								KODKASYUBEZPIECZONEGO = kk.ToString();
							}

							kk = o_reader.GetValue(o_reader.GetOrdinal("PESEL"));
							if (kk != null) {
								PESELINIPUBEZPIECZONEGO = kk.ToString();
							}

							kk = o_reader.GetValue(o_reader.GetOrdinal("NIP"));
							if (kk != null) {
								NIPPUBEZPIECZONEGO = kk.ToString();
							}


						} else {
							// With no identity row for the insured person, the log is written and
							// closed and the call returns empty without writing a file.
							log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono danych dla ubezpieczonego o ID = " + ID_UBEZPIECZONY);
							log.Flush();
							log.Close();
							rIMIRXML = "";
							return rIMIRXML;
						}


						o_reader.Close();
						if (msSQL) {
							if (WersjaSQL < 9) {
								o_command.Connection.Close();
							}
						}

						// The identifier pair for section III and the file names is chosen in this
						// order. A non-empty PESEL gives TYPDOK = PESEL and NUMERDOK = "P".
						// Otherwise a non-empty document series gives TYPDOK = series and NUMERDOK
						// = document kind. Otherwise TYPDOK = NIP and NUMERDOK = "N", even when
						// NIP is empty.
						if (PESELINIPUBEZPIECZONEGO != null && PESELINIPUBEZPIECZONEGO != "") {
							TYPDOK = PESELINIPUBEZPIECZONEGO.ToString();
							NUMERDOK = "P";
						}
						else if (NAZWADOKBUBEZPIECZONEGO != null && NAZWADOKBUBEZPIECZONEGO != "") {
							TYPDOK = NAZWADOKBUBEZPIECZONEGO;
							NUMERDOK = RODZDOKUBEZPIECZONEGO;
						}
						else {
							TYPDOK = NIPPUBEZPIECZONEGO.ToString();
							NUMERDOK = "N";
						}

						if (miesieczne)
						{
							// Builds the year-file name, for example "IR_<surname>_<first
							// name>_P_<PESEL>_<ROK>_01.XML" for NUMER "01", passed through
							// WyczyscZnaki. In roczne mode the name is built per period inside the
							// loop instead.
							NazwaPliku = WyczyscZnaki("IR_" + NAZWISKOUBEZPIECZONEGO.Trim() + "_" + IMIEPIERWUBEZPIECZONEGO.Trim() + "_" + NUMERDOK.Trim() + "_" +
								TYPDOK.Trim() + "_" + ROK + "_" + NUMER + ".XML");
						}

						// roczne files go into a per-person folder named like the file stem
						// without its prefix; miesieczne files go into a folder named after ROK.
						if (roczne) {
							Di = Di.CreateSubdirectory(WyczyscZnaki(NAZWISKOUBEZPIECZONEGO.Trim() + "_" + IMIEPIERWUBEZPIECZONEGO.Trim() + "_" + NUMERDOK.Trim() + "_" + TYPDOK.Trim()));
							PatchIn = Di.ToString();
						} else {
							Di = Di.CreateSubdirectory(ROK);
							PatchIn = Di.ToString();
						}

						if (miesieczne) {
							// If the name is taken, today's date is prefixed as yyyy_MM_dd_. A
							// file already holding that dated name is deleted and rewritten. So
							// the undated file from the first run is kept, and later runs on the
							// same day replace only the dated copy.
							if (System.IO.File.Exists(Path.Combine(PatchIn, NazwaPliku))) {
								DateTime d = DateTime.Now;
								NazwaPliku = d.ToString("yyyy_MM_dd")+ "_" + NazwaPliku;
								if (System.IO.File.Exists(Path.Combine(PatchIn, NazwaPliku))) {
									System.IO.File.Delete(Path.Combine(PatchIn, NazwaPliku));
								}
							}
						
							// The XML writer is a field; the encoding in Kodwoanie applies to both
							// this file and the log.
							xml = new XmlTextWriter(Path.Combine(PatchIn, NazwaPliku), Kodwoanie);

							// imir.xsl next to the output is refreshed from LokalizacjaKataloguXSL
							// whenever the source exists. If the source is missing, an existing
							// copy is left alone and no new copy is made.
							if (System.IO.File.Exists(Path.Combine(PatchIn, "imir.xsl"))) {
								if (System.IO.File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imir.xsl"))) {
									System.IO.File.Delete(Path.Combine(PatchIn, "imir.xsl"));
									System.IO.File.Copy(LokalizacjaKataloguXSL + "imir.xsl", Path.Combine(PatchIn, "imir.xsl"));
								}
							} else {
								if (System.IO.File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imir.xsl"))) {
									System.IO.File.Copy(LokalizacjaKataloguXSL + "imir.xsl", Path.Combine(PatchIn, "imir.xsl"));
								}
							}
						}


						if (miesieczne) {
							xml.WriteStartDocument();
							
							// The stylesheet processing instruction names imir.xsl without a
							// folder, relying on the copy placed in the same folder above.
							string href = "type='text/xsl' href='imir.xsl'";
							xml.WriteProcessingInstruction("xml-stylesheet", href);

							// The root carries the schema location and the default and xsi
							// namespaces as plain attributes.
							xml.WriteStartElement("IMIR");
							xml.WriteAttributeString("xsi:schemaLocation", null, "http://www.dramero.pl/2013/IMIR imir.xsd");
							xml.WriteAttributeString("xmlns", "http://www.dramero.pl/2013/IMIR");
							xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

				
							xml.WriteWhitespace("\n");

							xml.WriteStartElement("program");
							xml.WriteElementString("producent", "SYVAFEN POLAND SA");
							xml.WriteElementString("symbol", "A1");
							xml.WriteElementString("wersja", "9.01.001B");
							xml.WriteEndElement();

							xml.WriteComment("IMIR przygotowany na podstawie danych z kompletów");

							xml.WriteStartElement("InformacjaRoczna");
							xml.WriteStartElement("I");
							xml.WriteStartElement("p1");
							xml.WriteElementString("p1", NUMER);
							xml.WriteElementString("p2", ROK);
				
							xml.WriteEndElement();
							xml.WriteEndElement();


							// Section II holds the payer data read earlier as p1 to p9 in fixed
							// order; empty strings become empty elements.
							xml.WriteStartElement("II");
							xml.WriteElementString("p1", NIP);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p2", REGON);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p3", PESEL);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p4", RODZDOK);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p5", SERIANRDOK);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p6", NAZWISKO);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p7", IMIEPIERW);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p8", NAZWISKOKLIENTA);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p9", DATAURODZ);
							xml.WriteWhitespace("\n  ");
							xml.WriteEndElement();


							// Section III holds the surname, the first name, then NUMERDOK in p3
							// and TYPDOK in p4, for example "P" and the PESEL.
							xml.WriteStartElement("III");
							xml.WriteElementString("p1", NAZWISKOUBEZPIECZONEGO);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p2", IMIEPIERWUBEZPIECZONEGO);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p3", NUMERDOK);
							xml.WriteWhitespace("\n  ");
							xml.WriteElementString("p4", TYPDOK);
							xml.WriteWhitespace("\n  ");
							xml.WriteEndElement();
						}
						
						// Periods are read only now. When there are none, this is logged and the
						// loop is skipped: a year file then gets only the closing V section and is
						// removed by the ppp check below.
						m_reader = m_command.ExecuteReader();


						// ppp becomes true once any period yields code rows for the year file;
						// while it stays false, the year file is deleted at the end.
						bool ppp = false;
						if (!m_reader.HasRows) {
							log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono kompletów  dla ubezpieczonego o ID = " + ID_UBEZPIECZONY);
							log.Flush();
						}

						while (m_reader.Read()) {
							DATAKOMPLETU = m_reader.GetDateTime(m_reader.GetOrdinal("OKRES_ROZLICZ"));

							if (NUMER == "0"){
								NUMER = "00";
							}

							// In roczne mode each period gets its own file, named with the period
							// as yyyy-MM followed by "_K_" and NUMER, and the same dated-prefix
							// rule applies on a name clash.
							if (roczne) {
								NazwaPliku = WyczyscZnaki("IM_" + NAZWISKOUBEZPIECZONEGO.Trim() + "_" + IMIEPIERWUBEZPIECZONEGO.Trim() + "_" + NUMERDOK.Trim() + "_" +
									TYPDOK.Trim() + "_" + DATAKOMPLETU.ToString("yyyy-MM")+"_K_" + NUMER + ".XML");

								if (System.IO.File.Exists(Path.Combine(PatchIn, NazwaPliku))) {
									DateTime d = DateTime.Now;
									NazwaPliku = d.ToString("yyyy_MM_dd") + "_" + NazwaPliku;
									if (System.IO.File.Exists(Path.Combine(PatchIn, NazwaPliku))) {
										System.IO.File.Delete(Path.Combine(PatchIn, NazwaPliku));
									}
								}

								xml = new XmlTextWriter(Path.Combine(PatchIn, NazwaPliku), Kodwoanie);

								// Applies the same refresh rule as for imir.xsl, here for
								// imirm.xsl.
								if (System.IO.File.Exists(Path.Combine(PatchIn, "imirm.xsl"))) {
									if (System.IO.File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imirm.xsl"))) {
										System.IO.File.Delete(Path.Combine(PatchIn, "imirm.xsl"));
										System.IO.File.Copy(LokalizacjaKataloguXSL + "imirm.xsl", Path.Combine(PatchIn, "imirm.xsl"));
									}
								}
								else {
									if (System.IO.File.Exists(Path.Combine(LokalizacjaKataloguXSL, "imirm.xsl"))) {
									System.IO.File.Copy(LokalizacjaKataloguXSL + "imirm.xsl", Path.Combine(PatchIn, "imirm.xsl"));
								}
								}

								xml.WriteStartDocument();

								string href = "type='text/xsl' href='imirm.xsl'";
								xml.WriteProcessingInstruction("xml-stylesheet", href);

								xml.WriteStartElement("IMIR");
								xml.WriteAttributeString("xsi:schemaLocation", null, "http://www.dramero.pl/2013/IMIR imir.xsd");
								xml.WriteAttributeString("xmlns", "http://www.dramero.pl/2013/IMIR");
								xml.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");


								xml.WriteWhitespace("\n");

								xml.WriteStartElement("program");
								xml.WriteElementString("producent", "SYVAFEN POLAND SA");
								xml.WriteElementString("symbol", "A1");
								xml.WriteElementString("wersja", "9.01.001");
								xml.WriteEndElement();

								xml.WriteComment("IMIR przygotowany na podstawie danych z kompletów");

								xml.WriteStartElement("InformacjaMiesieczna");
								xml.WriteStartElement("I");
								xml.WriteStartElement("p1");
								xml.WriteElementString("p1", NUMER);
								xml.WriteElementString("p2", DATAKOMPLETU.ToString("MMyyyy"));
	

								xml.WriteEndElement();
								xml.WriteEndElement();


								// Sections II and III repeat the year-file layout in every period
								// file.
								xml.WriteStartElement("II");
								xml.WriteElementString("p1", NIP);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p2", REGON);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p3", PESEL);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p4", RODZDOK);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p5", SERIANRDOK);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p6", NAZWISKO);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p7", IMIEPIERW);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p8", NAZWISKOKLIENTA);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p9", DATAURODZ);
								xml.WriteWhitespace("\n  ");
								xml.WriteEndElement();


								xml.WriteStartElement("III");
								xml.WriteElementString("p1", NAZWISKOUBEZPIECZONEGO);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p2", IMIEPIERWUBEZPIECZONEGO);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p3", NUMERDOK);
								xml.WriteWhitespace("\n  ");
								xml.WriteElementString("p4", TYPDOK);
								xml.WriteWhitespace("\n  ");
								xml.WriteEndElement();
							}


							DbCommand kody_command = UtworzCommand(m_Connection, false);
							string BBB = "";

							// BBB is the period literal for the current database. Access gets
							// CDate('yyyy-MM-dd'), SQLite gets the @OKRES_ROZLICZ parameter, and
							// all others get convert(DATETIME,'yyyy-MM-dd',120), where style 120
							// is SQL Server's ODBC canonical date format.
							if (msAccess) {
								BBB = "CDate('" + DATAKOMPLETU.ToString("yyyy-MM-dd") + "')";
							} else if (sqLite) {
								// SQLite has no convert(): the period goes in as a parameter.
								BBB = "@OKRES_ROZLICZ ";
							} else {
								BBB = "convert(DATETIME,'" + DATAKOMPLETU.ToString("yyyy-MM-dd") + "',120) ";
							}


							// Collects the insured person's distinct code triples for this period
							// from three detail tables, excluding rows with any NULL code. The RPA
							// columns are renamed to the common names, and UNION drops triples
							// repeated across tables.
							kody_command.CommandText = "" +
								"SELECT DISTINCT " +
								"  [III_B_1_1] " +
								" ,[III_B_1_2] " +
								" ,[III_B_1_3] " +
								" FROM [UBEZP_SKLAD], " +
								" DOKROZL_RAPORT," +
								"KOMPLET_DOKROZL " +
								" WHERE " +
								" [III_B_1_1] is NOT NULL " +
								" AND [III_B_1_2] is NOT NULL " +
								" AND [III_B_1_3] is NOT NULL " +
								" AND " +
								" KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
								" AND " + nUB + "" +
								" AND " +
								" [UBEZP_SKLAD].ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT " +
								" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET" +
								" AND " +
								" OKRES_ROZLICZ = " + BBB +
								" " +
								" union" +
								"" +
								" SELECT distinct" +
								"  [III_B_1_1] " +
								" ,[III_B_1_2] " +
								" ,[III_B_1_3] " +
								" FROM [UBEZP_SWIAD], " +
								" DOKROZL_RAPORT," +
								"KOMPLET_DOKROZL " +
								" WHERE " +
								"  [III_B_1_1] is NOT NULL " +
								" AND [III_B_1_2] is NOT NULL " +
								" AND [III_B_1_3] is NOT NULL " +
								" AND " +
								" KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
								" AND " + nUB + "" +
								" AND " +
								" [UBEZP_SWIAD].ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
								" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET" +
								" AND " +
								"  OKRES_ROZLICZ =  " + BBB +
								" " +
								" union" +
								"" +
								" SELECT distinct" +
								" [III_KOD_UBEZP] AS [III_B_1_1] " +
								" ,[III_PRAWO_DO_EME] AS [III_B_1_2] " +
								" ,[III_KOD_STOPNIA_NIEP] AS [III_B_1_3]" +
								" FROM [UBEZP_RPA], " +
								" DOKROZL_RAPORT," +
								"KOMPLET_DOKROZL " +
								" WHERE " +
								"  [III_KOD_UBEZP] is NOT NULL " +
								" AND [III_PRAWO_DO_EME] is NOT NULL " +
								" AND [III_KOD_STOPNIA_NIEP] is NOT NULL " +
								" AND " +
								" KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
								" AND " + nUB + "" +
								" AND " +
								" [UBEZP_RPA].ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
								" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET" +
								" AND " +
								"  OKRES_ROZLICZ =  " + BBB +
								"        ";

							// Every occurrence of @OKRES_ROZLICZ in the text binds to this single
							// parameter, so one Parametr call covers all three subqueries.
							if (sqLite) Parametr(kody_command, "@OKRES_ROZLICZ", DATAKOMPLETU);
							DbDataReader kody_reader = kody_command.ExecuteReader();

							// A period without code triples: in roczne mode its freshly started
							// file is closed, deleted and NazwaPliku cleared; in miesieczne mode
							// nothing is written for it.
							if (!kody_reader.HasRows) {
								if (!miesieczne) {
									xml.Close();
									System.IO.File.Delete(Path.Combine(PatchIn, NazwaPliku));
									NazwaPliku = "";
								}
							} else {
								if (miesieczne) {
									ppp = true;
								}

								// NazwaPewna keeps the last period file that had codes, so a later
								// empty period that clears NazwaPliku does not lose the name
								// returned at the end.
								if (NazwaPliku != "") {
									NazwaPewna = NazwaPliku;
								}

								// In the year file, each period with codes opens an IV element
								// headed by A (period as MMyyyy plus KODKASY); IV closes after all
								// of that period's triples.
								if (miesieczne) {
									xml.WriteStartElement("IV");
									xml.WriteStartElement("A");
									xml.WriteElementString("p1", DATAKOMPLETU.ToString("MMyyyy"));
									xml.WriteElementString("p2", KODKASYUBEZPIECZONEGO);
									xml.WriteEndElement();
								}

								// Each code triple gets a wrapper: one IV holding A in roczne
								// mode, or a BCD holding B in miesieczne mode. The wrapper is
								// closed at the end of the triple.
								while (kody_reader.Read()) {
									if (roczne) {
										xml.WriteStartElement("IV");
									}

									if (miesieczne) {
										xml.WriteStartElement("BCD");
										xml.WriteStartElement("B");
									} else {
										xml.WriteStartElement("A");
									}

									// The query excludes NULL codes, so these three GetString
									// calls only ever see values.
									string KODTYTULU = kody_reader.GetString(0);
									string KODEMRENT = kody_reader.GetString(1);
									string KODNIEPEL = kody_reader.GetString(2);

									// Each of the three dictionary lookups matches the code and
									// requires the period, as yyyy-MM-dd, to fall between the
									// entry's DATA_OD and DATA_DO. If no entry matches, a fixed
									// fallback text remains.
									List<cWarunek> Warunki = new List<cWarunek>();
									cWarunek Warunek = new cWarunek();
									Warunek.m_sNazwaPola = "OPIS_KOD_TYT_UBEZP";
									Warunek.m_eOperator = eOperator.rowny;
									Warunek.m_oWartosc = KODTYTULU;
									Warunki.Add(Warunek);

									cWarunek Warunek1 = new cWarunek();
									Warunek1.m_sNazwaPola = "DATA_OD";
									Warunek1.m_eOperator = eOperator.mniejszy_rowny;
									Warunek1.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek1);

									cWarunek Warunek2 = new cWarunek();
									Warunek2.m_sNazwaPola = "DATA_DO";
									Warunek2.m_eOperator = eOperator.wiekszy_rowny_data;
									Warunek2.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek2);


									// The attribute name comes from DajNazweKolumny, so
									// SlownikiXml resolves the dictionary's column naming rather
									// than this code.
									XmlNode  kk1 = SlownikiXml.DajWierszW("slU_TytUbOpis", Warunki);
									string NAZWASCKR1 = "Brak opisu kodu tytułu";
									if (kk1 != null) {
										NAZWASCKR1 = kk1.Attributes[SlownikiXml.DajNazweKolumny("slU_TytUbOpis", "OPIS_TEKST")].Value.ToString();
									}

									Warunki.Clear();
									Warunek = new cWarunek();
									Warunek.m_sNazwaPola = "PRAWO_EMRE_KOD";
									Warunek.m_eOperator = eOperator.rowny;
									Warunek.m_oWartosc = KODEMRENT;
									Warunki.Add(Warunek);

									Warunek1 = new cWarunek();
									Warunek1.m_sNazwaPola = "DATA_OD";
									Warunek1.m_eOperator = eOperator.mniejszy_rowny;
									Warunek1.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek1);

									Warunek2 = new cWarunek();
									Warunek2.m_sNazwaPola = "DATA_DO";
									Warunek2.m_eOperator = eOperator.wiekszy_rowny_data;
									Warunek2.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek2);

									XmlNode  kk2 = SlownikiXml.DajWierszW("slU_KodEmRent", Warunki);
									string NAZWASCKR2 = "Brak opisu";

									if (kk2 != null) {
										NAZWASCKR2 = kk2.Attributes[SlownikiXml.DajNazweKolumny("slU_KodEmRent", "PRAWO_EMRE_OPIS")].Value.ToString();
									}

									Warunki.Clear();
									Warunek = new cWarunek();
									Warunek.m_sNazwaPola = "ST_NIEPEL_KOD";
									Warunek.m_eOperator = eOperator.rowny;
									Warunek.m_oWartosc = KODNIEPEL;
									Warunki.Add(Warunek);

									Warunek1 = new cWarunek();
									Warunek1.m_sNazwaPola = "DATA_OD";
									Warunek1.m_eOperator = eOperator.mniejszy_rowny;
									Warunek1.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek1);

									Warunek2 = new cWarunek();
									Warunek2.m_sNazwaPola = "DATA_DO";
									Warunek2.m_eOperator = eOperator.wiekszy_rowny_data;
									Warunek2.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
									Warunki.Add(Warunek2);

									XmlNode kk3 = SlownikiXml.DajWierszW("slU_KodStNiep", Warunki);
									string NAZWASCKR3 = "Brak opisu";

									if (kk3 != null) {
										NAZWASCKR3 = kk3.Attributes[SlownikiXml.DajNazweKolumny("slU_KodStNiep", "ST_NIEPEL_OPIS")].Value.ToString();
									}

									// The combined description, shaped "<title text> <pension
									// text>, <disability text>", is written as p2 after the code
									// element.
									string NAZWASCKR = NAZWASCKR1 + " " + NAZWASCKR2 + ", " + NAZWASCKR3;

									// p1 wraps the three codes as p1, p2 and p3 in column order.
									xml.WriteStartElement("p1");

									for (int i = 0;
									i < kody_reader.FieldCount; i++) {
										string w = "p" + (i + 1).ToString();
										string wart = "";
										object ss = kody_reader.GetValue(i);
										if (ss != null) {
											wart = ss.ToString();
										}
										xml.WriteElementString(w, wart);
										xml.WriteWhitespace("\n  ");
									}

									xml.WriteEndElement();

									xml.WriteElementString("p2", NAZWASCKR);

									// Only the first row of III_B_3_1 and III_B_3_2 is used; p3 is
									// written empty when the triple has none.
									DbCommand o_reader33 = UtworzCommand(m_Connection, false);
									o_reader33.CommandText = "SELECT DISTINCT" +
										" [III_B_3_1]" +
										", [III_B_3_2]" +
										"   FROM [UBEZP_SKLAD], " +
										" DOKROZL_RAPORT," +
										"KOMPLET_DOKROZL " +
										" WHERE " +
										" [III_B_3_1] is NOT NULL " +
										" AND [III_B_3_2] is NOT NULL " +
										" AND " +
										" KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
										" AND " + nUB + "" +
										" AND " +
										" [UBEZP_SKLAD].ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
										" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET" +
										" AND " +
										"   OKRES_ROZLICZ =  " + BBB +
										" AND [III_B_1_1] = '" + KODTYTULU + "'" +
										" AND [III_B_1_2] = '" + KODEMRENT + "'" +
										" AND [III_B_1_3] = '" + KODNIEPEL + "'";

									if (sqLite) Parametr(o_reader33, "@OKRES_ROZLICZ", DATAKOMPLETU);
									DbDataReader o_reader33x = o_reader33.ExecuteReader();

									xml.WriteStartElement("p3");
									o_reader33x.Read();
									if (o_reader33x.HasRows) {

										string ostatniuralka1 = "";
										string ostatniuralka2 = "";
										object ss1 = o_reader33x.GetValue(0);
										if (ss1 != null) {
											ostatniuralka1 = ss1.ToString();
										}
										xml.WriteElementString("p1", ostatniuralka1);

										object ss2 = o_reader33x.GetValue(1);
										if (ss2 != null) {
											ostatniuralka2 = ss2.ToString();
										}
										xml.WriteElementString("p2", ostatniuralka2);

									}
									o_reader33x.Close();
						

									xml.WriteEndElement();

									// Only the roczne A element gets KODKASY as p4; in the year
									// file KODKASY appears once per period, in the IV header.
									if (roczne){
										xml.WriteElementString("p4", KODKASYUBEZPIECZONEGO);
									}

									// Closes A in roczne mode or B in miesieczne mode; the IV or
									// BCD wrapper stays open for the sum and detail sections.
									xml.WriteEndElement();


									// suma

									DbCommand oxx = UtworzCommand(m_Connection, false);
									// Sums 32 columns for the triple; because the filter and
									// grouping narrow to that one triple, at most one row returns.
									// Position 29 is a literal 0 whose element is skipped below
									// and replaced by III_B_2. III_PPK and III_B_28 land at
									// positions 31 and 32; the elements are numbered by position,
									// not by alias.
									oxx.CommandText = "" +
										" "+
										"  SELECT   " +
										"SUM ([III_B_4]) AS [III_B_4] " +
										" ,SUM ([III_B_5]) AS [III_B_5] " +
										" ,SUM ([III_B_6]) AS [III_B_6] " +
										" ,SUM ([III_C_1]) AS [III_C_1] " +
										" ,SUM ([III_B_7]) AS [III_B_7] " +
										" ,SUM ([III_B_8]) AS [III_B_8] " +
										" ,SUM ([III_B_9]) AS [III_B_9] " +
										" ,SUM ([III_B_10]) AS [III_B_10]" +
										" ,SUM ([III_C_4])  AS [III_C_4] " +
										" ,SUM ([III_B_11]) AS [III_B_11] " +
										" ,SUM ([III_B_12]) AS [III_B_12] " +
										" ,SUM ([III_B_13]) AS [III_B_13] " +
										" ,SUM ([III_B_14]) AS [III_B_14] " +
										" ,SUM ([III_C_2]) AS [III_C_2] " +
										" ,SUM ([III_B_15]) AS [III_B_15] " +
										" ,SUM ([III_B_16]) AS [III_B_16] " +
										" ,SUM ([III_B_17]) AS [III_B_17] " +
										" ,SUM ([III_B_18]) AS [III_B_18] " +
										" ,SUM ([III_C_3]) AS [III_C_3] " +
										" ,SUM ([III_B_23]) AS [III_B_23] " +
										" ,SUM ([III_B_24]) AS [III_B_24] " +
										" ,SUM ([III_B_25]) AS [III_B_25] " +
										" ,SUM ([III_B_26]) AS [III_B_26] " +
										" ,SUM ([III_C_5]) AS [III_C_5] " +
										" ,SUM ([III_B_19]) AS [III_B_19] " +
										" ,SUM ([III_B_20]) AS [III_B_20] " +
										" ,SUM ([III_B_21]) AS [III_B_21] " +
										" ,SUM ([III_B_22]) AS [III_B_22] " +
										" ,0 " +
										" ,SUM ([III_B_27]) AS [III_B_27] " +
										" ,SUM ([III_PPK]) AS [III_B_28] " +
										" ,SUM ([III_B_28]) AS [III_B_29] " +
										" FROM [UBEZP_SKLAD]," +
										" DOKROZL_RAPORT," +
										"KOMPLET_DOKROZL" +
										" WHERE " +
										" UBEZP_SKLAD.ID_PL_DRAMERO =" + ID_PL_DRAMERO +
										" AND KOMPLET_DOKROZL.ID_PLATNIK = "+ ID_PLATNIK+ " " +
										" AND " + nUB+" " +
										" AND " +
										" UBEZP_SKLAD.ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
										" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET " +
										" AND " +
										" OKRES_ROZLICZ = " + BBB +
										" AND [III_B_1_1] = '" + KODTYTULU + "'" +
										" AND [III_B_1_2] = '" + KODEMRENT + "'" +
										" AND [III_B_1_3] = '" + KODNIEPEL + "'" +
										" GROUP BY     [III_B_1_1],[III_B_1_2],[III_B_1_3] " +
										" ORDER BY 1,2,3";

									string wersja = m_Connection.ServerVersion;

									// The Access variant turns NULLs into 0 with iif(isnull(...))
									// before summing and drops the ORDER BY. Its column order
									// matches the general query, so element numbering is
									// unchanged.
									if (msAccess) {
										oxx.CommandText = "" +
											"  SELECT   "+
											"SUM (iif(isnull([III_B_4]),0,[III_B_4])) AS [III_B_4] " +
											" ,SUM (iif(isnull([III_B_5]),0,[III_B_5])) AS [III_B_5] " +
											" ,SUM (iif(isnull([III_B_6]),0,[III_B_6])) AS [III_B_6] " +
											" ,SUM (iif(isnull([III_C_1]),0,[III_C_1])) AS [III_C_1] " +
											" ,SUM (iif(isnull([III_B_7]),0,[III_B_7])) AS [III_B_7] " +
											" ,SUM (iif(isnull([III_B_8]),0,[III_B_8])) AS [III_B_8] " +
											" ,SUM (iif(isnull([III_B_9]),0,[III_B_9])) AS [III_B_9] " +
											" ,SUM (iif(isnull([III_B_10]),0,[III_B_10])) AS [III_B_10]" +
											" ,SUM (iif(isnull([III_C_4]),0,[III_C_4])) AS [III_C_4] " +
											" ,SUM (iif(isnull([III_B_11]),0,[III_B_11])) AS [III_B_11] " +
											" ,SUM (iif(isnull([III_B_12]),0,[III_B_12])) AS [III_B_12] " +
											" ,SUM (iif(isnull([III_B_13]),0,[III_B_13])) AS [III_B_13] " +
											" ,SUM (iif(isnull([III_B_14]),0,[III_B_14])) AS [III_B_14] " +
											" ,SUM (iif(isnull([III_C_2]),0,[III_C_2])) AS [III_C_2] " +
											" ,SUM (iif(isnull([III_B_15]),0,[III_B_15])) AS [III_B_15] " +
											" ,SUM (iif(isnull([III_B_16]),0,[III_B_16])) AS [III_B_16] " +
											" ,SUM (iif(isnull([III_B_17]),0,[III_B_17])) AS [III_B_17] " +
											" ,SUM (iif(isnull([III_B_18]),0,[III_B_18])) AS [III_B_18] " +
											" ,SUM (iif(isnull([III_C_3]),0,[III_C_3])) AS [III_C_3] " +
											" ,SUM (iif(isnull([III_B_23]),0,[III_B_23])) AS [III_B_23] " +
											" ,SUM (iif(isnull([III_B_24]),0,[III_B_24])) AS [III_B_24] " +
											" ,SUM (iif(isnull([III_B_25]),0,[III_B_25])) AS [III_B_25] " +
											" ,SUM (iif(isnull([III_B_26]),0,[III_B_26])) AS [III_B_26] " +
											" ,SUM (iif(isnull([III_C_5]),0,[III_C_5])) AS [III_C_5] " +
											" ,SUM (iif(isnull([III_B_19]),0,[III_B_19])) AS [III_B_19] " +
											" ,SUM (iif(isnull([III_B_20]),0,[III_B_20])) AS [III_B_20] " +
											" ,SUM (iif(isnull([III_B_21]),0,[III_B_21])) AS [III_B_21] " +
											" ,SUM (iif(isnull([III_B_22]),0,[III_B_22])) AS [III_B_22] " +
											" ,0 " +
											" ,SUM (iif(isnull([III_B_27]),0,[III_B_27])) AS [III_B_27] " +
											" ,SUM (iif(isnull([III_PPK]),0,[III_PPK])) AS [III_B_28] " +
											" ,SUM (iif(isnull([III_B_28]),0,[III_B_28])) AS [III_B_29] " +
											" FROM [UBEZP_SKLAD]," +
											" DOKROZL_RAPORT," +
											"KOMPLET_DOKROZL" +
											" WHERE " +
											" UBEZP_SKLAD.ID_PL_DRAMERO =" + ID_PL_DRAMERO +
											" AND KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + " " +
											" AND " + nUB + " " +
											" AND " +
											" UBEZP_SKLAD.ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
											" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET " +
											" AND " +
											" OKRES_ROZLICZ = " + BBB +
											" AND [III_B_1_1] = '" + KODTYTULU + "'" +
											" AND [III_B_1_2] = '" + KODEMRENT + "'" +
											" AND [III_B_1_3] = '" + KODNIEPEL + "'" +
											" GROUP BY     [III_B_1_1] " +
											" ,[III_B_1_2] " +
											" ,[III_B_1_3] ";
									}

									if (sqLite) Parametr(oxx, "@OKRES_ROZLICZ", DATAKOMPLETU);
									DbDataReader o_readerxx = oxx.ExecuteReader();
									o_readerxx.Read();
									if (o_readerxx.HasRows) {

										// The sum element is named C in the year file and B in a
										// period file.
										if (miesieczne) {
											xml.WriteStartElement("C");
										}
										else {
											xml.WriteStartElement("B");
										}
								
										for (int i = 0;
										i < o_readerxx.FieldCount; i++) {
											string w = "p" + (i + 1).ToString();
											string wart = "";
											object ss = o_readerxx.GetValue(i);
											if (ss != null) {
												wart = ss.ToString();
											}

											// An empty value, which is what a NULL becomes, is
											// written as "0.00". Doubles are formatted with two
											// decimals and decimals with the invariant "F" format,
											// both using a dot; for example, 1234.5 becomes
											// "1234.50". Other types, such as the literal 0, keep
											// their ToString text.
											if (wart.Length > 0) {
												if (o_readerxx.GetFieldType(i) == Type.GetType("System.Double")) {
													wart = o_readerxx.GetDouble(i).ToString("F" + Convert.ToString(2), CultureInfo.InvariantCulture);
												}
												if (o_readerxx.GetFieldType(i) == Type.GetType("System.Decimal")) {
													wart = o_readerxx.GetDecimal(i).ToString("F", CultureInfo.InvariantCulture);
												}

											} else {
												wart = "0.00";
											}

											// p29 is suppressed here and written after the loop
											// from III_B_2, so in the output it follows p32; the
											// whitespace is still emitted.
											if (w != "p29") {
												xml.WriteElementString(w, wart);
											}
											xml.WriteWhitespace("\n  ");
										}

										o_readerxx.Close();
										if (msSQL) {
											if (WersjaSQL < 9) {
												oxx.Connection.Close();
											}
										}



										// The first distinct non-NULL III_B_2 of the triple
										// becomes p29; when there is none, p29 is left out.
										DbCommand ox1 = UtworzCommand(m_Connection, false);
										ox1.CommandText = "SELECT DISTINCT" +
											" [III_B_2] " +
											" FROM [UBEZP_SKLAD], " +
											" DOKROZL_RAPORT," +
											"KOMPLET_DOKROZL " +
											" WHERE " +
											" [III_B_2] is NOT NULL " +
											" AND " +
											" UBEZP_SKLAD.ID_PL_DRAMERO =" + ID_PL_DRAMERO +
											" AND KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
											" AND " + nUB + "" +
											" AND " +
											" [UBEZP_SKLAD].ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
											" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET" +
											" AND " +
											" OKRES_ROZLICZ = " + BBB +
											" " +
											" AND [III_B_1_1] = '" + KODTYTULU + "'" +
											" AND [III_B_1_2] = '" + KODEMRENT + "'" +
											" AND [III_B_1_3] = '" + KODNIEPEL + "'";
	
							
										if (sqLite) Parametr(ox1, "@OKRES_ROZLICZ", DATAKOMPLETU);
										DbDataReader ox1o = ox1.ExecuteReader();
										ox1o.Read();

										if (ox1o.HasRows) {
											string ost32 = "";
											object ss = ox1o.GetValue(0);
											if (ss != null) {
												ost32 = ss.ToString();
											}

											xml.WriteElementString("p29", ost32);
										}

										ox1o.Close();
										if (msSQL) {
											if (WersjaSQL < 9) {
												ox1.Connection.Close();
											}
										}

										// SERIA is written with the value "9" as the last child
										// before the sum element closes.
										xml.WriteElementString("SERIA", "9");
						
										xml.WriteEndElement();
									}


									// Reads service-period rows from UBEZP_SWIAD for the triple;
									// grouping on every selected column makes the rows distinct.
									DbCommand oczynnoscie = UtworzCommand(m_Connection, false);
									oczynnoscie.CommandText = "" +
										"  SELECT " +
										" [III_B_2] " +
										" ,[III_B_3] " +
										" ,[III_B_4] " +
										" ,[III_B_5] " +
										" ,[III_B_6] " +
										" FROM [UBEZP_SWIAD]," +
										"DOKROZL_RAPORT," +
										"KOMPLET_DOKROZL" +
										" WHERE " +
										" UBEZP_SWIAD.ID_PL_DRAMERO =" + ID_PL_DRAMERO +
										" AND KOMPLET_DOKROZL.ID_PLATNIK = "  + ID_PLATNIK+ " " +
										" AND " +nUB+" " +
										" AND " +
										" UBEZP_SWIAD.ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
										" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET " +
										" AND " +
										"   OKRES_ROZLICZ = " + BBB  +
										" AND [III_B_1_1] = '" + KODTYTULU + "'"  +
										" AND [III_B_1_2] = '" + KODEMRENT + "'"  +
										" AND [III_B_1_3] = '" + KODNIEPEL + "'"  +
										" GROUP BY      [III_B_1_1] " +
										" ,[III_B_1_2] " +
										" ,[III_B_1_3] " +
										" ,[III_B_2] " +
										" ,[III_B_3] " +
										" ,[III_B_4] " +
										" ,[III_B_5] " +
										" ,[III_B_6] " +
										" ORDER BY 1,2,3 ";

									if (sqLite) Parametr(oczynnoscie, "@OKRES_ROZLICZ", DATAKOMPLETU);
									DbDataReader oczynnoscieo = oczynnoscie.ExecuteReader();
									while (oczynnoscieo.Read()) {

										// yyy carries the current row's III_B_2 code from column 0
										// to the lookup made at column 1.
										string yyy = "";
										if (miesieczne) {
											xml.WriteStartElement("D");
										} else {
											xml.WriteStartElement("C");
										}

										for (int i = 0;
										i < oczynnoscieo.FieldCount; i++) {
											string w = "p" + (i + 1).ToString();

											// Each row is laid out as p1 = code, p2 = its
											// dictionary description valid for the period, and
											// columns 1 to 4 shifted to p3 to p6. The lookup must
											// run at i == 1, after column 0 has set yyy.
											if (i == 1) {
												List<cWarunek> Warunki1 = new List<cWarunek>();
												Warunek = new cWarunek();
												Warunek.m_sNazwaPola = "KOD_SWIADPRZERW";
												Warunek.m_eOperator = eOperator.rowny;
												Warunek.m_oWartosc = yyy;
												Warunki1.Add(Warunek);

												Warunek1 = new cWarunek();
												Warunek1.m_sNazwaPola = "DATA_WAZN_OD";
												Warunek1.m_eOperator = eOperator.mniejszy_rowny;
												Warunek1.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
												Warunki1.Add(Warunek1);

												Warunek2 = new cWarunek();
												Warunek2.m_sNazwaPola = "DATA_WAZN_DO";
												Warunek2.m_eOperator = eOperator.wiekszy_rowny_data;
												Warunek2.m_oWartosc = DATAKOMPLETU.ToString("yyyy-MM-dd");
												Warunki1.Add(Warunek2);

												XmlNode kk9 = SlownikiXml.DajWierszW("slU_SwiadPrzerw", Warunki1);
												string NAZWASCKR9 = "Brak opisu";

												if (kk9 != null) {
													NAZWASCKR9 = kk9.Attributes[SlownikiXml.DajNazweKolumny("slU_SwiadPrzerw", "OPIS")].Value.ToString();
												}

												xml.WriteElementString("p2", NAZWASCKR9);
											}

											if (i >= 1) {
												w = "p" + (i + 2).ToString();
											}
											string wart = "";


											object ss = oczynnoscieo.GetValue(i);
											if (ss != null) {
												wart = ss.ToString();
											}

											if (wart.Length > 0) {
												if (oczynnoscieo.GetFieldType(i) == Type.GetType("System.Double")) {
													wart = oczynnoscieo.GetDouble(i).ToString("F" + Convert.ToString(2), CultureInfo.InvariantCulture);
												}

												if (oczynnoscieo.GetFieldType(i) == Type.GetType("System.Decimal")) {
													wart = oczynnoscieo.GetDecimal(i).ToString("F", CultureInfo.InvariantCulture);
												}

												// Date columns are written as yyyy-MM-dd; numbers
												// follow the same rules as in the sum section.
												if (oczynnoscieo.GetFieldType(i) == Type.GetType("System.DateTime")) {
													DateTime kkk;
													kkk = oczynnoscieo.GetDateTime(i);
													wart = kkk.ToString("yyyy-MM-dd");
												}
											}
											xml.WriteElementString(w, wart);
											xml.WriteWhitespace("\n  ");

											// yyy is picked by column name after formatting, so it
											// holds exactly the text written for p1.
											if (oczynnoscieo.GetName(i) == "III_B_2") {
												yyy = wart;
											}
										}

										xml.WriteEndElement();
									}



									oczynnoscieo.Close();
									if (msSQL) {
										if (WersjaSQL < 9) {
											oczynnoscie.Connection.Close();
										}
									}


									// RPA rows are matched to the triple through the RPA column
									// names. Grouping on all 27 columns yields distinct rows, each
									// written as E (year file) or F (period file) with p1 to p27.
									DbCommand ouralki = UtworzCommand(m_Connection, false);


									ouralki.CommandText = "" +
										" "+
										"  SELECT   " +
										" [III_PRZY_ROK_E_1] " +
										" ,[III_PRZY_KWOTA_E_1] " +
										" ,[III_PRZY_ROK_E_2] " +
										" ,[III_PRZY_KWOTA_E_2] " +
										" ,[III_PRZY_ROK_E_3] " +
										" ,[III_PRZY_KWOTA_E_3] " +
										" ,[III_PRZY_ROK_W_1] " +
										" ,[III_PRZY_KWOTA_W_1] " +
										" ,[III_PRZY_ROK_W_2] " +
										" ,[III_PRZY_KWOTA_W_2] " +
										" ,[III_PRZY_ROK_W_3] " +
										" ,[III_PRZY_KWOTA_W_3] " +
										" ,[III_PRZY_KWOTA_N_B] " +
										" ,[III_PRZY_ROK_N_1] " +
										" ,[III_PRZY_KWOTA_N_1] " +
										" ,[III_PRZY_ROK_N_2] " +
										" ,[III_PRZY_KWOTA_N_2] " +
										" ,[III_PRZY_ROK_N_3] " +
										" ,[III_PRZY_KWOTA_N_3] " +
										" ,[III_NAU_OKRES_OD_1] " +
										" ,[III_NAU_OKRES_DO_1] " +
										" ,[III_NAU_LICZ_W_C_1] " +
										" ,[III_NAU_MIAN_W_C_1] " +
										" ,[III_NAU_OKRES_OD_2] " +
										" ,[III_NAU_OKRES_DO_2] " +
										" ,[III_NAU_LICZ_W_C_2] " +
										" ,[III_NAU_MIAN_W_C_2] " +
										" FROM [UBEZP_RPA], " +
										" DOKROZL_RAPORT," +
										"KOMPLET_DOKROZL " +
										" WHERE " +
										" UBEZP_RPA.ID_PL_DRAMERO =" + ID_PL_DRAMERO +
										" AND KOMPLET_DOKROZL.ID_PLATNIK = " + ID_PLATNIK + "  " +
										" AND " + nUB + "" +
										" AND " +
										" UBEZP_RPA.ID_DOKUMENT = DOKROZL_RAPORT.ID_DOKUMENT" +
										" AND KOMPLET_DOKROZL.ID = DOKROZL_RAPORT.ID_KOMPLET " +
										" AND " +
										"  OKRES_ROZLICZ = " + BBB +
										" AND [III_KOD_UBEZP] = '" + KODTYTULU + "'" +
										" AND [III_PRAWO_DO_EME] = '" + KODEMRENT + "'" +
										" AND [III_KOD_STOPNIA_NIEP] = '" + KODNIEPEL + "'" +
										" GROUP BY      [III_PRZY_ROK_E_1] " +
										" ,[III_PRZY_KWOTA_E_1] " +
										" ,[III_PRZY_ROK_E_2] " +
										" ,[III_PRZY_KWOTA_E_2] " +
										" ,[III_PRZY_ROK_E_3] " +
										" ,[III_PRZY_KWOTA_E_3] " +
										" ,[III_PRZY_ROK_W_1] " +
										" ,[III_PRZY_KWOTA_W_1] " +
										" ,[III_PRZY_ROK_W_2] " +
										" ,[III_PRZY_KWOTA_W_2] " +
										" ,[III_PRZY_ROK_W_3] " +
										" ,[III_PRZY_KWOTA_W_3] " +
										" ,[III_PRZY_KWOTA_N_B] " +
										" ,[III_PRZY_ROK_N_1] " +
										" ,[III_PRZY_KWOTA_N_1] " +
										" ,[III_PRZY_ROK_N_2] " +
										" ,[III_PRZY_KWOTA_N_2] " +
										" ,[III_PRZY_ROK_N_3] " +
										" ,[III_PRZY_KWOTA_N_3] " +
										" ,[III_NAU_OKRES_OD_1] " +
										" ,[III_NAU_OKRES_DO_1] " +
										" ,[III_NAU_LICZ_W_C_1] " +
										" ,[III_NAU_MIAN_W_C_1] " +
										" ,[III_NAU_OKRES_OD_2] " +
										" ,[III_NAU_OKRES_DO_2] " +
										" ,[III_NAU_LICZ_W_C_2] " +
										" ,[III_NAU_MIAN_W_C_2] " +
										" ORDER BY 1,2,3 ";


									if (sqLite) Parametr(ouralki, "@OKRES_ROZLICZ", DATAKOMPLETU);
									DbDataReader o_ouralki = ouralki.ExecuteReader();
									while (o_ouralki.Read()) {

										if (miesieczne) {
											xml.WriteStartElement("E");
										} else {
											xml.WriteStartElement("F");
										}
		

										for (int i = 0;
										i < o_ouralki.FieldCount; i++) {
											string w = "p" + (i + 1).ToString();
											string wart = "";
											object ss = o_ouralki.GetValue(i);
											if (ss != null) {
												wart = ss.ToString();
											}
											if (wart.Length > 0) {
												if (o_ouralki.GetFieldType(i) == Type.GetType("System.Double")) {
													wart = o_ouralki.GetDouble(i).ToString("F" + Convert.ToString(2), CultureInfo.InvariantCulture);
												}
												if (o_ouralki.GetFieldType(i) == Type.GetType("System.Decimal")) {
													wart = o_ouralki.GetDecimal(i).ToString("F", CultureInfo.InvariantCulture);
												}
												if (o_ouralki.GetFieldType(i) == Type.GetType("System.DateTime")) {
													DateTime xxx;
													xxx = o_ouralki.GetDateTime(i);
													wart = xxx.ToString("yyyy-MM-dd");
												}

											}
											xml.WriteElementString(w, wart);
											xml.WriteWhitespace("\n  ");
										}
										xml.WriteEndElement();
									}
									o_ouralki.Close();
									if (msSQL) {
										if (WersjaSQL < 9) {
											ouralki.Connection.Close();
										}
									}

									// Closes the per-triple IV in roczne mode or the BCD in
									// miesieczne mode.
									if (roczne) {
										xml.WriteEndElement();
									}

									if (miesieczne) {
										xml.WriteEndElement();
									}
								}

								kody_reader.Close();
								if (msSQL) {
									if (WersjaSQL < 9) {
										kody_command.Connection.Close();
									}
								}

								// Closes the period's IV in the year file.
								if (miesieczne) {
									xml.WriteEndElement();
								}

								// Each period file is finished here: V with today's date is
								// written, InformacjaMiesieczna is closed, WriteEndDocument closes
								// IMIR, and the writer is flushed.
								if (roczne) {
									xml.WriteStartElement("V");
									xml.WriteElementString("p1", DateTime.Now.ToString("yyyy-MM-dd"));

									xml.WriteEndElement();

									xml.WriteEndElement();
									xml.WriteEndDocument();
									xml.Flush();
								}
							}
						}

						// The year file is finished once, after all periods: V with today's date,
						// then InformacjaRoczna is closed, and WriteEndDocument closes IMIR.
						if (miesieczne) {
							xml.WriteStartElement("V");
							xml.WriteElementString("p1", DateTime.Now.ToString("yyyy-MM-dd"));

							xml.WriteEndElement();

							xml.WriteEndElement();
							xml.WriteEndDocument();
							xml.Flush();
						}

						// A year file in which no period had codes is removed, and the call
						// returns empty.
						if (miesieczne && !ppp) {
							xml.Close();
							System.IO.File.Delete(Path.Combine(PatchIn, NazwaPliku));
							NazwaPliku = "";
							log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono danych IR dla ubezpieczonego o ID = " + ID_UBEZPIECZONY + " dla okresu " + DATAKOMPLETU);
							log.Flush();
							log.Close();
							rIMIRXML = "";
							return rIMIRXML;
						}

						m_reader.Close();
				
						if (msSQL) {
							if (WersjaSQL < 9) {
								m_Connection.Close();
							}
						}
				

						// Closes the stream of the writer currently held in xml; in roczne mode
						// that is the last period's file.
						if (xml != null) {
							if (xml.BaseStream != null) {
								xml.BaseStream.Flush();
								xml.BaseStream.Close();
								xml.BaseStream.Dispose();
							}
						}

						// If the last period was empty in roczne mode, the name kept in NazwaPewna
						// is returned instead.
						if (NazwaPliku == ""){
							NazwaPliku = NazwaPewna;
						}

						if (NazwaPliku == ""){
							log.WriteLine(DateTime.Now.ToString() + " Nie znaleziono danych dla ubezpieczonego o ID = " + ID_UBEZPIECZONY + " dla okresu " + DATAKOMPLETU);
							log.Flush();
							log.Close();
							rIMIRXML = "";
							return rIMIRXML;
						}

				

						log.WriteLine(DateTime.Now.ToString() + " Przygotowno " + NazwaPliku.ToString());
						log.Flush();
						log.Close();
						rIMIRXML = (new Uri(System.IO.Path.Combine(PatchIn, NazwaPliku))).ToString();
						return rIMIRXML;
					}
					catch (Exception ex) {
						// The exception text is appended to Komunikat and written both to the log
						// and to the Windows event log, with this type's name as the source. The
						// writer's stream is closed and the result is empty. Anything thrown
						// inside this handler reaches the outer catch.
						Komunikat = Komunikat + ex.ToString();
						log.WriteLine(DateTime.Now.ToString() + " Błąd " + ex.ToString());
						log.Flush();
						log.Close();
						EventLog LOG = new EventLog();
						LOG.Source = this.GetType().ToString();
						string zdarzenie1 = ex.ToString();
						LOG.WriteEntry(zdarzenie1, EventLogEntryType.Error, 1);
						if (xml != null) {
							if (xml.BaseStream != null) {
								xml.BaseStream.Flush();
								xml.BaseStream.Close();
								xml.BaseStream.Dispose();
							}
						}
						rIMIRXML = "";
						return rIMIRXML;
					}
				}
			}
			catch (Exception ex) {
                // In the outer handler the result becomes " BL-IMIR " followed by Komunikat and
                // the exception text, which is neither empty nor a URI.
                rIMIRXML = " BL-IMIR " + Komunikat + "  " + ex.ToString();
				return rIMIRXML;

            } finally {
				// Whichever path is taken, an open m_Connection is closed on exit, including in
				// the IMIRXML_DOK branch.
				if (m_Connection != null) {
					if (m_Connection.State == ConnectionState.Open) {
						m_Connection.Close();
					}
				}
			}
			return rIMIRXML;
		}

		/// <summary>Adds a named parameter to a command (the SQLite variants of the queries take their values so).</summary>
		private static void Parametr(DbCommand command, string nazwa, object wartosc) {
			// The value is stored as given; for the calls in this file it is the period as a
			// DateTime.
			DbParameter p = command.CreateParameter();
			p.ParameterName = nazwa;
			p.Value = wartosc;
			command.Parameters.Add(p);
		}

		/// <summary>SQLite has no "TOP 1": the same query with LIMIT 1.</summary>
		private static void PierwszyWiersz(DbCommand command) {
			// Replace is case-sensitive and matches only this exact spelling with single spaces. "
			// LIMIT 1" is appended whether or not it matched, so the command text must end where a
			// LIMIT clause can follow.
			command.CommandText = command.CommandText.Replace("select distinct TOP 1", "select distinct") + " LIMIT 1";
		}
	}

}
