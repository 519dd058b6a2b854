using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o prawach p³atnika do deklarowanej ulgi.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000402")]
	[ComDefaultInterface(typeof(IBlokPPDB))]
	[ComVisible(true)]
	public class BlokPPDB: DaneBloku, IBlokPPDB
	{
		#region Pola
        /// <summary>
        /// A space is missing before new, but it has no effect on how the line works.
        /// </summary>
        private T_SLOWNIK m_P1_PodPozrolDzia =new T_SLOWNIK(2, 1, 0, 0, "");
        /// <summary>
        /// Fifteen characters, and the field type name suggests digits, letters and separators are
        /// allowed.
        /// </summary>
        private T_LANCUCH_LICZBYZNAKISEPARATORY m_P2_NrUprawnienia = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 2, 0, 0, "");
        /// <summary>
        /// At 72 characters this is the widest field across these blocks.
        /// </summary>
        private T_LANCUCH_NAZWA m_P3_NOrganuWydUpr = new T_LANCUCH_NAZWA(72, 3, 0, 0, "");
        private T_DATA_DDMMRRRR m_P4_DataWydUpr = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        private T_DATA_DDMMRRRR m_P5_DataRDzial = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informajci o prawach p³atnika do deklarowanej ulgi pod zdanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokPPDB(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbPPDB;
		}
		#endregion
		
        #region IBlokPPDB Members

        /// <summary>
        /// Pole P1_PodPozrolDzia
        /// </summary>
        public IPole_Tekst P1_PodPozrolDzia
        {
            get { return m_P1_PodPozrolDzia; }
        }

        /// <summary>
        /// Pole P2_NrUprawnienia
        /// </summary>
        public IPole_Tekst P2_NrUprawnienia
        {
            get { return m_P2_NrUprawnienia; }
        }

        /// <summary>
        /// Pole P3_NOrganuWydUpr
        /// </summary>
        public IPole_Tekst P3_NOrganuWydUpr
        {
            get { return m_P3_NOrganuWydUpr; }
        }

        /// <summary>
        /// Pole P4_DataWydUpr
        /// </summary>
        public IPole_DataDDMMRRRR P4_DataWydUpr
        {
            get { return m_P4_DataWydUpr; }
        }

        /// <summary>
        /// Pole P5_DataRDzial
        /// </summary>
        public IPole_DataDDMMRRRR P5_DataRDzial
        {
            get { return m_P5_DataRDzial; }
        }

        #endregion
	}
}
