/*
 * Holds the two fields of the tbC_DORB block, a T_NR_RACH_BANKOWEGO and a T_LOGICZNE, and exposes
 * them to COM clients through IBlokC_DORB. The constructor stores the caller's symbol and the type
 * tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000094")]
    [ComDefaultInterface(typeof(IBlokC_DORB))]
    [ComVisible(true)]
    public class BlokC_DORB : DaneBloku, IBlokC_DORB
    {// STRUKTURA PLIKU
        #region IBlokC_DORB Members

        public BlokC_DORB(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DORB;
        }

        /// <summary>
        /// Both fields take a zero third argument and an empty group string, with second arguments
        /// 1 and 2.
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_NrRachunku = new T_NR_RACH_BANKOWEGO(36, 1, 0, 0, "");
        private T_LOGICZNE m_P2_CzyInneRach = new T_LOGICZNE(1, 2, 0, 0, "");

        public IPole_Tekst P1_NrRachunku
        {
            get { return m_P1_NrRachunku; }
        }

        public IPole_WartLogiczna P2_CzyInneRach
        {
            get { return m_P2_CzyInneRach; }
        }

        #endregion
    }
}
