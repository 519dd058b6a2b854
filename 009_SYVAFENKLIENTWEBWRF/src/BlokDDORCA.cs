/*
 * Defines a COM-visible data block that holds one field object per form entry, grouped into
 * sections A, B and C, plus three status entries kept outside those sections. Each field is
 * created by its own initializer with a fixed set of constructor arguments, and these initializers
 * run before the base constructor. The constructor then stamps the block with the caller's symbol
 * and its block type. Getter-only properties hand out those same field objects through interface
 * types, so callers work through the returned objects rather than through the block itself.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The three attributes register the class for COM under its own class GUID and make
    /// IBlokDDORCA the interface that COM clients get by default. The GUID must stay distinct from
    /// every other registered class, including BlokDDORNA, whose GUID differs only in its last
    /// digits.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000290")]
    [ComDefaultInterface(typeof(IBlokDDORCA))]
    public class BlokDDORCA : DaneBloku, IBlokDDORCA
    {
        /// <summary>
        /// In every declaration the second argument counts up by one per entry across all sections,
        /// the fourth restarts at 1 in each section, and the fifth names the section. For example,
        /// the surname field is entry 1 overall and entry 1 of section A.
        /// </summary>
        T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
        T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 2, 0, 2, "A");
        T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 3, 0, 3, "A");
        T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 4, 0, 4, "A");
        /// <summary>
        /// The three B.1 fields share second argument 5 and fourth argument 1, and only the third
        /// argument, 1 to 3, tells them apart. Elsewhere the third argument is 0, except for the
        /// pair at 7 below.
        /// </summary>
        T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 5, 1, 1, "B");
        T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 5, 2, 1, "B");
        T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 5, 3, 1, "B");
        T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 6, 0, 2, "B");
        T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 7, 1, 3, "B");
        T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 7, 2, 3, "B");
        AmountField m_PB_4_PodWymER = new AmountField(8, 8, 0, 4, "B");
        AmountField m_PB_5_PodWymCIW = new AmountField(8, 9, 0, 5, "B");
        AmountField m_PB_6_PodWymZdr = new AmountField(8, 10, 0, 6, "B");
        AmountField m_PB_7_KwSklEU_r = new AmountField(7, 11, 0, 7, "B");
        AmountField m_PB_8_KwSklRU_r = new AmountField(7, 12, 0, 8, "B");
        AmountField m_PB_9_KwSklCh_r = new AmountField(7, 13, 0, 9, "B");
        AmountField m_PB_10_KwSklZdr = new AmountField(7, 14, 0, 10, "B");
        AmountField m_PB_11_KwSklEP_r = new AmountField(7, 15, 0, 11, "B");
        AmountField m_PB_12_KwSklRP_r = new AmountField(7, 16, 0, 12, "B");
        AmountField m_PB_13_KwSklWyp = new AmountField(7, 17, 0, 13, "B");
        AmountField m_PB_14_KwObProgE = new AmountField(7, 18, 0, 14, "B");
        AmountField m_PB_15_LKwSkl = new AmountField(8, 19, 0, 15, "B");
        /// <summary>
        /// Section C restarts the fourth argument at 1 while the second carries on from 19 to 20,
        /// so the running count reaches 25 at the last field of C.
        /// </summary>
        NumberField m_PC_1_LOsZasRodz = new NumberField(2, 20, 0, 1, "C");
        AmountField m_PC_2_KwWypZRodO = new AmountField(7, 21, 0, 2, "C");
        AmountField m_PC_3_KwWypZWych = new AmountField(7, 22, 0, 3, "C");
        NumberField m_PC_4_LOsZasPiel = new NumberField(2, 23, 0, 4, "C");
        AmountField m_PC_5_KwWypZPieO = new AmountField(7, 24, 0, 5, "C");
        AmountField m_PC_6_LKwWypZ = new AmountField(8, 25, 0, 6, "C");

        /// <summary>
        /// The status entries use second arguments 101 to 103, an empty section letter and zeros
        /// for the third and fourth arguments, which keeps them apart from the numbered A to C
        /// entries.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

        /// <summary>
        /// All field initializers have already run when base(true) is entered, so the fields exist
        /// during the base constructor. Symbol and TypBloku are assigned only after it returns.
        /// </summary>
        public BlokDDORCA(string i_symbol) : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDDORCA;
        }

        /// <summary>
        /// Each property has no setter and returns the stored field object itself, so every read
        /// gives the same instance. Dictionary fields are exposed as IPole_Tekst, while fraction
        /// and count fields are exposed as IPole_Liczba.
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

        public IPole_Tekst PB_2_InfOPrRPod
        {
            get { return m_PB_2_InfOPrRPod; }
        }

        public IPole_Liczba PB_3_1WymCZPrL
        {
            get { return m_PB_3_1WymCZPrL; }
        }

        public IPole_Liczba PB_3_2WymCZPrM
        {
            get { return m_PB_3_2WymCZPrM; }
        }

        public IPole_Kwota PB_4_PodWymER
        {
            get { return m_PB_4_PodWymER; }
        }

        public IPole_Kwota PB_5_PodWymCIW
        {
            get { return m_PB_5_PodWymCIW; }
        }

        public IPole_Kwota PB_6_PodWymZdr
        {
            get { return m_PB_6_PodWymZdr; }
        }

        public IPole_Kwota PB_7_KwSklEU_r
        {
            get { return m_PB_7_KwSklEU_r; }
        }

        public IPole_Kwota PB_8_KwSklRU_r
        {
            get { return m_PB_8_KwSklRU_r; }
        }

        public IPole_Kwota PB_9_KwSklCh_r
        {
            get { return m_PB_9_KwSklCh_r; }
        }

        public IPole_Kwota PB_10_KwSklZdr
        {
            get { return m_PB_10_KwSklZdr; }
        }

        public IPole_Kwota PB_11_KwSklEP_r
        {
            get { return m_PB_11_KwSklEP_r; }
        }

        public IPole_Kwota PB_12_KwSklRP_r
        {
            get { return m_PB_12_KwSklRP_r; }
        }

        public IPole_Kwota PB_13_KwSklWyp
        {
            get { return m_PB_13_KwSklWyp; }
        }

        public IPole_Kwota PB_14_KwObProgE
        {
            get { return m_PB_14_KwObProgE; }
        }

        public IPole_Kwota PB_15_LKwSkl
        {
            get { return m_PB_15_LKwSkl; }
        }

        public IPole_Liczba PC_1_LOsZasRodz
        {
            get { return m_PC_1_LOsZasRodz; }
        }

        public IPole_Kwota PC_2_KwWypZRodO
        {
            get { return m_PC_2_KwWypZRodO; }
        }

        public IPole_Kwota PC_3_KwWypZWych
        {
            get { return m_PC_3_KwWypZWych; }
        }

        public IPole_Liczba PC_4_LOsZasPiel
        {
            get { return m_PC_4_LOsZasPiel; }
        }

        public IPole_Kwota PC_5_KwWypZPieO
        {
            get { return m_PC_5_KwWypZPieO; }
        }

        public IPole_Kwota PC_6_LKwWypZ
        {
            get { return m_PC_6_LKwWypZ; }
        }

        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

        public IPole_Tekst PNrSciezWyl
        {
            get { return m_PNrSciezWyl; }
        }
    }
}
