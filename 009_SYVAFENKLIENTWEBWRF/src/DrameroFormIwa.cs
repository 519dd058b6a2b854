using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormIwa

    /// <summary>
	/// Zaświadczenie DRAMERO-IWA do wniosku o świadczenie przedemerytalne
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000554")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormIwa))]
    public class DrameroFormIwa : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormIwa
	{
		/// <summary>
		/// Seven sections. This form uses BlokD_DOLUUW and BlokD_ZDKRPS for the special-conditions
		/// work data, plus the shared payer, address, earnings and status blocks.
		/// </summary>
		private BlokD_DOIWA m_I_D_DOIWA; // Blok danych dotyczących płatnika oraz zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
		/// <summary>
		/// BlokD_DOLUUW and BlokD_ZDKRPS appear only in this certificate among those shown.
		/// </summary>
		private BlokD_DOLUUW m_III_D_DOLUUW; // Dane o łącznym udziale ubezpieczonego w wykonywaniu pracy o szczególnym charakterze
		private BlokD_ZDKRPS m_IV_D_ZDKRPS; // Zakłady i okresy zatrudnienia na stanowiskach o szczególnych warunkach i wykonywaniu pracy o szczególnym charakterze.
		private BlokD_ADKP m_V_D_ADKP; // Adres korespondencyjny płatnika.
		private BlokD_OPLR m_VI_D_OPLR; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
		private BlokD_STS m_VII_D_STS; // Status dokumentu

		public DrameroFormIwa()
		{
			// Assigned before the sections so the document identifies as DRAMERO-IWA while they are
			// built.
			Typ = enTypDokumentu.tdZUSIWA_D;
			m_I_D_DOIWA = new BlokD_DOIWA("I");
			m_I_D_DOIWA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DOLUUW = new BlokD_DOLUUW("III");
			m_III_D_DOLUUW.ParentDocument = this;
			m_IV_D_ZDKRPS = new BlokD_ZDKRPS("IV");
			m_IV_D_ZDKRPS.ParentDocument = this;
			// The payer correspondence address (BlokD_ADKP) is section V here, where DRAMERO-ZPA puts
			// it at VI and DRAMERO-ZFA at VIII.
			m_V_D_ADKP = new BlokD_ADKP("V");
			m_V_D_ADKP.ParentDocument = this;
			// Same BlokD_OPLR earnings type as in DRAMERO-RCA, DRAMERO-RSA and DRAMERO-RZA, with the label VI.
			m_VI_D_OPLR = new BlokD_OPLR("VI");
			m_VI_D_OPLR.ParentDocument = this;
			m_VII_D_STS = new BlokD_STS("VII");
			m_VII_D_STS.ParentDocument = this;

            // Must stay last, so every section already exists and points to its parent when the
            // document is handed over.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych dotyczących płatnika oraz zaświadczenia
        /// </summary>
        public IBlokD_DOIWA SectionI { get { return m_I_D_DOIWA; } } // Blok danych dotyczących płatnika oraz zaświadczenia
        /// <summary>
        /// Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane identyfikacyjne płatnika oraz dane identyfikacyjne zaświadczenia.
        /// <summary>
        /// Dane o łącznym udziale ubezpieczonego w wykonywaniu pracy o szczególnym charakterze
        /// </summary>
        public IBlokD_DOLUUW SectionIII { get { return m_III_D_DOLUUW; } } // Dane o łącznym udziale ubezpieczonego w wykonywaniu pracy o szczególnym charakterze
        /// <summary>
        /// Zakłady i okresy zatrudnienia na stanowiskach o szczególnych warunkach i wykonywaniu pracy o szczególnym charakterze.
        /// </summary>
        public IBlokD_ZDKRPS SectionIv { get { return m_IV_D_ZDKRPS; } } // Zakłady i okresy zatrudnienia na stanowiskach o szczególnych warunkach i wykonywaniu pracy o szczególnym charakterze.
        /// <summary>
        /// Adres korespondencyjny płatnika.
        /// </summary>
        public IBlokD_ADKP SectionV { get { return m_V_D_ADKP; } } // Adres korespondencyjny płatnika.
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
        /// </summary>
        public IBlokD_OPLR VI_D_OPLR { get { return m_VI_D_OPLR; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym.
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionVii { get { return m_VII_D_STS; } } // Status dokumentu
	}

	#endregion
}
