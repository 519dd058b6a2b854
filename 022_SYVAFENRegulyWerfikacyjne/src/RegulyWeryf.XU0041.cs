using SYVAFEN.STALEWERYFIKACJI;


namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf
    {
		/// <summary>
		/// XU0041_1 Sprawdzenie, czy rok pierwszej miesięcznej składki na ubezpieczenia społeczne lub rok pierwszej miesięcznej składki na ubezpieczenia społeczne rolników (
		/// pole III_B_4 – “Od – rok”) jest wyodrębnionym rokiem płatnika składek. Poszukiwana informacja znajduje się w słowniku SlownikiX.slP_PayerzeNumeracja, w polu PN_P_ROK 
		/// gdzie wartość w polu PN_FORMAT = “IDENT_RR” lub “ID_MM”, a payer występujący w pole PN_I_1_1 słownika jest zgodny z payerem we wierszu II.I_1_2 – “Numer identyfikacyjny 
		/// płatnika składek”.
		/// </summary>
		/// <param name="i_sKlasaBledu">Klasa błędu.</param>
		public bool XU0041_1(string i_sKlasaBledu)
		{
			// All four XU0041 checks share XU0041_All. The rule name string selects the field
			// being checked, so it must match exactly what XU0041_All expects.
			return XU0041_All(i_sKlasaBledu, "XU0041_1");			
		}

		/// <summary>
		/// XU0041_2 Sprawdzenie, czy rok ostatniej miesięcznej składki na ubezpieczenia społeczne lub rok ostatniej miesięcznej składki na ubezpieczenia społeczne rolników
		/// (pole III_B_6 – “Do – rok”) jest wyodrębnionym rokiem płatnika składek. Poszukiwana informacja znajduje się w słowniku SlownikiX.slP_PayerzeNumeracja, w polu PN_P_ROK
		/// gdzie wartość w polu PN_FORMAT = “IDENT_RR” lub “ID_MM”, a payer występujący w pole PN_I_1_1 słownika jest zgodny z payerem we wierszu II.I_1_2 – “Numer identyfikacyjny płatnika składek”.
		/// </summary>
		/// <param name="i_sKlasaBledu">Klasa błędu.</param>
		public bool XU0041_2(string i_sKlasaBledu)
		{
			return XU0041_All(i_sKlasaBledu, "XU0041_2");
		}

		/// <summary>
		/// XU0041_3 Sprawdzenie, czy rok pierwszej miesięcznej składki na ubezpieczenie – wypadkowe  (pole III_B_5 – “Od – rok”) jest wyodrębnionym rokiem płatnika składek.
		/// Poszukiwana informacja znajduje się w słowniku SlownikiX.slP_PayerzeNumeracja, w polu PN_P_ROK gdzie wartość w polu PN_FORMAT = “IDENT_RR” lub “ID_MM”, 
		/// a payer występujący w pole PN_I_1_1 słownika jest zgodny z payerem we wierszu II.I_1_2 – “Numer identyfikacyjny płatnika składek”.
		/// </summary>
		/// <param name="i_sKlasaBledu">Klasa błędu.</param>
		public bool XU0041_3(string i_sKlasaBledu)
		{
			return XU0041_All(i_sKlasaBledu, "XU0041_3");
		}

		/// <summary>
		/// XU0041_4 Sprawdzenie, czy rok ostatniej miesięcznej składki na ubezpieczenie – wypadkowe (pole III_B_7 – “Do – rok”) jest wyodrębnionym rokiem płatnika składek.
		/// Poszukiwana informacja znajduje się w słowniku SlownikiX.slP_PayerzeNumeracja, w polu PN_P_ROK gdzie wartość w polu PN_FORMAT = “IDENT_RR” lub “ID_MM”, 
		/// a payer występujący w pole PN_I_1_1 słownika jest zgodny z payerem we wierszu II.I_1_2 – “Numer identyfikacyjny płatnika składek”.
		/// </summary>
		/// <param name="i_sKlasaBledu">Klasa błędu.</param>
		public bool XU0041_4(string i_sKlasaBledu)
		{
			return XU0041_All(i_sKlasaBledu, "XU0041_4");
		} //XU0041
    }
}
