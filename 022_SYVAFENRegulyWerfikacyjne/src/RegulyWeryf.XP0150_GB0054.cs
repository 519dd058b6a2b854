/*
 * Each public method checks one verification rule over the string fields of a declaration. It
 * returns 0 when the rule holds and a rule-specific Int64 code when it fails. Text fields are
 * tested with POMINSPACJE, EMPTY or EXIST, and numbers are read with atof, atol or
 * Double.TryParse. Periods are checked with sl_PoprawnaData_MMRRRR, then sl_PrzeksztalcDate_MMRRRR
 * turns them into a number compared against values such as 200401. The XP0150 and XU0032 rules
 * also read the instance's ID_PL_DRAMERO and reach stored payer data through Connection or
 * F_Daj_st_wyp. When a rule validates the period first, an invalid period makes it pass, except in
 * GB0036_2, GB0040_1 and GB0040_2, which fall through to their failure code.
 */
using System;
using System.Data.Common;


namespace SYVAFEN.Reguly_Werfikacyjne
{
	public partial class RegulyWeryf : IRegulyWeryf
	{
		#region Provided methods

		/// <summary>
		/// Runs the payer check only when ID_PL_DRAMERO is nonzero, SparawdzZerowoscNumeru returns
		/// false, and every other field is blank by POMINSPACJE or, for the four bases, parses to
		/// zero. So only rows with no title, right, disability code or information and zero bases
		/// get their identifier checked. A row with a base of "0.00" still qualifies, while a base
		/// of "150" makes the rule pass without any query.
		/// </summary>
		public Int64 XP0150_4(string i_sKod_tytulu, string i_sIdentyfikator_numer, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sPodstawa__zdrowotne_, string i_sInformacja)
		{
			if (ID_PL_DRAMERO == 0)
				return 0;
			if (this.SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
				return 0;

			
				if ((this.POMINSPACJE(i_sKod_tytulu) == 0) && 
					(this.POMINSPACJE(i_sPrawo_do_emerytury_lub_renty) == 0) && 
					(this.POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) == 0) && 
					((this.POMINSPACJE(i_sPodstawa__emer_i_rent_) == 0) || (atof(i_sPodstawa__emer_i_rent_) == 0)) && 
					((this.POMINSPACJE(i_sPodstawa__chor_) == 0) || (atof(i_sPodstawa__chor_) == 0)) && 
					((this.POMINSPACJE(i_sPodstawa__wypadk_) == 0) || (atof(i_sPodstawa__wypadk_) == 0)) && 
					((this.POMINSPACJE(i_sPodstawa__zdrowotne_) == 0) || (atof(i_sPodstawa__zdrowotne_) == 0)) && 
					(this.POMINSPACJE(i_sInformacja) == 0))
				{
					DbDataReader r;
					using (DbCommand d = Connection.CreateCommand())
					{
						// ID_PL_DRAMERO is numeric, so it is concatenated straight into the SQL text.
						d.CommandText = "SELECT ID, CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO;
						
						string s;
						// The reader is not in a using block, so it is closed explicitly on both
						// the early-return path and the normal path below.
						r = d.ExecuteReader();
						// An empty result skips the loop, and the rule passes.
						if (r.HasRows)
						{
							while (r.Read())
							{
								s = r["CECHA_PLATNIKA"].ToString();
								// Each stored attribute row is checked in turn, and the first row
								// for which sl_bSprawdzPrzedzIdentCechaPlat returns false ends the
								// rule with 61015004. The identifier must therefore agree with
								// every CECHA_PLATNIKA value for the payer, not just one.
								if (!this.sl_bSprawdzPrzedzIdentCechaPlat("",i_sIdentyfikator_numer,"",s))
								{
									r.Close();
									return 61015004;
								}
							}
						}
						r.Close();
						
					}
					return 0;//Reguła poprawna
				}//if wszystkie pola EMPTY
			
			// Any filled field makes the rule pass without touching the database.
			return 0;//Reguła poprawna

		}

		/// <summary>
		/// Compares the declared accident rate with the rate F_Daj_st_wyp returns for the payer and
		/// period. Every failed guard returns 0: zero identifier, blank field, bad period,
		/// unparseable value or no stored row.
		/// </summary>
		public Int64 XU0032_1(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres)
		{


			double dStopaWyp;
			string sZmiana;
			string sStopa;

			if (this.SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
				return 0;


			// Sprawdzenie głównej klauzuli  
			if ((ID_PL_DRAMERO != 0) &&
				(this.POMINSPACJE(i_sStopa_wypadkowa) != 0) &&
				(this.POMINSPACJE(i_sIdentyfikator_numer) != 0) &&
				(this.POMINSPACJE(i_sIdentyfikator_okres) != 0))
			{

				// Sprawdzenie poprawności formatu podanego okresu  
				if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
				{

					// Sprawdzenie formatu wartości badanego pola  
					if (Double.TryParse(i_sStopa_wypadkowa, out dStopaWyp))
					{

						// Wartości formatu pola są zgodne - sprawdzenie właściwej reguły  
						dStopaWyp = dStopaWyp / 100;
						if (this.F_Daj_st_wyp(ID_PL_DRAMERO, i_sIdentyfikator_numer, i_sIdentyfikator_okres, out sStopa, out sZmiana))
						{
							// The stored rate may use a comma as its decimal separator, so the
							// comma is swapped for a dot before Double.TryParse; the declared rate
							// is parsed as given.
							sStopa = sStopa.Replace(',','.');
							double sStopawyp;

							if (Double.TryParse(sStopa, out sStopawyp))
							{
								// Only change marker "3" triggers the comparison. With the
								// division by 100 above, a declared "180" equals a stored "1,80"
								// (1.80 on both sides) and passes, while a declared "200" against
								// it fails with 69003201.
								if ((sZmiana == "3") && (dStopaWyp != sStopawyp))
									return 69003201;// Reguła niepoprawna

							}//if (Double.TryParse(sStopa, out sStopawyp)
							else
								return 0;//Reguła poprawna
						}//jeśli nie wystąpiła zmiana w tabeli
						else
							return 0;//Reguła poprawna
					}//if (Double.TryParse(i_sStopa_wypadkowa,out dStopaWyp))		
					else
						return 0;//Reguła poprawna
				}//if do spr. poprawnosci okresu
				else
					return 0;//Reguła poprawna
			}//if podstawowe puste
			else
				return 0;//Reguła poprawna

			// Reached when the stored rate parses but the marker is not "3" or the two rates
			// match.
			return 0;//Reguła poprawna
		}

		/// <summary>
		/// Tries sl_bSprawdzStopaWypWiersze with the period's start and end dates first and passes
		/// on a match. Otherwise it falls back to the rate stored for the payer and period.
		/// </summary>
		public Int64 XU0032_2(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres)
		{

			DateTime dtPoczatek = default(DateTime);
			DateTime dtKoniec = default(DateTime);
			string sZmiana;
			string sStopa;
			double dStopaWypad;

			if (this.SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
				return 0;


			if ((ID_PL_DRAMERO != 0) &&
			   (this.POMINSPACJE(i_sStopa_wypadkowa) != 0) &&
			   (this.POMINSPACJE(i_sIdentyfikator_numer) != 0) &&
			   (this.POMINSPACJE(i_sIdentyfikator_okres) != 0))
			{
				// f_sIdOkresu_bTryParsePoczKon fills dtPoczatek and dtKoniec from the period
				// identifier; if it fails, the rule passes.
				if (this.f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref dtPoczatek, ref dtKoniec))
				{
					if (Double.TryParse(i_sStopa_wypadkowa, out dStopaWypad))
					{
						dStopaWypad = dStopaWypad / 100;
						// A zero rate skips this lookup and goes straight to the stored-rate
						// comparison. The rate is formatted with two decimals (1.8 becomes
						// "1.80"), and the end date is passed before the start date, both as
						// yyyy-MM-dd.
						if (dStopaWypad != 0)
							if (this.sl_bSprawdzStopaWypWiersze(dStopaWypad.ToString("0.00"), "", dtKoniec.ToString("yyyy-MM-dd"), dtPoczatek.ToString("yyyy-MM-dd"), "", ""))
								return 0;//Reguła poprawna
					}//if (Double.TryParse
					else
						return 0;//Reguła poprawna

					// At this point dStopaWypad already holds the declared value divided by 100.
					if (F_Daj_st_wyp(ID_PL_DRAMERO, i_sIdentyfikator_numer, i_sIdentyfikator_okres, out sStopa, out sZmiana))
					{
						sStopa = sStopa.Replace(',','.');
						double dStopaWypTab;
						if (Double.TryParse(sStopa, out dStopaWypTab))
						{
							// With marker "2" or an empty marker, any difference from the stored
							// rate fails with 69003202. A stored rate that does not parse passes.
							if ((sZmiana == "2") || (sZmiana == ""))
								if (dStopaWypad != dStopaWypTab)
									return 69003202;//Reguła niepoprawna
						}
					}
					else
						if (dStopaWypad != 0)
							return 69003203;//Reguła niepoprawna                            
				}//jeśli wystąpił błąd padając kod stopnia
				else
					return 0;//Reguła poprawna
			}//if podstawowe parametry puste
			else
				return 0;//Reguła poprawna

			return 0;//Reguła poprawna

		}
		
		/// <summary>
		/// Fails with 69003203 only when the stored marker is "2" and the declared rate, divided by
		/// 100, is lower than the stored one. For example, a declared "150" (1.50) against a stored
		/// "1,80" (1.80) fails, while "180" or "200" passes. Other markers, missing stored data and
		/// unparseable values all pass.
		/// </summary>
		public Int64 XU0032_3(string i_sStopa_wypadkowa, string i_sIdentyfikator_numer, string i_sIdentyfikator_okres)
		{

			string sZmiana;
			string sStopa;
			double dStopaWyp;

			if (this.SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
				return 0;


			if ((ID_PL_DRAMERO != 0) &&
						(this.POMINSPACJE(i_sStopa_wypadkowa) != 0) &&
						(this.POMINSPACJE(i_sIdentyfikator_numer) != 0) &&
						(this.POMINSPACJE(i_sIdentyfikator_okres) != 0))
			{
				if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
				{
					if (Double.TryParse(i_sStopa_wypadkowa, out dStopaWyp))
						dStopaWyp = dStopaWyp / 100;
					else
						return 0;//Reguła poprawna
					if (this.F_Daj_st_wyp(ID_PL_DRAMERO, i_sIdentyfikator_numer, i_sIdentyfikator_okres, out sStopa, out sZmiana))
					{
						sStopa = sStopa.Replace(',','.');
						double stopawyp;
						if (Double.TryParse(sStopa, out stopawyp))
						{
							if (sZmiana == "2")
							if (dStopaWyp < Convert.ToDouble(stopawyp))
								return 69003203;//Reguła niepoprawna
						}
					}
				}//if sprawdzenie poprawnosci okresu
			}//spr glownych parametrow

			
				// Reached on every path that did not return 69003203.
				return 0;//Reguła poprawna
			

		}
		
		/// <summary>
		/// Fails with 61005504 when the benefit amount is positive, the three code fields are
		/// non-blank, and fb_WRFZaleznosciKodSwKodTytIdent with 10001 and benefit code "403"
		/// returns nonzero for the period. Because &amp;&amp; stops at the first false operand, an
		/// amount of zero or below passes without the lookup.
		/// </summary>
		public Int64 XP0055_4(string i_sKod_tytulu_ubezpieczenia, string i_sKwota_zasilku, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres)
		{

			if ((atof(i_sKwota_zasilku) > 0) &&
				(POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) &&
				(POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0) &&
				(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) &&
				(this.fb_WRFZaleznosciKodSwKodTytIdent(10001, i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_stopnia_niepelnosprawnosci, "403", i_sIdentyfikator___okres) != 0))
				return 61005504;//Reguła niepoprawna


				return 0;//Reguła poprawna
		}

		/// <summary>
		/// Builds a date range, then asks fb_WRFZaleznosciKodSwKodTyt whether the title,
		/// pension-right and benefit codes fit together over it. A nonzero result fails with
		/// 61005501.
		/// </summary>
		public Int64 XP0055_5(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_swiadczenia___przerwy, string i_sData_od, string i_sData_do, string i_sIdentyfikator_raportu)
		{
			string sDataOd = i_sData_od;
			string sDataDo = i_sData_do;

			// When both dates are blank, the start is built as "01" plus the report identifier
			// ("032007" gives "01032007") and sDataDo stays blank; an invalid identifier passes
			// the rule. When only one date is blank, it is copied from the other.
			if ((POMINSPACJE(sDataOd) == 0) && (POMINSPACJE(sDataDo) == 0))
			{
				if (sl_PoprawnaData_MMRRRR(i_sIdentyfikator_raportu) == 0)
					sDataOd = "01" + i_sIdentyfikator_raportu;
				else
					return 0;//Reguła poprawna
			}
			else
				if (POMINSPACJE(sDataOd) == 0)
					sDataOd = sDataDo;
				else
				if (POMINSPACJE(sDataDo) == 0)
					sDataDo = sDataOd;


			// Any blank code makes the rule pass without the lookup.
			if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) &&
					   (POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0) &&
					   (POMINSPACJE(i_sKod_swiadczenia___przerwy) > 0))
			{
				if (this.fb_WRFZaleznosciKodSwKodTyt(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_swiadczenia___przerwy, sDataOd, sDataDo,true) == 0)
					return 0;//Reguła poprawna
				else
					return 61005501;//Reguła niepoprawna
			}//if (POMINSPACJE
			else
				return 0;//Reguła poprawna
		}

		/// <summary>
		/// Same shape as XP0055_4, but with benefit code "402" and failure code 61005506.
		/// </summary>
		public Int64 XP0055_6(string i_sKwota_zasilku, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres)
		{

			if ((atof(i_sKwota_zasilku) > 0) &&
				(this.POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) &&
				(this.POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0) &&
				(this.POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) &&
				(this.fb_WRFZaleznosciKodSwKodTytIdent(10001, i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_stopnia_niepelnosprawnosci, "402", i_sIdentyfikator___okres) != 0))
				return 61005506;//Reguła niepoprawna

				return 0;//Reguła poprawna
		}

		/// <summary>
		/// Same shape as XP0055_4, but with benefit code "401" and failure code 61005507.
		/// </summary>
		public Int64 XP0055_7(string i_sKwota_zasilku, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci, string i_sIdentyfikator___okres)
		{

			if ((atof(i_sKwota_zasilku) > 0) &&
				(POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) &&
				(POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0) &&
				(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) &&
				(this.fb_WRFZaleznosciKodSwKodTytIdent(10001, i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, i_sKod_stopnia_niepelnosprawnosci, "401", i_sIdentyfikator___okres) != 0))
				return 61005507;//Reguła niepoprawna


				return 0;//Reguła poprawna
		}

		/// <summary>
		/// Applies only when the period exists and every title, right, disability, base and
		/// information field is EMPTY. Then, for periods before 200401, an existing employer
		/// request must be numeric by f_WRFElemT_LICZBA and between 0 and 2.
		/// </summary>
		public Int64 GB0036_1(string i_sWniosek_pracodawcy, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator_okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_)
		{

			// Sprawdzenie głównej klauzuli
			if ((this.EXIST(i_sIdentyfikator_okres)) && 
				(this.EMPTY(i_sKod_tytulu_ubezpieczenia)) && 
				(this.EMPTY(i_sPrawo_do_emerytury_i_renty)) && 
				(this.EMPTY(i_sKod_stopnia_niepelnosprawnosci)) && 
				(this.EMPTY(i_sPodstawa__emer_i_rent_)) && 
				(this.EMPTY(i_sPodstawa__chor_)) && 
				(this.EMPTY(i_sPodstawa__wypadk_)) && 
				(this.EMPTY(i_sPodstawa__zdrowotne_)) && 
				(this.EMPTY(i_sInformacja_o_przekroczeniu)))
			{
				if ((this.EXIST(i_sWniosek_pracodawcy)) && (this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) < 200401))
				{
					// For example, "1" passes, while "3" or "-1" fails with 64003601, as does any
					// value f_WRFElemT_LICZBA rejects.
					if ((this.f_WRFElemT_LICZBA(i_sWniosek_pracodawcy) != 0) || 
						(atol(i_sWniosek_pracodawcy) > 2) || 
						(atol(i_sWniosek_pracodawcy) < 0))
						return 64003601; // Reguła niepoprawna
				}//if iWniosek
			}//if pierwsze sprawdzenie

			// Reguła nie jest niepoprawna
			return 0;
		}

		/// <summary>
		/// An invalid period skips the block and falls through to 64003602, so this rule fails on a
		/// bad period rather than passing.
		/// </summary>
		public Int64 GB0036_2(string i_sWniosek_pracodawcy, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa_emer_i_rent, string i_sPodstawa_zdrowotne, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator_okres, string i_sPodstawa_chor, string i_sPodstawa_wypadk)
		{


			if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) == 0)
			{
				// The request is examined only when it is filled and every other field is blank or
				// zero-valued; any other combination passes.
				if ((POMINSPACJE(i_sWniosek_pracodawcy) == 0) ||
					(POMINSPACJE(i_sKod_tytulu_ubezpieczenia) != 0) ||
					(POMINSPACJE(i_sPrawo_do_emerytury_i_renty) != 0) ||
					(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) != 0) ||
					(atof(i_sPodstawa_emer_i_rent) != 0) ||
					(atof(i_sPodstawa_chor) != 0) ||
					(atof(i_sPodstawa_wypadk) != 0) ||
					(atof(i_sPodstawa_zdrowotne) != 0) ||
					(POMINSPACJE(i_sInformacja_o_przekroczeniu) != 0))
					return 0;//Reguła poprawna
				else
					if ((this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > 200712) || (this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) < 200401))
						return 0;//Reguła poprawna
				// Within 200401 to 200712 the request must be numeric and between 0 and 3. For
				// example, "3" passes, while "4" reaches the final 64003602.
				if ((f_WRFElemT_LICZBA(i_sWniosek_pracodawcy) == 0) && (atol(i_sWniosek_pracodawcy) <= 3 && atol(i_sWniosek_pracodawcy) >= 0))
				return 0;//Reguła poprawna
				


			}//if sprawdzenie poprawnosci okresu


				return 64003602;//Reguła niepoprawna

		}

		/// <summary>
		/// Applies to valid periods whose year is before 2008. There, a filled title, right,
		/// disability or information field, or a positive base, requires the employer request to be
		/// blank or exactly "0"; any other request value fails with 64003603.
		/// </summary>
		public Int64 GB0036_3(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sWniosek_pracodawcy, string i_sIdentyfikator___okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_)
		{

			long lOkres;

			if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator___okres) == 0)
			{
				// Integer division drops the month, so 200712 gives 2007 and 200801 gives 2008.
				lOkres = this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres) / 100;
				if (lOkres < 2008)
				{
					if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) ||
						(POMINSPACJE(i_sPrawo_do_emerytury_i_renty) > 0) ||
						(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) ||
						(atof(i_sPodstawa__emer_i_rent_) > 0) ||
						(atof(i_sPodstawa__chor_) > 0) ||
						(atof(i_sPodstawa__wypadk_) > 0) ||
						(atof(i_sPodstawa__zdrowotne_) > 0) ||
						(POMINSPACJE(i_sInformacja_o_przekroczeniu) > 0))
					{
						if (POMINSPACJE(i_sWniosek_pracodawcy) != 0 && i_sWniosek_pracodawcy.CompareTo("0") != 0)
						{
							return 64003603;//Reguła niepoprawna
						}//if(POMINSPACJE(i_sWniosek_pracodawcy) != 3
					}//jeśli	pole wypełnione
				}//if (lOkres < 2008)			
			}//if(this.sl_PoprawnaData

				

			return 0;//Reguła poprawna
		}

		/// <summary>
		/// Before 2008, a row in which every field, including the co-financing request, is blank or
		/// zero fails with 60004301, the same code GB0044_1 returns.
		/// </summary>
		public Int64 GB0037_1(string i_sWniosek_o_dofinansowanie, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sIdentyfikator___okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk)
		{

			long lOkres;

			if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator___okres) == 0)
			{
				lOkres = this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres) / 100;
				if (lOkres < 2008)
				{
					if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0) &&
						(POMINSPACJE(i_sPrawo_do_emerytury_i_renty) == 0) &&
						(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) == 0) &&
						(atof(i_sPodstawa__emer_i_rent_) == 0) &&
						(atof(i_sPodstawa__chor_) == 0) &&
						(atof(i_sPodstawa__wypadk) == 0) &&
						(atof(i_sPodstawa__zdrowotne_) == 0) &&
						(POMINSPACJE(i_sInformacja_o_przekroczeniu) == 0) &&
						(POMINSPACJE(i_sWniosek_o_dofinansowanie) == 0))
						return 60004301; // Reguła niepoprawna


				}//if (lOkres < 2008)			
			}//if(this.sl_PoprawnaData

			return 0; // Reguła nie jest niepoprawna
		}

		/// <summary>
		/// The reverse of GB0037_1 for filled rows. Before 2008, any filled field or positive base
		/// requires the co-financing request to be non-blank, otherwise the rule fails with
		/// 64003702.
		/// </summary>
		public Int64 GB0037_2(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_i_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sInformacja_o_przekroczeniu, string i_sWniosek_o_dofinansowanie, string i_sIdentyfikator___okres, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_)
		{
			long lOkres;

			if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator___okres) == 0)
			{
				lOkres = this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres) / 100;
				if (lOkres < 2008)
				{
					if ((POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) ||
						(POMINSPACJE(i_sPrawo_do_emerytury_i_renty) > 0) ||
						(POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) ||
						(atof(i_sPodstawa__emer_i_rent_) > 0) ||
						(atof(i_sPodstawa__chor_) > 0) ||
						(atof(i_sPodstawa__wypadk_) > 0) ||
						(atof(i_sPodstawa__zdrowotne_) > 0) ||
						(POMINSPACJE(i_sInformacja_o_przekroczeniu) > 0))
					{
						if ((POMINSPACJE(i_sWniosek_o_dofinansowanie) == 0))
							return 64003702; // Reguła niepoprawna


					}//jeśli pole wypełnione
				}//if (lOkres < 2008)
			}//if(this.sl_PoprawnaData
			

			return 0; // Reguła nie jest niepoprawna
		}

		/// <summary>
		/// Before 2008, a filled request must parse as Int32 and be zero by atol. "0" passes, "1"
		/// fails, and "abc" fails at TryParse with the same 64003703. The variable x only receives
		/// the TryParse output.
		/// </summary>
		public Int64 GB0037_3(string i_sIdentyfikator___okres, string i_sWniosek_o_dofinansowanie)
		{
			long lOkres;

			int x;
			if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator___okres) == 0)
			{
				lOkres = this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres) / 100;
				if (lOkres < 2008)
				{
					if ((POMINSPACJE(i_sWniosek_o_dofinansowanie) > 0))
					{
						if(Int32.TryParse(i_sWniosek_o_dofinansowanie,out x))
						{
							if (atol(i_sWniosek_o_dofinansowanie) != 0)
							return 64003703; // Reguła niepoprawna
						}
						else
							return 64003703; // Reguła niepoprawna
					}//if((POMINSPACJE
				}//if (lOkres < 2008)			
			}//if(this.sl_PoprawnaData
			

			return 0; // Reguła nie jest niepoprawna
		}

		/// <summary>
		/// For valid periods before 200404, a filled rate must be 0 or between 40 and 812
		/// inclusive, because &amp;&amp; binds tighter than || in the last operand. For example,
		/// 120 passes, while 30 and 900 fail with 64004001. Periods from 200404 on and blank rates
		/// pass, and an invalid period fails.
		/// </summary>
		public Int64 GB0040_1(string i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe, string i_sIdentOkres)
		{



			if (this.sl_PoprawnaData_MMRRRR(i_sIdentOkres) == 0)
			{
				if ((this.sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) >= 200404) ||
					(POMINSPACJE(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) <= 0) ||
					((atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) >= 40 && (atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) <= 812) ||
					(atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) == 0))))
					return 0;//Reguła poprawna
			}//if sprawdzenie poprawnosci okresu
			return 64004001;//Reguła niepoprawna
		}

		/// <summary>
		/// For valid periods from 200404 on, a filled rate must be at most 1624 and either at least
		/// 40 or at most 0. For example, 0 and 1624 pass, while 20 and 2000 fail with 64004002. An
		/// invalid period also fails.
		/// </summary>
		public Int64 GB0040_2(string i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe, string i_sIdentOkres)
		{

			if (this.sl_PoprawnaData_MMRRRR(i_sIdentOkres) == 0)
			{
				if ((this.sl_PrzeksztalcDate_MMRRRR(i_sIdentOkres) <= 200403) ||
					(POMINSPACJE(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) <= 0) ||
					(((atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) >= 40) || (atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) <= 0)) &&
					(atol(i_sStopa_procentowa_skladek_na_ubezpieczenie_wypadkowe) <= 1624)))
					return 0;//Reguła poprawna
			}//if sprawdzenie poprawnosci okresu
			return 64004002;//Reguła niepoprawna
		}

		/// <summary>
		/// Needs a filled deadline field plus at least one filled code or a base that is non-blank
		/// with atof above zero. fb_bSprawdzTerminCechaPlat with "T" then decides, and false gives
		/// 63005002. Otherwise the rule passes.
		/// </summary>
		public Int64 XB0050_1(string i_sTermin_przysylania_deklaracji, string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emerytury_lub_renty, string i_sKod_stopnia_niepelnosprawnosci, string i_sPodstawa__emer_i_rent_, string i_sPodstawa__zdrowotne_, string i_sPodstawa__chor_, string i_sPodstawa__wypadk_, string i_sIdentNumer, string i_sIdentOkres)
		{


			if (this.POMINSPACJE(i_sTermin_przysylania_deklaracji) > 0)
			{
				if ((this.POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0) ||
					(this.POMINSPACJE(i_sPrawo_do_emerytury_lub_renty) > 0) ||
					(this.POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0) ||
					(((this.POMINSPACJE(i_sPodstawa__emer_i_rent_) > 0) && (atof(i_sPodstawa__emer_i_rent_) > 0)) ||
					((this.POMINSPACJE(i_sPodstawa__chor_) > 0) && (atof(i_sPodstawa__chor_) > 0)) ||
					((this.POMINSPACJE(i_sPodstawa__wypadk_) > 0) && (atof(i_sPodstawa__wypadk_) > 0)) ||
					(this.POMINSPACJE(i_sPodstawa__zdrowotne_) > 0) && (atof(i_sPodstawa__zdrowotne_) > 0)))
				{
					if (this.fb_bSprawdzTerminCechaPlat("T", i_sTermin_przysylania_deklaracji, i_sIdentNumer, "", "", i_sIdentOkres))
						return 0;////Reguła poprawna
					else
						return 63005002;//Reguła niepoprawna
				}//if (POMINSPACJE
			}//if (POMINSPACJE
			

			
				return 0;//Reguła poprawna
		}

		/// <summary>
		/// A blank field fails with 60004301.
		/// </summary>
		public Int64 GB0044_1(string i_sPole)
		{

				if (POMINSPACJE(i_sPole) == 0)
					return 60004301;//Reguła niepoprawna

				return 0;//Reguła poprawna
		}

		/// <summary>
		/// The main obligation date must be 8 characters by POMINSPACJE, valid by
		/// f_WRFElemT_DATA_DDMMRRRR, and not 19981231 by atod. The rule then fails with 64004701 if
		/// any of the five other dates is likewise 8 characters and valid but differs from it by
		/// POMINSTRCMP. Blank or malformed other dates are ignored rather than compared.
		/// </summary>
		public Int64 GB0047_1(string i_sData_powstania_obowiazku_ubezpieczen, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_, string i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_)
		{

			if ((this.atod(i_sData_powstania_obowiazku_ubezpieczen) != 19981231) && (this.POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczen) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczen) == 0) &&
				((this.POMINSTRCMP(i_sData_powstania_obowiazku_ubezpieczen,i_sOd_dnia__emerytalne_) != 0) && (this.POMINSPACJE(i_sOd_dnia__emerytalne_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__emerytalne_) == 0) ||
				((this.POMINSTRCMP(i_sData_powstania_obowiazku_ubezpieczen,i_sOd_dnia__rentowe_) != 0) && (this.POMINSPACJE(i_sOd_dnia__rentowe_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__rentowe_) == 0) ||
				((this.POMINSTRCMP(i_sData_powstania_obowiazku_ubezpieczen,i_sOd_dnia__chorobowe_) != 0) && (this.POMINSPACJE(i_sOd_dnia__chorobowe_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__chorobowe_) == 0) ||
				((this.POMINSTRCMP(i_sData_powstania_obowiazku_ubezpieczen,i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) != 0) && (this.POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) == 0) ||		
				(this.POMINSTRCMP(i_sData_powstania_obowiazku_ubezpieczen,i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) != 0) && (this.POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) == 0))))))
				return 64004701;//Reguła niepoprawna

				return 0;//Reguła poprawna
		}

		/// <summary>
		/// Companion of GB0047_1 for a main date whose atod value is 19981231. Any of the five
		/// other dates that is 8 characters, valid, and not 19990101 by atod fails with 64004702.
		/// </summary>
		public Int64 GB0047_2(string i_sData_powstania_obowiazku_ubezpieczen, string i_sOd_dnia__emerytalne_, string i_sOd_dnia__rentowe_, string i_sOd_dnia__chorobowe_, string i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_, string i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_)
		{

			if ((this.atod(i_sData_powstania_obowiazku_ubezpieczen) == 19981231) && (this.POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczen) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczen) == 0) &&
				((this.POMINSPACJE(i_sOd_dnia__emerytalne_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__emerytalne_) == 0) && (this.atod(i_sOd_dnia__emerytalne_) != 19990101) ||
				((this.POMINSPACJE(i_sOd_dnia__rentowe_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__rentowe_) == 0) && (this.atod(i_sOd_dnia__rentowe_) != 19990101) ||
				((this.POMINSPACJE(i_sOd_dnia__chorobowe_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sOd_dnia__chorobowe_) == 0) && (this.atod(i_sOd_dnia__chorobowe_) != 19990101) ||
				((this.POMINSPACJE(i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) == 0) && (this.atod(i_sData_powstania_obowiazku_ubezpieczenia__zdrowotnego_) != 19990101) ||
				(this.POMINSPACJE(i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) == 8) && (this.f_WRFElemT_DATA_DDMMRRRR(i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) == 0) && (this.atod(i_sData_rozpoczecia_ubezpieczenia__zdrowotnego_) != 19990101))))))
				return 64004702;//Reguła niepoprawna

			
				return 0;//Reguła poprawna
		}

		/// <summary>
		/// A filled, valid fill-in date whose converted value exceeds 20021231 fails with 62000101;
		/// blank or invalid dates pass.
		/// </summary>
		public Int64 GP0001_1(string i_data_wypelnienia)
		{
			if ( this.POMINSPACJE(i_data_wypelnienia) >0)
			    if (this.sl_PoprawnaData_DDMMRRRR(i_data_wypelnienia)==0)
			        if (this.sl_PrzeksztalcDate_DDMMRRRR(i_data_wypelnienia) > 20021231)
			        return 62000101;//Reguła niepoprawna
	
			return 0;//Reguła poprawna
		}

		/// <summary>
		/// As GP0001_1, but it applies only when the registration field is also filled, and it
		/// fails with 62000102.
		/// </summary>
		public Int64 GP0001_2(string i_sZgloszenie, string i_data_wypelnienia)
		{
			if ((this.POMINSPACJE(i_data_wypelnienia) >0) &&
			    (this.POMINSPACJE(i_sZgloszenie) > 0))
			    if (this.sl_PoprawnaData_DDMMRRRR(i_data_wypelnienia)==0)
			        if (this.sl_PrzeksztalcDate_DDMMRRRR(i_data_wypelnienia) > 20021231)
			        return 62000102;//Reguła niepoprawna
	
			return 0;//Reguła poprawna
		}

		/// <summary>
		/// A filled payer registration field, or a change registration equal to "1", fails with
		/// 62000103. String.Equals is an exact ordinal match, so " 1" does not count.
		/// </summary>
		public Int64 GP0001_3(string i_sZgloszenie_plat_skl, string i_sZgloszenie_zmiany)
		{
			if ( (this.POMINSPACJE(i_sZgloszenie_plat_skl) > 0) ||
				(i_sZgloszenie_zmiany.Equals("1")))
			        return 62000103;//Reguła niepoprawna
	
			return 0;//Reguła poprawna
		}

		/// <summary>
		/// A filled deregistration for payer type OSOBA_FIZYCZNA with reason "111", "210" or "211"
		/// fails with 62000104. The non-short-circuit | operator means all three Equals calls run.
		/// </summary>
		private Int64 GP0001_4_(string i_sWyrejestr_plat_skl, string i_sTyp_plat, string i_sKod_przycz_wyrejestr)
		{
			if ((POMINSPACJE(i_sWyrejestr_plat_skl) > 0) &&
				(i_sTyp_plat.Equals(OSOBA_FIZYCZNA)) &&
				(i_sKod_przycz_wyrejestr.Equals("111")|
				(i_sKod_przycz_wyrejestr.Equals("210"))|
				(i_sKod_przycz_wyrejestr.Equals("211"))))
				return 62000104; // Reguła niepoprawna

			return 0; // Reguła poprawna
		}

		/// <summary>
		/// A change registration of exactly "1" from a payer of type OSOBA_FIZYCZNA fails with
		/// 62000105.
		/// </summary>
		private Int64 GP0001_5_(string i_sZglZmiany, string i_sTypPlatnika)
		{
			if ((i_sZglZmiany.Equals("1")) &&
				(i_sTypPlatnika.Equals(OSOBA_FIZYCZNA)))
				return 62000105; // Reguła niepoprawna

			return 0;// Reguła poprawna
		}

        /// <summary>
        /// Any base whose atof value exceeds 9999999999 fails with 64005401. For example,
        /// "9999999999.99" fails while "9999999999" passes.
        /// </summary>
        public Int64 GB0054_1(string i_sPodstawaEmRent, string i_sPodstawaChorobowa, string i_sPodstawaWypadkowa, string i_sPodstawaZdrowotna)
		{
		    if (atof(i_sPodstawaEmRent) > 9999999999  || 
                atof(i_sPodstawaChorobowa) > 9999999999  || 
                atof(i_sPodstawaWypadkowa) > 9999999999 || 
                atof(i_sPodstawaZdrowotna) > 9999999999)
               return 64005401; // Reguła niepoprawna

			return 0; // Reguła poprawna
		}


		#endregion // Provided methods
	}; // class RegulyWeryf 
} // namespace
