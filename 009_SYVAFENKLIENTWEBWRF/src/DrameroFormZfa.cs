using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZfa

    /// <summary>
	/// Zaświadczenie DRAMERO-ZFA do wniosku o zasiłek
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000546")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormZfa))]
    public class DrameroFormZfa : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormZfa
	{
		private BlokD_DOZPF m_I_D_DOZPF; // Blok danych dotyczących płatnika oraz zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane płatnika składek
		private BlokD_DEPL m_III_D_DEPL; // Dane płatnika do ewidencji płatników.
		private BlokD_PPDB m_IV_D_PPDB; // Blok danych o płatniku dla przypadków w których nastąpiła zmiana płatnika w czasie okresu ubezpieczenia
		private BlokD_DORB m_V_D_DORB; // Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych.
		private BlokD_ADSAPAP m_VI_D_ADSAPAP; // Adres stałego miejsca pobytu albo pobytu innego niż stałe.
		private BlokD_ADZMPAP m_VII_D_ADZMPAP; // Adres zamieszkania przebywającego na stałe za granicą.
		private BlokD_ADKP m_VIII_D_ADKP; // Adres korespondencyjny płatnika.
		/// <summary>
		/// Same BlokD_DOBR type as section VII in DRAMERO-ZPA, but labelled IX here.
		/// </summary>
		private BlokD_DOBR m_IX_D_DOBR;
		private BlokD_OPL2 m_X_D_OPL2; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego.
		private BlokD_STS m_XII_D_STS; // Status dokumentu

		/// <summary>
		/// Builds the sections in label order and links each to this document. Only then does it
		/// call ZbierzPolaDokumentu, which must stay the final step.
		/// </summary>
		public DrameroFormZfa()
		{
			// The type is set first so the document identifies as DRAMERO-ZFA before any section is
			// attached.
			Typ = enTypDokumentu.tdZUSZFA_D;
			m_I_D_DOZPF = new BlokD_DOZPF("I");
			m_I_D_DOZPF.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DEPL = new BlokD_DEPL("III");
			m_III_D_DEPL.ParentDocument = this;
			// BlokD_PPDB appears only in this certificate among those in this set.
			m_IV_D_PPDB = new BlokD_PPDB("IV");
			m_IV_D_PPDB.ParentDocument = this;
			m_V_D_DORB = new BlokD_DORB("V");
			m_V_D_DORB.ParentDocument = this;
			m_VI_D_ADSAPAP = new BlokD_ADSAPAP("VI");
			m_VI_D_ADSAPAP.ParentDocument = this;
			// Two residence address blocks sit side by side here: VI (BlokD_ADSAPAP) and VII
			// (BlokD_ADZMPAP). The payer's correspondence address follows as VIII.
			m_VII_D_ADZMPAP = new BlokD_ADZMPAP("VII");
			m_VII_D_ADZMPAP.ParentDocument = this;
			m_VIII_D_ADKP = new BlokD_ADKP("VIII");
			m_VIII_D_ADKP.ParentDocument = this;
			m_IX_D_DOBR = new BlokD_DOBR("IX");
			m_IX_D_DOBR.ParentDocument = this;
			m_X_D_OPL2 = new BlokD_OPL2("X");
			m_X_D_OPL2.ParentDocument = this;
			// The status block takes label XII. No section is built with label XI, so the label is
			// not simply the previous one plus one.
			m_XII_D_STS = new BlokD_STS("XII");
			m_XII_D_STS.ParentDocument = this;

            // Every section must already be assigned and parented when this is called. Moving it
            // earlier would pass a partly built document.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych dotyczących płatnika oraz zaświadczenia
        /// </summary>
        public IBlokD_DOZPF SectionI { get { return m_I_D_DOZPF; } } // Blok danych dotyczących płatnika oraz zaświadczenia
        /// <summary>
        /// Dane płatnika składek
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane płatnika składek
        /// <summary>
        /// Dane płatnika do ewidencji płatników.
        /// </summary>
        public IBlokD_DEPL III_D_DEPL { get { return m_III_D_DEPL; } } // Dane płatnika do ewidencji płatników.
        /// <summary>
        /// Blok danych o płatniku dla przypadków w których nastąpiła zmiana płatnika w czasie okresu ubezpieczenia
        /// </summary>
        public IBlokD_PPDB SectionIv { get { return m_IV_D_PPDB; } } // Blok danych o płatniku dla przypadków w których nastąpiła zmiana płatnika w czasie okresu ubezpieczenia
        /// <summary>
        /// Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych.
        /// </summary>
        public IBlokD_DORB V_D_DORB { get { return m_V_D_DORB; } } // Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych.
        /// <summary>
        /// Adres stałego miejsca pobytu albo pobytu innego niż stałe.
        /// </summary>
        public IBlokD_ADSAPAP VI_D_ADSAPAP { get { return m_VI_D_ADSAPAP; } } // Adres stałego miejsca pobytu albo pobytu innego niż stałe.
        /// <summary>
        /// Adres zamieszkania przebywającego na stałe za granicą.
        /// </summary>
        public IBlokD_ADZMPAP SectionVii { get { return m_VII_D_ADZMPAP; } } // Adres zamieszkania przebywającego na stałe za granicą.
        /// <summary>
        /// Adres korespondencyjny płatnika.
        /// </summary>
        public IBlokD_ADKP SectionViii { get { return m_VIII_D_ADKP; } } // Adres korespondencyjny płatnika.
        /// <summary>
        /// The property exposes the interface type while the field holds the concrete block, so
        /// clients reach the section only through IBlokD_DOBR.
        /// </summary>
        public IBlokD_DOBR IX_D_DOBR { get { return m_IX_D_DOBR; } }
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego.
        /// </summary>
        public IBlokD_OPL2 SectionX { get { return m_X_D_OPL2; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego.
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionXii { get { return m_XII_D_STS; } } // Status dokumentu
	}

	#endregion
}
