/*
 * Holds the three fields of the tbC_DOZIPA block, a T_SLOWNIK, a T_DATA_DDMMRRRR and an
 * UnverifiedTextField, and exposes them to COM clients through IBlokC_DOZIPA. The constructor
 * stores the caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000110")]
    [ComDefaultInterface(typeof(IBlokC_DOZIPA))]
    [ComVisible(true)]
    public class BlokC_DOZIPA : DaneBloku, IBlokC_DOZIPA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZIPA Members

        public BlokC_DOZIPA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZIPA;
        }

        /// <summary>
        /// The second arguments run from 1 to 3 in declaration order; the third and fourth
        /// arguments are zero and the group string is empty.
        /// </summary>
        private T_SLOWNIK m_P1_ZglZmDaOsPrawn = new T_SLOWNIK(1, 1, 0, 0, "");
        private T_DATA_DDMMRRRR m_P2_DataNadania = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        private UnverifiedTextField m_P3_NalepkaR = new UnverifiedTextField(20, 3, 0, 0, "");

        public IPole_Tekst P1_ZglZmDaOsPrawn
        {
            get { return m_P1_ZglZmDaOsPrawn; }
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
