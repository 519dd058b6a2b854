using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000306")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDIAKP))]

    public class BlokDIAKP : DaneBloku, IBlokDIAKP
    {
        /// <summary>
        /// The identifier fields use their own field classes, with first arguments 10, 14 and 11,
        /// and the second argument runs 1 to 11 by position.
        /// </summary>
        NipField m_P1_NIP = new NipField(10,1,0,0,"");
        T_REGON m_P2_Regon = new T_REGON(14,2,0,0,"");
        T_PESEL m_P3_Pesel = new T_PESEL(11,3,0,0,"");
        T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1,4,0,0,"");
        T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9,5,0,0,"");
        T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31,6,0,0,"");
        T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31,7,0,0,"");
        T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22,8,0,0,"");
        T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8,9,0,0,"");
        /// <summary>
        /// This field is of the unverified text class, unlike the typed fields around it.
        /// </summary>
        UnverifiedTextField m_P10_Typ_Platnika = new UnverifiedTextField(1,10,0,0,"");
        T_DATA_DDMMRRRR m_P11_DataOd = new T_DATA_DDMMRRRR(8,11,0,0,"");
        /// <summary>
        /// base(false) is passed; no status fields are declared in this block.
        /// </summary>
        public BlokDIAKP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDIAKP;
        }
        #region IBlokDIAKP
        /// <summary>
        /// Every non-date field, the identifier types included, is exposed as IPole_Tekst, and the
        /// two dates as IPole_DataDDMMRRRR.
        /// </summary>
        public IPole_Tekst P1_NIP
        {
            get { return m_P1_NIP; }
        }
        public IPole_Tekst P2_Regon
        {
            get { return m_P2_Regon; }
        }
        public IPole_Tekst P3_Pesel
        {
            get { return m_P3_Pesel; }
        }
        public IPole_Tekst P4_RodzDok
        {
            get { return m_P4_RodzDok; }
        }
        public IPole_Tekst P5_SeriaNrDok
        {
            get { return m_P5_SeriaNrDok; }
        }
        public IPole_Tekst P6_NazwaSkr
        {
            get { return m_P6_NazwaSkr; }
        }
        public IPole_Tekst P7_Nazwisko
        {
            get { return m_P7_Nazwisko; }
        }
        public IPole_Tekst P8_ImiePierw
        {
            get { return m_P8_ImiePierw; }
        }
        public IPole_DataDDMMRRRR P9_DataUrodz
        {
            get { return m_P9_DataUrodz; }
        }
        public IPole_Tekst P10_Typ_Platnika
        {
            get { return m_P10_Typ_Platnika; }
        }
        public IPole_DataDDMMRRRR P11_DataOd
        {
            get { return m_P11_DataOd; }
        }

        #endregion
    }

}
