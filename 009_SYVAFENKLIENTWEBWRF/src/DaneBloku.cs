/*
 * Holds one section of a declaration: its symbol, the number derived from that symbol, links to
 * the owning document and two maps of its fields. Assigning Symbol also sets Nr, and field keys
 * are built from both, so Symbol must be set before fields are collected. ZbierzPolaBloku finds
 * the section's fields by reflection and adds each one under several key spellings to whichever
 * maps it is given. Dokument.ZbierzPolaDokumentu calls it twice per section, once for the
 * document-wide maps and once for the section's own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[
	 Guid("AC201206-9C58-4039-B9C8-34989D270006"),
	 ComVisible(true),
	 ComDefaultInterface(typeof(IBlok))
	]
	public class  DaneBloku : Identyfikatory, IBlok
	{
		private IDokument m_DokNad;
		public IDokument ParentDocument { get { return m_DokNad; } set { m_DokNad = value; } }

		private long m_Id;
		public long Id { get { return m_Id; } set {	m_Id = value; } }

		private enTypBloku m_TypBloku;
		public enTypBloku TypBloku { get { return m_TypBloku; } set { m_TypBloku = value; } }

		private bool m_powtarzalny;
		public bool Powtarzalny { get { return m_powtarzalny; } }

		private string m_Symbol;
		public string Symbol
		{ get { return m_Symbol; } 
			set 
			{ 
				m_Symbol = value;
				// Keeps Nr in step with the symbol, for example "XIV" gives 14.
				UstawNumerBloku(m_Symbol);
			}
		}

		/// <summary>
		/// Holds one key per field, such as "II_5", while PolaPap holds every alias key of the same
		/// field.
		/// </summary>
		public Dictionary<string, IPole> Pola { get { return m_Pola; } }
		private Dictionary<string, IPole> m_Pola = new Dictionary<string, IPole>();

		public Dictionary<string, IPole> PolaPap { get { return m_PolaPap; } }
		private Dictionary<string, IPole> m_PolaPap = new Dictionary<string, IPole>();
		
		private IDokument m_Dokument;
		/// <summary>
		/// Separate from ParentDocument: ParentDocument is set by the document constructors, and
		/// this one is set during Dokument.ZbierzPolaDokumentu.
		/// </summary>
		public IDokument Dokument { get { return m_Dokument; } set { m_Dokument = value; } }

		/// <summary>
		/// Reads through ParentDocument, so ParentDocument must be set before this property is
		/// read.
		/// </summary>
		public enTypDokumentu TypDokNad { get { return m_DokNad.Typ; } }

		public DaneBloku(bool i_powtarzalny)
		{
			m_powtarzalny = i_powtarzalny;
		}


		public static string Arab2Rzym(int iArab)
		{
		return Narzedzia.Arab2Rzym(iArab);
		}


		/// <summary>
		/// The parameter hides the field of the same name. The match is exact and case-sensitive,
		/// and only "I" to "XX" are recognised; any other string leaves Nr at its previous value.
		/// </summary>
		private void UstawNumerBloku(string m_Symbol)
		{
			if (m_Symbol == "I") { m_Nr = 1; }
			if (m_Symbol == "II") { m_Nr = 2; }
			if (m_Symbol == "III") { m_Nr = 3; }
			if (m_Symbol == "IV") { m_Nr = 4; }
			if (m_Symbol == "V") { m_Nr = 5; }
			if (m_Symbol == "VI") { m_Nr = 6; }
			if (m_Symbol == "VII") { m_Nr = 7; }
			if (m_Symbol == "VIII") { m_Nr = 8; }
			if (m_Symbol == "IX") { m_Nr = 9; }
			if (m_Symbol == "X") { m_Nr = 10; }
			if (m_Symbol == "XI") { m_Nr = 11; }
			if (m_Symbol == "XII") { m_Nr = 12; }
			if (m_Symbol == "XIII") { m_Nr = 13; }
			if (m_Symbol == "XIV") { m_Nr = 14; }
			if (m_Symbol == "XV") { m_Nr = 15; }
			if (m_Symbol == "XVI") { m_Nr = 16; }
			if (m_Symbol == "XVII") { m_Nr = 17; }
			if (m_Symbol == "XVIII") { m_Nr = 18; }
			if (m_Symbol == "XIX") { m_Nr = 19; }
			if (m_Symbol == "XX") { m_Nr = 20; }
		}


		/// <summary>
		/// Stays -1 until a recognised Roman symbol is assigned.
		/// </summary>
		private short m_Nr = -1;
		public short Nr { 
			get 
			{
				return m_Nr;
			}
		}


		private DaneUbezpieczonego m_Ubezpieczony = new DaneUbezpieczonego();
		public IInsured Ubezpieczony { 
			get 
			{
				return m_Ubezpieczony;
			}
		}
		

		/// <summary>
		/// Example: section "II" (Nr 2) with field 5, segment 0, puts "II_5" in i_pola and "II_5",
		/// "2_5", "II_5_0" and "2_5_0" in i_polaPap. With segment 3 the keys are "II_5_3" and
		/// "2_5_3". Dictionary.Add throws on a key that is already present, so the same pair of
		/// maps must not be filled twice.
		/// </summary>
		internal void ZbierzPolaBloku(IBlok i_blok, Dictionary<string, IPole> i_pola, Dictionary<string, IPole> i_polaPap)
		{
			foreach (System.Reflection.PropertyInfo infoBlok in i_blok.GetType().GetProperties(
						System.Reflection.BindingFlags.Instance |
						System.Reflection.BindingFlags.Public |
						System.Reflection.BindingFlags.NonPublic))
			{
				// Every property whose type name starts with "IPole_" is a field, whatever its own
				// name (TaxId, Surname... as well as P1_...).
				if (infoBlok.PropertyType.Name.StartsWith("IPole_"))
				{
					object wlasnoscPola = infoBlok.GetValue(i_blok, null);
					IPole pole = ((IPole)wlasnoscPola);
					// The segment suffix is added only when NrSegmentu is above 0.
					string nazwaPola = (i_blok.Symbol + "_" + pole.NrPola + ((pole.NrSegmentu > 0) ? ("_" + pole.NrSegmentu) : ""));

					i_pola.Add(nazwaPola, pole);
					pole.Blok = i_blok;
	
					i_polaPap.Add(nazwaPola, pole);

					nazwaPola = (i_blok.Nr + "_" + pole.NrPola + ((pole.NrSegmentu > 0) ? ("_" + pole.NrSegmentu) : ""));
					i_polaPap.Add(nazwaPola, pole);

					// Segment 0 also gets an explicit "_0" key, so a lookup by section, field and
					// segment 0 finds unsegmented fields.
					if (pole.NrSegmentu == 0)
					{
						nazwaPola = (i_blok.Symbol + "_" + pole.NrPola + "_" + pole.NrSegmentu);						
						i_polaPap.Add(nazwaPola, pole);

						nazwaPola = (i_blok.Nr + "_" + pole.NrPola + "_" + pole.NrSegmentu);						
						i_polaPap.Add(nazwaPola, pole);
					}

					// With sub-block "A", place 1 and segment 0, this adds "II_A_1" and
					// "II_A_1_0". SymbolPodbloku must not be null, because its Length is read.
					if (pole.SymbolPodbloku.Length > 0)
					{
						nazwaPola = i_blok.Symbol + "_" + pole.SymbolPodbloku + "_" + pole.NrWPodbloku;

						if (pole.NrSegmentu > 0)
						{
							i_polaPap.Add(nazwaPola + "_" + pole.NrSegmentu, pole);
						}
						else
						{
							i_polaPap.Add(nazwaPola, pole);
							i_polaPap.Add(nazwaPola + "_" + pole.NrSegmentu, pole);
						}

						// Adds the same sub-block keys again without the underscore after the
						// section symbol, for example "IIA_1".
						nazwaPola = i_blok.Symbol + pole.SymbolPodbloku + "_" + pole.NrWPodbloku;

						if (pole.NrSegmentu > 0)
						{
							i_polaPap.Add(nazwaPola + "_" + pole.NrSegmentu, pole);
						}
						else
						{
							i_polaPap.Add(nazwaPola, pole);
							i_polaPap.Add(nazwaPola + "_" + pole.NrSegmentu, pole);
						}
					}
				}
			}
		}
	}
}
