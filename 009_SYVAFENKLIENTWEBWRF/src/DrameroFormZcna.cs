using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZcna

    /// <summary>
	/// Zaświadczenie DRAMERO-ZCNA - Ubezpieczeniowy
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000548")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormZcna))]
    public class DrameroFormZcna : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormZcna
	{
		/// <summary>
		/// Six sections. Like DRAMERO-ZWUA this form uses BlokD_DAU and BlokD_OPL1, but it adds a
		/// BlokD_DCRAP block as IV.
		/// </summary>
		private BlokD_DOZCBA m_I_D_DOZCBA; // Blok danych dotyczących płatnika oraz zaświadczenia.
		private BlokD_DIPL m_II_D_DIPL; // Dane identyfikacyjne płatnika zaświadczenia
		/// <summary>
		/// The same BlokD_DAU type serves as section III in DRAMERO-ZWUA, DRAMERO-ZUA and DRAMERO-ZZA as well.
		/// </summary>
		private BlokD_DAU m_III_D_DAU; // Blok danych osoby uprawnionej
		private BlokD_DCRAP m_IV_D_DCRAP; // Blok danych dotyczących uprawnionego
		private BlokD_OPL1 m_VI_D_OPL1; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym
		private BlokD_STS m_VII_D_STS; // Status dokumentu

		/// <summary>
		/// Type first, then each section with its label and parent link, and ZbierzPolaDokumentu
		/// last. The call depends on all sections already being in place.
		/// </summary>
		public DrameroFormZcna()
		{
			// Fixes this object as a DRAMERO-ZCNA document before its sections are created.
			Typ = enTypDokumentu.tdZUSZCNA_D;
			m_I_D_DOZCBA = new BlokD_DOZCBA("I");
			m_I_D_DOZCBA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_DCRAP = new BlokD_DCRAP("IV");
			m_IV_D_DCRAP.ParentDocument = this;
			// The earnings block is labelled VI and the status VII. No section is labelled V.
			m_VI_D_OPL1 = new BlokD_OPL1("VI");
			m_VI_D_OPL1.ParentDocument = this;
			m_VII_D_STS = new BlokD_STS("VII");
			m_VII_D_STS.ParentDocument = this;

            // Receives the document only after all six section fields are populated and linked
            // back to it.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych dotyczących płatnika oraz zaświadczenia.
        /// </summary>
        public IBlokD_DOZCBA SectionI { get { return m_I_D_DOZCBA; } } // Blok danych dotyczących płatnika oraz zaświadczenia.
        /// <summary>
        /// Dane identyfikacyjne płatnika zaświadczenia
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane identyfikacyjne płatnika zaświadczenia
        /// <summary>
        /// Blok danych osoby uprawnionej
        /// </summary>
        public IBlokD_DAU SectionIII { get { return m_III_D_DAU; } } // Blok danych osoby uprawnionej
        /// <summary>
        /// Blok danych dotyczących uprawnionego
        /// </summary>
        public IBlokD_DCRAP IV_D_DCRAP { get { return m_IV_D_DCRAP; } } // Blok danych dotyczących uprawnionego
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym
        /// </summary>
        public IBlokD_OPL1 SectionVi { get { return m_VI_D_OPL1; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi w ubezpieczeniu emerytalno-rentowym i wypadkowym
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionVii { get { return m_VII_D_STS; } } // Status dokumentu
	}

	#endregion
}
