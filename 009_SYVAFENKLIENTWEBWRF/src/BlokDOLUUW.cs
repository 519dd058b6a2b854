/*
 * Single-field block of type tbDOLUUW with one NumberField, first argument 6, exposed as
 * IPole_Liczba through P1_Lubezp, and a constructor that passes false to DaneBloku and stores the
 * given symbol.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000334"), ComDefaultInterface(typeof(IBlokDOLUUW))]
    public class BlokDOLUUW : DaneBloku, IBlokDOLUUW
    {
        NumberField m_P1_Lubezp = new NumberField(6, 1, 0, 0, "");
        public BlokDOLUUW(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOLUUW;
        }

        public IPole_Liczba P1_Lubezp
        {
            get
            {
                return m_P1_Lubezp;
            }
        }
    }
}
