using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZpa

    /// <summary>
	/// Zaświadczenie DRAMERO-ZPA do wniosku o rentę z tytułu niezdolności do pracy
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000544")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormZpa))]
    public class DrameroFormZpa : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormZpa
	{
		/// <summary>
		/// Nine sections, the fullest structure among these forms apart from DRAMERO-ZFA and DRAMERO-ZUA.
		/// Here BlokD_DAIP takes the place of the BlokD_DIPL used as section II elsewhere.
		/// </summary>
		private BlokD_DOZPF m_I_D_DOZPF; // Blok danych dotyczących płatnika oraz zaświadczenia
		private BlokD_DAIP m_II_D_DAIP; // Dane identyfikacyjne płatnika i zaświadczenia
		private BlokD_DEWPLP m_III_D_DEWPLP; // Blok danych płatnika do ewidencji płatników
		private BlokD_DORB m_IV_D_DORB; // Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych
		private BlokD_ADSAPAP m_V_D_ADSAPAP; // Adres stałego miejsca pobytu albo pobytu innego niż stałe
		private BlokD_ADKP m_VI_D_ADKP; // Adres korespondencyjny płatnika
		/// <summary>
		/// This field has no descriptive comment, unlike its neighbours. Its type, BlokD_DOBR, is
		/// also used as section IX in DRAMERO-ZFA.
		/// </summary>
		private BlokD_DOBR m_VII_D_DOBR;
		private BlokD_OPL2 m_VIII_D_OPL2; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego
		private BlokD_STS m_IX_D_STS; // Status dokumentu

		/// <summary>
		/// Each section is built with its label and then given this document as parent. This
		/// happens strictly before ZbierzPolaDokumentu, which is called once at the end.
		/// </summary>
		public DrameroFormZpa()
		{
			// The type is set before the sections, consistent with the other certificates in this
			// set.
			Typ = enTypDokumentu.tdZUSZPA_D;
			m_I_D_DOZPF = new BlokD_DOZPF("I");
			m_I_D_DOZPF.ParentDocument = this;
			m_II_D_DAIP = new BlokD_DAIP("II");
			m_II_D_DAIP.ParentDocument = this;
			m_III_D_DEWPLP = new BlokD_DEWPLP("III");
			m_III_D_DEWPLP.ParentDocument = this;
			m_IV_D_DORB = new BlokD_DORB("IV");
			m_IV_D_DORB.ParentDocument = this;
			// BlokD_ADSAPAP and BlokD_ADKP are address blocks shared with other forms, where they
			// carry different labels.
			m_V_D_ADSAPAP = new BlokD_ADSAPAP("V");
			m_V_D_ADSAPAP.ParentDocument = this;
			m_VI_D_ADKP = new BlokD_ADKP("VI");
			m_VI_D_ADKP.ParentDocument = this;
			m_VII_D_DOBR = new BlokD_DOBR("VII");
			m_VII_D_DOBR.ParentDocument = this;
			// This form uses BlokD_OPL2, the earnings type that also covers sickness and health
			// insurance, rather than OPL1 or OPLR.
			m_VIII_D_OPL2 = new BlokD_OPL2("VIII");
			m_VIII_D_OPL2.ParentDocument = this;
			m_IX_D_STS = new BlokD_STS("IX");
			m_IX_D_STS.ParentDocument = this;

            // Runs only after all nine sections exist and point back to this document.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych dotyczących płatnika oraz zaświadczenia
        /// </summary>
        public IBlokD_DOZPF SectionI { get { return m_I_D_DOZPF; } } // Blok danych dotyczących płatnika oraz zaświadczenia
        /// <summary>
        /// Dane identyfikacyjne płatnika i zaświadczenia
        /// </summary>
        public IBlokD_DAIP II_D_DAIP { get { return m_II_D_DAIP; } } // Dane identyfikacyjne płatnika i zaświadczenia
        /// <summary>
        /// Blok danych płatnika do ewidencji płatników
        /// </summary>
        public IBlokD_DEWPLP III_D_DEWPLP { get { return m_III_D_DEWPLP; } } // Blok danych płatnika do ewidencji płatników
        /// <summary>
        /// Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych
        /// </summary>
        public IBlokD_DORB IV_D_DORB { get { return m_IV_D_DORB; } } // Blok danych dotyczących osoby będącej osobą uprawnioną wyłącznie do świadczeń pozaubezpieczeniowych
        /// <summary>
        /// Adres stałego miejsca pobytu albo pobytu innego niż stałe
        /// </summary>
        public IBlokD_ADSAPAP V_D_ADSAPAP { get { return m_V_D_ADSAPAP; } } // Adres stałego miejsca pobytu albo pobytu innego niż stałe
        /// <summary>
        /// Adres korespondencyjny płatnika
        /// </summary>
        public IBlokD_ADKP SectionVi { get { return m_VI_D_ADKP; } } // Adres korespondencyjny płatnika
        /// <summary>
        /// The getter returns the same instance on every call, so COM clients always see the one
        /// section object created in the constructor.
        /// </summary>
        public IBlokD_DOBR VII_D_DOBR { get { return m_VII_D_DOBR; } }
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego
        /// </summary>
        public IBlokD_OPL2 SectionViii { get { return m_VIII_D_OPL2; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego, wypadkowego, ubezpieczenia chorobowego i ubezpieczenia zdrowotnego
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionIx { get { return m_IX_D_STS; } } // Status dokumentu
	}

	#endregion
}
