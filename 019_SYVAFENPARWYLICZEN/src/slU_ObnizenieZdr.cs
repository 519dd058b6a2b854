/*
 * Plain value type with three codes, a reduction value and a validity period, without behaviour.
 */
using System;

namespace SYVAFEN.PARWYLICZEN
{
	// Obniżenia składek zdrowotnych
	public struct slU_ObnizenieZdr
	{
		public string KOD_TYT_UB;

		public string PRAWO_EMRE;
	
		public string NIEPELN;

		public string OBNIZENIE;

		public DateTime OKRES_OD;

		public DateTime OKRES_DO;
	}
}
