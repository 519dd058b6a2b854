/*
 * Block tbDOKC has three fields: a dictionary code and a name, both exposed as IPole_Tekst, and a
 * DDMMRRRR date exposed as IPole_DataDDMMRRRR. The constructor passes false to DaneBloku and
 * stores the symbol.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000332"), ComDefaultInterface(typeof(IBlokDOKC))]
    public class BlokDOKC : DaneBloku, IBlokDOKC
    {
        T_SLOWNIK m_P1_KodKasy = new T_SLOWNIK(3, 1, 0, 0, "");
        /// <summary>
        /// The name field takes 23 as its first argument, against the 62 used for the name in
        /// tbDNDAKP.
        /// </summary>
        T_LANCUCH_NAZWA m_P2_NazwaKCh = new T_LANCUCH_NAZWA(23, 2, 0, 0, "");
        T_DATA_DDMMRRRR m_P3_DataUmZKasa = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        public BlokDOKC(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOKC;
        }

        public IPole_Tekst P1_KodKasy
        {
            get
            {
                return m_P1_KodKasy;
            }
        }

        public IPole_Tekst P2_NazwaKCh
        {
            get
            {
                return m_P2_NazwaKCh;
            }
        }

        public IPole_DataDDMMRRRR P3_DataUmZKasa
        {
            get
            {
                return m_P3_DataUmZKasa;
            }
        }
    }
}
