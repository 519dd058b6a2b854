/*
 * Holds the two fields of the tbC_DOZCBA block, a T_DATA_DDMMRRRR and an UnverifiedTextField, and
 * exposes them to COM clients through IBlokC_DOZCBA. The constructor stores the caller's symbol
 * and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000108")]
    [ComDefaultInterface(typeof(IBlokC_DOZCBA))]
    [ComVisible(true)]
    public class BlokC_DOZCBA : DaneBloku, IBlokC_DOZCBA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZCBA Members

        public BlokC_DOZCBA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZCBA;
        }

        /// <summary>
        /// The same two field types close BlokC_DORG, BlokC_DOZIPA and the four-field BlokC_DOZ
        /// blocks below.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataNadania = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        private UnverifiedTextField m_P2_NalepkaR = new UnverifiedTextField(20, 2, 0, 0, "");

        public IPole_DataDDMMRRRR P1_DataNadania
        {
            get { return m_P1_DataNadania; }
        }

        public IPole_Tekst P2_NalepkaR
        {
            get { return m_P2_NalepkaR; }
        }
        #endregion
    }
}
