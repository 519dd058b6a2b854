/*
 * Holds an address block that matches BlokADZMAP field for field and adds an e-mail field at P9,
 * giving nine field objects. The constructor stores the caller's symbol and fixes the block type
 * to tbADZMPAP. The getters return the fields under interface types for COM clients using
 * IBlokADZMPAP.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres zameldowania dla Przedstawiciela/Pełnomocnika
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000020")]
    [ComDefaultInterface(typeof(IBlokADZMPAP))]
    [ComVisible(true)]
    public class BlokADZMPAP : DaneBloku, IBlokADZMPAP
	{
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5,1,0,0, "");
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26,2,0,0, "");
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26,3,0,0, "");
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30,4,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,5,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,6,0,0, "");
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12,7,0,0, "");
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12,8,0,0, "");
        /// <summary>
        /// This T_EMAIL takes 30 as its first argument, the same value as the street field and the
        /// other e-mail fields in these blocks.
        /// </summary>
        T_EMAIL m_P9_AdrPocztyEl = new T_EMAIL(30,9,0,0, "");

        public BlokADZMPAP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbADZMPAP;
        }

        /// <summary>
        /// The postal code getter returns IPole_Liczba, while the other eight return IPole_Tekst.
        /// </summary>
        public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
        public IPole_Tekst  P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
        public IPole_Tekst  P3_Gmina { get { return m_P3_Gmina; } }
        public IPole_Tekst  P4_Ulica { get { return m_P4_Ulica; } }
        public IPole_Tekst  P5_NumerDomu { get { return m_P5_NumerDomu; } }
        public IPole_Tekst  P6_NumerLokalu { get { return m_P6_NumerLokalu; } }
        public IPole_Tekst  P7_Telefon { get { return m_P7_Telefon; } }
        public IPole_Tekst  P8_Faks { get { return m_P8_Faks; } }
        public IPole_Tekst  P9_AdrPocztyEl { get { return m_P9_AdrPocztyEl; } }
	}
}
