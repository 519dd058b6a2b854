using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca definicjê bloku "RCZUS" do dokumentu deklaracyjnego - Dokument p³atniczy potwierdzaj¹cy wp³atê sk³adek z tytu³u obowi¹zku ubezpieczeñ spo³ecznych
    /// </summary>
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000410")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokRCZUS_A))]
    public class BlokRCZUS_A : DaneBloku, IBlokRCZUS_A
	{
        /// <summary>
        /// The constructor arguments are length, field number, segment number, number within the
        /// sub-block and sub-block symbol; an empty sub-block symbol gives a PapName of the form
        /// "I_1".
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_NrRachunkuDRAMERO = new T_NR_RACH_BANKOWEGO(36, 1, 0, 0, "");
		/// <summary>
		/// As a NumberField of length 2, this field renders a value of 5 as "05".
		/// </summary>
		private NumberField m_P2_Zakres = new NumberField(2, 2, 0, 0, "");

		/// <summary>
		/// Konstruktor bloku
		/// </summary>
        public BlokRCZUS_A(string i_symbol)
            : base(false)
		{
			Symbol = i_symbol;
            TypBloku = enTypBloku.tbA_RCZUS;
		} // BlokRCZUS

	  /// <summary>
      /// Pole P1 - NrRachunkuDRAMERO
	  /// </summary>
	  public IPole_Tekst P1_NrRachunkuDRAMERO
	  {
		  get
		  {
			  return m_P1_NrRachunkuDRAMERO;
		  }
	  }
	  /// <summary>
      /// Pole P2 - Zakres
	  /// </summary>
	  public IPole_Liczba P2_Zakres
	  {
		  get
		  {
			  return m_P2_Zakres;
		  }
	  }
  }
}
