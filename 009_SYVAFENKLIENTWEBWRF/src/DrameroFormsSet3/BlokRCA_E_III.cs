/*
 * Holds block III of an RCA E form as forty-five fields whose second constructor argument runs
 * from 1 to 42, grouped under letters A to D, plus three fields numbered 101 to 103 with no
 * letter. Each field is created once as a private member, with its numbering fixed in its
 * constructor arguments. A read-only property returns each field typed as IPole_Tekst,
 * IPole_Liczba or IPole_Kwota, so callers read and write values through the field object itself.
 * The constructor only records the symbol and the fixed block type, and COM clients see the class
 * through IBlokRCA_E_III.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet3
{
	/// <summary>
	/// BlokRCA_E_III
	/// </summary>
	[Guid("AC202003-5732-4A28-9CB8-AAC62A000184"),ComVisible(true), ComDefaultInterface(typeof(IBlokRCA_E_III))]
	public class BlokRCA_E_III : WEBWRF.DaneBloku, IBlokRCA_E_III
	{
		/// <summary>
		/// In part A the fourth argument equals the second, 1 to 4, because part A opens the block.
		/// In later parts the fourth argument restarts at 1 for each letter while the second keeps
		/// counting. Each A field has its own type and first argument: 31, 22, 1 and 11.
		/// </summary>
		private WEBWRF.T_LANCUCH_NAZWISKO 	m_PA_1_Nazwisko    = new WEBWRF.T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
        private WEBWRF.T_LANCUCH_IMIE 		m_PA_2_ImiePierw   = new WEBWRF.T_LANCUCH_IMIE(22, 2, 0, 2, "A");
        private WEBWRF.T_SLOWNIK 				       m_PA_3_TypId = new WEBWRF.T_SLOWNIK(1, 3, 0, 3, "A");
        private WEBWRF.T_LANCUCH_LICZBYZNAKI           m_PA_4_Identyfik = new WEBWRF.T_LANCUCH_LICZBYZNAKI(11, 4, 0, 4, "A");
        /// <summary>
        /// The three PB_1 fields share second argument 5 and fourth argument 1, and are told apart
        /// only by the third argument: 1, 2 and 3. Apart from these and the PB_3 pair, every field
        /// in the block passes 0 as third argument.
        /// </summary>
        private WEBWRF.T_SLOWNIK m_PB_1_1KodTytUb = new WEBWRF.T_SLOWNIK(4, 5, 1, 1, "B");
        private WEBWRF.T_SLOWNIK m_PB_1_2PrDoEm = new WEBWRF.T_SLOWNIK(1, 5, 2, 1, "B");
        private WEBWRF.T_SLOWNIK m_PB_1_3StNiep = new WEBWRF.T_SLOWNIK(1, 5, 3, 1, "B");
        /// <summary>
        /// PB_2 moves to second argument 6 with fourth argument 2. So the fourth argument counts
        /// numbered items of part B rather than fields: all three PB_1 fields count as item 1.
        /// </summary>
        private WEBWRF.T_SLOWNIK m_PB_2_InfOPrRPod = new WEBWRF.T_SLOWNIK(1, 6, 0, 2, "B");
        /// <summary>
        /// These are the only T_ULAMEK33 fields in the block. Like PB_1, they share one second
        /// argument (7) and are split by third argument 1 and 2. Both pass 3 first.
        /// </summary>
        private WEBWRF.T_ULAMEK33 m_PB_3_1WymCZPrL = new WEBWRF.T_ULAMEK33(3, 7, 1, 3, "B");
        private WEBWRF.T_ULAMEK33 m_PB_3_2WymCZPrM = new WEBWRF.T_ULAMEK33(3, 7, 2, 3, "B");
        /// <summary>
        /// From PB_4 to the end of part B, each item has its own second argument, and it is always
        /// the fourth plus 4. For example, PB_4 is 8 and 4, and PB_27 is 31 and 27. PB_4 to PB_6
        /// pass 8 first.
        /// </summary>
        private WEBWRF.AmountField m_PB_4_PodWymER = new WEBWRF.AmountField(8, 8, 0, 4, "B");
        private WEBWRF.AmountField m_PB_5_PodWymCh = new WEBWRF.AmountField(8, 9, 0, 5, "B");
        private WEBWRF.AmountField m_PB_6_PodWymWy = new WEBWRF.AmountField(8, 10, 0, 6, "B");
        /// <summary>
        /// PB_7 to PB_26 form five runs of four fields, each passing 7 first, with names stepping
        /// through E, R, CH and WY in the same order in every run.
        /// </summary>
        private WEBWRF.AmountField m_PB_7_KwSklEU_r_N = new WEBWRF.AmountField(7, 11, 0, 7, "B");
        private WEBWRF.AmountField m_PB_8_KwSklRU_r_N = new WEBWRF.AmountField(7, 12, 0, 8, "B");
        private WEBWRF.AmountField m_PB_9_KwSklCHU_r_N = new WEBWRF.AmountField(7, 13, 0, 9, "B");
        private WEBWRF.AmountField m_PB_10_KwSklWYU_r = new WEBWRF.AmountField(7, 14, 0, 10, "B");
        private WEBWRF.AmountField m_PB_11_KwSklEP_r_N = new WEBWRF.AmountField(7, 15, 0, 11, "B");
        private WEBWRF.AmountField m_PB_12_KwSklRP_r_N = new WEBWRF.AmountField(7, 16, 0, 12, "B");
        private WEBWRF.AmountField m_PB_13_KwSklCHP_r = new WEBWRF.AmountField(7, 17, 0, 13, "B");
        private WEBWRF.AmountField m_PB_14_KwSklWYP_r = new WEBWRF.AmountField(7, 18, 0, 14, "B");
        private WEBWRF.AmountField m_PB_15_KwSklEBP_r = new WEBWRF.AmountField(7, 19, 0, 15, "B");
        private WEBWRF.AmountField m_PB_16_KwSklRBP_r = new WEBWRF.AmountField(7, 20, 0, 16, "B");
        private WEBWRF.AmountField m_PB_17_KwSklCHBP_r = new WEBWRF.AmountField(7, 21, 0, 17, "B");
        private WEBWRF.AmountField m_PB_18_KwSklWYBP_r = new WEBWRF.AmountField(7, 22, 0, 18, "B");
        private WEBWRF.AmountField m_PB_19_KwSklEPFRON_r = new WEBWRF.AmountField(7, 23, 0, 19, "B");
        private WEBWRF.AmountField m_PB_20_KwSklRPFRON_r = new WEBWRF.AmountField(7, 24, 0, 20, "B");
        private WEBWRF.AmountField m_PB_21_KwSklCHPFRON_r = new WEBWRF.AmountField(7, 25, 0, 21, "B");
        private WEBWRF.AmountField m_PB_22_KwSklWYPFRON_r = new WEBWRF.AmountField(7, 26, 0, 22, "B");
        private WEBWRF.AmountField m_PB_23_KwSklEFK_r = new WEBWRF.AmountField(7, 27, 0, 23, "B");
        private WEBWRF.AmountField m_PB_24_KwSklRFK_r = new WEBWRF.AmountField(7, 28, 0, 24, "B");
        private WEBWRF.AmountField m_PB_25_KwSklCHFK_r = new WEBWRF.AmountField(7, 29, 0, 25, "B");
        private WEBWRF.AmountField m_PB_26_KwSklWYFK_r = new WEBWRF.AmountField(7, 30, 0, 26, "B");
        private WEBWRF.AmountField m_PB_27_KwObProgE = new WEBWRF.AmountField(7, 31, 0, 27, "B");
        /// <summary>
        /// PIII_PPK and PIII_LACZKWOTASKLAD break the PB_ naming but are still letter B, as items
        /// 28 and 29 at 32 and 33. The last one passes 8 first, where the items before it pass 7.
        /// </summary>
        private WEBWRF.AmountField               m_PIII_PPK = new WEBWRF.AmountField(7, 32, 0, 28, "B");
        private WEBWRF.AmountField m_PIII_LACZKWOTASKLAD = new WEBWRF.AmountField(8, 33, 0, 29, "B");
        /// <summary>
        /// Part C restarts the fourth argument at 1 while the second carries on from 34, so the
        /// second is the fourth plus 33 through PC_5 at 38. PC_1 passes 8 first, and the rest pass
        /// 7.
        /// </summary>
        private WEBWRF.AmountField m_PC_1_PodWymZdr = new WEBWRF.AmountField(8, 34, 0, 1, "C");
        private WEBWRF.AmountField m_PC_2_KwSklZP_r = new WEBWRF.AmountField(7, 35, 0, 2, "C");
        private WEBWRF.AmountField m_PC_3_KwSklZBP_r = new WEBWRF.AmountField(7, 36, 0, 3, "C");
        private WEBWRF.AmountField m_PC_4_KwSklZU_r = new WEBWRF.AmountField(7, 37, 0, 4, "C");
        private WEBWRF.AmountField m_PC_5_KwSklZFK_r = new WEBWRF.AmountField(7, 38, 0, 5, "C");
        /// <summary>
        /// Part D keeps the same pattern with an offset of 38: items 1 to 4 sit at second arguments
        /// 39 to 42.
        /// </summary>
        private WEBWRF.AmountField m_PD_1_KwWypZRodO = new WEBWRF.AmountField(7, 39, 0, 1, "D");
        private WEBWRF.AmountField m_PD_2_KwWypZWych = new WEBWRF.AmountField(7, 40, 0, 2, "D");
        private WEBWRF.AmountField m_PD_3_KwWypZPieO = new WEBWRF.AmountField(7, 41, 0, 3, "D");
        private WEBWRF.AmountField m_PD_4_LKwWypZ = new WEBWRF.AmountField(8, 42, 0, 4, "D");
        /// <summary>
        /// The three UnverifiedTextField members stand outside the lettered parts, with second
        /// arguments 101, 102 and 103, two zeros and an empty letter, the same shape as the fields
        /// of the DRR2 F blocks.
        /// </summary>
        private WEBWRF.UnverifiedTextField m_P101_StatusWr = new WEBWRF.UnverifiedTextField(1, 101, 0, 0, "");
        private WEBWRF.UnverifiedTextField m_P102_StatusPt = new WEBWRF.UnverifiedTextField(1, 102, 0, 0, "");
        private WEBWRF.UnverifiedTextField m_P103_NrSciezWyl = new WEBWRF.UnverifiedTextField(2, 103, 0, 0, "");

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BlokRCA_E_III(string i_symbol) : base(true)
		{
			// The base is built with true, where both DRR2 F blocks pass false. Symbol is whatever
			// the caller gives, and TypBloku is always tbRCA_E_III.
			this.Symbol = i_symbol;
			this.TypBloku = WEBWRF.enTypBloku.tbRCA_E_III;
		}

        /// <summary>
        /// Each getter returns its private field typed as an interface, never as its concrete
        /// class. The two T_LANCUCH types, T_SLOWNIK and UnverifiedTextField are all handed out as
        /// IPole_Tekst.
        /// </summary>
        public WEBWRF.IPole_Tekst PA_1_Nazwisko { 
            get
            {
                return this.m_PA_1_Nazwisko;
            }
        }

        public WEBWRF.IPole_Tekst PA_2_ImiePierw { 
            get
            {
                return this.m_PA_2_ImiePierw;
            }
        }
                           
        /// <summary>
        /// PA_3_TypId is a T_SLOWNIK field but is exposed as plain IPole_Tekst, as are the four
        /// T_SLOWNIK fields PB_1_1 to PB_1_3 and PB_2 below.
        /// </summary>
        public WEBWRF.IPole_Tekst PA_3_TypId {
            get
            {
                return this.m_PA_3_TypId;
            }
        }

        public WEBWRF.IPole_Tekst PA_4_Identyfik {
            get
            {
                return this.m_PA_4_Identyfik;
            }
        }

        public WEBWRF.IPole_Tekst PB_1_1KodTytUb { 
            get { 
                return this.m_PB_1_1KodTytUb; 
            }
        }

        public WEBWRF.IPole_Tekst PB_1_2PrDoEm { 
            get { 
                return this.m_PB_1_2PrDoEm; 
            }
        }

        public WEBWRF.IPole_Tekst PB_1_3StNiep { 
            get { 
                return this.m_PB_1_3StNiep; 
            }
        }

        public WEBWRF.IPole_Tekst PB_2_InfOPrRPod {
            get { 
                return this.m_PB_2_InfOPrRPod; 
            }
        }

        /// <summary>
        /// The PB_3 pair are the only getters typed IPole_Liczba, matching the two T_ULAMEK33
        /// fields behind them.
        /// </summary>
        public WEBWRF.IPole_Liczba PB_3_1WymCZPrL {
            get { 
                return this.m_PB_3_1WymCZPrL; 
            }
        }

        public WEBWRF.IPole_Liczba PB_3_2WymCZPrM {
            get { 
                return this.m_PB_3_2WymCZPrM; 
            }
        }

        /// <summary>
        /// From here down to PD_4_LKwWypZ, every getter returns an AmountField as IPole_Kwota.
        /// </summary>
        public WEBWRF.IPole_Kwota PB_4_PodWymER {
            get { 
                return this.m_PB_4_PodWymER; 
            }
        }

        public WEBWRF.IPole_Kwota PB_5_PodWymCh {
            get { 
                return this.m_PB_5_PodWymCh; 
            }
        }

        public WEBWRF.IPole_Kwota PB_6_PodWymWy {
            get { 
                return this.m_PB_6_PodWymWy; 
            }
        }

        public WEBWRF.IPole_Kwota PB_7_KwSklEU_r_N {
            get { 
                return this.m_PB_7_KwSklEU_r_N; 
            }
        }

        public WEBWRF.IPole_Kwota PB_8_KwSklRU_r_N {
            get { 
                return this.m_PB_8_KwSklRU_r_N; 
            }
        }

        public WEBWRF.IPole_Kwota PB_9_KwSklCHU_r_N {
            get { 
                return this.m_PB_9_KwSklCHU_r_N; 
            }
        }

        public WEBWRF.IPole_Kwota PB_10_KwSklWYU_r {
            get { 
                return this.m_PB_10_KwSklWYU_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_11_KwSklEP_r_N {
            get { 
                return this.m_PB_11_KwSklEP_r_N; 
            }
        }

        public WEBWRF.IPole_Kwota PB_12_KwSklRP_r_N {
            get { 
                return this.m_PB_12_KwSklRP_r_N; 
            }
        }

        public WEBWRF.IPole_Kwota PB_13_KwSklCHP_r {
            get { 
                return this.m_PB_13_KwSklCHP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_14_KwSklWYP_r {
            get { 
                return this.m_PB_14_KwSklWYP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_15_KwSklEBP_r {
            get { 
                return this.m_PB_15_KwSklEBP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_16_KwSklRBP_r {
            get { 
                return this.m_PB_16_KwSklRBP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_17_KwSklCHBP_r {
            get { 
                return this.m_PB_17_KwSklCHBP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_18_KwSklWYBP_r {
            get { 
                return this.m_PB_18_KwSklWYBP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_19_KwSklEPFRON_r {
            get { 
                return this.m_PB_19_KwSklEPFRON_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_20_KwSklRPFRON_r {
            get { 
                return this.m_PB_20_KwSklRPFRON_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_21_KwSklCHPFRON_r {
            get { 
                return this.m_PB_21_KwSklCHPFRON_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_22_KwSklWYPFRON_r {
            get { 
                return this.m_PB_22_KwSklWYPFRON_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_23_KwSklEFK_r {
            get { 
                return this.m_PB_23_KwSklEFK_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_24_KwSklRFK_r {
            get { 
                return this.m_PB_24_KwSklRFK_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_25_KwSklCHFK_r {
            get { 
                return this.m_PB_25_KwSklCHFK_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_26_KwSklWYFK_r {
            get { 
                return this.m_PB_26_KwSklWYFK_r; 
            }
        }

        public WEBWRF.IPole_Kwota PB_27_KwObProgE {
            get { 
                return this.m_PB_27_KwObProgE; 
            }
        }
                             
        /// <summary>
        /// PIII_PPK is item 28 of part B even though its name does not start with PB_.
        /// </summary>
        public WEBWRF.IPole_Kwota PIII_PPK {
            get {
                return this.m_PIII_PPK;
            }
        }

        public WEBWRF.IPole_Kwota PIII_LACZKWOTASKLAD { 
            get { 
                return this.m_PIII_LACZKWOTASKLAD; 
            }
        }


        /// <summary>
        /// The part C getters follow the fields' order: items 1 to 5, numbered 34 to 38 overall.
        /// </summary>
        public WEBWRF.IPole_Kwota PC_1_PodWymZdr {
            get { 
                return this.m_PC_1_PodWymZdr; 
            }
        }

        public WEBWRF.IPole_Kwota PC_2_KwSklZP_r {
            get { 
                return this.m_PC_2_KwSklZP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PC_3_KwSklZBP_r {
            get { 
                return this.m_PC_3_KwSklZBP_r; 
            }
        }

        public WEBWRF.IPole_Kwota PC_4_KwSklZU_r {
            get { 
                return this.m_PC_4_KwSklZU_r; 
            }
        }

        public WEBWRF.IPole_Kwota PC_5_KwSklZFK_r {
            get { 
                return this.m_PC_5_KwSklZFK_r; 
            }
        }

        /// <summary>
        /// The part D getters run over items 1 to 4, numbered 39 to 42 overall.
        /// </summary>
        public WEBWRF.IPole_Kwota PD_1_KwWypZRodO {
            get { 
                return this.m_PD_1_KwWypZRodO; 
            }
        }

        public WEBWRF.IPole_Kwota PD_2_KwWypZWych {
            get { 
                return this.m_PD_2_KwWypZWych; 
            }
        }

        public WEBWRF.IPole_Kwota PD_3_KwWypZPieO {
            get { 
                return this.m_PD_3_KwWypZPieO; 
            }
        }

        /// <summary>
        /// PD_4_LKwWypZ is the last numbered field, at 42. Like PIII_LACZKWOTASKLAD at the end of
        /// part B, it passes 8 first, where the items before it in its part pass 7.
        /// </summary>
        public WEBWRF.IPole_Kwota PD_4_LKwWypZ {
            get { 
                return this.m_PD_4_LKwWypZ; 
            }
        }

		///<summary>
		///STATUS SKONTROLOWANIA SCIEZKI WYLICZEŃ PDOCH i SKŁ
		///</summary>
        public WEBWRF.IPole_Tekst P101_StatusWr { 
            // The status getters return their UnverifiedTextField members as IPole_Tekst, the same
            // interface as the lettered text fields.
            get { 
                return this.m_P101_StatusWr; 
            }
        }

		///<summary>
		///STATUS PODSUMOWANIA DANYCH W TYM STATUS SCIEZKI WYLICZEN
		///</summary>
        public WEBWRF.IPole_Tekst P102_StatusPt { 
            get { 
                return this.m_P102_StatusPt; 
            }
        }

		///<summary>
		///NUMER SCIEZKI WYLICZEN W KTOREJ BYLY ROBIONE KALKULACJE, WERYFIKACJE. PODSUMOWANIA
		///</summary>
        public WEBWRF.IPole_Tekst P103_NrSciezWyl { 
            // P103_NrSciezWyl is the only status field whose member passes 2 first; the other two
            // pass 1.
            get { 
                return this.m_P103_NrSciezWyl; 
            }
        }

	} // BlokRCA_E_III
}
