/*
 * Holds a correspondence address block as nine field objects with the same types, order and
 * constructor arguments as BlokADKB. It differs only in its COM interface, its GUID and its block
 * type, tbAKRAKU. The constructor stores the caller's symbol, and the getters return each field
 * under an interface type for COM clients.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres do korespondencji wybrany przez wniosekodawcę/przeworcę do korespondencji.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000022")]
    [ComDefaultInterface(typeof(IBlokAKRAKU))]
    [ComVisible(true)]
    public class BlokAKRAKU : DaneBloku, IBlokAKRAKU
	{
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5,1,0,0, "");
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26,2,0,0, "");
        /// <summary>
        /// There is no Gmina field, so the street takes P3 and every later number is one lower than
        /// in the address blocks that carry a Gmina field.
        /// </summary>
        T_LANCUCH_NAZWA m_P3_Ulica = new T_LANCUCH_NAZWA(30,3,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P4_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,4,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,5,0,0, "");
        /// <summary>
        /// P6_SkrPocztowa uses T_LANCUCH_LICZBYZNAKISEPARATORY, a different type from the
        /// T_LANCUCH_LICZBYZNAKI house and flat number fields above it.
        /// </summary>
        T_LANCUCH_LICZBYZNAKISEPARATORY m_P6_SkrPocztowa = new T_LANCUCH_LICZBYZNAKISEPARATORY(5,6,0,0, "");
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12,7,0,0, "");
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12,8,0,0, "");
        T_EMAIL m_P9_AdrPocztyEl = new T_EMAIL(30,9,0,0, "");

        public BlokAKRAKU(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbAKRAKU;
        }

        public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
        public IPole_Tekst  P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
        public IPole_Tekst  P3_Ulica { get { return m_P3_Ulica; } }
        public IPole_Tekst  P4_NumerDomu { get { return m_P4_NumerDomu; } }
        public IPole_Tekst  P5_NumerLokalu { get { return m_P5_NumerLokalu; } }
        public IPole_Tekst  P6_SkrPocztowa { get { return m_P6_SkrPocztowa; } }
        public IPole_Tekst  P7_Telefon { get { return m_P7_Telefon; } }
        public IPole_Tekst  P8_Faks { get { return m_P8_Faks; } }
        public IPole_Tekst  P9_AdrPocztyEl { get { return m_P9_AdrPocztyEl; } }
	}
}
