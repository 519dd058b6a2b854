/*
 * Holds the four fields of the tbC_DOZZA block: a T_LOGICZNE flag, a T_SLOWNIK, a date and an
 * UnverifiedTextField. It exposes them to COM clients through IBlokC_DOZZA. The constructor passes
 * false to DaneBloku, stores the caller's symbol and sets the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000120")]
    [ComDefaultInterface(typeof(IBlokC_DOZZA))]
    [ComVisible(true)]
    public class BlokC_DOZZA : DaneBloku, IBlokC_DOZZA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZZA Members

        public BlokC_DOZZA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZZA;
        }

        private T_LOGICZNE m_P1_ZglDoUbezpZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        private T_SLOWNIK m_P2_ZglZmDanych = new T_SLOWNIK(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        public IPole_WartLogiczna InsuranceNoticeFlag
        {
            get { return m_P1_ZglDoUbezpZdr; }
        }

        /// <summary>
        /// DataChangeCode returns m_P2_ZglZmDanych, the T_SLOWNIK, typed as IPole_Tekst.
        /// </summary>
        public IPole_Tekst DataChangeCode
        {
            get { return m_P2_ZglZmDanych; }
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
