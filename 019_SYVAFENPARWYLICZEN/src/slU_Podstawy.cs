/*
 * For one insurance title code and period, describes base limits for four components. Each group
 * has the same shape: a decimal amount plus string flags for limit, kind and two applicability
 * switches.
 */
using System;

namespace SYVAFEN.PARWYLICZEN
{
	public struct slU_Podstawy
	{
		public string KODTYTUB;

		public DateTime OKRES_OD;

		public DateTime OKRES_DO;

		public string EMRE_OGRANICZ;

		public decimal EMRE_WYSOKOSC;

		public string EMRE_RODZAJ;

		public string EMRE_APLZASIL;

		public string EMRE_APLCOP;

		public string CH_OGRANICZ;

		public decimal CH_WYSOKOSC;

		public string CH_RODZAJ;

		public string CH_APLZASIL;

		public string CH_APLCOP;

		public string WY_OGRANICZ;

		public decimal WY_WYSOKOSC;

		public string WY_RODZAJ;
		
		public string WY_APLZASIL;

		public string WY_APLCOP;

		public string ZD_OGRANICZ;

		public decimal ZD_WYSOKOSC;

		public string ZD_RODZAJ;
		
		public string ZD_APLZASIL;

		public string ZD_APLCOP;
	}
}
