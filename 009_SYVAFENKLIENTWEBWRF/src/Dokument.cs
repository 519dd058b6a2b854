/*
 * Serves as the base of a declaration and holds its sections and the document-wide field maps.
 * These maps are filled once by ZbierzPolaDokumentu, which derived documents call at the end of
 * their constructors. PobierzPole finds a field by any alias key built by
 * DaneBloku.ZbierzPolaBloku. It starts the collection first in case it has not yet run, and it
 * returns null for an unknown key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[
	 Guid("AC201206-9C58-4039-B9C8-34989D270003"),
	 ComVisible(true),
	 ComDefaultInterface(typeof(IDokument))
	]
	public class Dokument : Identyfikatory, IDokument
	{
		public Dictionary<string, IPole> Pola { get { return m_Pola; } }
		private Dictionary<string, IPole> m_Pola = new Dictionary<string, IPole>();

		public Dictionary<string, IPole> PolaPap { get { return m_PolaPap; } }
		private Dictionary<string, IPole> m_PolaPap = new Dictionary<string, IPole>();

		public Dictionary<string, IBlok> Bloki { get { return m_Bloki; } }
		private Dictionary<string, IBlok> m_Bloki = new Dictionary<string, IBlok>();

		private enTypDokumentu m_Typ;
		public enTypDokumentu Typ { get { return m_Typ; } set { m_Typ = value; } }

		public string NazwaDokumentu
		{
			get
			{
				// Drops the first two characters of the enum name and cuts at the first
				// underscore, then adds "ZUS" if it is missing. Example: tdZUSDRA_G gives
				// "ZUSDRA_G" and then "ZUSDRA". An underscore at index 0 is not cut, because pos
				// must be above 0.
				string nazwa = m_Typ.ToString().Substring(2);
				int pos = nazwa.IndexOf("_");
				if (pos > 0)
				{
					nazwa = nazwa.Substring(0, pos);
				}
				if (!nazwa.StartsWith("ZUS"))
				{
					nazwa = "ZUS" + nazwa;
				}
				return nazwa;
			}
		}

		private Guid m_IdGuid;
		public Guid IdGuid { get { return m_IdGuid; } set { m_IdGuid = value; } }

		private long m_Id;
		public long Id { get { return m_Id; } set { m_Id = value; } }

		private bool m_WeryfikujWielokrotny;
		public bool WeryfikujWielokrotny { get { return m_WeryfikujWielokrotny; } set { m_WeryfikujWielokrotny = value; } }

		private bool m_DodajBlokWielokrotny;
		public bool DodajBlokWielokrotny { get { return m_DodajBlokWielokrotny; } set { m_DodajBlokWielokrotny = value; } }

		public IPole PobierzPole(string i_nazwaPola)
		{
			// Returns at once once fields are collected, so repeated lookups cost only the
			// dictionary access.
			ZbierzPolaDokumentu(this);
			if (m_PolaPap.ContainsKey(i_nazwaPola))
			{
				return m_PolaPap[i_nazwaPola];
			}
			else
			{
				return null;
			}
		}

		public IPole PobierzPole(short i_blok, short i_pole)
		{
			return PobierzPole(i_blok, i_pole, 0);
		}


		public IPole PobierzPole(short i_blok, short i_pole, short i_segment)
		{
			// The key always carries the segment, for example (2, 5) with no segment gives
			// "2_5_0", which matches the numeric alias keys.
			string nazwaPola = (i_blok + "_" + i_pole + "_" + i_segment);
			return PobierzPole(nazwaPola);
		}


		public void ZbierzPolaDokumentu(Dokument i_dokument)
		{
			// The guard stops a second run, whose Add calls would throw on keys already present.
			if (m_Pola.Count > 0)
			{
				return;
			}

			foreach (System.Reflection.PropertyInfo infoDok in i_dokument.GetType().GetProperties(
						System.Reflection.BindingFlags.Instance |
						System.Reflection.BindingFlags.Public |
						System.Reflection.BindingFlags.NonPublic))
			{
				// Matches every interface-typed property whose value is a block, whether its type
				// is named IBlok..., ISection... or IWorkforceBlock. The backing fields are not
				// properties, so each section is found once, through its public getter.
				object wlasnoscBloku = infoDok.PropertyType.IsInterface ? infoDok.GetValue(i_dokument, null) : null;
				if (wlasnoscBloku is IBlok)
				{
					IBlok blok = ((IBlok)wlasnoscBloku);
					blok.Dokument = i_dokument;
					// Sections are keyed by Symbol, so two sections with the same symbol make Add
					// throw.
					i_dokument.Bloki.Add(blok.Symbol, blok);

					// The cast requires every section object to derive from DaneBloku.
					DaneBloku daneBloku = (DaneBloku)blok;
					// The first call fills the document-wide maps and the second call fills the
					// section's own maps.
					daneBloku.ZbierzPolaBloku(blok, Pola, PolaPap);
					daneBloku.ZbierzPolaBloku(blok, blok.Pola, blok.PolaPap);
				}
			}
		}
	}
}
