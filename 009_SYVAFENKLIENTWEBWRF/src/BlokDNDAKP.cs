/*
 * Block tbDNDAKP with three fields, an amount, a name string and a logical flag, each exposed
 * through a getter typed as IPole_Kwota, IPole_Tekst or IPole_WartLogiczna. The constructor passes
 * false to DaneBloku and records the given symbol.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000314"), ComDefaultInterface(typeof(IBlokDNDAKP))]
    public class BlokDNDAKP : DaneBloku, IBlokDNDAKP
    {
        /// <summary>
        /// The second constructor arguments run 1 to 3, matching the P1 to P3 prefixes of the
        /// property names.
        /// </summary>
        AmountField m_P1_StopaSklWyp = new AmountField(3, 1, 0, 0, "");
        T_LANCUCH_NAZWA m_P2_NazwaFirmy = new T_LANCUCH_NAZWA(62, 2, 0, 0, "");
        T_LOGICZNE m_P3_ZkPrChr = new T_LOGICZNE(1, 3, 0, 0, "");
        public BlokDNDAKP(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDNDAKP;
        }

        public IPole_Kwota P1_StopaSklWyp
        {
            get
            {
                return m_P1_StopaSklWyp;
            }
        }

        public IPole_Tekst P2_NazwaFirmy
        {
            get
            {
                return m_P2_NazwaFirmy;
            }
        }

        public IPole_WartLogiczna P3_ZkPrChr
        {
            get
            {
                return m_P3_ZkPrChr;
            }
        }
    }
}
