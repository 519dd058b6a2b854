/*
 * Block tbDOBR holds three text-like fields, NIP, REGON and a short name, each returned through an
 * IPole_Tekst getter. The constructor passes false to DaneBloku, stores the given symbol and sets
 * the block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000320"), ComDefaultInterface(typeof(IBlokDOBR))]
    public class BlokDOBR : DaneBloku, IBlokDOBR
    {
        /// <summary>
        /// These three initializers use the same first arguments as the NIP, REGON and short-name
        /// fields of the tbDIPL block, with running numbers 1 to 3.
        /// </summary>
        NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
        T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
        T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "");
        public BlokDOBR(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOBR;
        }

        public IPole_Tekst P1_NIP
        {
            get
            {
                return m_P1_NIP;
            }
        }

        public IPole_Tekst P2_Regon
        {
            get
            {
                return m_P2_Regon;
            }
        }

        public IPole_Tekst P3_NazwaSkr
        {
            get
            {
                return m_P3_NazwaSkr;
            }
        }
    }
}
