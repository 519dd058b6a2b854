/*
 * Holds the amounts of one section III RZA block row. Row2RZA parses columns III_B_2 to III_B_6
 * into the sp_ values and copies them into the working B_ fields and their old_ snapshots. It also
 * marks empty columns in the null_ flags. ZerwoscSkladek separately tests whether a row's four
 * contribution columns are all zero or empty.
 */
using System;
using System.Data;


namespace SYVAFEN.WYLICZENIE
{
	public class CBlokIIIRZA : CBazaWzorow
	{
		/// <summary>
		/// The values serve as field numbers in error reports and as indexes into the derived
		/// class's Pola array.
		/// </summary>
		protected enum enumPola { B_02 = 6, B_03 = 7, B_04 = 8, B_05 = 9, B_06 = 10, B_07 = 11 }

		protected string[] KwotySkladek = { "III_B_3", "III_B_4", "III_B_5", "III_B_6" };

		protected bool Zerowy = false;

		private string[] PolaPodstaw = { "III_B_2" };

		public decimal B_02;
		public decimal B_03;
		public decimal B_04;
		public decimal B_05;
		public decimal B_06;

		public bool null_B_02;
		public bool null_B_03;
		public bool null_B_04;
		public bool null_B_05;
		public bool null_B_06;

		public decimal sp_B_02;
		public decimal sp_B_03;
		public decimal sp_B_04;
		public decimal sp_B_05;
		public decimal sp_B_06;

		public decimal old_B_02;
		public decimal old_B_03;
		public decimal old_B_04;
		public decimal old_B_05;
		public decimal old_B_06;

		public string[] PODSTAWY
		{
			get
			{
				return PolaPodstaw;
			}
		}

		public bool ZerwoscSkladek(DataRow DRA)
		{
			Zerowy = false;

			foreach (string Pole in KwotySkladek)
			{
				// The first non-empty positive amount ends the loop with false, and decimal.Parse
				// throws on non-empty unparsable text. For example, the values "0", "", "0" and ""
				// give true.
				if ((DRA[Pole].ToString().Length > 0) && (decimal.Parse(DRA[Pole].ToString()) > 0))
					return Zerowy;
			}

			Zerowy = true;

			return Zerowy;
		}

		public CBlokIIIRZA()
		{
		}

		public CBlokIIIRZA(DataRow sp_RapBlw)
		{
			Row2RZA(sp_RapBlw);
		}
		public bool Row2RZA(DataRow sp_RapBlw)
		{
			// The document GUID and block ID are read only from a row of the ZUSRZA_III table.
			if (sp_RapBlw.Table.TableName == "ZUSRZA_III")
			{
				GuidDokumentu = (Guid)sp_RapBlw["GUIDDOKUMENT"];
				int.TryParse(sp_RapBlw["ID_BLOKU"].ToString(), out ID_BLOKU);
			}

			// The null_ flags are only ever set to true here, so a flag set by an earlier row
			// stays set if this method is called again.
			if (sp_RapBlw["III_B_2"].ToString() == "")
				null_B_02 = true;

			// Empty or unparsable text parses to 0, so only the null_ flags tell an empty column
			// from a zero.
			decimal.TryParse(sp_RapBlw["III_B_2"].ToString(), out sp_B_02);

			if (sp_RapBlw["III_B_3"].ToString() == "")
				null_B_03 = true;

			if (sp_RapBlw["III_B_4"].ToString() == "")
				null_B_04 = true;

			if (sp_RapBlw["III_B_5"].ToString() == "")
				null_B_05 = true;

			if (sp_RapBlw["III_B_6"].ToString() == "")
				null_B_06 = true;

			decimal.TryParse(sp_RapBlw["III_B_3"].ToString(), out sp_B_03);
			decimal.TryParse(sp_RapBlw["III_B_4"].ToString(), out sp_B_04);
			decimal.TryParse(sp_RapBlw["III_B_5"].ToString(), out sp_B_05);
			decimal.TryParse(sp_RapBlw["III_B_6"].ToString(), out sp_B_06);

			// Current and old values start out equal, and the derived class's rules compare them
			// to detect changes to B_02.
			B_02 = sp_B_02; old_B_02 = B_02;
			B_03 = sp_B_03; old_B_03 = B_03;
			B_04 = sp_B_04; old_B_04 = B_04;
			B_05 = sp_B_05; old_B_05 = B_05;
			B_06 = sp_B_06; old_B_06 = B_06;

			return true;
		}
		protected void WyliczSumy()
		{
			B_03 = sp_B_03;
			B_05 = sp_B_05;
		}

		public int PrzepiszZmienneSlownikaWynikowDoRZA(ref DataRow pInDokumentRZA)
		{
			return PrzepiszZeSlownikaWynikow(pInDokumentRZA, false);
		}
	}
}
