/*
 * Holds an address block with the same field types, order and constructor arguments as BlokADPGAP.
 * It has a T_SLOWNIK at P1, eight address and contact fields at P2 to P9, and two
 * UnverifiedTextField status fields numbered 101 and 102. It differs in its COM interface, its
 * GUID and its block type, tbAPDG. The constructor passes true to DaneBloku, stores the caller's
 * symbol and fixes the block type, and the getters return each field under an interface type.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres siedziby lub miejsca prowadzenia działalności gospodarczej przez wspólnika (-adres miejsca prowadzenia działalności gospodarczej).
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000024")]
    [ComDefaultInterface(typeof(IBlokAPDG))]
    [ComVisible(true)]
    public class BlokAPDG : DaneBloku, IBlokAPDG
    {
        T_SLOWNIK m_P1_KodRodzZgl2 = new T_SLOWNIK(1,1,0,0, "");
        PostalCodeNumber m_P2_KodPocztowy = new PostalCodeNumber(5,2,0,0, "");
        T_LANCUCH_NAZWA m_P3_Miejscowosc = new T_LANCUCH_NAZWA(26,3,0,0, "");
        T_LANCUCH_NAZWA m_P4_Gmina = new T_LANCUCH_NAZWA(26,4,0,0, "");
        T_LANCUCH_NAZWA m_P5_Ulica = new T_LANCUCH_NAZWA(30,5,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P6_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,6,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P7_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,7,0,0, "");
        T_NR_TELEFONU m_P8_Telefon = new T_NR_TELEFONU(12,8,0,0, "");
        T_NR_TELEFONU m_P9_Faks = new T_NR_TELEFONU(12,9,0,0, "");
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1,101,0,0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1,102,0,0, "");

        /// <summary>
        /// As in BlokADPGAP, true goes to DaneBloku here, while the address blocks without status
        /// fields pass false.
        /// </summary>
        public BlokAPDG(string i_symbol)
            : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbAPDG;
        }

        public IPole_Tekst  P1_KodRodzZgl2 { get { return m_P1_KodRodzZgl2; } }
        public IPole_Liczba P2_KodPocztowy { get { return m_P2_KodPocztowy; } }
        public IPole_Tekst  P3_Miejscowosc { get { return m_P3_Miejscowosc; } }
        public IPole_Tekst  P4_Gmina { get { return m_P4_Gmina; } }
        public IPole_Tekst  P5_Ulica { get { return m_P5_Ulica; } }
        public IPole_Tekst  P6_NumerDomu { get { return m_P6_NumerDomu; } }
        public IPole_Tekst  P7_NumerLokalu { get { return m_P7_NumerLokalu; } }
        public IPole_Tekst  P8_Telefon { get { return m_P8_Telefon; } }
        public IPole_Tekst  P9_Faks { get { return m_P9_Faks; } }

        /// <summary>
        /// The status getters return IPole_Tekst like most P fields, so callers cannot tell them
        /// apart by interface type alone.
        /// </summary>
        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
	}
}
