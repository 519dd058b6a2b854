using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o rachunku bankowym DRAMERO.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000410")]
	[ComDefaultInterface(typeof(IBlokRCZUS))]
	[ComVisible(true)]
	public class BlokRCZUS: DaneBloku, IBlokRCZUS
	{
		#region Pola
        private UnverifiedTextField m_P1_NalTytSkl = new UnverifiedTextField(24, 1, 0, 0, "");
        /// <summary>
        /// The account number here is unverified text 36 wide, not a T_NR_RACH_BANKOWEGO as in the
        /// other account blocks.
        /// </summary>
        private UnverifiedTextField m_P2_NrRachunkuDRAMERO = new UnverifiedTextField(36, 2, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informajci o rachunku bankowym DRAMERO pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokRCZUS(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRCZUS;
		}
		#endregion
		
        #region IBlokRCZUS Members

        /// <summary>
        /// Pole P1_NalTytSkl
        /// </summary>
        public IPole_Tekst P1_NalTytSkl
        {
            get { return m_P1_NalTytSkl; }
        }

        /// <summary>
        /// Pole P2_NrRachunkuDRAMERO
        /// </summary>
        public IPole_Tekst P2_NrRachunkuDRAMERO
        {
            get { return m_P2_NrRachunkuDRAMERO; }
        }

        #endregion

	}
}
