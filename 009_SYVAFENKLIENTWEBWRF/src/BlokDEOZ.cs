using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000300")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDEOZ))]

    public class BlokDEOZ : DaneBloku, IBlokDEOZ
    {
        /// <summary>
        /// Fields here pass an empty section letter and zeros in the third and fourth arguments;
        /// only the second argument, 1 to 6, varies by position.
        /// </summary>
        T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22,1,0,0,"");
        T_LANCUCH_NAZWISKO m_P2_NazwiskoRod = new T_LANCUCH_NAZWISKO(31,2,0,0,"");
        T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22,3,0,0,"");
        T_SLOWNIK m_P4_Plec = new T_SLOWNIK(1,4,0,0,"");
        /// <summary>
        /// The logical fields use first argument 1 and are exposed as IPole_WartLogiczna rather
        /// than as text.
        /// </summary>
        T_LOGICZNE m_P5_KartStalPob = new T_LOGICZNE(1,5,0,0,"");
        T_LOGICZNE m_P6_KartaCzasoPob = new T_LOGICZNE(1,6,0,0,"");
        /// <summary>
        /// base(false) is used, as in the other blocks here that have no status fields.
        /// </summary>
        public BlokDEOZ(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDEOZ;
        }
        #region IBlokDEOZ
        public IPole_Tekst P1_ImieDrugie
        {
            get { return m_P1_ImieDrugie; }
        }
        public IPole_Tekst P2_NazwiskoRod
        {
            get { return m_P2_NazwiskoRod; }
        }
        public IPole_Tekst P3_Obywatelstwo
        {
            get { return m_P3_Obywatelstwo; }
        }
        public IPole_Tekst P4_Plec
        {
            get { return m_P4_Plec; }
        }
        public IPole_WartLogiczna P5_KartStalPob
        {
            get { return m_P5_KartStalPob; }
        }
        public IPole_WartLogiczna P6_KartaCzasoPob
        {
            get { return m_P6_KartaCzasoPob; }
        }
        #endregion

    }

}
