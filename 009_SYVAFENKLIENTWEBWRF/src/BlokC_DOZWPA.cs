/*
 * Holds the four fields of the tbC_DOZWPA block, two T_LOGICZNE flags, a date and an
 * UnverifiedTextField, and exposes them to COM clients through IBlokC_DOZWPA. Unlike BlokC_DOZPF
 * and BlokC_DOZUA, its second field is a flag rather than a T_SLOWNIK. The constructor stores the
 * caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000116")]
    [ComDefaultInterface(typeof(IBlokC_DOZWPA))]
    [ComVisible(true)]
    public class BlokC_DOZWPA : DaneBloku, IBlokC_DOZWPA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZWPA Members

        public BlokC_DOZWPA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZWPA;
        }

        /// <summary>
        /// The second arguments follow declaration order from 1 to 4, and the third and fourth
        /// arguments are zero.
        /// </summary>
        private T_LOGICZNE m_P1_WyrPlOsPrawn = new T_LOGICZNE(1, 1, 0, 0, "");
        private T_LOGICZNE m_P2_KorDanychWyrPl = new T_LOGICZNE(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        public IPole_WartLogiczna P1_WyrPlOsPrawn
        {
            get { return m_P1_WyrPlOsPrawn; }
        }

        public IPole_WartLogiczna P2_KorDanychWyrPl
        {
            get { return m_P2_KorDanychWyrPl; }
        }

        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get { return m_P3_DataNadania; }
        }

        public IPole_Tekst P4_NalepkaR
        {
            get { return m_P4_NalepkaR; }
        }
        #endregion
    }
}
