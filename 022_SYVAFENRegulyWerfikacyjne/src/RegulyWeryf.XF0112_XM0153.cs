/*
 * Verification rules that run across one set of documents, the set whose key is
 * RegulySkrosneGuidKEDU. Each rule builds SQL that joins a report table through DOKUMENT to KEDU,
 * limits it to that set, and then tests the rows it reads. Some rules also check title codes
 * against dictionary groups valid on a date, or read the ZDR_ROZLICZROK_OD parameter. A failing
 * rule passes the offending rows as a DataTable to f_Tab_bZapiszBlad with an error code and
 * message; a rule that does not fail returns true. The methods share only the connection, the set
 * GUID and the class helpers, and each one disposes its own adapters and commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;
using SlownikiXml_ns;
using System.Globalization;


namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf : IRegulyWeryf
	{
		/// <summary>
		/// Checks a first-time DRAMERO RCA part II against the set's RCA and RZA reports. Only the
		/// first ZUSRCA2 row is examined, and the method returns true when there is none or when
		/// its I_1 is not 1 or 40.
		/// </summary>
		public bool XF0112_3(string i_sKlasaBledu)
		{
			// The set GUID is formatted for this connection and concatenated straight into every
			// query below.
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string sOpisBledu = "Pierwszorazowy DRAMERO RCA cz. II należy przekazywać razem z raportem rozliczeniowym z kodem tytułu 0590 lub 0592.";

			// TYP is the literal 30 and labels the rows for the error record; I_2 is read as a
			// year string.
			string sSQL = "SELECT A.ID_DOKUMENTU, "
				+ 30.ToString() + " AS TYP, A.ID_UB_DRAMERO idUb, A.ID_PL_DRAMERO idPl, A.I_1 numer, A.I_2 rok " +
				" FROM ZUSRCA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo;

			DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection);

			DataTable dt = new DataTable();

			try
			{
				da.Fill(dt);

				if (dt.Rows.Count > 0)
				{
					// Values are captured before the columns are removed, so the error table keeps
					// only ID_DOKUMENTU, TYP and rok.
					string UB_ID = dt.Rows[0]["idUb"].ToString();
					string PL_ID = dt.Rows[0]["idPl"].ToString();
					string numer = dt.Rows[0]["numer"].ToString();
					string okres = dt.Rows[0]["rok"].ToString();
					dt.Columns.Remove("idUb");
					dt.Columns.Remove("idPl");
					dt.Columns.Remove("numer");

					// The follow-up query matches on both identifiers, so an empty one fails the
					// rule at once.
					if ((UB_ID == "") || (PL_ID == ""))
						return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111203", sOpisBledu, dt);
					
					// Any other number skips the report lookup and falls through to the final
					// return true.
					if (atol(numer) == 1 || atol(numer) == 40)
					{
						// Unions RCA and RZA part III rows for the same payer and insured whose
						// I_1_2 year, as text, equals okres. For example, okres "2023" keeps only
						// reports dated in 2023. Embedded quotes are doubled so that the values
						// stay inside the literals.
						string sqlCmd1 = "SELECT A.ID_DOKUMENTU, "
							+ "D.III_B_1_1 kodTyt, "
							+ "A.I_1_2 okres "
							+ " FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND D.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo + " AND A.ID_PL_DRAMERO = '" + PL_ID.Replace("'", "''") + "' AND D.ID_UB_DRAMERO = '" + UB_ID.Replace("'", "''") + "' AND strftime('%Y', A.I_1_2) = \"" + okres.Replace("\"", "\"\"") + "\"" +
							" UNION " + "SELECT A.ID_DOKUMENTU, "
							+ "D.III_B_1_1 kodTyt, "
							+ "A.I_1_2 okres "
							+ " FROM ZUSRZA A, DOKUMENT B, KEDU C, ZUSRZA_III D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND D.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo + " AND A.ID_PL_DRAMERO = '" + PL_ID.Replace("'", "''") + "' AND D.ID_UB_DRAMERO = '" + UB_ID.Replace("'", "''") + "' AND strftime('%Y', A.I_1_2) = \"" + okres.Replace("\"", "\"\"") + "\"";

						DbDataAdapter da1 = RegulySkrosneBazyObj.CreateDataAdapter(sqlCmd1, Connection);
						try
						{
							DataTable dt1 = new DataTable();
							da1.Fill(dt1);
							// No matching RCA or RZA report means part II arrived without a
							// settlement report.
							if (dt1.Rows.Count == 0)
							{
								return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111203", sOpisBledu, dt);
							}
							foreach (DataRow dr in dt1.Rows)
							{
								string kodTyt = dr["kodTyt"].ToString();
								string okresZ = dr["okres"].ToString();
								// DateTime.Parse uses the current culture and throws on text it
								// cannot read; the finally blocks still dispose both adapters.
								DateTime dataOkres = DateTime.Parse(okresZ);
								// The first row whose parsed year differs from okres ends the loop
								// with an error, even if a later row would match.
								if (dataOkres.Year.ToString() != okres)
								{
									return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111203", sOpisBledu, dt);
								}
								
								// The conditions select group 3 with this title code, and the
								// group's validity range must contain the report date (OKRES_OD <=
								// date <= OKRES_DO).
								List<cWarunek> warunki = new List<cWarunek>();

								warunki.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, kodTyt));
								warunki.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));

								warunki.Add(new cWarunek("GRP_OKRES_OD", eOperator.mniejszy_rowny, dataOkres.ToString("yyyy-MM-dd")));
								warunki.Add(new cWarunek("GRP_OKRES_DO", eOperator.wiekszy_rowny_data, dataOkres.ToString("yyyy-MM-dd")));



								// One report whose title code is found in the dictionary is enough
								// to pass the whole rule.
								if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki))
								{
									return true;
								}

							}
							// Every returned report was checked and none had a title code in the
							// group.
							return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111203", sOpisBledu, dt);
						}
						finally
						{
							if (da1 != null)
							{
								da1.Dispose();
							}
						}
					}
				}

			}
			finally
			{
				if (da != null)
				{
					da.Dispose();
				}
			}
			// Reached when the set has no ZUSRCA2 row, or when the first row's number is neither 1
			// nor 40.
			return true;
		}
		
		/// <summary>
		/// Collects RZA declarations whose payer, I_1_1 and I_1_2 match an RCA, RSA or RPA report
		/// in the same set with STATUS_KONTROLI 'W'. If any are found, it logs them all under
		/// 69003703 and returns false.
		/// </summary>
		public bool XU0037_7(string i_sKlasaBledu)
		{
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			enTypDokumentu eTypDokumentu = enTypDokumentu.RZA;
			// The numeric value of enTypDokumentu.RZA becomes the TYP column and, later, TYP_DOK
			// in the error table.
			int i_ident = Convert.ToInt32(eTypDokumentu);
			String sTypDokOdczyt = eTypDokumentu.ToString();
			bool bRezultatPrawda = true;
			

			String sql = "SELECT A.ID_DOKUMENTU, "
				+ i_ident.ToString() + " TYP, "
				+ "NULL ID_BLOKU, "
				+ "A.ID_PL_DRAMERO, "
				+ "A.I_1_1 IDNR, "
				+ "A.I_1_2 IDOKRES, "
				+ "A.STATUS_KONTROLI "
				+ "FROM ZUS" + sTypDokOdczyt + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo;

			// The error table is built by hand with just the document id and its type.
			DataTable dt = new DataTable();
			dt.Columns.Add("ID_DOKUMENTU", System.Type.GetType("System.Int64"));
			dt.Columns.Add("TYP_DOK", System.Type.GetType("System.Int64"));
			
			// Lista typów dokumentów do sprawdzenia
			enTypDokumentu[] aTypyDokumentow = new enTypDokumentu[]{ enTypDokumentu.RCA, enTypDokumentu.RSA, enTypDokumentu.RPA};

			// The inner count commands run on the same Connection while this reader is still open.
			DbCommand comm = Connection.CreateCommand();
			try
			{
				comm.CommandText = sql;
				DbDataReader dr = comm.ExecuteReader();

				if (dr.HasRows)
				{
					while (dr.Read())
					{
						// Rows that lack any identifying value are skipped and never reported.
						if (ObiektMaWartosc(dr["ID_DOKUMENTU"])
								&& ObiektMaWartosc(dr["IDNR"])
								&& ObiektMaWartosc(dr["IDOKRES"])
								&& ObiektMaWartosc(dr["ID_PL_DRAMERO"]))
						{
							foreach (enTypDokumentu eDok in aTypyDokumentow)
							{
								// sprawdzamy czy na zestawie istnieje deklaracją o tych samych cechach
								// identyfikujących, co "sprawdzana"
								String sTypDokum = eDok.ToString();
								// Reusing sql does not affect the outer reader, whose command text
								// has already been executed.
								sql = "SELECT COUNT(*) FROM ZUS" + sTypDokum + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo +
									" AND A.ID_PL_DRAMERO = '" + dr["ID_PL_DRAMERO"].ToString().Replace("'", "''") + "' " +
									" AND A.I_1_1 = '" + dr["IDNR"].ToString().Replace("'", "''") + "'" +
									" AND A.I_1_2 = '" + dr["IDOKRES"].ToString().Replace("'", "''") + "' " +
									" AND A.STATUS_KONTROLI ='W'";



								DbCommand comm1 = Connection.CreateCommand();
								try
								{
									comm1.CommandText = sql;
									// The break makes sure each RZA row is added at most once,
									// even when several report types match.
									if (Convert.ToInt32(comm1.ExecuteScalar()) > 0)
									{
										DataRow drA = dt.NewRow();
										drA["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
										drA["TYP_DOK"] = dr["TYP"];
										dt.Rows.Add(drA);
										break;
									}
								}
								finally
								{
									if (comm1 != null)
									{
										comm1.Dispose();
									}
								}
							}
						}
					}
				}
				dr.Close();
			}
			finally
			{
				if (comm != null)
				{
					comm.Dispose();
				}
			}

			if (dt.Rows.Count > 0)
			{
				// The return value of f_Tab_bZapiszBlad is ignored here; once rows exist, the
				// method returns false.
				f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003703", "Deklaracja została wyliczona na podstawie raportów skierowanych do wyjaśnienia.", dt);
				bRezultatPrawda = false;
			}
			dt.Dispose();
			return bRezultatPrawda;
		}
		
		/// <summary>
		/// Same logic as XU0037_7, except that the matching reports must have STATUS_KONTROLI 'K'
		/// and the error code is 69003704.
		/// </summary>
		public bool XU0037_8(string i_sKlasaBledu)
		{
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			enTypDokumentu eTypDokumentu = enTypDokumentu.RZA;
			int i_ident = Convert.ToInt32(eTypDokumentu);
			String sTypDokOdczyt = eTypDokumentu.ToString();
			bool bRezultatPrawda = true;

			String sql = "SELECT A.ID_DOKUMENTU, "
				+ i_ident.ToString() + " TYP, "
				+ "NULL ID_BLOKU, "
				+ "A.ID_PL_DRAMERO, "
				+ "A.I_1_1 IDNR, "
				+ "A.I_1_2 IDOKRES, "
				+ "A.STATUS_KONTROLI "
				+ "FROM ZUS" + sTypDokOdczyt + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo;

			DataTable dt = new DataTable();
			dt.Columns.Add("ID_DOKUMENTU", System.Type.GetType("System.Int64"));
			dt.Columns.Add("TYP_DOK", System.Type.GetType("System.Int64"));

			// Lista typów dokumentów do sprawdzenia
			enTypDokumentu[] aTypyDokumentow = new enTypDokumentu[]{ enTypDokumentu.RCA, enTypDokumentu.RSA, enTypDokumentu.RPA};

			DbCommand comm = Connection.CreateCommand();
			try
			{
				comm.CommandText = sql;
				DbDataReader dr = comm.ExecuteReader();

				if (dr.HasRows)
				{
					while (dr.Read())
					{
						if (ObiektMaWartosc(dr["ID_DOKUMENTU"])
							&& ObiektMaWartosc(dr["IDNR"])
							&& ObiektMaWartosc(dr["IDOKRES"])
							&& ObiektMaWartosc(dr["ID_PL_DRAMERO"]))
						{
							foreach (enTypDokumentu eDok in aTypyDokumentow)
							{
								// sprawdzamy czy na zestawie istnieje deklaracją o tych samych cechach
								// identyfikujących, co "sprawdzana"
								String sTypDokum = eDok.ToString();
								// Only the status literal differs from the query in XU0037_7.
								sql = "SELECT COUNT(*) FROM ZUS" + sTypDokum + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo +
									" AND A.ID_PL_DRAMERO = '" + dr["ID_PL_DRAMERO"].ToString().Replace("'", "''") + "' " +
									" AND A.I_1_1 = '" + dr["IDNR"].ToString().Replace("'", "''") + "' " +
									" AND A.I_1_2 = '" + dr["IDOKRES"].ToString().Replace("'", "''") + "' " +
									" AND A.STATUS_KONTROLI ='K'";



								DbCommand comm1 = Connection.CreateCommand();
								try
								{
									comm1.CommandText = sql;

									if (Convert.ToInt32(comm1.ExecuteScalar()) > 0)
									{
										DataRow drA = dt.NewRow();
										drA["ID_DOKUMENTU"] = dr["ID_DOKUMENTU"];
										drA["TYP_DOK"] = dr["TYP"];
										dt.Rows.Add(drA);
										break;
									}
								}
								finally
								{
									if (comm1 != null)
									{
										comm1.Dispose();
									}
								}
							}
						}
					}
				}
				dr.Close();
			}
			finally
			{
				if (comm != null)
				{
					comm.Dispose();
				}
			}

			if (dt.Rows.Count > 0)
			{
				f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003704", "Deklaracja została wyliczona na podstawie raportów skierowanych do kontroli.", dt);
				bRezultatPrawda = false;
			}
			dt.Dispose();
			return bRezultatPrawda;
		}

		/// <summary>
		/// Reads every RCA part III block in the set. It counts the blocks whose III_F_1 is filled
		/// and collects them. It also checks whether any block qualifies by title code, number and
		/// period. The error is logged only when a block qualifies and more than one block has
		/// III_F_1 filled.
		/// </summary>
		public bool XM0163_1(string i_sKlasaBledu)
		{
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string sOpisBledu = "W zestawie nie mogą istnieć dwie pozycje z wypełnionym blokiem RCA_IIIF";

			string sSQL = "SELECT A.ID_DOKUMENTU, "
				+ 5.ToString() + " AS TYP, D.ID_BLOKU, "
				+ "A.I_1_1 identNumer, A.I_1_2 identOkres, "
				+ "D.III_B_1_1 kodTyt, "
				+ "D.III_F_1 rokRozl "
				+ " FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo;

			DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection);
			try
			{
				DataTable dt = new DataTable();
				DataTable dt_wyn = new DataTable();

				da.Fill(dt);

				dt_wyn = dt.Clone();
				dt_wyn.Rows.Clear();

				bool yesIstnieje = false;
				int ilePoleWypelnione = 0;

				foreach (DataRow dr in dt.Rows)
				{
					string identNumer = dr["identNumer"].ToString();
					string identOkres = dr["identOkres"].ToString();
					string kodTyt = dr["kodTyt"].ToString();
					string rokRozl = dr["rokRozl"].ToString();

					// The block is counted and collected before the skip below, so blocks without
					// a title code or number still count toward the duplicate limit.
					if (POMINSPACJE(rokRozl) > 0)
					{
						ilePoleWypelnione++;
						dt_wyn.Rows.Add(dr.ItemArray);
					}

					// The qualifying test needs both a title code and an identifying number.
					if (POMINSPACJE(kodTyt) == 0 || POMINSPACJE(identNumer) == 0) continue;
					string dataMinGrp_o;
					// The parameter is read as of today; if the lookup fails, the method returns
					// false without logging an error.
					if(fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out dataMinGrp_o) == false) return false;

					
					DateTime okres;
					DateTime dataMinGrp;
					// An unreadable parameter date or report period also returns false without an
					// error record.
					if (!DateTime.TryParseExact(dataMinGrp_o, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataMinGrp) || !DateTime.TryParse(identOkres, culture, DateTimeStyles.None, out okres)) return false;

					string identOkresS = okres.ToString("yyyy-MM-dd");

					// A title code qualifies when it belongs, on the period date, to any of the
					// three dictionary groups.
					bool czyWKodTytulu = fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identOkresS) ||
						fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identOkresS) ||
						fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identOkresS);
					// Example: if the parameter falls in April, a period in April of that year or
					// of a later year passes, while a period in May does not.
					if (atol(identNumer) >= 1 && atol(identNumer) <= 39
						&& okres >= dataMinGrp && okres.Month == dataMinGrp.Month)
					{
						if (czyWKodTytulu)
						{
							yesIstnieje = true;
						}
					}
				}

				if (yesIstnieje && ilePoleWypelnione > 1)
				{
					return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "68016301", sOpisBledu, dt_wyn);
				}

			}
			finally
			{
				if (da != null) da.Dispose();
			}
			return true;
		}

		/// <summary>
		/// Requires III_F_1 to be filled somewhere in the set when a qualifying RCA block belongs
		/// to a payer and insured who have a matching tax-form record and no row in the date query
		/// on UBEZP_INNE.
		/// </summary>
		public bool XM0162_1(string i_sKlasaBledu)
		{
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string sOpisBledu = "Należy wypełnić blok Roczne rozliczenie składki na ubezpieczenie zdrowotne. jeśli w ubiegłym roku korzystałeś z formy opodatkowania – zasady ogólne (podatek liniowy/skala podatkowa lub ryczałtu";

			string sSQL = "SELECT A.ID_DOKUMENTU, "
				+ 5.ToString() + " AS TYP, D.ID_BLOKU, A.ID_PL_DRAMERO, D.ID_UB_DRAMERO, "
				+ "A.I_1_1 identNumer, A.I_1_2 identOkres, "
				+ "D.III_B_1_1 kodTyt, "
				+ "D.III_F_1 rokRozl "
				+ " FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo;

			DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection);
			try
			{
				DataTable dt = new DataTable();
				DataTable dt_wyn = new DataTable();

				da.Fill(dt);

				dt_wyn = dt.Clone();
				dt_wyn.Rows.Clear();

				bool yesIstnieje = false;
				int ilePoleWypelnione = 0;

				foreach (DataRow dr in dt.Rows)
				{
					string identNumer = dr["identNumer"].ToString();
					string identOkres = dr["identOkres"].ToString();
					string kodTyt = dr["kodTyt"].ToString();
					string rokRozl = dr["rokRozl"].ToString();
					string ID_UB_DRAMERO = dr["ID_UB_DRAMERO"].ToString();
					string ID_PL_DRAMERO = dr["ID_PL_DRAMERO"].ToString();

					// Filled blocks are only counted; the error fires only if the count stays zero
					// for the whole set.
					if (POMINSPACJE(rokRozl) > 0)
					{
						ilePoleWypelnione++;
					}

					if (POMINSPACJE(kodTyt) == 0 || POMINSPACJE(identNumer) == 0) continue;
					string dataMinGrp_o;
					if (fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out dataMinGrp_o) == false) return false;
					
					DateTime dataMinGrp;
					DateTime okres;
					if (!DateTime.TryParseExact(dataMinGrp_o, "yyyy-MM-dd", culture, DateTimeStyles.None, out dataMinGrp) || !DateTime.TryParse(identOkres, culture, DateTimeStyles.None, out okres)) return false;

					string identOkresS = okres.ToString("yyyy-MM-dd");

					bool czyWKodTytulu = fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZGOSP"), identOkresS) ||
						fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZGOSP_WYJ"), identOkresS) ||
						fb_CzyIstniejeKodTytZid(kodTyt, sl_dajIdGrupy("ZDR_DZBEZOPOD"), identOkresS);
					if (atol(identNumer) >= 1 && atol(identNumer) <= 39 
						&& okres >= dataMinGrp && okres.Month == dataMinGrp.Month)
					{
						if (czyWKodTytulu)
						{
							// For a period in year Y: bData..eData runs from Y-1-02-01 to Y-01-31,
							// and bDataRok..eDataRok covers year Y-1.
							int rok = okres.Year - 1;
							String bDataRok = rok + "-01-01";
							int rok1 = okres.Year - 1;
							String eDataRok = rok1 + "-12-31";

							int rok2 = okres.Year - 1;
							String bData = rok2 + "-02-01";
							int rok3 = okres.Year;
							String eData = rok3 + "-01-31";

							// Forms '1' and '2' are matched in the February-to-January window;
							// form '4' is compared against the bDataRok and eDataRok bounds.
							string sql0 = " SELECT * " +
											" FROM UBEZP_DG_ZDROWOTNA A " +
											" WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO.Replace("'", "''") + "' " +
												"AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO.Replace("'", "''") + "' " +
												"AND ((strftime('%Y-%m-%d', A.OKRES) >= '" + bData + "' AND strftime('%Y-%m-%d', A.OKRES) <= '" + eData + "' AND (A.FORMA_PODATKOWA = '1' OR A.FORMA_PODATKOWA = '2'))" +
													" OR (strftime('%Y-%m-%s', A.OKRES) >= '" + bDataRok + "' AND strftime('%Y-%m-%s', A.OKRES) <= '" + eDataRok + "' AND A.FORMA_PODATKOWA = '4'))";
							
							DataTable dt0 = new DataTable();
							DbDataAdapter da0 = RegulySkrosneBazyObj.CreateDataAdapter(sql0, Connection);
							try
							{
								da0.Fill(dt0);
							}
							finally
							{
								if (da0 != null)
								{
									da0.Dispose();
								}
							}

							// The cutoff is one month after the report period, formatted the same
							// way as the strftime output.
							DateTime dataOkresMin = okres.AddMonths(1);
							string dataOkresMinS = dataOkresMin.ToString("yyyy-MM-dd");

							// NULL dates become 3000-01-01, so they never fall on or before the
							// cutoff. A row matches when either date, moved to the first day of
							// its month, is on or before the cutoff.
							string sqlz = " SELECT * " +
											" FROM UBEZP_INNE A " +
											" WHERE A.ID_PL_DRAMERO = '" + ID_PL_DRAMERO.Replace("'", "''") + "' " +
												"AND A.ID_UB_DRAMERO = '" + ID_UB_DRAMERO.Replace("'", "''") + "' " +
												"AND (strftime('%Y-%m-01', IFNULL(A.DATA_ZGONU,'3000-01-01')) <= '" + dataOkresMinS + "' OR strftime('%Y-%m-01', IFNULL(A.DATA_AKT_DATY_ZGONU,'3000-01-01')) <= '" + dataOkresMinS + "')";

							DataTable dtz = new DataTable();
							DbDataAdapter daz = RegulySkrosneBazyObj.CreateDataAdapter(sqlz, Connection);
							try
							{
								daz.Fill(dtz);
							}
							finally
							{
								if (daz != null)
								{
									daz.Dispose();
								}
							}

							// A block is collected only when tax-form rows exist and the date
							// query returns nothing.
							if (dt0.Rows.Count > 0 && dtz.Rows.Count == 0)
							{
								dt_wyn.Rows.Add(dr.ItemArray);
								yesIstnieje = true;
							}
						}
					}
				}

				// The error table holds the qualifying blocks, not the filled ones, because there
				// are none.
				if (yesIstnieje && ilePoleWypelnione == 0)
				{
					return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "68016201", sOpisBledu, dt_wyn);
				}
			}
			finally
			{
				if (da != null) da.Dispose();
			}
			return true;
		}


		/// <summary>
		/// Counts RCA part III blocks that have any listed III_F field set, grouped by identifying
		/// number and period, and reports each group with two or more blocks.
		/// </summary>
		public bool XM0153_1(string i_sKlasaBledu)
		{
			string sApo = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string sOpisBledu = "W jednym komplecie dokumentów rozliczeniowych nie może być wielu raportów RCA z wypełnionym blokiem IIIF";

			// Each KodTytulu carries a code and its validity range, with an empty dataDo meaning
			// no upper bound.
			List<KodTytulu> kodTytulyKody = f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZGOSP"));
			kodTytulyKody.AddRange(f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZGOSP_WYJ")));
			kodTytulyKody.AddRange(f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZBEZOPOD")));

			// Non-grouped columns such as ID_DOKUMENTU and ID_BLOKU are taken from one row of each
			// group.
			string sSQL = "SELECT A.ID_DOKUMENTU, "
				+ 5.ToString() + " AS TYP, D.ID_BLOKU, "
				+ "COUNT(*) ile, "
				+ "A.I_1_1 IdentNumer, "
				+ "A.I_1_2 IdentOkres "
				+ " FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sApo + " AND (D.III_F_1 IS NOT NULL  OR D.III_F_2 IS NOT NULL  OR D.III_F_3 IS NOT NULL  OR D.III_F_4 IS NOT NULL  OR D.III_F_12 IS NOT NULL  OR D.III_F_19 IS NOT NULL  OR D.III_F_26 IS NOT NULL  OR D.III_F_27 IS NOT NULL)";

			// With no codes in any group, no title filter is added and every block with III_F data
			// is counted.
			if (kodTytulyKody.Count > 0)
			{
				sSQL += " AND (";
				foreach (KodTytulu kt in kodTytulyKody)
				{
					// AND binds tighter than OR, so each code and its date range form one
					// alternative. Example: code X with an empty dataDo appends "D.III_B_1_1 = 'X'
					// AND strftime(...) >= 'from' OR".
					sSQL += " D.III_B_1_1 = '" + kt.kodTytulu + "' AND strftime('%Y-%m-%d', A.I_1_2) >= '" + kt.dataOd + "'" + (kt.dataDo != "" ? " AND strftime('%Y-%m-%d', A.I_1_2)  <= '" + kt.dataDo + "' OR" : " OR");
				}
				// Drops the trailing "OR" left by the last alternative before the group is closed.
				sSQL = sSQL.Remove(sSQL.Length - 2);
				sSQL += ")";
			}

			sSQL += " GROUP BY A.I_1_1, A.I_1_2";

			using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
			{
				{
					DataTable dt = new DataTable();
					DataTable dt_wyn = new DataTable();
					da.Fill(dt);

					dt_wyn = dt.Clone();
					dt_wyn.Rows.Clear();
					int ileLinii;

					foreach (DataRow dr in dt.Rows)
					{
						ileLinii = atol(dr["ile"].ToString());
						// Example: two RCA reports with the same I_1_1 and I_1_2 that both fill
						// III_F give ile = 2, and the group is flagged.
						if (ileLinii >= 2)
							dt_wyn.Rows.Add(dr.ItemArray);
					}

					// The result of f_Tab_bZapiszBlad is returned even when dt_wyn has no rows.
					return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "68015301", sOpisBledu, dt_wyn);
				}
			}
		}
	}

}
