/*
 * Holds a correspondence address block of ten field objects whose second constructor argument runs
 * 1 to 10 in step with the P number in each name. The constructor stores the caller's symbol and
 * fixes the block type to tbADKP, and the getters return the fields under interface types for COM
 * clients using IBlokADKP.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Adres korespondencyjny dla Przedstawiciela/Pełnomocnika (—adres zameldowania przedstawiciela).
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000008")]
    [ComDefaultInterface(typeof(IBlokADKP))]
    [ComVisible(true)]
    public class BlokADKP : DaneBloku, IBlokADKP
	{
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5,1,0,0, "");
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26,2,0,0, "");
        T_LANCUCH_NAZWA m_P3_Ulica = new T_LANCUCH_NAZWA(30,3,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P4_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7,4,0,0, "");
        T_LANCUCH_LICZBYZNAKI m_P5_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7,5,0,0, "");
        /// <summary>
        /// P6 is a T_NR_TELEFONU like P8 and P9, so P7_SkrPocztowa sits one place later than in
        /// BlokADKB; keep the name, the constructor argument and the getter numbering aligned when
        /// reordering.
        /// </summary>
        T_NR_TELEFONU m_P6_TelDoTeletr = new T_NR_TELEFONU(12,6,0,0, "");
        T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_SkrPocztowa = new T_LANCUCH_LICZBYZNAKISEPARATORY(5,7,0,0, "");
        T_NR_TELEFONU m_P8_Telefon = new T_NR_TELEFONU(12,8,0,0, "");
        T_NR_TELEFONU m_P9_Faks = new T_NR_TELEFONU(12,9,0,0, "");
        T_EMAIL m_P10_AdrPocztyEl = new T_EMAIL(30,10,0,0, "");
		
        /// <summary>
        /// The symbol passed in is stored unchanged, while the block type does not depend on it.
        /// </summary>
        public BlokADKP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbADKP;
        }

        public IPole_Liczba P1_KodPocztowy {get {return m_P1_KodPocztowy;}}
        public IPole_Tekst  P2_Miejscowosc {get {return m_P2_Miejscowosc;}}
        public IPole_Tekst  P3_Ulica {get {return m_P3_Ulica;}}
        public IPole_Tekst  P4_NumerDomu {get {return m_P4_NumerDomu;}}
        public IPole_Tekst  P5_NumerLokalu {get {return m_P5_NumerLokalu;}}
        public IPole_Tekst  P6_TelDoTeletr {get {return m_P6_TelDoTeletr;}}
        public IPole_Tekst  P7_SkrPocztowa {get {return m_P7_SkrPocztowa;}}
        public IPole_Tekst  P8_Telefon {get {return m_P8_Telefon;}}
        public IPole_Tekst  P9_Faks {get {return m_P9_Faks;}}
        public IPole_Tekst  P10_AdrPocztyEl {get {return m_P10_AdrPocztyEl;}}
	}
}
