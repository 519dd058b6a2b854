using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000302")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDEPL))]

    public class BlokDEPL : DaneBloku, IBlokDEPL
    {
        /// <summary>
        /// The second argument numbers the fields 1 to 3 in declaration order; the section letter
        /// is empty.
        /// </summary>
        T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22,1,0,0,"");
        T_LANCUCH_NAZWA m_P2_MiejsceUr = new T_LANCUCH_NAZWA(26,2,0,0,"");
        T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22,3,0,0,"");
        /// <summary>
        /// base(false) is passed, and Symbol is stored as given.
        /// </summary>
        public BlokDEPL(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDEPL;
        }
        #region IBlokDEPL
        public IPole_Tekst P1_ImieDrugie
        {
            get { return m_P1_ImieDrugie; }
        }
        public IPole_Tekst P2_MiejsceUr
        {
            get { return m_P2_MiejsceUr; }
        }
        public IPole_Tekst P3_Obywatelstwo
        {
            get { return m_P3_Obywatelstwo; }
        }

        #endregion

    }

}
