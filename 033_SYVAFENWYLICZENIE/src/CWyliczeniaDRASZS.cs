/*
 * Computes the social and health insurance contribution amounts of one DRA document row and writes
 * them back into the document's fields, both when filling amounts in and when checking amounts
 * already entered. Wylicz_DRA_DRA maps each funding-source code to a target field key and fills
 * the shared m_wyniki dictionary from the insurance bases and rates. It then applies health limits
 * through SprawdzUbezpieczenieZdrowotne and scheme-specific overrides through WyliczWyjatkiDRA,
 * and hands the dictionary to ZapiszWyniki. ZapiszWyniki fills each contribution key still missing
 * from the stored document amounts, rounds, and copies each value into the matching DRA_ and sp_
 * field. The two public entry points set the mode flags before the calculation runs, and the
 * verify path then compares the recomputed fields with the old ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.TABLEINDEX;

namespace SYVAFEN.WYLICZENIE
{
	/// <summary>
	/// Derived from CBazaWyliczenDRASzS, whose members (DRA_*, null_*, m_wyniki, pWyliczenia,
	/// KwotySkladek) carry both the inputs and the outputs of the calculation, so every method here
	/// reads and changes that shared state.
	/// </summary>
	public class CWyliczeniaDRASZS : CBazaWyliczenDRASzS
	{
		/// <summary>
		/// Being private, this constructor keeps outside code from creating an instance without a
		/// document row.
		/// </summary>
		private CWyliczeniaDRASZS()
		{
		}
		/// <summary>
		/// piDokumentDRA is kept in sp_DOKDRA, which later supplies the stored amounts for fields
		/// that get no computed result; the parameters are applied here only when they are given.
		/// </summary>
		public CWyliczeniaDRASZS(DataRow piDokumentDRA, ParametryWyliczenia pWyliczen = null)
			: base(piDokumentDRA, pWyliczen)
		{
			sp_DOKDRA = piDokumentDRA;
			if (pWyliczen != null) { ParametryWyliczen(pWyliczen);                          }
		}

		/// <summary>
		/// Always returns true when it finishes. Each source code picks one field key per
		/// contribution kind; an empty key means that part is not computed, and the field later
		/// falls back to its stored amount in ZapiszWyniki.
		/// </summary>
		protected bool Wylicz_DRA_DRA()
		{
			// Keys ending in _BAZ take the part charged at the first split and keys ending in _WAR
			// take the second split; when both resolve to the same key, the branches below merge
			// them into one entry.
			string kEM_BAZ = "";
			string kEM_WAR = "";
			string kRE_BAZ = "";
			string kRE_WAR = "";
			string kCH_BAZ = "";
			string kWY_BAZ = "";
			string kWY_WAR = "";
			string kZD_WAR = "";
			decimal bEM_BAZ = 0;
			decimal bRE_BAZ = 0;
			decimal bCH_BAZ = 0;
			decimal bWY_BAZ = 0;
			decimal bZD_BAZ = 0;

            // The pension and disability parts share the base DRA_X_02, while sickness, accident
            // and health use X_03, X_04 and X_05.
            bEM_BAZ = DRA_X_02;
			bRE_BAZ = DRA_X_02;
			bCH_BAZ = DRA_X_03;
			bWY_BAZ = DRA_X_04;
			bZD_BAZ = DRA_X_05;

			// ToUpper makes the match case-insensitive; a code outside the listed ones leaves the
			// key empty. PP and FP map to the same field.
			switch (EM_KOD_ZR_FINAN_1.ToUpper())
			{
				case "PU":
					kEM_BAZ = "IV_4";
					break;
				case "PP":
				case "FP":
					kEM_BAZ = "IV_7";
					break;
				case "BP":
					kEM_BAZ = "IV_10";
					break;
				case "PF":
					kEM_BAZ = "IV_13";
					break;
				case "FK":
					kEM_BAZ = "IV_16";
					break;
			}
			switch (EM_KOD_ZR_FINAN_2.ToUpper())
			{
				case "PU":
					kEM_WAR = "IV_4";
					break;
				case "PP":
				case "FP":
					kEM_WAR = "IV_7";
					break;
				case "BP":
					kEM_WAR = "IV_10";
					break;
				case "PF":
					kEM_WAR = "IV_13";
					break;
				case "FK":
					kEM_WAR = "IV_16";
					break;
			}
			// The disability keys sit one field after the pension keys for the same code, e.g. PU
			// gives IV_4 for pension and IV_5 here.
			switch (RE_KOD_ZR_FINAN_1.ToUpper())
			{
				case "PU":
					kRE_BAZ = "IV_5";
					break;
				case "PP":
				case "FP":
					kRE_BAZ = "IV_8";
					break;
				case "BP":
					kRE_BAZ = "IV_11";
					break;
				case "PF":
					kRE_BAZ = "IV_14";
					break;
				case "FK":
					kRE_BAZ = "IV_17";
					break;
			}
			switch (RE_KOD_ZR_FINAN_2.ToUpper())
			{
				case "PU":
					kRE_WAR = "IV_5";
					break;
				case "PP":
				case "FP":
					kRE_WAR = "IV_8";
					break;
				case "BP":
					kRE_WAR = "IV_11";
					break;
				case "PF":
					kRE_WAR = "IV_14";
					break;
				case "FK":
					kRE_WAR = "IV_17";
					break;
			}
			// Sickness keys step by three from IV_22 and accident keys step by three from IV_23,
			// following the same per-code pattern as above.
			switch (CH_KOD_ZR_FINAN_1.ToUpper())
			{
				case "PU":
					kCH_BAZ = "IV_22";
					break;
				case "PP":
				case "FP":
					kCH_BAZ = "IV_25";
					break;
				case "BP":
					kCH_BAZ = "IV_28";
					break;
				case "PF":
					kCH_BAZ = "IV_31";
					break;
				case "FK":
					kCH_BAZ = "IV_34";
					break;
			}
			switch (WY_KOD_ZR_FINAN_1.ToUpper())
			{
				case "PU":
					kWY_BAZ = "IV_23";
					break;
				case "PP":
				case "FP":
					kWY_BAZ = "IV_26";
					break;
				case "BP":
					kWY_BAZ = "IV_29";
					break;
				case "PF":
					kWY_BAZ = "IV_32";
					break;
				case "FK":
					kWY_BAZ = "IV_35";
					break;
			}
			switch (WY_KOD_ZR_FINAN_2.ToUpper())
			{
				case "PU":
					kWY_WAR = "IV_23";
					break;
				case "PP":
				case "FP":
					kWY_WAR = "IV_26";
					break;
				case "BP":
					kWY_WAR = "IV_29";
					break;
				case "PF":
					kWY_WAR = "IV_32";
					break;
				case "FK":
					kWY_WAR = "IV_35";
					break;
			}
			// Health has no case for PF, so a PF code gives no health result and the stored amount
			// stays in that field.
			switch (ZD_KOD_ZR_FINAN_1.ToUpper())
			{
				case "PU":
					kZD_WAR = "VII_2";
					break;
				case "PP":
				case "FP":
					kZD_WAR = "VII_1";
					break;
				case "BP":
					kZD_WAR = "VII_4";
					break;
				case "FK":
					kZD_WAR = "VII_3";
					break;
			}

			// Clearing first ensures no key from an earlier run survives, since the Add calls
			// below would throw on a leftover key.
			m_wyniki.Clear();

			// Scheme 2000 uses fixed factors instead of the dictionary rates. For each kind the
			// _BAZ entry takes base times the first two factors times the third, and the _WAR
			// entry takes the same product without the third factor minus the _BAZ amount, so the
			// two entries always add up to base times the first two factors.
			if (pWyliczenia.Wybschematu.OBSLUGA == "2000")
			{
				if (kEM_BAZ != "") { m_wyniki.Add(kEM_BAZ, (bEM_BAZ * new decimal(1952, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2) * new decimal(1164663511, 1318957737, 253563411, false, 28))); }
				// The indexer with ContainsKey lets this part be added into the _BAZ entry when
				// both keys are equal, instead of throwing as Add would.
				if (kEM_WAR != "") { m_wyniki[kEM_WAR] = (m_wyniki.ContainsKey(kEM_WAR) ? m_wyniki[kEM_WAR] : 0) + ((bEM_BAZ * new decimal(1952, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2)) - (bEM_BAZ * new decimal(1952, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2) * new decimal(1164663511, 1318957737, 253563411, false, 28))); }
				if (kRE_BAZ != "") { m_wyniki.Add(kRE_BAZ, (bRE_BAZ * new decimal(13, 0, 0, false, 0) * new decimal(1, 0, 0, false, 2) * new decimal(1164663511, 1318957737, 253563411, false, 28))); }
				if (kRE_WAR != "") { m_wyniki.Add(kRE_WAR, (bRE_BAZ * new decimal(13, 0, 0, false, 0) * new decimal(1, 0, 0, false, 2)) - (bRE_BAZ * new decimal(13, 0, 0, false, 0) * new decimal(1, 0, 0, false, 2) * new decimal(1164663511, 1318957737, 253563411, false, 28))); }
				if (kCH_BAZ != "") { m_wyniki.Add(kCH_BAZ, (bCH_BAZ * new decimal(245, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2) * new decimal(-1965640275, -1657051822, 507126822, false, 28))); }
				// The key for this part is fixed, not taken from CH_KOD_ZR_FINAN_2. Dictionary.Add
				// throws when the key already exists, so when it coincides with kCH_BAZ both parts
				// are summed into one entry.
				string kCH_WAR = "IV_25";
				if (kCH_WAR != "") { m_wyniki[kCH_WAR] = (m_wyniki.ContainsKey(kCH_WAR) ? m_wyniki[kCH_WAR] : 0) + ((bCH_BAZ * new decimal(245, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2)) - (bCH_BAZ * new decimal(245, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2) * new decimal(-1965640275, -1657051822, 507126822, false, 28))); }
				if (kWY_BAZ != "") { m_wyniki.Add(kWY_BAZ, (bWY_BAZ * new decimal(162, 0, 0, false, 2) * new decimal(1, 0, 0, false, 2))); }
				// In this scheme the second accident part is always zero.
				if (kWY_WAR != "") { m_wyniki.Add(kWY_WAR, (new decimal(0))); }
				if (kZD_WAR != "") { m_wyniki.Add(kZD_WAR, (bZD_BAZ * new decimal(75, 0, 0, false, 1) * new decimal(1, 0, 0, false, 2))); }
			}

			// Every scheme other than 2000 uses the rate splits from pWyliczenia.
			if (pWyliczenia.Wybschematu.OBSLUGA != "2000" || pWyliczenia.Wybschematu.OBSLUGA == null)
			{
				// For RODZAJ "U" each split is also multiplied by the dictionary rate from
				// slU_StopaProcSkl; in the other branch the split values are used as they stand.
				if (pWyliczenia.RODZAJ == "U")
				{
					// When both parts land on the same key they are summed into one Add, since two
					// Adds on one key would throw. Example: base 1000, splits 0.6 and 0.4, both
					// codes PU, gives a single IV_4 of 1000 times the rate.
					if ((kEM_BAZ == kEM_WAR) && (kEM_BAZ != ""))
					{
						if (kEM_BAZ != "") { m_wyniki.Add(kEM_BAZ, bEM_BAZ * pWyliczenia.EM_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL + bEM_BAZ * (decimal)pWyliczenia.EM_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL); }
					}
					else
					{
						if (kEM_BAZ != "") { m_wyniki.Add(kEM_BAZ, bEM_BAZ * pWyliczenia.EM_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL); }
						if (kEM_WAR != "") { m_wyniki.Add(kEM_WAR, bEM_BAZ * (decimal)pWyliczenia.EM_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL); }
					}
					if ((kRE_BAZ == kRE_WAR) && (kRE_BAZ != ""))
					{
						if (kRE_BAZ != "") { m_wyniki.Add(kRE_BAZ, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL + bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL); }
					}
					else
					{
						if (kRE_BAZ != "") { m_wyniki.Add(kRE_BAZ, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL); }
						if (kRE_WAR != "") { m_wyniki.Add(kRE_WAR, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL); }
					}
					if (kCH_BAZ != "") { m_wyniki.Add(kCH_BAZ, bCH_BAZ * (decimal)CH_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.CH_PROC_SKL); }
					if ((kWY_BAZ == kWY_WAR) && (kWY_BAZ != ""))
					{
						if (kWY_BAZ != "") { m_wyniki.Add(kWY_BAZ, bWY_BAZ * (decimal)pWyliczenia.WY_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL + bWY_BAZ * (decimal)pWyliczenia.WY_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL); }
					}
					else
					{
						if (kWY_BAZ != "") { m_wyniki.Add(kWY_BAZ, bWY_BAZ * (decimal)WY_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL); }
						if (kWY_WAR != "") { m_wyniki.Add(kWY_WAR, bWY_BAZ * (decimal)WY_PROC_SKL_2 * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL); }
					}
					// The check must run after the Add, because SprawdzUbezpieczenieZdrowotne
					// reads the entry by its key.
					if (kZD_WAR != "") { m_wyniki.Add(kZD_WAR, bZD_BAZ * (decimal)ZD_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL); SprawdzUbezpieczenieZdrowotne(kZD_WAR); }
				}
				else
				{
					if ((kEM_BAZ == kEM_WAR) && (kEM_BAZ != ""))
					{
						if (kEM_BAZ != "") { m_wyniki.Add(kEM_BAZ, bEM_BAZ * pWyliczenia.EM_PROC_SKL_1 + bEM_BAZ * (decimal)pWyliczenia.EM_PROC_SKL_2); }
					}
					else
					{
						if (kEM_BAZ != "") { m_wyniki.Add(kEM_BAZ, bEM_BAZ * pWyliczenia.EM_PROC_SKL_1); }
						if (kEM_WAR != "") { m_wyniki.Add(kEM_WAR, bEM_BAZ * (decimal)pWyliczenia.EM_PROC_SKL_2); }
					}
					if ((kRE_BAZ == kRE_WAR) && (kRE_BAZ != ""))
					{
						if (kRE_BAZ != "") { m_wyniki.Add(kRE_BAZ, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_1 + bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_2); }
					}
					else
					{
						if (kRE_BAZ != "") { m_wyniki.Add(kRE_BAZ, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_1); }
						if (kRE_WAR != "") { m_wyniki.Add(kRE_WAR, bRE_BAZ * (decimal)pWyliczenia.RE_PROC_SKL_2); }
					}
					if (kCH_BAZ != "") { m_wyniki.Add(kCH_BAZ, bCH_BAZ * (decimal)CH_PROC_SKL_1); }
					if ((kWY_BAZ == kWY_WAR) && (kWY_BAZ != ""))
					{
						if (kWY_BAZ != "") { m_wyniki.Add(kWY_BAZ, bWY_BAZ * (decimal)pWyliczenia.WY_PROC_SKL_1 + bWY_BAZ * (decimal)pWyliczenia.WY_PROC_SKL_2); }
					}
					else
					{
						if (kWY_BAZ != "") { m_wyniki.Add(kWY_BAZ, bWY_BAZ * (decimal)WY_PROC_SKL_1); }
						if (kWY_WAR != "") { m_wyniki.Add(kWY_WAR, bWY_BAZ * (decimal)WY_PROC_SKL_2); }
					}
					if (kZD_WAR != "") { m_wyniki.Add(kZD_WAR, bZD_BAZ * (decimal)ZD_PROC_SKL_1); SprawdzUbezpieczenieZdrowotne(kZD_WAR); }
				}
			}
			// Counts contribution fields that have a positive stored amount but no computed
			// result. Example: stored IV_7 is 50.00 and the codes yield only IV_4, so the count is
			// 1. WyliczWyjatkiDRA reads this count, so it must be set before that call.
			BrakDopasowania = 0;

			foreach (string k in KwotySkladek)
			{
				if (!m_wyniki.ContainsKey(k))
				{
					decimal dkwota = 0.0m;
					// A value that does not parse leaves dkwota at 0 and is not counted; parsing
					// follows the current culture.
					decimal.TryParse(sp_DOKDRA[konwertujNa7SerieDRA(k)].ToString(), out dkwota);
					if (dkwota > 0.0m) BrakDopasowania++;
				}
			}

			// The overrides apply only to these schemes and run after all base results exist, so
			// they can compare against and replace them.
			if (pWyliczenia.Wybschematu.OBSLUGA == "100" || pWyliczenia.Wybschematu.OBSLUGA == "111" || pWyliczenia.Wybschematu.OBSLUGA == "1000" || pWyliczenia.Wybschematu.OBSLUGA == "1012" || pWyliczenia.Wybschematu.OBSLUGA == "2000")
			{
				WyliczWyjatkiDRA();

			}

			// For insurance title 0510, given with or without the leading zero, VIII_1 is computed
			// from the accident base when the stored VIII_01 is positive or empty.
			if (pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP == "0510" || pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP == "510")
			{
				if (DRA_VIII_01 > 0 || null_VIII_01)
					m_wyniki.Add("VIII_1", (DRA_X_04 * pWyliczenia.Slowniki.slU_StopaProcSkl.FP_PROC_SKL));
			}

			// ZapiszWyniki runs last, so every change above, including removed keys, decides what
			// the DRA fields receive.
			if (LiczymyBlokiZdrowotne()) SprawdzajWielkoscPolWyliczeniowych();
			ZapiszWyniki();
			return true;
		}

		/// <summary>
		/// Adjusts the one health entry just added, according to the OBNIZENIE flag of the
		/// dictionary, using the stored VII amounts and their null flags. Always returns true.
		/// </summary>
		private bool SprawdzUbezpieczenieZdrowotne(string KwotaNaZdrowotne)
		{
			decimal? dWyliczony = m_wyniki[KwotaNaZdrowotne];

			// "T" caps the result at the stored amount, and only when that field is not empty.
			// Example: computed 300.00 with stored VII_1 270.00 gives 270.00; with stored 320.00
			// the result stays 300.00.
			if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "T")
			{
				switch (KwotaNaZdrowotne)
				{
					case "VII_1":
						if (dWyliczony > DRA_VII_01)
						{
							if (!null_VII_01)
							{
								// Remove then Add replaces the value; the key stays present
								// afterwards.
								m_wyniki.Remove(KwotaNaZdrowotne);
								m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_01);
							}
						}
						break;
					case "VII_2":
						if (dWyliczony > DRA_VII_02)
						{
							if (!null_VII_02)
							{
								m_wyniki.Remove(KwotaNaZdrowotne);
								m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_02);
							}
						}
						break;
					case "VII_3":
						if (dWyliczony > DRA_VII_03)
						{
							if (!null_VII_03)
							{
								m_wyniki.Remove(KwotaNaZdrowotne);
								m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_03);
							}
						}
						break;
					case "VII_4":
						if (dWyliczony > DRA_VII_04)
						{
							if (!null_VII_04)
							{
								m_wyniki.Remove(KwotaNaZdrowotne);
								m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_04);
							}
						}
						break;
					default:
						break;
				}
			}

			// "0" keeps the stored amount when it equals the result or when it is a non-empty
			// zero, so an explicit zero in the document wins over any computed value.
			if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "0")
			{
				switch (KwotaNaZdrowotne)
				{
					case "VII_1":
						if ((dWyliczony == DRA_VII_01) || (DRA_VII_01 == 0 && !null_VII_01))
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_01);
						}
						break;
					case "VII_2":
						if ((dWyliczony == DRA_VII_02) || (DRA_VII_02 == 0 && !null_VII_02))
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_02);
						}
						break;
					case "VII_3":
						if ((dWyliczony == DRA_VII_03) || (DRA_VII_03 == 0 && !null_VII_03))
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_03);
						}
						break;
					case "VII_4":
						if ((dWyliczony == DRA_VII_04) || (DRA_VII_04 == 0 && !null_VII_04))
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, DRA_VII_04);
						}
						break;
					default:
						break;
				}
			}

			// "Z" drops the result when the stored amount is a non-empty zero, letting
			// ZapiszWyniki fill the field from the document; otherwise it forces the result to
			// zero.
			if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "Z")
			{
				switch (KwotaNaZdrowotne)
				{
					case "VII_1":
						if (DRA_VII_01 == 0 && !null_VII_01)
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
						}
						else
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, 0m);
						}
						break;
					case "VII_2":
						if (DRA_VII_02 == 0 && !null_VII_02)
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
						}
						else
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, 0m);
						}
						break;
					case "VII_3":
						if (DRA_VII_03 == 0 && !null_VII_03)
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
						}
						else
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, 0m);
						}
						break;
					case "VII_4":
						if (DRA_VII_04 == 0 && !null_VII_04)
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
						}
						else
						{
							m_wyniki.Remove(KwotaNaZdrowotne);
							m_wyniki.Add(KwotaNaZdrowotne, 0m);
						}
						break;
					default:
						break;
				}
			}

			return true;
		}

		/// <summary>
		/// Lets the stored amounts stand where they match the expected contribution within the
		/// tolerance IleGroszy. Always returns true.
		/// </summary>
		private bool WyliczWyjatkiDRA()
		{
			// For schemes 100 and 111 the pension, disability and accident groups are each checked
			// on their own.
			if (pWyliczenia.Wybschematu.OBSLUGA == "100" || pWyliczenia.Wybschematu.OBSLUGA == "111")
			{
				decimal bazaEM = DRA_X_02;
				// The expected total is the base times the dictionary rate, rounded by
				// KorektaKwotZaokraglen, and is compared with the sum of the five stored fields.
				decimal skladkaEM = KorektaKwotZaokraglen(bazaEM * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);

				decimal dkwotaEM_1 = DRA_IV_04;
				decimal dkwotaEM_2 = DRA_IV_07;
				decimal dkwotaEM_3 = DRA_IV_10;
				decimal dkwotaEM_4 = DRA_IV_13;
				decimal dkwotaEM_5 = DRA_IV_16;

				decimal sumadkwotEM = dkwotaEM_1 + dkwotaEM_2 + dkwotaEM_3 + dkwotaEM_4 + dkwotaEM_5;

				int ilepolEM = 0;
				if (DRA_IV_04 > 0) ilepolEM++;
				if (DRA_IV_07 > 0) ilepolEM++;
				if (DRA_IV_10 > 0) ilepolEM++;
				if (DRA_IV_13 > 0) ilepolEM++;
				if (DRA_IV_16 > 0) ilepolEM++;

				// Example: expected 195.20, stored IV_4 100.00 and IV_7 95.21, sum 195.21,
				// IleGroszy 0.01: the difference 0.01 passes, so all five stored values replace
				// the results, zeros included. Any unmatched stored amount (BrakDopasowania above
				// zero) blocks the swap.
				if ((BrakDopasowania == 0) && ((Math.Abs(sumadkwotEM - skladkaEM)) <= pWyliczenia.IleGroszy))
				{
					// Removing before Add is needed because Add throws on an existing key.
					if (m_wyniki.ContainsKey("IV_4")) m_wyniki.Remove("IV_4");
					if (m_wyniki.ContainsKey("IV_7")) m_wyniki.Remove("IV_7");
					if (m_wyniki.ContainsKey("IV_10")) m_wyniki.Remove("IV_10");
					if (m_wyniki.ContainsKey("IV_13")) m_wyniki.Remove("IV_13");
					if (m_wyniki.ContainsKey("IV_16")) m_wyniki.Remove("IV_16");
					m_wyniki.Add("IV_4", DRA_IV_04);
					m_wyniki.Add("IV_7", DRA_IV_07);
					m_wyniki.Add("IV_10", DRA_IV_10);
					m_wyniki.Add("IV_13", DRA_IV_13);
					m_wyniki.Add("IV_16", DRA_IV_16);
				}

				decimal bazaRE = DRA_X_02;
				decimal skladkaRE = KorektaKwotZaokraglen(bazaRE * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL);

				decimal dkwotaRE_1 = DRA_IV_05;
				decimal dkwotaRE_2 = DRA_IV_08;
				decimal dkwotaRE_3 = DRA_IV_11;
				decimal dkwotaRE_4 = DRA_IV_14;
				decimal dkwotaRE_5 = DRA_IV_17;

				decimal sumadkwotRE = dkwotaRE_1 + dkwotaRE_2 + dkwotaRE_3 + dkwotaRE_4 + dkwotaRE_5;

				int ilepolRE = 0;
				if (DRA_IV_05 > 0) ilepolRE++;
				if (DRA_IV_08 > 0) ilepolRE++;
				if (DRA_IV_11 > 0) ilepolRE++;
				if (DRA_IV_14 > 0) ilepolRE++;
				if (DRA_IV_17 > 0) ilepolRE++;

				if ((BrakDopasowania == 0) && ((Math.Abs(sumadkwotRE - skladkaRE)) <= pWyliczenia.IleGroszy))
				{
					if (m_wyniki.ContainsKey("IV_5")) m_wyniki.Remove("IV_5");
					if (m_wyniki.ContainsKey("IV_8")) m_wyniki.Remove("IV_8");
					if (m_wyniki.ContainsKey("IV_11")) m_wyniki.Remove("IV_11");
					if (m_wyniki.ContainsKey("IV_14")) m_wyniki.Remove("IV_14");
					if (m_wyniki.ContainsKey("IV_17")) m_wyniki.Remove("IV_17");
					m_wyniki.Add("IV_5", DRA_IV_05);
					m_wyniki.Add("IV_8", DRA_IV_08);
					m_wyniki.Add("IV_11", DRA_IV_11);
					m_wyniki.Add("IV_14", DRA_IV_14);
					m_wyniki.Add("IV_17", DRA_IV_17);
				}

				decimal bazaWY = DRA_X_04;
				decimal skladkaWY = KorektaKwotZaokraglen(bazaWY * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);

				decimal dkwotaWY_1 = DRA_IV_23;
				decimal dkwotaWY_2 = DRA_IV_26;
				decimal dkwotaWY_3 = DRA_IV_29;
				decimal dkwotaWY_4 = DRA_IV_32;
				decimal dkwotaWY_5 = DRA_IV_35;

				decimal sumadkwotWY = dkwotaWY_1 + dkwotaWY_2 + dkwotaWY_3 + dkwotaWY_4 + dkwotaWY_5;

				int ilepolWY = 0;
				if (DRA_IV_23 > 0) ilepolWY++;
				if (DRA_IV_26 > 0) ilepolWY++;
				if (DRA_IV_29 > 0) ilepolWY++;
				if (DRA_IV_32 > 0) ilepolWY++;
				if (DRA_IV_35 > 0) ilepolWY++;

				if ((BrakDopasowania == 0) && ((Math.Abs(sumadkwotWY - skladkaWY)) <= pWyliczenia.IleGroszy))
				{
					if (m_wyniki.ContainsKey("IV_23")) m_wyniki.Remove("IV_23");
					if (m_wyniki.ContainsKey("IV_26")) m_wyniki.Remove("IV_26");
					if (m_wyniki.ContainsKey("IV_29")) m_wyniki.Remove("IV_29");
					if (m_wyniki.ContainsKey("IV_32")) m_wyniki.Remove("IV_32");
					if (m_wyniki.ContainsKey("IV_35")) m_wyniki.Remove("IV_35");
					m_wyniki.Add("IV_23", DRA_IV_23);
					m_wyniki.Add("IV_26", DRA_IV_26);
					m_wyniki.Add("IV_29", DRA_IV_29);
					m_wyniki.Add("IV_32", DRA_IV_32);
					m_wyniki.Add("IV_35", DRA_IV_35);
				}

			}

			// For scheme 2000 a matching sum removes the five pension keys, so ZapiszWyniki
			// refills them from the stored amounts.
			if (pWyliczenia.Wybschematu.OBSLUGA == "2000")
			{
                decimal bazaEM = DRA_X_02;
				decimal skladkaEM = KorektaKwotZaokraglen(bazaEM * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);

				decimal dkwotaEM_1 = DRA_IV_04;
				decimal dkwotaEM_2 = DRA_IV_07;
				decimal dkwotaEM_3 = DRA_IV_10;
				decimal dkwotaEM_4 = DRA_IV_13;
				decimal dkwotaEM_5 = DRA_IV_16;

				decimal sumadkwotEM = dkwotaEM_1 + dkwotaEM_2 + dkwotaEM_3 + dkwotaEM_4 + dkwotaEM_5;

				if ((Math.Abs(sumadkwotEM - skladkaEM)) <= pWyliczenia.IleGroszy)
				{
					// Removal is held back when IV_10, IV_13 or IV_16 has a positive stored amount
					// but no computed entry; IV_4 and IV_7 are not checked.
					bool usuwamy = true;
					if ((dkwotaEM_3 > 0) && (!m_wyniki.ContainsKey("IV_10"))) usuwamy = false;
					if ((dkwotaEM_4 > 0) && (!m_wyniki.ContainsKey("IV_13"))) usuwamy = false;
					if ((dkwotaEM_5 > 0) && (!m_wyniki.ContainsKey("IV_16"))) usuwamy = false;
					if (usuwamy)
					{
						if (m_wyniki.ContainsKey("IV_4")) m_wyniki.Remove("IV_4");
						if (m_wyniki.ContainsKey("IV_7")) m_wyniki.Remove("IV_7");
						if (m_wyniki.ContainsKey("IV_10")) m_wyniki.Remove("IV_10");
						if (m_wyniki.ContainsKey("IV_13")) m_wyniki.Remove("IV_13");
						if (m_wyniki.ContainsKey("IV_16")) m_wyniki.Remove("IV_16");
					}
				}
			}

			// For schemes 1000 and 1012 a computed IV_7 is raised to the stored amount when that
			// is larger, never lowered. Example: computed 80.00 with stored 95.00 gives 95.00.
			if (pWyliczenia.Wybschematu.OBSLUGA == "1000" || pWyliczenia.Wybschematu.OBSLUGA == "1012")
			{
				if (m_wyniki.ContainsKey("IV_7"))
				{
					if (DRA_IV_07 > m_wyniki["IV_7"])
					{
						m_wyniki.Remove("IV_7");
						m_wyniki.Add("IV_7", DRA_IV_07);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Fill mode: size checks on, verification off, then the calculation and the sums. Returns
		/// 1 regardless of the outcome.
		/// </summary>
		public int f_WRFZUSDRASZS_Wylicz()
		{
			bSprawdzajWielkoscPolWyliczeniowych = true;
			bWeryfikacjaWyliczen = false;
			Wylicz_DRA_DRA();
			WyliczSumy(false);															// metoda do wstawiania sum
			// ZapiszWyniki runs again after WyliczSumy, so whatever the results hold at that point
			// reaches the fields.
			ZapiszWyniki();
			return 1;
		}

		/// <summary>
		/// Verify mode: err and the ids are stored before the calculation so it can report against
		/// this document and block; the ids are narrowed to int.
		/// </summary>
		public int f_WRFZUSDRASZS_Weryfikuj(SYVAFEN.BLEDYWERYFIKACJI.BledyWeryfikacji err_in, long i_lIDDokumentu, long i_lIDBloku)
		{
			bSprawdzajWielkoscPolWyliczeniowych = false;
			bWeryfikacjaWyliczen = true;
			ID_DOKUMENTU = (int)i_lIDDokumentu;
			ID_BLOKU = (int)i_lIDBloku;
			err = err_in;

			Wylicz_DRA_DRA();
			WyliczSumy(false);
			ZapiszWyniki();

			// The old bases are taken from OLD_PODSTAWA_* only after the calculation has run.
			old_DRA_X_02 = OLD_PODSTAWA_EMERYTALNA;
			old_DRA_X_03 = OLD_PODSTAWA_CHOROBOWA;
			old_DRA_X_04 = OLD_PODSTAWA_WYPADKOWA;
			old_DRA_X_05 = OLD_PODSTAWA_ZDROWOTNA;

			// Each of the twenty contribution fields is compared with its old value; a match marks
			// its slot in Pola by field number, and any mismatch sets WynikSciezki to 0 without
			// clearing earlier marks. Returns 0.
			if (old_DRA_IV_04 == DRA_IV_04) this.Pola[4] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_05 == DRA_IV_05) this.Pola[5] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_07 == DRA_IV_07) this.Pola[7] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_08 == DRA_IV_08) this.Pola[8] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_10 == DRA_IV_10) this.Pola[10] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_11 == DRA_IV_11) this.Pola[11] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_13 == DRA_IV_13) this.Pola[13] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_14 == DRA_IV_14) this.Pola[14] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_16 == DRA_IV_16) this.Pola[16] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_17 == DRA_IV_17) this.Pola[17] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_22 == DRA_IV_22) this.Pola[22] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_23 == DRA_IV_23) this.Pola[23] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_25 == DRA_IV_25) this.Pola[25] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_26 == DRA_IV_26) this.Pola[26] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_28 == DRA_IV_28) this.Pola[28] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_29 == DRA_IV_29) this.Pola[29] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_31 == DRA_IV_31) this.Pola[31] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_32 == DRA_IV_32) this.Pola[32] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_34 == DRA_IV_34) this.Pola[34] = 1; else WynikSciezki = 0;
			if (old_DRA_IV_35 == DRA_IV_35) this.Pola[35] = 1; else WynikSciezki = 0;

			// Saves the outcome of the comparisons above, so it must come after all the marks.
			ZapisanieRezultatuWeryfikacji();
			return 0;
		}

		/// <summary>
		/// Writes m_wyniki into the DRA fields and the sp_ copies; called at the end of the
		/// calculation and again by both entry points. Always returns true.
		/// </summary>
		protected bool ZapiszWyniki()
		{
			decimal m;
			decimal dkwota;
			decimal? n;
			// With the newer health layout, the results under the mapped keys are copied to VII_1
			// to VII_4 before the fill below. This keeps the mapped values from being replaced by
			// the stored amounts.
			if (bWyliczeniaZdrPoNowemu)
			{
				// The health codes map here as PP to VII_1, PU to VII_2, FK to VII_3 and BP to
				// VII_4, the same order Wylicz_DRA_DRA uses for its health keys.
				if (m_wyniki.TryGetValue(PolaZdrowotne["ZD_PP"], out n)) m_wyniki["VII_1"] = n;
				if (m_wyniki.TryGetValue(PolaZdrowotne["ZD_PU"], out n)) m_wyniki["VII_2"] = n;
				if (m_wyniki.TryGetValue(PolaZdrowotne["ZD_FK"], out n)) m_wyniki["VII_3"] = n;
				if (m_wyniki.TryGetValue(PolaZdrowotne["ZD_BP"], out n)) m_wyniki["VII_4"] = n;
			}

			foreach (string k in KwotySkladek)
			{
				// Every contribution field without a result keeps its stored amount (0 when empty),
				// except VIII_1 and VIII_2, which keep their document values.
				if (!m_wyniki.ContainsKey(k) && k != "VIII_1" && k != "VIII_2")
				{
					dkwota = 0.0m;
					// As in the mismatch count, a stored value that does not parse becomes 0.
					decimal.TryParse(sp_DOKDRA[konwertujNa7SerieDRA(k)].ToString(), out dkwota);
					m_wyniki.Add(k, dkwota);
				}
			}

			// Entries whose value is null are skipped, so their field keeps its previous value.
			// Keys with no case below are rounded but written nowhere.
			foreach (string k in m_wyniki.Keys)
			{
				n = m_wyniki[k];
				if (n != null)
				{
					// Each value is rounded by KorektaKwotZaokraglen before it is assigned.
					n = KorektaKwotZaokraglen(n ?? 0);
					m = (decimal)n;
					switch (k)
					{
						case "IV_4":
							DRA_IV_04 = m;
							break;
						case "IV_5":
							DRA_IV_05 = m;
							break;
						case "IV_6":
							DRA_IV_06 = m;
							break;
						case "IV_7":
							DRA_IV_07 = m;
							break;
						case "IV_8":
							DRA_IV_08 = m;
							break;
						case "IV_9":
							DRA_IV_09 = m;
							break;
						case "IV_10":
							DRA_IV_10 = m;
							break;
						case "IV_11":
							DRA_IV_11 = m;
							break;
						case "IV_12":
							DRA_IV_12 = m;
							break;
						case "IV_13":
							DRA_IV_13 = m;
							break;
						case "IV_14":
							DRA_IV_14 = m;
							break;
						case "IV_15":
							DRA_IV_15 = m;
							break;
						case "IV_16":
							DRA_IV_16 = m;
							break;
						case "IV_17":
							DRA_IV_17 = m;
							break;
						case "IV_18":
							DRA_IV_18 = m;
							break;
						case "IV_19":
							DRA_IV_19 = m;
							break;
						case "IV_20":
							DRA_IV_20 = m;
							break;
						case "IV_21":
							DRA_IV_21 = m;
							break;
						case "IV_22":
							DRA_IV_22 = m;
							break;
						case "IV_23":
							DRA_IV_23 = m;
							break;
						case "IV_24":
							DRA_IV_24 = m;
							break;
						case "IV_25":
							DRA_IV_25 = m;
							break;
						case "IV_26":
							DRA_IV_26 = m;
							break;
						case "IV_27":
							DRA_IV_27 = m;
							break;
						case "IV_28":
							DRA_IV_28 = m;
							break;
						case "IV_29":
							DRA_IV_29 = m;
							break;
						case "IV_30":
							DRA_IV_30 = m;
							break;
						case "IV_31":
							DRA_IV_31 = m;
							break;
						case "IV_32":
							DRA_IV_32 = m;
							break;
						case "IV_34":
							DRA_IV_34 = m;
							break;
						case "IV_35":
							DRA_IV_35 = m;
							break;
						case "VII_1":
							DRA_VII_01 = m;
							break;
						case "VII_2":
							DRA_VII_02 = m;
							break;
						case "VII_3":
							DRA_VII_03 = m;
							break;
						case "VII_4":
							DRA_VII_04 = m;
							break;
						case "VI_5":
							DRA_VII_05 = m;
							break;
						case "VI_6":
							DRA_VII_06 = m;
							break;
						case "VI_7":
							DRA_VII_07 = m;
							break;
						case "VIII_1":
							DRA_VIII_01 = m;
							break;
						case "IX_1":
							DRA_IX_1 = m;
							break;
						case "IX_2":
							DRA_IX_2 = m;
							break;
					}
				}
			}

			// przepisanie wartości DRA_IV_xx
			sp_DRA_IV_04 = DRA_IV_04;
			// These copies run after the switch, so each sp_ field receives the rounded result, or
			// the unchanged earlier value when no result was written.
			sp_DRA_IV_05 = DRA_IV_05;
			sp_DRA_IV_07 = DRA_IV_07;
			sp_DRA_IV_08 = DRA_IV_08;
			sp_DRA_IV_10 = DRA_IV_10;
			sp_DRA_IV_11 = DRA_IV_11;
			sp_DRA_IV_13 = DRA_IV_13;
			sp_DRA_IV_14 = DRA_IV_14;
			sp_DRA_IV_16 = DRA_IV_16;
			sp_DRA_IV_17 = DRA_IV_17;
			sp_DRA_IV_22 = DRA_IV_22;
			sp_DRA_IV_23 = DRA_IV_23;
			sp_DRA_IV_25 = DRA_IV_25;
			sp_DRA_IV_26 = DRA_IV_26;
			sp_DRA_IV_28 = DRA_IV_28;
			sp_DRA_IV_29 = DRA_IV_29;
			sp_DRA_IV_31 = DRA_IV_31;
			sp_DRA_IV_32 = DRA_IV_32;
			sp_DRA_IV_34 = DRA_IV_34;
			sp_DRA_IV_35 = DRA_IV_35;

			// The health and remaining fields are copied the same way.
			sp_DRA_VII_01 = DRA_VII_01;
			sp_DRA_VII_02 = DRA_VII_02;
			sp_DRA_VII_03 = DRA_VII_03;
			sp_DRA_VII_04 = DRA_VII_04;
			sp_DRA_VII_05 = DRA_VII_05;
			sp_DRA_VII_06 = DRA_VII_06;
			sp_DRA_VII_07 = DRA_VII_07;

			sp_DRA_VIII_01 = DRA_VIII_01;
			sp_DRA_IX_1 = DRA_IX_1;
			sp_DRA_IX_2 = DRA_IX_2;

			return true;
		}
	}
}
