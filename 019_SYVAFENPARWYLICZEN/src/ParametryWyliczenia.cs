/*
 * Holds the inputs for one calculation. ParametryWyliczenia carries funding-source codes,
 * percentages and coverage flags for each insurance component, and its constructor creates the
 * three objects it nests. The lookup classes query tables through their own DataTableIndexes
 * instance with PrzeszukajTablice, keeping only rows whose from and to columns enclose the
 * requested period, passed as a date string. The nested equality comparers treat records as equal
 * when their codes match once parsed as integers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SYVAFEN.PARWYLICZEN
{
	/// <summary>
	/// Only the three object fields get values in the constructor. Strings stay null and numbers
	/// stay zero until a caller fills them. EM_PROC_SKL_1 is decimal, while the other percentages
	/// are double.
	/// </summary>
	public class ParametryWyliczenia
	{
		public double KOD_TYP_POD = 0;
		public string RODZAJ;                     // B-bież, R-różn, W-wyrów
		public string EM_KOD_ZR_FINAN_1;          // pierwsze źródło finansowania, gdy czas pracy 100% etatu
		public decimal EM_PROC_SKL_1;             // pierwsze źródło finansowania
		public string EM_KOD_ZR_FINAN_2;          // drugie źródło finansowania
		public double EM_PROC_SKL_2;              // drugie źródło finansowania
		public string RE_KOD_ZR_FINAN_1;          // świadczenia z ubezp. rent.
		public double RE_PROC_SKL_1;
		public string RE_KOD_ZR_FINAN_2;          // drugie źródło finansowania
		public double RE_PROC_SKL_2;
		public string CH_KOD_ZR_FINAN_1;          // świadczenia z ubezp. chorob.
		public double CH_PROC_SKL_1;
		public string WY_KOD_ZR_FINAN_1;          // pierwsze źródło finansowania, gdy czas pracy 100% etatu
		public double WY_PROC_SKL_1;              // pierwsze źródło finansowania
		public string WY_KOD_ZR_FINAN_2;          // drugie źródło finansowania
		public double WY_PROC_SKL_2;              // drugie źródło finansowania
		public string ZD_KOD_ZR_FINAN_1;          // świadczenia z ubezp. zdrow.
		public double ZD_PROC_SKL_1;

		public decimal GetKPWB;
		public decimal GetWspKPWx;
		public decimal IleGroszy;

		public slU_TypFinPodm				Wybschematu;
		public ParZKartoteki				Kartoteka;
		public ParZSlownikow				Slowniki;

		/// <summary>
		/// These flags repeat the ones in ParZKartoteki, and nothing in this class copies values
		/// between the two sets.
		/// </summary>
		public string EM_PODLEGANIE;              // 0-E/N, 1-T/N, 3-T/T
		public string RE_PODLEGANIE;
		public string CH_PODLEGANIE;
		public string WY_PODLEGANIE;
		public string ZD_PODLEGANIE;

		public string OBSLUGA;                    // parametr techniczny - NIE, TAK, CBT, WYK, ANULOWANY

		public ParametryWyliczenia()
		{
			Wybschematu = new slU_TypFinPodm();
			Kartoteka = new ParZKartoteki();
			Slowniki = new ParZSlownikow();
		}

	} // ParametryWyliczenia

	//*=============================================================

	public class ParZSlownikow
	{
		/// <summary>
		/// These three are structs, so without initialisation they still hold default values (zero
		/// decimals, DateTime.MinValue, null strings). The class-typed fields below are created
		/// when the object is built.
		/// </summary>
		public sIU_StopaProcSkl				slU_StopaProcSkl;
		public slU_Podstawy					slU_Podstawy;
		public slU_ObnizenieZdr				slU_ObnizenieZdr;
		
		public slU_RodzajParametru			slU_RodzajParametru = new slU_RodzajParametru();
		public Dictionary<string, string>	WartosciParametrow = new Dictionary<string,string>();

		public slU_GrupyKodow				slU_GrupyKodTyt = new slU_GrupyKodow();

		public slU_PrzychodRyczalt			slU_PrzychodRyczalt = new slU_PrzychodRyczalt();
	} // ParZSlownikow

	//*=============================================================
	public class slU_PrzychodRyczalt
	{
		/// <summary>
		/// Takes the rows whose OKRES_OD..OKRES_DO range contains okres, then returns PRZELICZNIK
		/// from the first row whose income range holds przychod. Both bounds are inclusive, and it
		/// returns 0 when no row fits. Example: for przychod 5000, a row with PRZYCHOD_OD 0 and
		/// PRZYCHOD_DO 6000 matches, while a row starting at 6000.01 is skipped.
		/// </summary>
		public int PodajPrzelicznik(DateTime okres, decimal przychod)
		{
			// The time of day in okres is dropped, so the search always uses midnight of that day.
			var dataszukania = okres.ToString("yyyy-MM-dd 00:00:00");
			DataRow[] drrows = xSlowniki.PrzeszukajTablice(
				"slU_PrzychodRyczalt",
				new string[] { "OKRES_OD", "OKRES_DO" },
				new string[] { dataszukania, dataszukania },
				new string[] { "<=", ">=" }
			);

			// When income ranges overlap, the row order returned by the search decides the result,
			// because the first match wins.
			foreach (DataRow drrow in drrows)
			{
				var od = drrow["PRZYCHOD_OD"];
				var kiedy = drrow["PRZYCHOD_DO"];

				// A bound that is not a decimal, such as a database null, fails the type test and
				// so works as an open end of the range.
				if (od is decimal && (decimal)od > przychod)
					continue;

				if (kiedy is decimal && (decimal)kiedy < przychod)
					continue;

				return (int)drrow["PRZELICZNIK"];

			}

			return 0;
		}

		private SYVAFEN.TABLEINDEX.DataTableIndexes xSlowniki = new SYVAFEN.TABLEINDEX.DataTableIndexes("");
	}

	//*=============================================================
	public class slU_RodzajParametru
	{
		public decimal WYNAGR_ZDR;
		public decimal MAX_PODSTAWA_CHOR;
		public decimal MIN_PODSTAWA;
		public decimal SR_PODSTAWA_60;
		public decimal MIN_PODSTAWA_ZDR;
		public decimal ZAS_STA_SWIAD_PIEL;
		public decimal MIN_PODSTAWA_30;
		public decimal WYNAGR_CHOR;
		public decimal ZASILEK_STALY;
		public decimal SWK;
		public decimal SPM_4;
		public DateTime ZDR_FORMAOPODAT_OD;
		public DateTime ZDR_ROZLICZROK_OD;
		public int ZDR_LMC_RYCZALT_URZAD;

		/// <summary>
		/// Looks up in two steps: the parameter name is turned into SRP_KODPARAM, then that code
		/// plus the date selects a row in ParametryWar. Each step must find exactly one row. No
		/// match, several matches or a non-decimal SPA_WARTOSC_PAR_C all give 0, which callers
		/// cannot tell apart from a stored zero.
		/// </summary>
		public decimal PobierzParametr(DateTime okres, string nazwa)
		{
			var dataszukania = okres.ToString("yyyy-MM-dd 00:00:00");
			var drrows = xSlowniki.PrzeszukajTablice(
				TABLEINDEX.SLU.enNazwaSlownika.RodzajParametru,
				"SRP_NAZWAPARAM",
				nazwa
			);

			// If two dictionary rows share the same name, the result is 0 instead of either value.
			if ((drrows != null) && (drrows.Length == 1))
			{
				var ident = drrows[0]["SRP_KODPARAM"].ToString();
				drrows = xSlowniki.PrzeszukajTablice(
					TABLEINDEX.SLU.enNazwaSlownika.ParametryWar,
					new string[]{"SPA_KODPARAM", "SPA_DATA_WAZN_OD", "SPA_DATA_WAZN_DO"},
					new string[]{ ident, dataszukania, dataszukania },
					new string[]{ "=", "<=", ">=" }
				);
				// Overlapping validity periods for one code return more than one row and therefore
				// give 0.
				if ((drrows != null) && (drrows.Length == 1))
				{
					var val = drrows[0]["SPA_WARTOSC_PAR_C"];
					if (val is decimal)
						return (decimal)val;
				}
			}

			return 0;
		} // PobierzParametr

		/// <summary>
		/// These wrappers return the looked-up value but do not store it in the field of the same
		/// name.
		/// </summary>
		public decimal Pobierz_MIN_PODSTAWA(DateTime okres)
		{
			return PobierzParametr(okres, "MIN_PODSTAWA");
		}

		public decimal Pobierz_SPM_4(DateTime okres)
		{
			return PobierzParametr(okres, "SPM_4");
		}

		private SYVAFEN.TABLEINDEX.DataTableIndexes xSlowniki = new SYVAFEN.TABLEINDEX.DataTableIndexes("");
	}

	//*=============================================================
	public class slU_GrupyKodow
	{
		/// <summary>
		/// Each read runs a new lookup with the current Okres and returns a new list. Repeated
		/// reads repeat the search, and changes to a returned list do not affect later reads.
		/// </summary>
		public List<string> ZDR_DZGOSP { get { return PobierzGrupeKodow("ZDR_DZGOSP"); } }
		public List<string> ZDR_WSPOLPRAC { get { return PobierzGrupeKodow("ZDR_WSPOLPRAC"); } }
		public List<string> ZDR_DZGOSP_WYJ { get { return PobierzGrupeKodow("ZDR_DZGOSP_WYJ"); } }
		public List<string> ZDR_NIE_KARTA { get { return PobierzGrupeKodow("ZDR_NIE_KARTA"); } }
		public List<string> ZDR_DZBEZOPOD { get { return PobierzGrupeKodow("ZDR_DZBEZOPOD"); } }
		public List<string> ZDR_OBNIZ_RYCZALT { get { return PobierzGrupeKodow("ZDR_OBNIZ_RYCZALT"); } }

		/// <summary>
		/// Maps the group code to OPG_ID_GRUPY through slU_GrupyOpis, throwing KeyNotFoundException
		/// when that search returns null; only the first row's id is used. It then collects
		/// GRP_KOD_TYT_UB from every slU_GrupyKodTyt row for that id whose period contains Okres. A
		/// null second result gives an empty list.
		/// </summary>
		private List<string> PobierzGrupeKodow(string grupa)
		{
			// This search string holds only the date, while the other lookups in this file append
			// a midnight time.
			var dataszukania = Okres.ToString("yyyy-MM-dd");
			var drrows = xSlowniki.PrzeszukajTablice("slU_GrupyOpis", "OPG_KOD_GRUPY", grupa);
			if (drrows == null)
				throw new KeyNotFoundException(string.Format("Brak grupy {0} w słowniku {1}", grupa, "slU_GrupyOpis"));

			var idgrupy = drrows[0]["OPG_ID_GRUPY"];

			drrows = xSlowniki.PrzeszukajTablice(
				"slU_GrupyKodTyt",
				new string[] { "GRP_ID_GRUPY", "GRP_OKRES_OD", "GRP_OKRES_DO" },
				new string[] { idgrupy.ToString(), dataszukania, dataszukania },
				new string[] { "=", "<=", ">=" }
			);
			if (drrows == null) return new List<string>();

			var lista = new List<string>(drrows.Length);
			foreach (var drrow in drrows)
				lista.Add(drrow["GRP_KOD_TYT_UB"].ToString());

			return lista;
		} // PobierzGrupeKodow

		/// <summary>
		/// Set when the object is created. Assign the wanted period before reading the group
		/// properties to query another date.
		/// </summary>
		public DateTime Okres = DateTime.Now;
		private SYVAFEN.TABLEINDEX.DataTableIndexes xSlowniki = new SYVAFEN.TABLEINDEX.DataTableIndexes("");
	}

	//*=============================================================

	public class ParZKartoteki
	{

		/// <summary>
		/// A plain data holder with no logic. Its DateTime fields stay at DateTime.MinValue until
		/// assigned.
		/// </summary>
		public double NUMER_SCHEM;

		public DateTime DATA_WAZN_OD;

		public DateTime DATA_WAZN_DO;

		public string SFP_KOD_TYT_UBEZP;

		public string SFP_KOD_ST_NIEPEL;

		public string SFP_KOD_PRAW_DO_ER;

		public string EM_PODLEGANIE;              // 0-E/N, 1-T/N, 3-T/T

		public string RE_PODLEGANIE;

		public string CH_PODLEGANIE;
		
		public string WY_PODLEGANIE;

		public string ZD_PODLEGANIE;

		public string PRZE_30;

		public string ZASILEK;

		public DateTime DATA_ZASILKU_OD;
		
		public DateTime DATA_ZASILKU_DO;

	} // ParZKartoteki

	//*=============================================================

	public class slU_SchemUbezp
	{
		public double SSU_ID_SCHEMATU_UB;

		public string SSU_TYP_SCHEMATU;

		public string SSU_KOD_TYT_UBEZP;

		public string SSU_PRAWODOEMIREN;

		public string SSU_ST_UB_EMERYT;

		public string SSU_ST_UB_RENT;

		public string SSU_ST_UB_CHOROB;

		public string SSU_ST_UB_WYPADK;

		public string SSU_ST_UB_ZDROW;

		public string SSU_KOD_KONT;

		public DateTime SSU_OKRES_OD;

		public DateTime SSU_OKRES_DO;
		
		public DateTime SSU_DATA_OD;

		public DateTime SSU_DATA_DO;

		//Wyznacza unikat - tytuł ubezpieczenia & uprawnienie
		public class EqualityComparer : IEqualityComparer<slU_SchemUbezp>
		{
			#region IEqualityComparer<slU_SchemUbezp> Members
			/// <summary>
			/// Compares only the title and entitlement codes, as integers, so "01" equals "1" and
			/// surrounding whitespace is ignored. The other fields play no part. A null code throws
			/// ArgumentNullException and a non-numeric one throws FormatException.
			/// </summary>
			public bool Equals(slU_SchemUbezp x, slU_SchemUbezp y)
			{ 
				if ((int.Parse(x.SSU_KOD_TYT_UBEZP) == int.Parse(y.SSU_KOD_TYT_UBEZP)) &&
					(int.Parse(x.SSU_PRAWODOEMIREN) == int.Parse(y.SSU_PRAWODOEMIREN)))
					return true;
				return false;
			}

			/// <summary>
			/// The sum of the two parsed codes matches Equals, since equal codes give equal sums,
			/// but swapped pairs such as (1,2) and (2,1) collide. The addition wraps on overflow in
			/// the default unchecked context.
			/// </summary>
			public int GetHashCode(slU_SchemUbezp Parametry)
			{
				return int.Parse(Parametry.SSU_KOD_TYT_UBEZP).GetHashCode() + int.Parse(Parametry.SSU_PRAWODOEMIREN).GetHashCode();
			}
			#endregion
		}
    }// slU_SchemUbezp

	//*=============================================================

	public class slU_TypFinPodm
	{
		public string SFP_KOD_TYP_POD;

		public string SFP_CZY_MASTATSZCZ;

		public string SFP_KOD_TYT_UBEZP;

		public string SFP_KOD_ST_NIEPEL;

		public string SFP_KOD_PRAW_DO_ER;

		public DateTime SFP_DATA_WAZN_OD;

		public DateTime SFP_DATA_WAZN_DO;

		public string WIELOKROTNY;

		public string CZY_DRASZS;

		public string OBSLUGA;

		public string ZGLOSZ;

		//Wyznacza unikat - tytuł ubezpieczenia, stopień niepełnosprawności & uprawnienie
		public class EqualityComparer : IEqualityComparer<slU_TypFinPodm>
		{
			#region IEqualityComparer<slU_TypFinPodm> Members
			/// <summary>
			/// Equal when all three codes match as integers. Other fields, for example the validity
			/// dates, are ignored, so records that differ only in period count as duplicates.
			/// </summary>
			public bool Equals(slU_TypFinPodm x, slU_TypFinPodm y)
			{
				if ((int.Parse(x.SFP_KOD_TYT_UBEZP)	== int.Parse(y.SFP_KOD_TYT_UBEZP))	&&
					(int.Parse(x.SFP_KOD_ST_NIEPEL) == int.Parse(y.SFP_KOD_ST_NIEPEL))	&&
					(int.Parse(x.SFP_KOD_PRAW_DO_ER) == int.Parse(y.SFP_KOD_PRAW_DO_ER)))
					return true;
				return false;
			}

			/// <summary>
			/// Summing makes term order irrelevant, so any permutation of the same three code
			/// values gives the same hash.
			/// </summary>
			public int GetHashCode(slU_TypFinPodm ParWy)
			{
				return
					int.Parse(ParWy.SFP_KOD_TYT_UBEZP).GetHashCode() +
					int.Parse(ParWy.SFP_KOD_PRAW_DO_ER).GetHashCode()+
					int.Parse(ParWy.SFP_KOD_ST_NIEPEL).GetHashCode();
			}
			#endregion
		}
	}

	//*=============================================================

	internal class SlownikiWyliczen
	{
		private Dictionary<string, ParZKartoteki> m_slownik_Kartoteki = new Dictionary<string, ParZKartoteki>();
		private Dictionary<string, ParZSlownikow> m_slownik_zewnetrzny = new Dictionary<string, ParZSlownikow>();

	} // SlownikiWyliczen

	//*=============================================================
}
