/*
 * Cross-document verification rules run against one submission (KEDU) identified by
 * RegulySkrosneGuidKEDU, all querying the shared Connection. XF0009_1 and XF0039_1 read every DRA
 * document of the KEDU, filter rows with F_Czy_DRASzS, and count rows in the RCA, RSA, RPA and RZA
 * tables of the same KEDU that share the DRA number and period. XF0009_1 flags accepted rows when
 * such matches exist; XF0039_1 flags rejected rows when none exist. XF0050_1 reports when
 * documents of other types sit in the same KEDU as ZSWA documents. The XU0045 wrappers feed one
 * routine that compares RCA block values against UBEZP_SKLAD using coefficients from a dictionary,
 * recording errors through InsertBlad_BladKeduKodKlasaOpis and InsertMiejsceBledu_BladIddokTyp.
 */
using System;
using System.Data.Common;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf
	{
		/// <summary>
        /// XF0009_1. Sprawdzenie, czy na deklaracji DRAMERO DRA z wiersza Sz.10 (tytuł ubezpieczenia - kod tytułu - :dostarczyciel usług medycznych (z kodem 030)”) 
        /// wystąpiły wiersze III.B_A pozostałe z numerem payera podanym w polu ZUSDRA.I_2_1 (numer indentyfikacyjny) i z okresem 
        /// podanym w polu ZUSDRA.I_2_2 (identyfikator okresu), jeśli w innym pliku o tym samym GUIDKEDU co plik weryfikowany 
        /// na wierszu III.A_A (tytuł ubezpieczenia) ZUA lub ZZA nie jest podany kod tytułu ubezpieczenia 050 „weteran poszkodowany”
        /// </summary>
        public bool XF0009_1(string sKlasaBledu)
        {
            // These hold the fields of the DRA row currently being read; each is overwritten on
            // every accepted row, so nothing carries over from an earlier row.
            string sIdDok = "";
            string sNymer = "";
            string sOkres = "";
			string KodTytUb = "";
			string PrEmRe = "";
			string KodStNiep = "";
			string PodstEm = "";
			string PodstChor = "";
			string PodstWyp = "";
			string PodstZdr = "";
			string InfOPrzek ="";

            // bRV turns false after the first failed insert and stops the read loop; bError
            // records that the single error header of this run already exists.
            bool bRV = true, bError = false; ;
			object o;
        	// One Guid for the whole run, so every flagged DRA document becomes a location under
        	// the same error record.
        	Guid Guid = Guid.NewGuid();
			// The formatted KEDU identifier is concatenated straight into every SQL text below.
			string sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			enTypDokumentu typDok = enTypDokumentu.DRA;

            using (DbCommand Command = Connection.CreateCommand())
            {
				// The aliases chosen here are the names the reader is indexed by below, so
				// renaming one means changing both places.
				Command.CommandText =
					  "SELECT A.ID_DOKUMENTU IdDok, A.X_1_1 KodTytUb, A.X_1_2 PrEmRe,A.X_1_3 KodStNiep, A.X_2 PodstEm, A.X_3 PodstChor, "
					+ "A.X_4 PodstWyp, A.X_5 PodstZdr, A.X_6 InfOPrzek, A.I_2_2 IdentOkres, A.I_2_1 IdentNumer FROM "
					+ "ZUS" + typDok.ToString() + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
					+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu;
				DbDataReader readerDoks = Command.ExecuteReader();

	            if (readerDoks.HasRows)
	            {
	                // Besides ending at the last row, the loop stops as soon as bRV becomes false.
	                while (readerDoks.Read() && bRV != false)
	                {
						o = readerDoks["IdDok"];
						// A row lacking an id, a number or a period is skipped without any error.
						if (ObiektMaWartosc(o))
						{
							sIdDok = Convert.ToInt32(o).ToString();
						
							o = readerDoks["IdentNumer"];
							if (ObiektMaWartosc(o))
							{
								// Passing the number through Int32 leaves digits only, which is
								// why it can be placed unquoted in the count query.
								sNymer = Convert.ToInt32(o).ToString();

								o = readerDoks["IdentOkres"];
								if (ObiektMaWartosc(o))
								{
									// Invariant "yyyy-MM-dd HH:mm:ss" formatting gives a
									// culture-independent text literal that is compared with I_1_2
									// in the count query.
									sOkres = Convert.ToDateTime(o).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

									// Missing optional fields become empty strings, so
									// F_Czy_DRASzS never receives null.
									o = readerDoks["KodTytUb"];
									if (ObiektMaWartosc(o))
										KodTytUb = Convert.ToString(o);
									else
										KodTytUb = "";

									o = readerDoks["PrEmRe"];
									if (ObiektMaWartosc(o))
										PrEmRe = Convert.ToString(o);
									else
										PrEmRe = "";

									o = readerDoks["KodStNiep"];
									if (ObiektMaWartosc(o))
										KodStNiep = Convert.ToString(o);
									else
										KodStNiep = "";

									o = readerDoks["PodstEm"];
									if (ObiektMaWartosc(o))
										PodstEm = Convert.ToDecimal(o).ToString();
									else
										PodstEm = "";

									o = readerDoks["PodstChor"];
									if (ObiektMaWartosc(o))
										PodstChor = Convert.ToDecimal(o).ToString();
									else
										PodstChor = "";

									o = readerDoks["PodstWyp"];
									if (ObiektMaWartosc(o))
										PodstWyp =Convert.ToDecimal(o).ToString();
									else
										PodstWyp = "";

									o = readerDoks["PodstZdr"];
									if (ObiektMaWartosc(o))
										PodstZdr = Convert.ToDecimal(o).ToString();
									else
										PodstZdr = "";

									o = readerDoks["InfOPrzek"];
									if (ObiektMaWartosc(o))
										InfOPrzek = Convert.ToString(o);
									else
										InfOPrzek = "";

									// Only rows accepted by F_Czy_DRASzS are cross-checked;
									// XF0039_1 uses the negated test.
									if (F_Czy_DRASzS(KodTytUb, PrEmRe, KodStNiep, PodstEm, PodstChor, PodstWyp, PodstZdr, InfOPrzek))
									{
										using (DbCommand Command2 = Connection.CreateCommand())
										{
											// Four counts, from RCA, RSA, RPA and RZA in the same
											// KEDU with I_1_1 equal to the number and I_1_2 equal
											// to the period, are summed; UNION ALL keeps each
											// count, so for example 1, 0, 2 and 0 give 3.
											Command2.CommandText =
												"SELECT SUM(Ilosc) FROM ( "
												+ "SELECT COUNT(*) Ilosc FROM ZUSRCA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
												+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
												+ " AND A.I_1_1 = " + sNymer.ToString() + " AND A.I_1_2 = '" + sOkres.Replace("'", "''") + "' "
												+ "UNION ALL "
												+ "SELECT COUNT(*) Ilosc FROM ZUSRSA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
												+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
												+ " AND A.I_1_1 = " + sNymer.ToString() + " AND A.I_1_2 = '" + sOkres.Replace("'", "''") + "' "
												+ "UNION ALL "
												+ "SELECT COUNT(*) Ilosc FROM ZUSRPA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
												+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
												+ " AND A.I_1_1 = " + sNymer.ToString() + " AND A.I_1_2 = '" + sOkres.Replace("'", "''") + "' "
												+ "UNION ALL "
												+ "SELECT COUNT(*) Ilosc FROM ZUSRZA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
												+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
												+ " AND A.I_1_1 = " + sNymer.ToString() + " AND A.I_1_2 = '" + sOkres.Replace("'", "''") + "')";
											// Any match at all, a sum of 1 or more, flags the DRA
											// document.
											if (Convert.ToInt32(Command2.ExecuteScalar()) > 0)
											{
												if (bError == false)
												{
													// The error header is written only once; its result
													// becomes bRV, so a failed header insert also ends
													// the loop.
													bError = InsertBlad_BladKeduKodKlasaOpis(Guid, RegulySkrosneGuidKEDU, "65000901", sKlasaBledu, sOpis_65000901, Command2);
													bRV = bError;
												}
												if (bError == true)
												{
													// Each flagged document adds one location of type
													// DRA under the shared Guid, and a failure here also
													// stops the loop.
													bRV = bRV && InsertMiejsceBledu_BladIddokTyp(Guid, sIdDok, typDok, Command2);
												}
											}
										}
									}
								}
							}
						}
	                }
	            }
	            readerDoks.Close();
            }

            // True when nothing was flagged or every insert succeeded.
            return bRV;
        } //XF0009_1



		/// <summary>
        /// XF0050_1. Sprawdzenie, czyna deklaracjach DRAMERO DRA wszystkie tytuły ubezpieczenia zawarte w plikach
		/// ZUA lub ZZA o tym samym GUIDKEDU co weryfikowany plik pojawiły się wiersze w deklaracjach DRAMERO DRA (wiersze II).
        /// </summary>
        public bool XF0050_1(string sKlasaBledu)
        {
			string sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			string sKodBledu = "65005001";
			string sOpis = sOpis_65005001;
			// Stays true unless f_Tab_bZapiszBlad is called and reports failure.
			bool bRV = true;
			// Types queried after ZSWA; their rows are appended to the same table so they can be
			// reported together with the ZSWA rows.
			enTypDokumentu[] et = {
				enTypDokumentu.ZUA,
				enTypDokumentu.ZZA,
				enTypDokumentu.ZWUA,
				enTypDokumentu.DRA,
				enTypDokumentu.RCA,
				enTypDokumentu.RZA,
				enTypDokumentu.RSA,
				enTypDokumentu.RPA,
				enTypDokumentu.IWA,
				enTypDokumentu.ZCNA,
				enTypDokumentu.ZFA,
				enTypDokumentu.ZIPA,
				enTypDokumentu.ZPA,
				enTypDokumentu.ZWPA,
				enTypDokumentu.ZAA,
				enTypDokumentu.ZBA
				};

			// The numeric enum value is written into the RODZAJ column so each collected row
			// carries its document type.
			short x = (int)enTypDokumentu.ZSWA;
			string select = "SELECT a.ID_DOKUMENTU, " + x.ToString() +
				" AS RODZAJ FROM ZUS" + enTypDokumentu.ZSWA.ToString() +
				" a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sGuidKedu;
			using (System.Data.DataTable dtDRA = new System.Data.DataTable())
			{
				// Holds the ZSWA row count, the baseline that the merged table is compared against
				// at the end.
				int IloscZuspDRA;
				using (System.Data.Common.DbDataAdapter daSprDRA = RegulySkrosneBazyObj.CreateDataAdapter(select, Connection))
				{
					System.Data.DataTable dtIdDokRodzs = new System.Data.DataTable();
					daSprDRA.Fill(dtIdDokRodzs);
					IloscZuspDRA = dtIdDokRodzs.Rows.Count;
					// Without ZSWA documents the other types are never queried, and the rule
					// passes.
					if (IloscZuspDRA > 0)
					{
						dtDRA.Merge(dtIdDokRodzs);
						foreach (enTypDokumentu typDok in et)
						{
							x = (short)typDok;
							// The adapter is reused by changing only its select text; every query
							// has the same two columns, so Merge simply adds the rows.
							daSprDRA.SelectCommand.CommandText = "SELECT a.ID_DOKUMENTU, " + x.ToString() +
								" AS RODZAJ FROM ZUS" + typDok.ToString() + " a, DOKUMENT b, KEDU c WHERE c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU = " + sGuidKedu;
							// Fill adds to rows already in the table, so the previous type's rows
							// are cleared first; otherwise they would be merged a second time.
							dtIdDokRodzs.Clear();
							daSprDRA.Fill(dtIdDokRodzs);
							if(dtIdDokRodzs.Rows.Count > 0)
								dtDRA.Merge(dtIdDokRodzs);
						}
					}
				}

				// More rows than the ZSWA baseline means at least one other document type is
				// present: 1 ZSWA row plus 2 DRA rows gives 3 > 1. The whole table, ZSWA rows
				// included, goes to f_Tab_bZapiszBlad.
				if (dtDRA.Rows.Count > IloscZuspDRA)
				{
					bRV = f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, sKlasaBledu, sKodBledu, sOpis, dtDRA);
				}
			}

			return bRV;
        } //XF0050_1



		/// <summary>
        /// XF0039_1. Sprawdzenie, czy na deklaracji DRAMERO DRA z wiersza sz.10 (tytuł ubezpieczenia-Kod tytułu) podanego jako 030 wystąpiły wiersze III.B_A podane jako pozostałe 
		/// z numerem payera podanym w polu ZUSDRA.I_2_1 (ident_nr) numer indentyfikacyjny i dniem do którego wystąpił zasiłek podanym w polu ZUSDRA.I_2_2(identyfikator okresu) 
        /// mieszczącym się w okresach pomiędzy I_1_3(data_od) okres ubezpieczenia (od) a I_1_4(data_do) okres ubezpieczenia (do) plików ZUSRCA, ZUSRPA, ZUSRSA lub ZUSRZA zawierającymi 
		/// ten sam numer payera w polu I_1_1(ident_nr) oraz GUIDKEDU o tej samej wartości co wartość w pliku weryfikowanym.)
        /// </summary>
        public bool XF0039_1(string sKlasaBledu)
        {
			string sIdDok = "";
			string sNymer = "";
			string sOkres = "";
			string KodTytUb = "";
			string PrEmRe = "";
			string KodStNiep = "";
			string PodstEm = "";
			string PodstChor = "";
			string PodstWyp = "";
			string PodstZdr = "";
			string InfOPrzek = "";
			// Filled from the dictionary and used only as a gate: the row is checked only when a
			// value is found.
			string sZakresOd = "";

			// Same roles as in XF0009_1: bError marks that the one error header exists, and bRV
			// stops the loop on a failed insert.
			bool bRV = true, bError = false; ;
			object o;
			Guid Guid = Guid.NewGuid();
			string sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
			enTypDokumentu typDok = enTypDokumentu.DRA;
			System.DateTime DataRV;

			using (DbCommand Command = Connection.CreateCommand())
			{
				Command.CommandText =
					  "SELECT A.ID_DOKUMENTU IdDok, A.X_1_1 KodTytUb, A.X_1_2 PrEmRe,A.X_1_3 KodStNiep, A.X_2 PodstEm, A.X_3 PodstChor, "
					+ "A.X_4 PodstWyp, A.X_5 PodstZdr, A.X_6 InfOPrzek, A.I_2_2 IdentOkres, A.I_2_1 IdentNumer FROM "
					+ "ZUS" + typDok.ToString() + " A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
					+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu;
				DbDataReader readerDoks = Command.ExecuteReader();

				if (readerDoks.HasRows)
				{
					while (readerDoks.Read() && bRV != false)
					{
						o = readerDoks["IdDok"];
						if (ObiektMaWartosc(o))
						{
							sIdDok = Convert.ToInt32(o).ToString();
							
							o = readerDoks["IdentNumer"];
							if (ObiektMaWartosc(o))
							{
								sNymer = Convert.ToInt32(o).ToString();

								o = readerDoks["IdentOkres"];
								if (ObiektMaWartosc(o))
								{
									// The period is parsed from its text form; if parsing fails
									// DataRV is DateTime.MinValue. Only the date part is kept, to
									// be compared with DATETIME() in SQL.
									DateTime.TryParse(Convert.ToString(o),out DataRV);
									sOkres = DataRV.ToString("yyyy-MM-dd"); ;

									o = readerDoks["KodTytUb"];
									if (ObiektMaWartosc(o))
										KodTytUb = Convert.ToString(o);
									else
										KodTytUb = "";

									o = readerDoks["PrEmRe"];
									if (ObiektMaWartosc(o))
										PrEmRe = Convert.ToString(o);
									else
										PrEmRe = "";

									o = readerDoks["KodStNiep"];
									if (ObiektMaWartosc(o))
										KodStNiep = Convert.ToString(o);
									else
										KodStNiep = "";

									o = readerDoks["PodstEm"];
									if (ObiektMaWartosc(o))
										PodstEm = Convert.ToDecimal(o).ToString();
									else
										PodstEm = "";

									o = readerDoks["PodstChor"];
									if (ObiektMaWartosc(o))
										PodstChor = Convert.ToDecimal(o).ToString();
									else
										PodstChor = "";

									o = readerDoks["PodstWyp"];
									if (ObiektMaWartosc(o))
										PodstWyp = Convert.ToDecimal(o).ToString();
									else
										PodstWyp = "";

									o = readerDoks["PodstZdr"];
									if (ObiektMaWartosc(o))
										PodstZdr = Convert.ToDecimal(o).ToString();
									else
										PodstZdr = "";

									o = readerDoks["InfOPrzek"];
									if (ObiektMaWartosc(o))
										InfOPrzek = Convert.ToString(o);
									else
										InfOPrzek = "";
									
									// Opposite filter to XF0009_1: only rows that F_Czy_DRASzS
									// rejects are checked here.
									if (!F_Czy_DRASzS(KodTytUb, PrEmRe, KodStNiep, PodstEm, PodstChor, PodstWyp, PodstZdr, InfOPrzek))
									{
										// Looks up SZND_ZAKRES_OD in slU_Zakresy for the entry
										// whose SZND_KOD equals the number; an empty result skips
										// the row.
										sZakresOd = SlownikiXml_ns.SlownikiXml.DajWartosc("slU_Zakresy", "SZND_ZAKRES_OD", sNymer, "SZND_KOD");

										if (sZakresOd.Length > 0)
										{

											using (DbCommand Command2 = Connection.CreateCommand())
											{
												// Same four-table count as XF0009_1, but I_1_2 is
												// matched against DATETIME of the date-only period
												// string.
												Command2.CommandText =
													"SELECT SUM(Ilosc) FROM ( "
													+ "SELECT COUNT(*) Ilosc FROM ZUSRCA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
													+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
													+ " AND A.I_1_1 = " + sNymer.ToString() + " "
													+ "AND A.I_1_2 = DATETIME('" + sOkres + "') "												
													+ "UNION ALL "
													+ "SELECT COUNT(*) Ilosc FROM ZUSRSA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
													+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
													+ " AND A.I_1_1 = " + sNymer.ToString() + " "
													+ "AND A.I_1_2 = DATETIME('" + sOkres + "') "
													+ "UNION ALL "
													+ "SELECT COUNT(*) Ilosc FROM ZUSRPA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
													+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
													+ " AND A.I_1_1 = " + sNymer.ToString() + " "
													+ "AND A.I_1_2 = DATETIME('" + sOkres + "') "
													+ "UNION ALL "
													+ "SELECT COUNT(*) Ilosc FROM ZUSRZA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
													+ "AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + sGuidKedu
													+ " AND A.I_1_1 = " + sNymer.ToString() + " "
													+ "AND A.I_1_2 = DATETIME('" + sOkres + "'))";
												// Here the document is flagged when no matching row
												// exists in any of the four tables.
												if (Convert.ToInt32(Command2.ExecuteScalar()) == 0)
												{
													if (bError == false)
													{
														// The header for error 65003901 is inserted once per
														// run; later documents only add locations.
														bError = InsertBlad_BladKeduKodKlasaOpis(Guid, RegulySkrosneGuidKEDU, "65003901", sKlasaBledu, sOpis_65003901, Command2);
														bRV = bError;
													}
													if (bError == true)
													{
														bRV = bRV && InsertMiejsceBledu_BladIddokTyp(Guid, sIdDok, typDok, Command2);
													}


												}
											}
										}
									}
								}
							}
						}
					}
				}
				readerDoks.Close();
			}

            return bRV;
        } //XF0039_1

        #region /** XU0045 **/

        /// <summary>
        /// The six wrappers pick the field (III_B_4, III_B_5 or III_B_6) and a variant: "Md" with a
        /// shift of -1 month, or "Wd" with no shift.
        /// </summary>
        public long XU0045_18(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_4", "Md", -1);
        }

        public long XU0045_12(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_4", "Wd", 0);
        }

        public long XU0045_19(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_5", "Md", -1);
        }

        public long XU0045_13(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_5", "Wd", 0);
        }

        public long XU0045_20(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_6", "Md", -1);
        }

        public long XU0045_14(string iNumerBledu, string iKlasaBledu)
        {
            return XU0045_12_13_14_18_19_20(iNumerBledu, iKlasaBledu, "III_B_6", "Wd", 0);
        }



        /// <summary>
        /// Returns 0 when the check is skipped or finds nothing, and -1 when at least one RCA block
        /// was flagged.
        /// </summary>
        private long XU0045_12_13_14_18_19_20(string iNumerBledu, string iKlasaBledu, string iPoleDoSprawdzenia, string i_zakresParamertu = "Wd", int iAddMonth = 0)
        {
            // Precondition checked first; if SprawdzZerowoscNrPodtokumentu returns false, nothing
            // is queried.
            if (!SprawdzZerowoscNrPodtokumentu()) return 0;

            // This one command serves both lookups and is later passed to the error inserts.
            DbCommand command = RegulySkrosneBazyObj.CreateCommand(string.Empty, Connection);
            string s_guidkedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // No TKL row for the KEDU means the method falls through and returns 0.
            command.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + s_guidkedu;
            object obj = command.ExecuteScalar();
            if (obj != null)
            {
                string s_tkl_numer = obj.ToString();
                // ExecuteScalar takes I_2_1 only from the first DRA row with that TKL in the KEDU.
                command.CommandText = "SELECT I_2_1 FROM ZUSDRA, DOKUMENT WHERE ZUSDRA.GUIDDOKUMENT=DOKUMENT.GUIDDOKUMENT AND TKL='" + s_tkl_numer.Replace("'", "''") + "' AND GUIDKEDU=" + s_guidkedu;
                obj = command.ExecuteScalar();
                if (obj == null) return 0;
                if (obj.ToString() == string.Empty) return 0;
                string s_identRokMiesiac_numeracji = obj.ToString();

                int numerPbRok;
                // A value that does not parse leaves numerBpRok at 0.
                int.TryParse(s_identRokMiesiac_numeracji, out numerPbRok);
                int numerPbRokPocz;
                int numerPbRokKonc;
                string periodID;
                // Yields the start and end of the range containing this number, plus the period id
                // used for the dictionary lookup.
                ZakresPrzedzialuTKL(s_tkl_numer, numerPbRok, out numerPbRokPocz, out numerPbRokKonc, out periodID);

                // The shifted variant runs only when the number is the first of its range, and
                // then compares against the previous month's TKL. The unshifted variant runs only
                // when it is not the first, so each number is handled by exactly one variant.
                if (iAddMonth != 0)
                {
                    if (numerPbRokPocz != numerPbRok) return 0;
                    DateTime dtTkl;
                    DateTime.TryParse(s_tkl_numer, out dtTkl);
                    dtTkl = dtTkl.AddMonths(iAddMonth);
                    // The shifted month is rewritten as year-month followed by "-01-1", the text
                    // form matched against UBEZP_SKLAD.TKL1.
                    s_tkl_numer = dtTkl.ToString("yyyy-MM-01-1");
                }
                else
                {
                    if (numerPbRokPocz == numerPbRok) return 0;
                }

                decimal? dKWspProc;
                decimal? dPWspProc;
                // Gets the K (subtracted) and P (multiplied) coefficients for code 0110, this
                // period and the given range type; either may be null.
                XU0045_pomocnicza_slU_PodstawyKontrola("0110", periodID, i_zakresParamertu, out dKWspProc, out dPWspProc);

                // With neither coefficient there is no condition to build, so the gap is only
                // logged.
                if (dKWspProc == null && dPWspProc == null)
                {
                    m_log.ZapiszParametr("Reguła XU0045_12: ", "Brak wpisów w słowniku slU_PodstawyKontrola dla okresu: " + periodID);
                    return 0;
                }

                string s_K = null;
                if (dKWspProc != null)
                {
                    // K test: e.g. K = 10 and a UBEZP_SKLAD value of 500 flags RCA values below
                    // 490. Invariant culture keeps the decimal point in the SQL.
                    s_K = "ZUSRCA_III." + iPoleDoSprawdzenia + " < (UBEZP_SKLAD." + iPoleDoSprawdzenia + "-" + dKWspProc.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
                    m_log.ZapiszParametr("Reguła XU0045_12: K", dKWspProc);
                }
                string s_P = null;
                if (dPWspProc != null)
                {
                    // P test: e.g. P = 0.9 and 500 flags RCA values below 450.
                    s_P = "ZUSRCA_III." + iPoleDoSprawdzenia + " < (UBEZP_SKLAD." + iPoleDoSprawdzenia + "*" + dPWspProc.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
                    m_log.ZapiszParametr("Reguła XU0045_12: P", dPWspProc);
                }

				string SQL = "SELECT ZUSRCA.ID_DOKUMENTU, ZUSRCA_III.ID_BLOKU "
					+ " FROM ZUSRCA_III, UBEZP_SKLAD, ZUSRCA "
					+ "WHERE ZUSRCA.GUIDDOKUMENT=ZUSRCA_III.GUIDDOKUMENT "
					+ "AND UBEZP_SKLAD.TKL1 = '" + s_tkl_numer.Replace("'", "''") + "' "
					+ "AND UBEZP_SKLAD.III_B_1_1 = '0110' "
					+ "AND ZUSRCA_III.III_B_1_1 = UBEZP_SKLAD.III_B_1_1 "
					+ "AND ZUSRCA_III.ID_UB_DRAMERO = UBEZP_SKLAD.ID_UB_DRAMERO ";

				// Builds "AND (K OR P)"; when one side is null, C# string concatenation adds
				// nothing for it, leaving only the other condition.
				SQL += "AND (" + s_K;
				SQL += (s_K != null && s_P != null) ? " OR " : "";
				SQL += s_P + ")";

				// Blocks that have an RSA counterpart with the same number, period, insured id and
				// code 0110 are excluded.
				SQL += "AND NOT EXISTS (SELECT ZUSRSA.ID_DOKUMENTU FROM ZUSRSA_III, ZUSRSA "
					+ "WHERE ZUSRSA.I_1_1 = ZUSRCA.I_1_1 AND ZUSRSA.I_1_2 = ZUSRCA.I_1_2 "
					+ "AND ZUSRSA_III.GUIDDOKUMENT=ZUSRSA.GUIDDOKUMENT AND ZUSRSA_III.ID_UB_DRAMERO = ZUSRCA_III.ID_UB_DRAMERO AND ZUSRSA_III.III_B_1_1 = ZUSRCA_III.III_B_1_1 )";

				System.Data.DataTable dt = new System.Data.DataTable();
                using (System.Data.Common.DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(SQL, Connection))
                {
                    da.Fill(dt);
                }
				if (dt.Rows.Count > 0)
				{
					Guid gGuidBlad;
					// Each flagged block gets its own error Guid, and a location with document id,
					// block id and type RCA; the insert results are not checked.
					foreach (System.Data.DataRow r in dt.Rows)
					{
						gGuidBlad = Guid.NewGuid();
						InsertBlad_BladKeduKodKlasaOpis(gGuidBlad, RegulySkrosneGuidKEDU, iNumerBledu, iKlasaBledu, null, command);
						InsertMiejsceBledu_BladIddokTyp(gGuidBlad, r["ID_DOKUMENTU"].ToString(), r["ID_BLOKU"].ToString(), STALEWERYFIKACJI.enTypDokumentu.RCA, command);
					}
					// -1 signals that errors were recorded; the count of rows is not returned.
					return -1;
				}
                
            }
            return 0;
        }

        #endregion
    }
}
