using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000304")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDEWPLP))]

    public class BlokDEWPLP : DaneBloku, IBlokDEWPLP
    {
        /// <summary>
        /// The name fields differ only in their first argument, 62, 31 or 72, with the second
        /// argument running 1 to 10 by position.
        /// </summary>
        T_LANCUCH_NAZWA m_P1_NazwaFirma = new T_LANCUCH_NAZWA(62,1,0,0,"");
        T_LOGICZNE m_P2_PlJestJedBud = new T_LOGICZNE(1,2,0,0,"");
        T_LOGICZNE m_P3_PlJedPozabu = new T_LOGICZNE(1,3,0,0,"");
        T_LANCUCH_NAZWA m_P4_NOrganuZaloz = new T_LANCUCH_NAZWA(31,4,0,0,"");
        T_LOGICZNE m_P5_PlPodlWpisEw = new T_LOGICZNE(1,5,0,0,"");
        /// <summary>
        /// The full-date fields pass 8 as their first argument and are exposed as
        /// IPole_DataDDMMRRRR.
        /// </summary>
        T_DATA_DDMMRRRR m_P6_DataWpRejEw = new T_DATA_DDMMRRRR(8,6,0,0,"");
        /// <summary>
        /// This is the only field in the block of the separator-allowing type.
        /// </summary>
        T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_NrWpisRejEw = new T_LANCUCH_LICZBYZNAKISEPARATORY(15,7,0,0,"");
        T_LANCUCH_NAZWA m_P8_NOrganuRejEw = new T_LANCUCH_NAZWA(72,8,0,0,"");
        T_DATA_DDMMRRRR m_P9_DataPowObUb = new T_DATA_DDMMRRRR(8,9,0,0,"");
        T_DATA_DDMMRRRR m_P10_DataRDzial = new T_DATA_DDMMRRRR(8,10,0,0,"");
        /// <summary>
        /// base(false) is passed, as for the other blocks without status fields.
        /// </summary>
        public BlokDEWPLP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDEWPLP;
        }
        #region IBlokDEWPLP
        public IPole_Tekst P1_NazwaFirma
        {
            get { return m_P1_NazwaFirma; }
        }
        public IPole_WartLogiczna P2_PlJestJedBud
        {
            get { return m_P2_PlJestJedBud; }
        }
        public IPole_WartLogiczna P3_PlJedPozabu
        {
            get { return m_P3_PlJedPozabu; }
        }
        public IPole_Tekst P4_NOrganuZaloz
        {
            get { return m_P4_NOrganuZaloz; }
        }
        public IPole_WartLogiczna P5_PlPodlWpisEw
        {
            get { return m_P5_PlPodlWpisEw; }
        }
        /// <summary>
        /// The getter types follow the field classes: logical fields as IPole_WartLogiczna, full
        /// dates as IPole_DataDDMMRRRR, everything else as IPole_Tekst.
        /// </summary>
        public IPole_DataDDMMRRRR P6_DataWpRejEw
        {
            get { return m_P6_DataWpRejEw; }
        }
        public IPole_Tekst P7_NrWpisRejEw
        {
            get { return m_P7_NrWpisRejEw; }
        }
        public IPole_Tekst P8_NOrganuRejEw
        {
            get { return m_P8_NOrganuRejEw; }
        }
        public IPole_DataDDMMRRRR P9_DataPowObUb
        {
            get { return m_P9_DataPowObUb; }
        }
        public IPole_DataDDMMRRRR P10_DataRDzial
        {
            get { return m_P10_DataRDzial; }
        }

        #endregion 
    }

}
