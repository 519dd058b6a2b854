/*
 * Holds the four fields of the tbC_DORG block and exposes them to COM clients through IBlokC_DORG.
 * The constructor passes false to DaneBloku, stores the caller's symbol and sets the type tag.
 * Each property returns one field under its interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000098")]
    [ComDefaultInterface(typeof(IBlokC_DORG))]
    [ComVisible(true)]
    public class BlokC_DORG : DaneBloku, IBlokC_DORG
    {// STRUKTURA PLIKU
        #region IBlokC_DORG Members

        public BlokC_DORG(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DORG;
        }

        /// <summary>
        /// The first two fields share second argument 1 and are split by third arguments 1 and 2;
        /// the last two take second arguments 2 and 3.
        /// </summary>
        private NumberField m_P1_1IDZGLOSZ = new NumberField(3, 1, 1, 0, "");
        private T_DATA_RRRR m_P1_2OKRESZGL = new T_DATA_RRRR(4, 1, 2, 0, "");
        private T_DATA_DDMMRRRR m_P2_DataNadania = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        private UnverifiedTextField m_P3_NalepkaR = new UnverifiedTextField(20, 3, 0, 0, "");

        public IPole_Liczba NoticeId
        {
            get { return m_P1_1IDZGLOSZ; }
        }

        public IPole_DataRRRR NoticePeriod
        {
            get { return m_P1_2OKRESZGL; }
        }

        public IPole_DataDDMMRRRR P2_DataNadania
        {
            get { return m_P2_DataNadania; }
        }

        public IPole_Tekst P3_NalepkaR
        {
            get { return m_P3_NalepkaR; }
        }
        #endregion
    }
}
