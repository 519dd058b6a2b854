using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region Usługi aktywujące symulację wariantu zestawienia informacji: C*

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/IODZ

    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/IODZ", 
    /// czyli "Informacje o przedsiębiorstwie'.
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/IODZ, 
    ///   opis atrybutów elementu C*/IODZ - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000124")]
    [ComDefaultInterface(typeof(IBlokC_IODZ))]
    public class BlokC_IODZ : DaneBloku, IBlokC_IODZ
    {
		#region Dane prywatne
		
        /// <summary>
        /// The first constructor argument is the field width and the second is the field number,
        /// with P1 mapped to 1. The third argument holds the sub-number, so P3_1 becomes (3, 1).
        /// Every field here starts with an empty string.
        /// </summary>
        private UnverifiedTextField m_P1_KodZawodu = new UnverifiedTextField(7, 1, 0, 0, "");
        private T_SLOWNIK m_P2_KodPrSzW = new T_SLOWNIK(9, 2, 0, 0, "");
        /// <summary>
        /// P3_1 and P3_2 share field number 3 and differ only in the sub-number. Give them distinct
        /// sub-numbers so the two dates of one period stay told apart.
        /// </summary>
        private T_DATA_DDMMRRRR m_P3_1OkrPrSzWOd = new T_DATA_DDMMRRRR(8, 3, 1, 0, "");
        private T_DATA_DDMMRRRR m_P3_2OkrPrSzWDo = new T_DATA_DDMMRRRR(8, 3, 2, 0, "");

		#endregion
        
        /// <summary>
        /// Every block is built from the symbol the caller passes in. TypBloku is fixed per class,
        /// so code that switches on the block type can rely on it matching the concrete class.
        /// </summary>
        public BlokC_IODZ(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_IODZ;
        }		

        /// <summary>
        /// Each property returns the private field object itself through its interface. Values a
        /// COM client sets therefore land in this block's own field.
        /// </summary>
        public IPole_Tekst P1_KodZawodu { get { return m_P1_KodZawodu; } }
        public IPole_Tekst P2_KodPrSzW { get { return m_P2_KodPrSzW; } }
        public IPole_DataDDMMRRRR P3_1OkrPrSzWOd { get { return m_P3_1OkrPrSzWOd; } }
        public IPole_DataDDMMRRRR P3_2OkrPrSzWDo { get { return m_P3_2OkrPrSzWDo; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/NSW
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/NSW", 
	/// czyli "Numery śladów w księgach DRAMERO dok. wyliczeniowej".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/NSW, 
    ///   opis atrybutów elementu C*/NSW - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000126")]
    [ComDefaultInterface(typeof(IBlokC_NSW))]
    public class BlokC_NSW : DaneBloku, IBlokC_NSW
    {
		#region Dane prywatne
        /// <summary>
        /// Field number 101 stands outside the P1..Pn numbering the other blocks use. Keep it as is
        /// so the position does not clash with numbered fields.
        /// </summary>
        private UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 101, 0, 0, "");

		#endregion
        
        /// <summary>
        /// The GUID on this class, like on the others, identifies it to COM clients. It has to stay
        /// unchanged and unique across blocks, or registered clients bind to the wrong class.
        /// </summary>
        public BlokC_NSW(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_NSW;
        }
		

        public IPole_Tekst PNrSciezWyl { get { return m_PNrSciezWyl; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPL1
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPL1", 
	/// czyli "Oświadczenie płatnika B o niewypłacaniu ubezpieczonym i członkom ich rodzin z wypłaty w okresie od/do ” (niestrukturalne).
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/OPL1, 
    ///   opis atrybutów elementu C*/OPL1 - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000128")]
    [ComDefaultInterface(typeof(IBlokC_OPL1))]
    public class BlokC_OPL1 : DaneBloku, IBlokC_OPL1
    {
		#region Dane prywatne
		
        /// <summary>
        /// The width of 8 matches the DDMMRRRR layout: two day digits, two month digits and four
        /// year digits.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		#endregion
        
        public BlokC_OPL1(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_OPL1;
        }
		

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPL2
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPL2", 
	/// czyli "Oświadczenie płatnika B o wypłaceniu ubezpieczonemu/ubezpieczonym i członkom ich rodzin kwot ujętych na wykazie wypłat w okresie od/do" (niestrukturalne).
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/OPL2, 
    ///   opis atrybutów elementu C*/OPL2 - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000130")]
    [ComDefaultInterface(typeof(IBlokC_OPL2))]
    public class BlokC_OPL2 : DaneBloku, IBlokC_OPL2
    {
		#region Dane prywatne
		
        /// <summary>
        /// This field has the same width and position as in BlokC_OPL1. Only the block type set in
        /// the constructor tells the two statements apart.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		#endregion
        
        public BlokC_OPL2(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_OPL2;
        }
		

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPLR
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPLR", 
	/// czyli "Oświadczenie płatnika B o wypłaceniu renty i indywidualnego zasiłku przedemerytalnego w okresie od/do” (niestrukturalne).
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/OPLR, 
    ///   opis atrybutów elementu C*/OPLR - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000132")]
    [ComDefaultInterface(typeof(IBlokC_OPLR))]
    public class BlokC_OPLR : DaneBloku, IBlokC_OPLR
    {
		#region Dane prywatne
		
        /// <summary>
        /// This field matches BlokC_OPL1 and BlokC_OPL2. The block type alone separates this
        /// statement from them.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		#endregion
        
        public BlokC_OPLR(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_OPLR;
        }
		

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPLS
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/OPLS", 
	/// czyli "Oświadczenie płatnika B o wypłaceniu składki zdrowotnej ze świadczenia w okresie od/do” (niestrukturalne).
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/OPLS, 
    ///   opis atrybutów elementu C*/OPLS - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000134")]
    [ComDefaultInterface(typeof(IBlokC_OPLS))]
    public class BlokC_OPLS : DaneBloku, IBlokC_OPLS
    {
		#region Dane prywatne
		
        /// <summary>
        /// This field matches the other payer statement blocks. The block type alone separates this
        /// one from them.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		#endregion
        
        public BlokC_OPLS(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_OPLS;
        }
		

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/PPDB
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/PPDB", 
	/// czyli "Posiadane prawo do kierowania pojazdem
	///        (prawo jazdy)".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/PPDB, 
    ///   opis atrybutów elementu C*/PPDB - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000136")]
    [ComDefaultInterface(typeof(IBlokC_PPDB))]
    public class BlokC_PPDB : DaneBloku, IBlokC_PPDB
    {
		#region Dane prywatne
		
        /// <summary>
        /// A dictionary field of width 2, so a code from its dictionary may take at most two
        /// characters.
        /// </summary>
        private T_SLOWNIK m_P1_PodPozrolDzia = new T_SLOWNIK(2, 1, 0, 0, "");
        /// <summary>
        /// This number may mix digits, letters and separators. The limit is 15 characters.
        /// </summary>
        private T_LANCUCH_LICZBYZNAKISEPARATORY m_P2_NrUprawnienia = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 2, 0, 0, "");
        private T_LANCUCH_NAZWA m_P3_NOrganuWydUpr = new T_LANCUCH_NAZWA(72, 3, 0, 0, "");
        private T_DATA_DDMMRRRR m_P4_DataWydUpr = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        private T_DATA_DDMMRRRR m_P5_DataPowObUb = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");

		#endregion
        
        public BlokC_PPDB(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_PPDB;
        }
		

        public IPole_Tekst P1_PodPozrolDzia { get { return m_P1_PodPozrolDzia; } }
        public IPole_Tekst P2_NrUprawnienia { get { return m_P2_NrUprawnienia; } }
        public IPole_Tekst P3_NOrganuWydUpr { get { return m_P3_NOrganuWydUpr; } }
        public IPole_DataDDMMRRRR P4_DataWydUpr { get { return m_P4_DataWydUpr; } }
        public IPole_DataDDMMRRRR P5_DataPowObUb { get { return m_P5_DataPowObUb; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/RIVDRA
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/RIVDRA", 
	/// czyli "Kwoty do zwrotu i zapłaty z dokumentu rozliczeniowego w postaci elektronicznej".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/RIVDRA, 
    ///   opis atrybutów elementu C*/RIVDRA - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000138")]
    [ComDefaultInterface(typeof(IBlokC_RIVDRA))]
    public class BlokC_RIVDRA : DaneBloku, IBlokC_RIVDRA
    {
		#region Dane prywatne
		
        /// <summary>
        /// Amount fields use width 11 for the final to-refund and to-pay totals. The itemised
        /// amounts in the other blocks use width 10.
        /// </summary>
        private AmountField m_P1_KwDoZwrotu_vi = new AmountField(11, 1, 0, 0, "");
        private AmountField m_P2_KwDoZapP_vi = new AmountField(11, 2, 0, 0, "");

		#endregion
        
        public BlokC_RIVDRA(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_RIVDRA;
        }
		

        public IPole_Kwota P1_KwDoZwrotu_vi { get { return m_P1_KwDoZwrotu_vi; } }
        public IPole_Kwota P2_KwDoZapP_vi { get { return m_P2_KwDoZapP_vi; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/STS
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/STS", 
	/// czyli "Status płatnika składek po dokonaniu zgłoszenia lub aktualizacji zgłoszenia płatnika składek".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/STS, 
    ///   opis atrybutów elementu C*/STS - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000140")]
    [ComDefaultInterface(typeof(IBlokC_STS))]
    public class BlokC_STS : DaneBloku, IBlokC_STS
    {
		#region Dane prywatne
		
        /// <summary>
        /// The two status fields hold one character each. They sit at positions 101 and 102, beside
        /// each other and outside the P1..Pn numbering.
        /// </summary>
        private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");

		#endregion
        
        public BlokC_STS(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_STS;
        }
		

        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/TYUB
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/TYUB", 
	/// czyli "Informacje o tytule do wcześniejszych emerytur pomostowych".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/TYUB, 
    ///   opis atrybutów elementu C*/TYUB - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000142")]
    [ComDefaultInterface(typeof(IBlokC_TYUB))]
    public class BlokC_TYUB : DaneBloku, IBlokC_TYUB
    {
		#region Dane prywatne
		
	    /// <summary>
	    /// All three fields share field number 1 and take sub-numbers 1 to 3. Together they form
	    /// one composite title code of width 4 + 1 + 1.
	    /// </summary>
	    private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
	    private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
	    private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");

		#endregion
        
        public BlokC_TYUB(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_TYUB;
        }
		

        public IPole_Tekst P1_1KodTytUb { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst P1_2PrDoEm { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/TYUBZ
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/TYUBZ", 
	/// czyli "Informacje o tytule do wcześniejszych emerytur pomostowych od pracodawcy ze zgłoszenia płatnika". 
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/TYUBZ, 
    ///   opis atrybutów elementu C*/TYUBZ - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000144")]
    [ComDefaultInterface(typeof(IBlokC_TYUBZ))]
    public class BlokC_TYUBZ : DaneBloku, IBlokC_TYUBZ
    {
		#region Dane prywatne
		
	    /// <summary>
	    /// This block has the same layout as BlokC_TYUB. Keep the two in step if the title code
	    /// format changes.
	    /// </summary>
	    private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
	    private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
	    private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");

		#endregion
        
        public BlokC_TYUBZ(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_TYUBZ;
        }
		

        public IPole_Tekst P1_1KodTytUb { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst P1_2PrDoEm { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/WUBD
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/WUBD", 
	/// czyli "Wypadek/zgon w czasie podróży służbowej".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/WUBD, 
    ///   opis atrybutów elementu C*/WUBD - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000146")]
    [ComDefaultInterface(typeof(IBlokC_WUBD))]
    public class BlokC_WUBD : DaneBloku, IBlokC_WUBD
    {
		#region Dane prywatne
		
        /// <summary>
        /// The first three fields repeat the composite title code from BlokC_TYUB, with 4 + 1 + 1
        /// characters under field 1.
        /// </summary>
        private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        private T_DATA_DDMMRRRR m_P2_OdDniaUbEm = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        /// <summary>
        /// The title code here is a separate dictionary field of width 3, at field number 3.
        /// </summary>
        private T_SLOWNIK m_P3_KodTytWyrUb = new T_SLOWNIK(3, 3, 0, 0, "");

		#endregion
        
        public BlokC_WUBD(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_WUBD;
        }		

        public IPole_Tekst P1_1KodTytUb { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst P1_2PrDoEm { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
        public IPole_DataDDMMRRRR P2_OdDniaUbEm { get { return m_P2_OdDniaUbEm; } }
        public IPole_Tekst P3_KodTytWyrUb { get { return m_P3_KodTytWyrUb; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZDKRPS
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZDKRPS", 
	/// czyli "Zużyta w danym kwartale roku podstawa zwolnień - pracownik samozatrudniony" .
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZDKRPS, 
    ///   opis atrybutów elementu C*/ZDKRPS - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000148")]
    [ComDefaultInterface(typeof(IBlokC_ZDKRPS))]
    public class BlokC_ZDKRPS : DaneBloku, IBlokC_ZDKRPS
    {
		#region Dane prywatne
		
        /// <summary>
        /// The first field takes digits and letters up to 5 characters. The count fields that
        /// follow take at most 6 digits each.
        /// </summary>
        private T_LANCUCH_LICZBYZNAKI m_P1_RDzialPKD = new T_LANCUCH_LICZBYZNAKI(5, 1, 0, 0, "");
        private NumberField m_P2_LPSzkWyp = new NumberField(6, 2, 0, 0, "");
        private NumberField m_P3_LPSzWypSmc = new NumberField(6, 3, 0, 0, "");
        private NumberField m_P4_LZTrwaRzag = new NumberField(6, 4, 0, 0, "");

		#endregion
        
        public BlokC_ZDKRPS(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZDKRPS;
        }		

        public IPole_Tekst P1_RDzialPKD { get { return m_P1_RDzialPKD; } }
        public IPole_Liczba P2_LPSzkWyp { get { return m_P2_LPSzkWyp; } }
        public IPole_Liczba P3_LPSzWypSmc { get { return m_P3_LPSzWypSmc; } }
        public IPole_Liczba P4_LZTrwaRzag { get { return m_P4_LZTrwaRzag; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji:  C*/ZDRAV
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji:  C*/ZDRAV", 
	/// czyli "Składka zdrowotna z deklaracji rozliczeniowej".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZDRAV, 
    ///   opis atrybutów elementu C*/ZDRAV - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000150")]
    [ComDefaultInterface(typeof(IBlokC_ZDRAV))]
    public class BlokC_ZDRAV : DaneBloku, IBlokC_ZDRAV
    {
		#region Dane prywatne
		
        /// <summary>
        /// The two contribution amounts use width 10. The amount due in P3 uses width 11, one more
        /// than the parts listed before it.
        /// </summary>
        private AmountField m_P1_KwNalSklFP = new AmountField(10, 1, 0, 0, "");
        private AmountField m_P2_KwNalSkFGSP = new AmountField(10, 2, 0, 0, "");
        private AmountField m_P3_KwZapl_viii = new AmountField(11, 3, 0, 0, "");

		#endregion
        
        public BlokC_ZDRAV(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZDRAV;
        }		

        public IPole_Kwota P1_KwNalSklFP { get { return m_P1_KwNalSklFP; } }
        public IPole_Kwota P2_KwNalSkFGSP { get { return m_P2_KwNalSkFGSP; } }
        public IPole_Kwota P3_KwZapl_viii { get { return m_P3_KwZapl_viii; } }
    }
    #endregion 

    #region Usługa aktywująca symulację wariantu zestawienia informacji:  C*/ZESKLFPOM
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji:  C*/ZESKLFPOM",
	/// czyli "Zestawienie składanych formularzy P i SWIADCZENIA".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZESKLFPOM, 
    ///   opis atrybutów elementu C*/ZESKLFPOM - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000152")]
    [ComDefaultInterface(typeof(IBlokC_ZESKLFPOM))]
    public class BlokC_ZESKLFPOM : DaneBloku, IBlokC_ZESKLFPOM
    {
		#region Dane prywatne
		
        /// <summary>
        /// The two counts are number fields of width 6. The sum of contributions is an amount field
        /// of width 11.
        /// </summary>
        private NumberField m_P1_LPRSKLADFEP = new NumberField(6, 1, 0, 0, "");
        private NumberField m_P2_LSTANPRSZW = new NumberField(6, 2, 0, 0, "");
        private AmountField m_P3_SSKLADFEP = new AmountField(11, 3, 0, 0, "");

		#endregion
        
        public BlokC_ZESKLFPOM(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZESKLFPOM;
        }		

        public IPole_Liczba P1_LPRSKLADFEP { get { return m_P1_LPRSKLADFEP; } }
        public IPole_Liczba P2_LSTANPRSZW { get { return m_P2_LSTANPRSZW; } }
        public IPole_Kwota P3_SSKLADFEP { get { return m_P3_SSKLADFEP; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZSDRA
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZSDRA".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZSDRA, 
    ///   opis atrybutów elementu C*/ZSDRA - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000154")]
    [ComDefaultInterface(typeof(IBlokC_ZSDRA))]
    public class BlokC_ZSDRA : DaneBloku, IBlokC_ZSDRA
    {
		#region Dane prywatne
		
        /// <summary>
        /// P1 to P4 are itemised amounts of width 10. P5, the amount to pay, uses width 11.
        /// </summary>
        private AmountField m_P1_KwSkDPrzPl = new AmountField(10, 1, 0, 0, "");
        private AmountField m_P2_KwSkladFPFK = new AmountField(10, 2, 0, 0, "");
        private AmountField m_P3_KWSKLADFZBP = new AmountField(10, 3, 0, 0, "");
        private AmountField m_P4_KwNalezWy = new AmountField(10, 4, 0, 0, "");
        private AmountField m_P5_KwZap = new AmountField(11, 5, 0, 0, "");

		#endregion
        
        public BlokC_ZSDRA(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZSDRA;
        }		

        public IPole_Kwota P1_KwSkDPrzPl { get { return m_P1_KwSkDPrzPl; } }
        public IPole_Kwota P2_KwSkladFPFK { get { return m_P2_KwSkladFPFK; } }
        public IPole_Kwota P3_KWSKLADFZBP { get { return m_P3_KWSKLADFZBP; } }
        public IPole_Kwota P4_KwNalezWy { get { return m_P4_KwNalezWy; } }
        public IPole_Kwota P5_KwZap { get { return m_P5_KwZap; } }
    }
    #endregion
    
    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZSDRAI
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZSDRAI",
    /// czyli "Zestawienie sum kwot składek i kosztów przypadających do pobrania z wykazu deklaracji rozliczeniowej".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZSDRAI, 
    ///   opis atrybutów elementu C*/ZSDRAI - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000156")]
    [ComDefaultInterface(typeof(IBlokC_ZSDRAI))]
    public class BlokC_ZSDRAI : DaneBloku, IBlokC_ZSDRAI
    {
		#region Dane prywatne
		
        /// <summary>
        /// P1 through P31 all use width 10. Only the closing amount in P32 widens to 11.
        /// </summary>
        private AmountField m_P1_SSklUbEm = new AmountField(10, 1, 0, 0, "");
        private AmountField m_P2_SSklUbR = new AmountField(10, 2, 0, 0, "");
        private AmountField m_P3_SSklUbEmR = new AmountField(10, 3, 0, 0, "");
        private AmountField m_P4_KwSkEmFUbD = new AmountField(10, 4, 0, 0, "");
        private AmountField m_P5_KwSkRenFUb = new AmountField(10, 5, 0, 0, "");
        private AmountField m_P6_SumaKwEmRFPUb = new AmountField(10, 6, 0, 0, "");
        private AmountField m_P7_KwSkEmFPl = new AmountField(10, 7, 0, 0, "");
        private AmountField m_P8_KwSkRenFPl = new AmountField(10, 8, 0, 0, "");
        private AmountField m_P9_SKwEmIRenPPl = new AmountField(10, 9, 0, 0, "");
        private AmountField m_P10_KwSkEmBPD = new AmountField(10, 10, 0, 0, "");
        private AmountField m_P11_KwSkRenFBP = new AmountField(10, 11, 0, 0, "");
        private AmountField m_P12_SumaKwEmRPBP = new AmountField(10, 12, 0, 0, "");
        private AmountField m_P13_KwSkEmFPf = new AmountField(10, 13, 0, 0, "");
        private AmountField m_P14_KwSkRenFPf = new AmountField(10, 14, 0, 0, "");
        private AmountField m_P15_SKwEmIRenPPf = new AmountField(10, 15, 0, 0, "");
        private AmountField m_P16_KwSkEmFKD = new AmountField(10, 16, 0, 0, "");
        private AmountField m_P17_KwSkRenFFK = new AmountField(10, 17, 0, 0, "");
        private AmountField m_P18_SKwEmIRenPFK = new AmountField(10, 18, 0, 0, "");
        private AmountField m_P19_SSklUbCh = new AmountField(10, 19, 0, 0, "");
        private AmountField m_P20_SSklUbWyp = new AmountField(10, 20, 0, 0, "");
        private AmountField m_P21_SSklUbChWyp = new AmountField(10, 21, 0, 0, "");
        private AmountField m_P22_KwSkChUbD = new AmountField(10, 22, 0, 0, "");
        private AmountField m_P23_KwSkWFUb = new AmountField(10, 23, 0, 0, "");
        private AmountField m_P24_SKwChIWypPUb = new AmountField(10, 24, 0, 0, "");
        private AmountField m_P25_KwSkWFPl = new AmountField(10, 25, 0, 0, "");
        private AmountField m_P26_SKwChIWypPPl = new AmountField(10, 26, 0, 0, "");
        private AmountField m_P27_KwSkChFPf = new AmountField(10, 27, 0, 0, "");
        private AmountField m_P28_KwSkWFPf = new AmountField(10, 28, 0, 0, "");
        private AmountField m_P29_SKwChIWypPPf = new AmountField(10, 29, 0, 0, "");
        private AmountField m_P30_KwSkWFFK = new AmountField(10, 30, 0, 0, "");
        private AmountField m_P31_SKwChIWypPFK = new AmountField(10, 31, 0, 0, "");
        /// <summary>
        /// This is the only field of width 11 in this block.
        /// </summary>
        private AmountField m_P32_KwSkSpol = new AmountField(11, 32, 0, 0, "");

		#endregion
        
        public BlokC_ZSDRAI(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZSDRAI;
        }		

        public IPole_Kwota P1_SSklUbEm { get { return m_P1_SSklUbEm; } }
        public IPole_Kwota P2_SSklUbR { get { return m_P2_SSklUbR; } }
        public IPole_Kwota P3_SSklUbEmR { get { return m_P3_SSklUbEmR; } }
        public IPole_Kwota P4_KwSkEmFUbD { get { return m_P4_KwSkEmFUbD; } }
        public IPole_Kwota P5_KwSkRenFUb { get { return m_P5_KwSkRenFUb; } }
        public IPole_Kwota P6_SumaKwEmRFPUb { get { return m_P6_SumaKwEmRFPUb; } }
        public IPole_Kwota P7_KwSkEmFPl { get { return m_P7_KwSkEmFPl; } }
        public IPole_Kwota P8_KwSkRenFPl { get { return m_P8_KwSkRenFPl; } }
        public IPole_Kwota P9_SKwEmIRenPPl { get { return m_P9_SKwEmIRenPPl; } }
        public IPole_Kwota P10_KwSkEmBPD { get { return m_P10_KwSkEmBPD; } }
        public IPole_Kwota P11_KwSkRenFBP { get { return m_P11_KwSkRenFBP; } }
        public IPole_Kwota P12_SumaKwEmRPBP { get { return m_P12_SumaKwEmRPBP; } }
        public IPole_Kwota P13_KwSkEmFPf { get { return m_P13_KwSkEmFPf; } }
        public IPole_Kwota P14_KwSkRenFPf { get { return m_P14_KwSkRenFPf; } }
        public IPole_Kwota P15_SKwEmIRenPPf { get { return m_P15_SKwEmIRenPPf; } }
        public IPole_Kwota P16_KwSkEmFKD { get { return m_P16_KwSkEmFKD; } }
        public IPole_Kwota P17_KwSkRenFFK { get { return m_P17_KwSkRenFFK; } }
        public IPole_Kwota P18_SKwEmIRenPFK { get { return m_P18_SKwEmIRenPFK; } }
        public IPole_Kwota P19_SSklUbCh { get { return m_P19_SSklUbCh; } }
        public IPole_Kwota P20_SSklUbWyp { get { return m_P20_SSklUbWyp; } }
        public IPole_Kwota P21_SSklUbChWyp { get { return m_P21_SSklUbChWyp; } }
        public IPole_Kwota P22_KwSkChUbD { get { return m_P22_KwSkChUbD; } }
        public IPole_Kwota P23_KwSkWFUb { get { return m_P23_KwSkWFUb; } }
        public IPole_Kwota P24_SKwChIWypPUb { get { return m_P24_SKwChIWypPUb; } }
        public IPole_Kwota P25_KwSkWFPl { get { return m_P25_KwSkWFPl; } }
        public IPole_Kwota P26_SKwChIWypPPl { get { return m_P26_SKwChIWypPPl; } }
        public IPole_Kwota P27_KwSkChFPf { get { return m_P27_KwSkChFPf; } }
        public IPole_Kwota P28_KwSkWFPf { get { return m_P28_KwSkWFPf; } }
        public IPole_Kwota P29_SKwChIWypPPf { get { return m_P29_SKwChIWypPPf; } }
        public IPole_Kwota P30_KwSkWFFK { get { return m_P30_KwSkWFFK; } }
        public IPole_Kwota P31_SKwChIWypPFK { get { return m_P31_SKwChIWypPFK; } }
        public IPole_Kwota P32_KwSkSpol { get { return m_P32_KwSkSpol; } }
    }
    #endregion

    #region Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZWDRA
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: C*/ZWDRA", 
	/// czyli "Zestawienie wypłat z wykazu deklaracji rozliczeniowej"
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/C*/ZWDRA, 
    ///   opis atrybutów elementu C*/ZWDRA - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000158")]
    [ComDefaultInterface(typeof(IBlokC_ZWDRA))]
    public class BlokC_ZWDRA : DaneBloku, IBlokC_ZWDRA
    {
		#region Dane prywatne
		
        /// <summary>
        /// P1 to P4 use width 10. The final amount in P5 uses width 11.
        /// </summary>
        private AmountField m_P1_KwWypSwZUbCh = new AmountField(10, 1, 0, 0, "");
        private AmountField m_P2_KwNalWynCh = new AmountField(10, 2, 0, 0, "");
        private AmountField m_P3_KwWypSwZUbWyp = new AmountField(10, 3, 0, 0, "");
        private AmountField m_P4_KwWypSwFinPBP = new AmountField(10, 4, 0, 0, "");
        private AmountField m_P5_LKwDoPotrDRA = new AmountField(11, 5, 0, 0, "");

		#endregion
        
        public BlokC_ZWDRA(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ZWDRA;
        }
		

        public IPole_Kwota P1_KwWypSwZUbCh { get { return m_P1_KwWypSwZUbCh; } }
        public IPole_Kwota P2_KwNalWynCh { get { return m_P2_KwNalWynCh; } }
        public IPole_Kwota P3_KwWypSwZUbWyp { get { return m_P3_KwWypSwZUbWyp; } }
        public IPole_Kwota P4_KwWypSwFinPBP { get { return m_P4_KwWypSwFinPBP; } }
        public IPole_Kwota P5_LKwDoPotrDRA { get { return m_P5_LKwDoPotrDRA; } }
    }
    #endregion
    #endregion
	
	#region Usługa aktywująca symulację wariantu zestawienia informacji: D*

    #region Usługa aktywująca symulację wariantu zestawienia informacji: D*/ADIP
    /// <summary>
    /// "Usługa aktywująca symulację wariantu zestawienia informacji: D*/ADIP", 
	/// czyli "Dane płatnika ".
    /// </summary>
    /// <remarks>	
    /// Wykorzystanie: ZŚUA/D*/ADIP, 
    ///   opis atrybutów elementu D*/ADIP - zob. w kolejnych klasach, implementujących
    ///   odpowiedni interfejs Windows.
    /// </remarks>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000160")]
    [ComDefaultInterface(typeof(IBlokD_ADIP))]
    public class BlokD_ADIP : DaneBloku, IBlokD_ADIP
    {
		#region Dane prywatne
		
        /// <summary>
        /// The width of 10 holds a NIP written as ten characters without separators.
        /// </summary>
        private NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
        /// <summary>
        /// REGON is given width 14, which fits its longest form.
        /// </summary>
        private T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
        /// <summary>
        /// PESEL has a fixed width of 11.
        /// </summary>
        private T_PESEL m_P3_Pesel = new T_PESEL(11, 3, 0, 0, "");
        /// <summary>
        /// The document kind is a one-character dictionary code. The series and number that follow
        /// in P5 are limited to 9 characters.
        /// </summary>
        private T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1, 4, 0, 0, "");
        private T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 5, 0, 0, "");
        private T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 6, 0, 0, "");
        private T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 0, "");
        private T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 0, "");
        /// <summary>
        /// Like the other dates, the birth date uses the 8-character DDMMRRRR layout.
        /// </summary>
        private T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

		#endregion
        
        public BlokD_ADIP(string i_symbol)
              : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_ADIP;
        }		

        public IPole_Tekst P1_NIP { get { return m_P1_NIP; } }
        public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }
        public IPole_Tekst P3_Pesel { get { return m_P3_Pesel; } }
        public IPole_Tekst P4_RodzDok { get { return m_P4_RodzDok; } }
        public IPole_Tekst P5_SeriaNrDok { get { return m_P5_SeriaNrDok; } }
        public IPole_Tekst P6_NazwaSkr { get { return m_P6_NazwaSkr; } }
        public IPole_Tekst P7_Nazwisko { get { return m_P7_Nazwisko; } }
        public IPole_Tekst P8_ImiePierw { get { return m_P8_ImiePierw; } }
        public IPole_DataDDMMRRRR P9_DataUrodz { get { return m_P9_DataUrodz; } }
    }
    #endregion

    #endregion
	
	
}
