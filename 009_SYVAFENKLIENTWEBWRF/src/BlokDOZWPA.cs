/*
 * Describes a block tagged tbDOZWPA with three logical flags, a date and a NalepkaR text field,
 * exposed to COM through IBlokDOZWPA. Unlike BlokDOZUA, it holds no dictionary field, and P3 is a
 * flag rather than a T_SLOWNIK.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000364")]
    [ComDefaultInterface(typeof(IBlokDOZWPA))]
    [ComVisible(true)]
    public class BlokDOZWPA : DaneBloku, IBlokDOZWPA
    {

        public BlokDOZWPA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOZWPA;
        }

        /// <summary>
        /// Each flag gets its own T_LOGICZNE with first argument 1. The second argument, 1 to 3,
        /// follows the P number.
        /// </summary>
        private T_LOGICZNE m_P1_WyrPlOsPrawn = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_WyrPlOsPrawn
        {
            get { return m_P1_WyrPlOsPrawn; }
        }
        private T_LOGICZNE m_P2_WyrPlOsFiz = new T_LOGICZNE(1, 2, 0, 0, "");
        public IPole_WartLogiczna P2_WyrPlOsFiz
        {
            get { return m_P2_WyrPlOsFiz; }
        }
        private T_LOGICZNE m_P3_KorDanychWyrPl = new T_LOGICZNE(1, 3, 0, 0, "");
        public IPole_WartLogiczna P3_KorDanychWyrPl
        {
            get { return m_P3_KorDanychWyrPl; }
        }
        private T_DATA_DDMMRRRR m_P4_DataNadania = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        public IPole_DataDDMMRRRR P4_DataNadania
        {
            get { return m_P4_DataNadania; }
        }
        /// <summary>
        /// The fifth field, so 5 is the second argument, and its length argument is 20 as in the
        /// other NalepkaR fields.
        /// </summary>
        private UnverifiedTextField m_P5_NalepkaR = new UnverifiedTextField(20, 5, 0, 0, "");
        public IPole_Tekst P5_NalepkaR
        {
            get { return m_P5_NalepkaR; }
        }
    }
}
