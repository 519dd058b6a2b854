using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca definicjê bloku "PPWP" do dokumentu deklaracyjnego - Dokument p³atniczy potwierdzaj¹cy wp³atê sk³adek z tytu³u obowi¹zku ubezpieczeñ spo³ecznych
    /// </summary>
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000404")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokPPWP_A))]
    public class BlokPPWP_A : DaneBloku, IBlokPPWP_A
	{
        /// <summary>
        /// Both fields are unverified text, so the amount in P2 is kept as the text it was given,
        /// with no numeric parsing or zero padding.
        /// </summary>
        private UnverifiedTextField m_P1_TypDok = new UnverifiedTextField(20, 1, 0, 0, "");
		private UnverifiedTextField m_P2_Kwota = new UnverifiedTextField(12, 2, 0, 0, "");

		/// <summary>
		/// Konstruktor bloku
		/// </summary>
        public BlokPPWP_A(string i_symbol)
            : base(false)
		{
			Symbol = i_symbol;
            TypBloku = enTypBloku.tbA_PPWP;
        } // BlokPPWP

	  /// <summary>
      /// Pole P1 - TypDok
	  /// </summary>
      public IPole_Tekst P1_TypDok
	  {
		  get
		  {
			  return m_P1_TypDok;
		  }
	  }
	  /// <summary>
      /// Pole P2 - Kwota
	  /// </summary>
      public IPole_Tekst P2_Kwota
	  {
		  get
		  {
			  return m_P2_Kwota;
		  }
	  }
  }
}
