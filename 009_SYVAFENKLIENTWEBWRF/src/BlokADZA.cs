/*
 * Holds an address block of eight field objects created by field initializers and numbered 1 to 8
 * by their second constructor argument. The constructor stores the caller's symbol and fixes the
 * block type to tbADZA. The getters then return each field under an interface type, the postal
 * code as IPole_Liczba and the others as IPole_Tekst, for COM clients using IBlokADZA.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres zameldowania dla Zgłaszającego (—adres zameldowania wnioskodawcy/przedstawiciela ustawowego).
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000016")]
    [ComDefaultInterface(typeof(IBlokADZA))]
    [ComVisible(true)]
    public class BlokADZA : DaneBloku, IBlokADZA
    {
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5,1,0,0, "");
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26,2,0,0, "");
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26,3,0,0, "");
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30,4,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,5,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,6,0,0, "");
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12,7,0,0, "");
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12,8,0,0, "");

        public BlokADZA(string i_symbol)
            : base(false)
        {
            // TypBloku comes from the class, not from the symbol, so two blocks of this class with
            // different symbols still share the type tbADZA.
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbADZA;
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
