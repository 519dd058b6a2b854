/*
 * Holds the data of one DDORSA record as a COM-visible block of typed field objects, split into
 * section "A" and section "B" fields plus two status fields. Every field object is created once,
 * when the block is constructed, and the getters hand out those same instances. Callers therefore
 * read and write values through the returned interfaces, not through setters on the block. The
 * constructor stores the caller's symbol and marks the block type, both through members inherited
 * from DaneBloku.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients find this class by this GUID, so changing it breaks existing registrations.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000294")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDDORSA))]

    public class BlokDDORSA : DaneBloku, IBlokDDORSA
    {
        /// <summary>
        /// The second argument runs 1 to 11 in declaration order, and the fourth restarts at 1
        /// whenever the section letter changes from "A" to "B".
        /// </summary>
        T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31,1,0,1,"A");
        T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22,2,0,2,"A");
        T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1,3,0,3,"A");
        T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11,4,0,4,"A");
        T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4,5,1,1,"B");
        /// <summary>
        /// These three fields share second argument 5 and differ only in the third argument, 1 to
        /// 3; every other field here passes 0 there.
        /// </summary>
        T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1,5,2,1,"B");
        T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1,5,3,1,"B");
        T_SLOWNIK m_PB_2_KodSwPrzer = new T_SLOWNIK(3,6,0,2,"B");
        T_DATA_DDMM m_PB_3_OkrOd_RSA = new T_DATA_DDMM(4,7,0,3,"B");
        T_DATA_DDMM m_PB_4_OkrDo_RSA = new T_DATA_DDMM(4,8,0,4,"B");
        NumberField m_PB_5_LDniZasilk = new NumberField(3,9,0,5,"B");
        UnverifiedTextField m_PB_6_KodChoroby = new UnverifiedTextField(2,10,0,6,"B");
        AmountField m_PB_7_KwotaSw = new AmountField(7,11,0,7,"B");
        
        /// <summary>
        /// The status fields sit outside the 1–11 run, at 101 and 102, with no section letter and
        /// zeros in the third and fourth arguments.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        /// <summary>
        /// base(true) is passed here, as in the other blocks that carry status fields.
        /// </summary>
        public BlokDDORSA(string i_symbol)
            : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDDORSA;
        }
        #region IBlokDDORSA
        /// <summary>
        /// Each getter returns the field object itself, typed as an interface, so a value written
        /// through it persists in this block.
        /// </summary>
        public IPole_Tekst PA_1_Nazwisko
        {
            get { return m_PA_1_Nazwisko; }
        }
        public IPole_Tekst PA_2_ImiePierw
        {
            get { return m_PA_2_ImiePierw; }
        }
        public IPole_Tekst PA_3_TypId
        {
            get { return m_PA_3_TypId; }
        }
        public IPole_Tekst PA_4_Identyfik
        {
            get { return m_PA_4_Identyfik; }
        }
        public IPole_Tekst PB_1_1KodTytUb
        {
            get { return m_PB_1_1KodTytUb; }
        }
        public IPole_Tekst PB_1_2PrDoEm
        {
            get { return m_PB_1_2PrDoEm; }
        }
        public IPole_Tekst PB_1_3StNiep
        {
            get { return m_PB_1_3StNiep; }
        }
        public IPole_Tekst PB_2_KodSwPrzer
        {
            get { return m_PB_2_KodSwPrzer; }
        }
        public IPole_DataDDMM PB_3_OkrOd_RSA
        {
            get { return m_PB_3_OkrOd_RSA; }
        }
        public IPole_DataDDMM PB_4_OkrDo_RSA
        {
            get { return m_PB_4_OkrDo_RSA; }
        }
        public IPole_Liczba PB_5_LDniZasilk
        {
            get { return m_PB_5_LDniZasilk; }
        }
        public IPole_Tekst PB_6_KodChoroby
        {
            get { return m_PB_6_KodChoroby; }
        }
        public IPole_Kwota PB_7_KwotaSw
        {
            get { return m_PB_7_KwotaSw; }
        }

        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }
        #endregion

    }

}
