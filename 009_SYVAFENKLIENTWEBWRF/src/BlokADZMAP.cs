/*
 * Holds an address block of eight field objects with the same field types, order and constructor
 * arguments as BlokADZA. It differs only in its COM interface, its GUID and its block type,
 * tbADZMAP. The constructor stores the caller's symbol, and the getters return each field under an
 * interface type.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres zameldowania dla Przedstawiciela/Pełnomocnika
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000018")]
    [ComDefaultInterface(typeof(IBlokADZMAP))]
    [ComVisible(true)]
    public class BlokADZMAP : DaneBloku, IBlokADZMAP
	{
        /// <summary>
        /// The second constructor argument of each field matches the P number in its name, 1
        /// through 8, and the getters below follow the same order.
        /// </summary>
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5,1,0,0, "");
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26,2,0,0, "");
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26,3,0,0, "");
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30,4,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,5,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,6,0,0, "");
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12,7,0,0, "");
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12,8,0,0, "");
		

        /// <summary>
        /// Field initializers run before this constructor's base call, so the fields exist before
        /// DaneBloku is initialised.
        /// </summary>
        public BlokADZMAP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbADZMAP;
        }

        public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
        public IPole_Tekst  P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
        public IPole_Tekst  P3_Gmina { get { return m_P3_Gmina; } }
        public IPole_Tekst  P4_Ulica { get { return m_P4_Ulica; } }
        public IPole_Tekst  P5_NumerDomu { get { return m_P5_NumerDomu; } }
        public IPole_Tekst  P6_NumerLokalu { get { return m_P6_NumerLokalu; } }
        public IPole_Tekst  P7_Telefon { get { return m_P7_Telefon; } }
        public IPole_Tekst  P8_Faks { get { return m_P8_Faks; } }
	}
}
