/*
 * Describes a block tagged tbDOZZA: a logical flag, a dictionary field, a date and a NalepkaR text
 * field. All are exposed read-only through IBlokDOZZA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000368")]
    [ComDefaultInterface(typeof(IBlokDOZZA))]
    [ComVisible(true)]
    public class BlokDOZZA : DaneBloku, IBlokDOZZA
    {

        public BlokDOZZA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZZA;
        }

        /// <summary>
        /// Unlike BlokDOZUA, which starts with two flags, this block has a single flag before its
        /// dictionary field.
        /// </summary>
        private T_LOGICZNE m_P1_ZglDoUbezpZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_ZglDoUbezpZdr
        {
            get { return m_P1_ZglDoUbezpZdr; }
        }
        private T_SLOWNIK m_P2_ZglZmDanych = new T_SLOWNIK(1, 2, 0, 0, "");
        public IPole_Tekst P2_ZglZmDanych
        {
            get { return m_P2_ZglZmDanych; }
        }
        /// <summary>
        /// Field 3 in this block, hence the 3 in the second argument.
        /// </summary>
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
