/*
 * One insurance title row kept in private fields. With no constructor, property or method, nothing
 * outside the struct can read or set them, so they keep default values.
 */
using System;

namespace SYVAFEN.PARWYLICZEN
{
	public struct slU_TytUb
	{
		private char		STU_KOD_TYT_UBEZP;

		private string		_OPIS;

		private char		STU_JEST_ZATRUD;

		private char		STU_MOZL_PRAC_GORN;

		private char		STU_MOZLPRWSZCZWAR;

		private char		STU_GRUPA_TYTULOW;

		private char		STU_OBSLUGA_BLEDU;

		private char		STU_RODZ_MIN_PODST;

		private char		STU_CZY_MOZNA_ZMN;

		private char		STU_CZYPLZASIEBIE;

		private DateTime	STU_OKRES_OD;

		private DateTime	STU_OKRES_DO;

		private char		STU_CZYWYNPLZDR;

		private char		STU_CZYWYDZOFE;

		private char		STU_CZYFEP;
	}
}
