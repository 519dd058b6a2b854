/*
 * Holds the four fields of the tbC_DOZPF block: a T_LOGICZNE flag, a T_SLOWNIK, a date and an
 * UnverifiedTextField. It exposes them to COM clients through IBlokC_DOZPF. The constructor passes
 * false to DaneBloku, stores the caller's symbol and sets the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000112")]
    [ComDefaultInterface(typeof(IBlokC_DOZPF))]
    [ComVisible(true)]
    public class BlokC_DOZPF : DaneBloku, IBlokC_DOZPF
    {// STRUKTURA PLIKU
        #region IBlokC_DOZPF Members

        public BlokC_DOZPF(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZPF;
        }

        private T_LOGICZNE m_P1_ZglPlSklade = new T_LOGICZNE(1, 1, 0, 0, "");
        private T_SLOWNIK m_P2_ZglZmDaPlatnik = new T_SLOWNIK(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        public IPole_WartLogiczna P1_ZglPlSklade
        {
            get { return m_P1_ZglPlSklade; }
        }

        /// <summary>
        /// As in the other blocks, the T_SLOWNIK field is exposed only as IPole_Tekst.
        /// </summary>
        public IPole_Tekst P2_ZglZmDaPlatnik
        {
            get { return m_P2_ZglZmDaPlatnik; }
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
