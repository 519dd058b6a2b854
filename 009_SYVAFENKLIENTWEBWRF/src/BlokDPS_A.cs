using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca definicjê bloku "DPS" do dokumentu deklaracyjnego - Dokument p³atniczy potwierdzaj¹cy wp³atê sk³adek z tytu³u obowi¹zku ubezpieczeñ spo³ecznych
    /// </summary>
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000370")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDPS_A))]
    public class BlokDPS_A : DaneBloku, IBlokDPS_A
	{
        /// <summary>
        /// The payer name field is 31 long and the account field is 36 long; the length is stored
        /// as Dlugosc and reported as KEDULen.
        /// </summary>
        private T_LANCUCH_NAZWASKROCONA m_P1_NazwaZleceniodawcy = new T_LANCUCH_NAZWASKROCONA(31, 1, 0, 0, "");
		private T_NR_RACH_BANKOWEGO m_P2_NrRachZleceniodawcy = new T_NR_RACH_BANKOWEGO(36, 2, 0, 0, "");

		/// <summary>
		/// Konstruktor bloku
		/// </summary>
        public BlokDPS_A(string i_symbol)
            : base(false)
		{
			Symbol = i_symbol;
            TypBloku = enTypBloku.tbA_DPS;
        } // BlokDPS

	  /// <summary>
      /// Pole P1 - NazwaZleceniodawcy
	  /// </summary>
      public IPole_Tekst P1_NazwaZleceniodawcy
	  {
		  get
		  {
			  return m_P1_NazwaZleceniodawcy;
		  }
	  }
	  /// <summary>
      /// Pole P2 - NrRachZleceniodawcy
	  /// </summary>
      public IPole_Tekst P2_NrRachZleceniodawcy
	  {
		  get
		  {
			  return m_P2_NrRachZleceniodawcy;
		  }
	  }
  }
}
