/*
 * Block tbDORB holds a T_NR_RACH_BANKOWEGO field with first argument 36 and a logical flag,
 * exposed as IPole_Tekst and IPole_WartLogiczna. The constructor passes false to DaneBloku, stores
 * the symbol and sets the block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000338"), ComDefaultInterface(typeof(IBlokDORB))]
    public class BlokDORB : DaneBloku, IBlokDORB
    {
        T_NR_RACH_BANKOWEGO m_P1_NrRachunku = new T_NR_RACH_BANKOWEGO(36, 1, 0, 0, "");
        T_LOGICZNE m_P2_CzyInneRach = new T_LOGICZNE(1, 2, 0, 0, "");
        public BlokDORB(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORB;
        }

        public IPole_Tekst P1_NrRachunku
        {
            get
            {
                return m_P1_NrRachunku;
            }
        }

        public IPole_WartLogiczna P2_CzyInneRach
        {
            get
            {
                return m_P2_CzyInneRach;
            }
        }
    }
}
