using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZua

    /// <summary>
	/// Zaświadczenie do wniosku o jednorazowe odszkodowanie (ZUSA)
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000550")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormZua))]
    public class DrameroFormZua : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormZua
	{
		private BlokD_DOZUA m_I_D_DOZUA; // Blok danych płatnika oraz danych zaświadczenia.
		private BlokD_DIPL m_II_D_DIPL; // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
		private BlokD_DAU m_III_D_DAU;
		private BlokD_DEOZ m_IV_D_DEOZ; // Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
		private BlokD_TYUB m_V_D_TYUB; // Typ ubezpieczenia
		private BlokD_DOWP m_VI_D_DOWP; // Data otrzymania wynagrodzenia
		private BlokD_DOOU m_VII_D_DOOU; // Data otrzymania odpisu umowy.
		/// <summary>
		/// BlokD_DOBU appears only in this form among those shown.
		/// </summary>
		private BlokD_DOBU m_VIII_D_DOBU;
		private BlokD_DODU m_IX_D_DODU; // Data otrzymania dokumentacji dodatkowej
		private BlokD_IODZ m_X_D_IODZ; // Inne informacje organizacyjne
		/// <summary>
		/// BlokD_ADZMAP is the same type that DRAMERO-ZZA uses as section VIII.
		/// </summary>
		private BlokD_ADZMAP m_XI_D_ADZMAP;
		private BlokD_ADKRAP m_XII_D_ADKRAP; // Adres korespondencyjny reprezentanta albo pełnomocnika.
		private BlokD_ADKB m_XIII_D_ADKB; // Adres korespondencyjny płatnika.
		private BlokD_OPL1 m_XIV_D_OPL1; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
		private BlokD_STS m_XVI_D_STS; // Status dokumentu

		/// <summary>
		/// Each of the fifteen sections is created with its Roman numeral label and linked to this
		/// document. The order of construction follows the labels.
		/// </summary>
		public DrameroFormZua()
		{
			// The document type is assigned before anything else in the constructor.
			Typ = enTypDokumentu.tdZUSZUA_D;
			m_I_D_DOZUA = new BlokD_DOZUA("I");
			m_I_D_DOZUA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_DEOZ = new BlokD_DEOZ("IV");
			m_IV_D_DEOZ.ParentDocument = this;
			// Uses BlokD_TYUB for the insurance type. DRAMERO-ZZA uses the separate type BlokD_TYUBZ
			// for its section V.
			m_V_D_TYUB = new BlokD_TYUB("V");
			m_V_D_TYUB.ParentDocument = this;
			m_VI_D_DOWP = new BlokD_DOWP("VI");
			m_VI_D_DOWP.ParentDocument = this;
			m_VII_D_DOOU = new BlokD_DOOU("VII");
			m_VII_D_DOOU.ParentDocument = this;
			m_VIII_D_DOBU = new BlokD_DOBU("VIII");
			m_VIII_D_DOBU.ParentDocument = this;
			m_IX_D_DODU = new BlokD_DODU("IX");
			m_IX_D_DODU.ParentDocument = this;
			m_X_D_IODZ = new BlokD_IODZ("X");
			m_X_D_IODZ.ParentDocument = this;
			m_XI_D_ADZMAP = new BlokD_ADZMAP("XI");
			m_XI_D_ADZMAP.ParentDocument = this;
			m_XII_D_ADKRAP = new BlokD_ADKRAP("XII");
			m_XII_D_ADKRAP.ParentDocument = this;
			m_XIII_D_ADKB = new BlokD_ADKB("XIII");
			m_XIII_D_ADKB.ParentDocument = this;
			// The earnings block is labelled XIV and the status XVI. No section here is labelled
			// XV.
			m_XIV_D_OPL1 = new BlokD_OPL1("XIV");
			m_XIV_D_OPL1.ParentDocument = this;
			m_XVI_D_STS = new BlokD_STS("XVI");
			m_XVI_D_STS.ParentDocument = this;

            // Must remain after every parent assignment, so that all fifteen linked sections exist
            // when it runs.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych płatnika oraz danych zaświadczenia.
        /// </summary>
        public IBlokD_DOZUA SectionI { get { return m_I_D_DOZUA; } } // Blok danych płatnika oraz danych zaświadczenia.
        /// <summary>
        /// Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// <summary>
        /// This getter and those for VIII and XI have no summary. What they expose is defined only
        /// by their interface types.
        /// </summary>
        public IBlokD_DAU SectionIII { get { return m_III_D_DAU; } }
        /// <summary>
        /// Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
        /// </summary>
        public IBlokD_DEOZ SectionIv { get { return m_IV_D_DEOZ; } } // Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
        /// <summary>
        /// Typ ubezpieczenia
        /// </summary>
        public IBlokD_TYUB V_D_TYUB { get { return m_V_D_TYUB; } } // Typ ubezpieczenia
        /// <summary>
        /// Data otrzymania wynagrodzenia
        /// </summary>
        public IBlokD_DOWP VI_D_DOWP { get { return m_VI_D_DOWP; } } // Data otrzymania wynagrodzenia
        /// <summary>
        /// Data otrzymania odpisu umowy.
        /// </summary>
        public IBlokD_DOOU VII_D_DOOU { get { return m_VII_D_DOOU; } } // Data otrzymania odpisu umowy.
        /// <summary>
        /// Returns the section created in the constructor. The getter never creates or replaces it.
        /// </summary>
        public IBlokD_DOBU VIII_D_DOBU { get { return m_VIII_D_DOBU; } }
        /// <summary>
        /// Data otrzymania dokumentacji dodatkowej
        /// </summary>
        public IBlokD_DODU IX_D_DODU { get { return m_IX_D_DODU; } } // Data otrzymania dokumentacji dodatkowej
        /// <summary>
        /// Inne informacje organizacyjne
        /// </summary>
        public IBlokD_IODZ SectionX { get { return m_X_D_IODZ; } } // Inne informacje organizacyjne
        /// <summary>
        /// Exposed as IBlokD_ADZMAP. The concrete block stays private to this document.
        /// </summary>
        public IBlokD_ADZMAP SectionXi { get { return m_XI_D_ADZMAP; } }
        /// <summary>
        /// Adres korespondencyjny reprezentanta albo pełnomocnika.
        /// </summary>
        public IBlokD_ADKRAP SectionXii { get { return m_XII_D_ADKRAP; } } // Adres korespondencyjny reprezentanta albo pełnomocnika.
        /// <summary>
        /// Adres korespondencyjny płatnika.
        /// </summary>
        public IBlokD_ADKB SectionXiii { get { return m_XIII_D_ADKB; } } // Adres korespondencyjny płatnika.
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
        /// </summary>
        public IBlokD_OPL1 SectionXiv { get { return m_XIV_D_OPL1; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionXvi { get { return m_XVI_D_STS; } } // Status dokumentu
	}

	#endregion
}
