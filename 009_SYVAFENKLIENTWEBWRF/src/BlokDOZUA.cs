/*
 * Describes a block tagged tbDOZUA: two logical flags, a dictionary field, a date and a NalepkaR
 * text field. Each is a separate object exposed read-only through IBlokDOZUA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000362")]
    [ComDefaultInterface(typeof(IBlokDOZUA))]
    [ComVisible(true)]
    public class BlokDOZUA : DaneBloku, IBlokDOZUA
    {

        public BlokDOZUA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZUA;
        }

        /// <summary>
        /// P1 and P2 are independent T_LOGICZNE objects. Nothing in this class ties one flag's
        /// value to the other.
        /// </summary>
        private T_LOGICZNE m_P1_ZglDoUbSpolZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_ZglDoUbSpolZdr
        {
            get { return m_P1_ZglDoUbSpolZdr; }
        }
        private T_LOGICZNE m_P2_ZglDoUbSpol = new T_LOGICZNE(1, 2, 0, 0, "");
        public IPole_WartLogiczna P2_ZglDoUbSpol
        {
            get { return m_P2_ZglDoUbSpol; }
        }
        private T_SLOWNIK m_P3_ZgZmKorOsUb = new T_SLOWNIK(1, 3, 0, 0, "");
        public IPole_Tekst P3_ZgZmKorOsUb
        {
            get { return m_P3_ZgZmKorOsUb; }
        }
        /// <summary>
        /// This date is field 4 here, so the constructor passes 4 as its second argument.
        /// </summary>
        private T_DATA_DDMMRRRR m_P4_DataNadania = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        public IPole_DataDDMMRRRR P4_DataNadania
        {
            get { return m_P4_DataNadania; }
        }
        private UnverifiedTextField m_P5_NalepkaR = new UnverifiedTextField(20, 5, 0, 0, "");
        public IPole_Tekst P5_NalepkaR
        {
            get { return m_P5_NalepkaR; }
        }
    }
}
