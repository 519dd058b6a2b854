/*
 * Runs the verification stage for a section III RZA block. The base constructor parses the block
 * row into amounts, and this class turns active rule occurrences into error entries. After
 * construction, InicjujWeryfikacje must supply the error collection used as err.
 * ZapisanieRezultatuWeryfikacji then walks m_tListaWystapien and checks each matched rule against
 * the parsed amounts and the Pola array. It counts reported errors in nError and Bledyskladek.
 */
using System.Data;

using SYVAFEN.PARWYLICZEN;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.BLEDYWERYFIKACJI;

namespace SYVAFEN.WYLICZENIE
{
	public class CBazaWyliczenRZA : CBlokIIIRZA
	{
		public long i_lIDDokumentu = 0;
		public long i_lIDBloku = 0;

		public DataRow sp_RapBlw;

		public int LiczbaWystapien;

		public int nError = 0;

		/// <summary>
		/// The rule checks index this array with enumPola values 7 to 10, and an entry left at 0
		/// raises the matching error.
		/// </summary>
		public int[] Pola = new int[20];

		public int JestSciezka = 0;
		public int NrSciezki;
		public int MaxWyliczen;
		public int MaxGlosow;
		public int WynikSciezki;
		public int PosSciezki;

		public decimal GetKPWB = 0;
		public decimal GetWspKPWx = 0;

		public int WystapiloPomniejszeniePodstawy = 0;


		public CBazaWyliczenRZA()
			: base()
		{
		}

		public override void Dispose()
		{
		}


		public CBazaWyliczenRZA(ref DataRow pInBlok, ParametryWyliczenia pWyliczenia)
			: base(pInBlok)
		{
			nError = 0;
			JestSciezka = 0;
			WystapiloPomniejszeniePodstawy = 0;

			// GetKPWB keeps 0 when ParametryWyliczen rejects the parameters.
			if (ParametryWyliczen(pWyliczenia))
			{
				GetKPWB = pWyliczenia.GetKPWB;
			}

			sp_RapBlw = pInBlok;
		}

		~CBazaWyliczenRZA()
		{
		}

		public void AnalizaKoncowegoGlosowania(int LiczbaSciezek)
		{
		}

		public void InicjujWeryfikacje(BledyWeryfikacji KolBledow, long IDDokumentu, long IDBloku)
		{
			// err must be set here before ZapisanieRezultatuWeryfikacji runs, because that method
			// passes it to every DodajBlad call.
			err = KolBledow;
			i_lIDDokumentu = IDDokumentu;
			i_lIDBloku = IDBloku;
		}

		public void TestWynikuGlosowaniaPoPodstawach(int MaxSciezka, int LiczbaSciezek)
		{
		}

		public void ZapisanieRezultatuWeryfikacji()
		{
			int typ = 3;
			// Bledyskladek is reset on each call but nError is not, so repeated calls keep adding
			// to nError.
			Bledyskladek = 0;

			if (m_tListaWystapien != null)
			{
				foreach (DataRow nWystapienie in m_tListaWystapien)
				{
					string aktywne = nWystapienie["AKTYWNE"].ToString();
					// Inactive rows are skipped entirely, including the B_03 and B_05 restore at
					// the end of the loop.
					if (aktywne == "0") continue;

					string nRegula = nWystapienie["REGULA"].ToString();
					string nWystapienieReguly = nWystapienie["WYSTAPIENIE"].ToString();
					// The unboxing cast needs the column to hold an int; any other numeric type
					// throws InvalidCastException.
					int nKodBledu = (int)nWystapienie["KODBLEDU"];

					string strKrytycznoscBleuslu;
					DaneRegwer.DajKrytycznoscBledu(nWystapienie, out strKrytycznoscBleuslu);
					// The enum value is the character code of the first character of the returned
					// severity string.
					enStatusWeryfikacji nKrytycznoscBleuslu = (enStatusWeryfikacji)strKrytycznoscBleuslu[0];

					string klucz = nRegula + "_" + nWystapienieReguly;

					switch (klucz)
					{
						case "XW1050_1_RZA_V.B.01":
							{
								// This rule flags a base that had a value and is now zero, and the
								// next rule flags any decrease. Both report field 6, the same
								// number as enumPola.B_02.
								if ((old_B_02 > 0) && (B_02 == 0))
								{
									{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, 6, 0); nError++; }
								}

								break;
							}
						case "XW1050_2_RZA_V.B.01":
							{
								if (old_B_02 > B_02)
								{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, 6, 0); nError++; }
								break;
							}
						case "XW4010_1_RZA_III.B.03":
							{
								if (Pola[(int)enumPola.B_03] == 0)
								{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, (int)enumPola.B_03, 0); nError++; Bledyskladek++; }
								break;
							}
						case "XW4010_1_RZA_III.B.04":
							{
								if (Pola[(int)enumPola.B_04] == 0)
								{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, (int)enumPola.B_04, 0); nError++; Bledyskladek++; }
								break;
							}
						case "XW4010_1_RZA_III.B.05":
							{
								if (Pola[(int)enumPola.B_05] == 0)
								{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, (int)enumPola.B_05, 0); nError++; Bledyskladek++; }
								break;
							}
						case "XW4010_1_RZA_III.B.06":
							{
								if (Pola[(int)enumPola.B_06] == 0)
								{ DodajBlad(err, nKodBledu, nKrytycznoscBleuslu, 642, ID_DOKUMENTU, ID_BLOKU, typ, (int)enumPola.B_06, 0); nError++; Bledyskladek++; }
								break;
							}
					}

					// After each active occurrence, B_03 and B_05 are restored to the values
					// parsed from the row and their old_ copies are synced.
					B_03 = sp_B_03;
					old_B_03 = B_03;
					B_05 = sp_B_05;
					old_B_05 = B_05;
				}
			}
		}


	}

}
