using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormRza

    /// <summary>
	/// Zaświadczenie DRAMERO-RZA do wniosku o rentę rodzinną
	/// </summary>
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000540")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormRza))]
    public class DrameroFormRza : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormRza
	{
		/// <summary>
		/// Five sections with labels I, II, III, VIII and XIV. Each is created once in the
		/// constructor and never replaced.
		/// </summary>
		private BlokD_DORZA m_I_D_DORZA; // Blok danych płatnika oraz danych zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane płatnika składek
		private BlokD_DDORZA m_III_D_DDORZA; // Blok danych dotyczących członka rodziny osoby zmarłej
		private BlokD_OPLR m_VIII_D_OPLR; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
		private BlokD_STS m_XIV_D_STS; // Status dokumentu

		/// <summary>
		/// Order matters: type, then each section with its parent link, then ZbierzPolaDokumentu. A
		/// section created after that last call would not be part of it.
		/// </summary>
		public DrameroFormRza()
		{
			// Set before the sections so the document type is fixed while they are built and
			// linked.
			Typ = enTypDokumentu.tdZUSRZA_D;
			m_I_D_DORZA = new BlokD_DORZA("I");
			m_I_D_DORZA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DDORZA = new BlokD_DDORZA("III");
			m_III_D_DDORZA.ParentDocument = this;
			// Label VIII is specific to this form. The same BlokD_OPLR type gets V, XI or VI in
			// other certificates.
			m_VIII_D_OPLR = new BlokD_OPLR("VIII");
			m_VIII_D_OPLR.ParentDocument = this;
			m_XIV_D_STS = new BlokD_STS("XIV");
			m_XIV_D_STS.ParentDocument = this;

            // Receives the document only once every section field is populated and points back to
            // it.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych płatnika oraz danych zaświadczenia
        /// </summary>
        public IBlokD_DORZA I_D_DORZA { get { return m_I_D_DORZA; } } // Blok danych płatnika oraz danych zaświadczenia
        /// <summary>
        /// Dane płatnika składek
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane płatnika składek
        /// <summary>
        /// Blok danych dotyczących członka rodziny osoby zmarłej
        /// </summary>
        public IBlokD_DDORZA SectionIII { get { return m_III_D_DDORZA; } } // Blok danych dotyczących członka rodziny osoby zmarłej
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
        /// </summary>
        public IBlokD_OPLR VIII_D_OPLR { get { return m_VIII_D_OPLR; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
        /// <summary>
        /// Status dokumentu
        /// </summary>
        public IBlokD_STS SectionXiv { get { return m_XIV_D_STS; } } // Status dokumentu
	}

	#endregion
}
