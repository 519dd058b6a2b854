/*
 * Holds one identity block of seven field objects, each created by a field initializer with fixed
 * constructor arguments and each exposed through a getter typed by interface, with the date field
 * as IPole_DataDDMMRRRR. A caller creates the block with a symbol, and the constructor then fixes
 * the block type to tbADIU. The block itself offers only getters.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Dane tożsamości Zgłaszającego (wnioskodawcy/przedstawiciela ustawowego).
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000004")]
    [ComDefaultInterface(typeof(IBlokADIU))]
    [ComVisible(true)]
    public class BlokADIU : DaneBloku, IBlokADIU
    {
        /// <summary>
        /// The second constructor argument of every field here follows the P number in its name, 1
        /// through 7.
        /// </summary>
        T_PESEL m_P1_Pesel = new T_PESEL(11,1,0,0, "");
        NipField m_P2_NIP = new NipField(10,2,0,0, "");
        T_SLOWNIK m_P3_RodzDok = new T_SLOWNIK(1,3,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P4_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9,4,0,0, "");
        T_LANCUCH_NAZWISKO m_P5_Nazwisko = new T_LANCUCH_NAZWISKO(31,5,0,0, "");
        T_LANCUCH_IMIE m_P6_ImiePierw = new T_LANCUCH_IMIE(22,6,0,0, "");
        T_DATA_DDMMRRRR m_P7_DataUrodz = new T_DATA_DDMMRRRR(8,7,0,0, "");
        
        public BlokADIU(string i_symbol)
            :base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbADIU;
        }

        public IPole_Tekst P1_Pesel { get { return m_P1_Pesel; } }
        public IPole_Tekst P2_NIP { get { return m_P2_NIP; } }
        public IPole_Tekst P3_RodzDok { get { return m_P3_RodzDok; } }
        public IPole_Tekst P4_SeriaNrDok { get { return m_P4_SeriaNrDok; } }
        public IPole_Tekst P5_Nazwisko { get { return m_P5_Nazwisko; } }
        public IPole_Tekst P6_ImiePierw { get { return m_P6_ImiePierw; } }
        public IPole_DataDDMMRRRR P7_DataUrodz { get { return m_P7_DataUrodz; } }         
        
    }
}
