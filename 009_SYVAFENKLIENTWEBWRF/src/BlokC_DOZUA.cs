/*
 * Holds the four fields of the tbC_DOZUA block, in the same type order as BlokC_DOZPF: a
 * T_LOGICZNE flag, a T_SLOWNIK, a date and an UnverifiedTextField. It exposes them to COM clients
 * through IBlokC_DOZUA, after the constructor stores the caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000114")]
    [ComDefaultInterface(typeof(IBlokC_DOZUA))]
    [ComVisible(true)]
    public class BlokC_DOZUA : DaneBloku, IBlokC_DOZUA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZUA Members

        public BlokC_DOZUA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZUA;
        }

        private T_LOGICZNE m_P1_ZglDoUbSpolZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        private T_SLOWNIK m_P2_ZgZmKorOsUb = new T_SLOWNIK(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        public IPole_WartLogiczna P1_ZglDoUbSpolZdr
        {
            get { return m_P1_ZglDoUbSpolZdr; }
        }

        /// <summary>
        /// PersonCorrectionCode returns m_P2_ZgZmKorOsUb, the T_SLOWNIK; the other three properties
        /// keep field-style names.
        /// </summary>
        public IPole_Tekst PersonCorrectionCode
        {
            get { return m_P2_ZgZmKorOsUb; }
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
