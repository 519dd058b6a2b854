/*
 * Holds one block of nine typed fields and hands each one out through a getter typed as a field
 * interface, so a COM or .NET caller reads and fills values via IPole_Tekst or IPole_DataDDMMRRRR
 * rather than through the concrete field classes. The constructor passes false to the DaneBloku
 * base, stores the caller's symbol and fixes the block type to tbDIPL. The nine field objects come
 * from their initializers and already exist when the constructor body runs.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The class is exposed to COM under a fixed class identifier, with IBlokDIPL as its default
    /// interface, and changing the Guid changes the identity that COM clients bind to.
    /// </summary>
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000312"), ComDefaultInterface(typeof(IBlokDIPL))]
    public class BlokDIPL : DaneBloku, IBlokDIPL
    {
        /// <summary>
        /// The second argument counts 1 to 9 in declaration order across this block's fields, while
        /// the third and fourth stay 0 and the label stays empty.
        /// </summary>
        NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
        T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
        T_PESEL m_P3_Pesel = new T_PESEL(11, 3, 0, 0, "");
        T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1, 4, 0, 0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 5, 0, 0, "");
        T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 6, 0, 0, "");
        T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 0, "");
        T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 0, "");
        T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");
        /// <summary>
        /// i_symbol is stored as given, with no check in this constructor.
        /// </summary>
        public BlokDIPL(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDIPL;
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

        public IPole_Tekst P3_Pesel
        {
            get
            {
                return m_P3_Pesel;
            }
        }

        public IPole_Tekst P4_RodzDok
        {
            get
            {
                return m_P4_RodzDok;
            }
        }

        public IPole_Tekst P5_SeriaNrDok
        {
            get
            {
                return m_P5_SeriaNrDok;
            }
        }

        public IPole_Tekst P6_NazwaSkr
        {
            get
            {
                return m_P6_NazwaSkr;
            }
        }

        public IPole_Tekst P7_Nazwisko
        {
            get
            {
                return m_P7_Nazwisko;
            }
        }

        public IPole_Tekst P8_ImiePierw
        {
            get
            {
                return m_P8_ImiePierw;
            }
        }

        /// <summary>
        /// Only the birth-date field is exposed as IPole_DataDDMMRRRR, and every other property
        /// here, including NIP, REGON and PESEL, uses IPole_Tekst.
        /// </summary>
        public IPole_DataDDMMRRRR P9_DataUrodz
        {
            get
            {
                return m_P9_DataUrodz;
            }
        }
    }
}
