/*
 * Describes a block tagged tbDOZIPA: two single-length dictionary text fields, then a date and a
 * NalepkaR text field. All four are exposed read-only through IBlokDOZIPA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000356")]
    [ComDefaultInterface(typeof(IBlokDOZIPA))]
    [ComVisible(true)]
    public class BlokDOZIPA : DaneBloku, IBlokDOZIPA
    {

        public BlokDOZIPA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZIPA;
        }

        /// <summary>
        /// Both dictionary fields pass 1 as their first argument. Only the second argument, 1 or 2,
        /// matching the P number, tells them apart.
        /// </summary>
        private T_SLOWNIK m_P1_ZglZmDaOsPrawn = new T_SLOWNIK(1, 1, 0, 0, "");
        public IPole_Tekst P1_ZglZmDaOsPrawn
        {
            get { return m_P1_ZglZmDaOsPrawn; }
        }
        private T_SLOWNIK m_P2_ZglZmDaOsFizy = new T_SLOWNIK(1, 2, 0, 0, "");
        public IPole_Tekst P2_ZglZmDaOsFizy
        {
            get { return m_P2_ZglZmDaOsFizy; }
        }
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get { return m_P3_DataNadania; }
        }
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
        public IPole_Tekst P4_NalepkaR
        {
            get { return m_P4_NalepkaR; }
        }
    }
}
