using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZza

    /// <summary>
	/// Zaświadczenie do wniosku o jednorazowe odszkodowanie w razie wypadku przy pracy lub choroby zawodowej oraz w razie ciężkiego uszczerbku na zdrowiu w wyniku wypadku pozostającego w związku z pracą na rzecz Państwa .
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000552")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroZzaDocumentD))]
    public class DrameroFormZza : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroZzaDocumentD
	{
		private BlokD_DOZZA m_I_D_DOZZA; // Blok danych płatnika oraz danych zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
		private BlokD_DAU m_III_D_DAU; // Blok danych osoby uprawnionej, natomiast w Zaświadczeniu do wniosku o jednorazowe odszkodowanie w razie wypadku przy pracy lub choroby zawodowej oraz w razie ciężkiego uszczerbku na zdrowiu w wyniku wypadku pozostającego w związku z pracą na rzecz Państwa Obcego/Organizacji Międzynarodowych (DRAMERO-ZZA) nazywamy osobę uprawnioną
		private BlokD_DEOZ m_IV_D_DEOZ; // Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
		private BlokD_TYUBZ m_V_D_TYUBZ; // Rodzaj ubezpieczenia
		private BlokD_DOOU m_VI_D_DOOU; // Data otrzymania odpisu umowy.
		private BlokD_DODU m_VII_D_DODU; // Data otrzymania dokumentacji dodatkowej
		/// <summary>
		/// Unlike the fields around it, this address block has no descriptive comment.
		/// </summary>
		private BlokD_ADZMAP m_VIII_D_ADZMAP;
		private BlokD_ADKRAP m_IX_D_ADKRAP; // Adres korespondencyjny reprezentanta albo pełnomocnika.
		private BlokD_ADKB m_X_D_ADKB; // Adres korespondencyjny płatnika.
		private BlokD_OPL1 m_XI_D_OPL1; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno-rentowego i wypadkowego
		private BlokD_STS m_XIII_D_STS; // status dokumentu

		/// <summary>
		/// Creates each section with its label, sets this document as its parent, and calls
		/// ZbierzPolaDokumentu only after the last one. Keep that order when adding sections.
		/// </summary>
		public DrameroFormZza()
		{
			// The type is set first so it is already fixed when the sections are linked.
			Typ = enTypDokumentu.tdZUSZZA_D;
			m_I_D_DOZZA = new BlokD_DOZZA("I");
			m_I_D_DOZZA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_DEOZ = new BlokD_DEOZ("IV");
			m_IV_D_DEOZ.ParentDocument = this;
			// BlokD_TYUBZ is a separate type from the BlokD_TYUB used in DRAMERO-ZUA, even though both
			// occupy section V.
			m_V_D_TYUBZ = new BlokD_TYUBZ("V");
			m_V_D_TYUBZ.ParentDocument = this;
			// The date blocks shift down here compared with DRAMERO-ZUA: DOOU is VI rather than VII,
			// and DODU is VII rather than IX.
			m_VI_D_DOOU = new BlokD_DOOU("VI");
			m_VI_D_DOOU.ParentDocument = this;
			m_VII_D_DODU = new BlokD_DODU("VII");
			m_VII_D_DODU.ParentDocument = this;
			m_VIII_D_ADZMAP = new BlokD_ADZMAP("VIII");
			m_VIII_D_ADZMAP.ParentDocument = this;
			m_IX_D_ADKRAP = new BlokD_ADKRAP("IX");
			m_IX_D_ADKRAP.ParentDocument = this;
			m_X_D_ADKB = new BlokD_ADKB("X");
			m_X_D_ADKB.ParentDocument = this;
			m_XI_D_OPL1 = new BlokD_OPL1("XI");
			m_XI_D_OPL1.ParentDocument = this;
			// The status block is labelled XIII. No section is labelled XII.
			m_XIII_D_STS = new BlokD_STS("XIII");
			m_XIII_D_STS.ParentDocument = this;

            // Runs once, after all twelve sections are assigned and linked back to this document.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych płatnika oraz danych zaświadczenia
        /// </summary>
        public IBlokD_DOZZA I_D_DOZZA { get { return m_I_D_DOZZA; } } // Blok danych płatnika oraz danych zaświadczenia
        /// <summary>
        /// Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// <summary>
        /// Blok danych osoby uprawnionej, natomiast w Zaświadczeniu do wniosku o jednorazowe odszkodowanie w razie wypadku przy pracy lub choroby zawodowej oraz w razie ciężkiego uszczerbku na zdrowiu w wyniku wypadku pozostającego w związku z pracą na rzecz Państwa Obcego/Organizacji Międzynarodowych (DRAMERO-ZZA) nazywamy osobę uprawnioną
        /// </summary>
        public IBlokD_DAU SectionIII { get { return m_III_D_DAU; } } // Blok danych osoby uprawnionej, natomiast w Zaświadczeniu do wniosku o jednorazowe odszkodowanie w razie wypadku przy pracy lub choroby zawodowej oraz w razie ciężkiego uszczerbku na zdrowiu w wyniku wypadku pozostającego w związku z pracą na rzecz Państwa Obcego/Organizacji Międzynarodowych (DRAMERO-ZZA) nazywamy osobę uprawnioną
        /// <summary>
        /// Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
        /// </summary>
        public IBlokD_DEOZ SectionIv { get { return m_IV_D_DEOZ; } } // Zbiorczy (łączny) procent stałego uszczerbku na zdrowiu.
        /// <summary>
        /// Rodzaj ubezpieczenia
        /// </summary>
        public IBlokD_TYUBZ SectionV { get { return m_V_D_TYUBZ; } } // Rodzaj ubezpieczenia
        /// <summary>
        /// Data otrzymania odpisu umowy.
        /// </summary>
        public IBlokD_DOOU VI_D_DOOU { get { return m_VI_D_DOOU; } } // Data otrzymania odpisu umowy.
        /// <summary>
        /// Data otrzymania dokumentacji dodatkowej
        /// </summary>
        public IBlokD_DODU VII_D_DODU { get { return m_VII_D_DODU; } } // Data otrzymania dokumentacji dodatkowej
        /// <summary>
        /// Has no summary, unlike its neighbours. It returns the same ADZMAP instance every time.
        /// </summary>
        public IBlokD_ADZMAP SectionViii { get { return m_VIII_D_ADZMAP; } }
        /// <summary>
        /// Adres korespondencyjny reprezentanta albo pełnomocnika.
        /// </summary>
        public IBlokD_ADKRAP SectionIx { get { return m_IX_D_ADKRAP; } } // Adres korespondencyjny reprezentanta albo pełnomocnika.
        /// <summary>
        /// Adres korespondencyjny płatnika.
        /// </summary>
        public IBlokD_ADKB SectionX { get { return m_X_D_ADKB; } } // Adres korespondencyjny płatnika.
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno-rentowego i wypadkowego
        /// </summary>
        public IBlokD_OPL1 SectionXi { get { return m_XI_D_OPL1; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno-rentowego i wypadkowego
        /// <summary>
        /// status dokumentu
        /// </summary>
        public IBlokD_STS SectionXiii { get { return m_XIII_D_STS; } } // status dokumentu
	}

	#endregion
}
