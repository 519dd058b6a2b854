using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormZwua

    /// <summary>
	/// Zaświadczenie DRAMERO-ZWUA do wniosku o rentę z tytułu wypadku w drodze lub po chorobie zawodowej
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000542")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormZwua))]
    public class DrameroFormZwua : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormZwua
	{
		/// <summary>
		/// Six sections. This form uses BlokD_OPL1 for earnings instead of BlokD_OPLR, and includes
		/// a BlokD_WUBD block labelled IV.
		/// </summary>
		private BlokD_DOZWUA m_I_D_DOZWUA; // Blok danych płatnika oraz danych zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane płatnika składek
		private BlokD_DAU m_III_D_DAU; // Blok danych osoby zmarłej
		private BlokD_WUBD m_IV_D_WUBD; // Klasa wypadków i chorób zawodowych
		private BlokD_OPL1 m_V_D_OPL1; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
		private BlokD_STS m_VII_D_STS; // Status dokumentu

		/// <summary>
		/// Creates each section with its Roman numeral label and links it to this document. The
		/// document is then passed to ZbierzPolaDokumentu last.
		/// </summary>
		public DrameroFormZwua()
		{
			// The type is assigned first so it is in place before any section is linked.
			Typ = enTypDokumentu.tdZUSZWUA_D;
			m_I_D_DOZWUA = new BlokD_DOZWUA("I");
			m_I_D_DOZWUA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_WUBD = new BlokD_WUBD("IV");
			m_IV_D_WUBD.ParentDocument = this;
			// The label jumps from V to VII. The labels are passed exactly as written, so they
			// need not run in sequence.
			m_V_D_OPL1 = new BlokD_OPL1("V");
			m_V_D_OPL1.ParentDocument = this;
			m_VII_D_STS = new BlokD_STS("VII");
			m_VII_D_STS.ParentDocument = this;

            // Must stay after all the parent assignments, so the complete, linked set of sections
            // is present when it runs.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych płatnika oraz danych zaświadczenia
        /// </summary>
        public IBlokD_DOZWUA SectionI { get { return m_I_D_DOZWUA; } } // Blok danych płatnika oraz danych zaświadczenia
        /// <summary>
        /// Dane płatnika składek
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane płatnika składek
        /// <summary>
        /// Blok danych osoby zmarłej
        /// </summary>
        public IBlokD_DAU SectionIII { get { return m_III_D_DAU; } } // Blok danych osoby zmarłej
        /// <summary>
        /// Klasa wypadków i chorób zawodowych
        /// </summary>
        public IBlokD_WUBD SectionIv { get { return m_IV_D_WUBD; } } // Klasa wypadków i chorób zawodowych
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
        /// </summary>
        public IBlokD_OPL1 SectionV { get { return m_V_D_OPL1; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionVii { get { return m_VII_D_STS; } } // Status dokumentu
	}

	#endregion
}
