using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000310")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDIOP))]

    public class BlokDIOP : DaneBloku, IBlokDIOP
    {
        /// <summary>
        /// These declarations repeat the DIAKU ones with identical arguments, second argument 1 to
        /// 7.
        /// </summary>
        T_PESEL m_P1_Pesel = new T_PESEL(11,1,0,0,"");
        NipField m_P2_NIP = new NipField(10,2,0,0,"");
        T_SLOWNIK m_P3_RodzDok = new T_SLOWNIK(1,3,0,0,"");
        T_LANCUCH_LICZBYZNAKI m_P4_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9,4,0,0,"");
        T_LANCUCH_NAZWISKO m_P5_Nazwisko = new T_LANCUCH_NAZWISKO(31,5,0,0,"");
        T_LANCUCH_IMIE m_P6_ImiePierw = new T_LANCUCH_IMIE(22,6,0,0,"");
        T_DATA_DDMMRRRR m_P7_DataUrodz = new T_DATA_DDMMRRRR(8,7,0,0,"");
        /// <summary>
        /// base(false) is passed, and Symbol is stored as given.
        /// </summary>
        public BlokDIOP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDIOP;
        }
        #region IBlokDIOP
        public IPole_Tekst P1_Pesel
        {
            get { return m_P1_Pesel; }
        }
        public IPole_Tekst P2_NIP
        {
            get { return m_P2_NIP; }
        }
        public IPole_Tekst P3_RodzDok
        {
            get { return m_P3_RodzDok; }
        }
        public IPole_Tekst P4_SeriaNrDok
        {
            get { return m_P4_SeriaNrDok; }
        }
        public IPole_Tekst P5_Nazwisko
        {
            get { return m_P5_Nazwisko; }
        }
        public IPole_Tekst P6_ImiePierw
        {
            get { return m_P6_ImiePierw; }
        }
        public IPole_DataDDMMRRRR P7_DataUrodz
        {
            get { return m_P7_DataUrodz; }
        }

        #endregion
    }

}
