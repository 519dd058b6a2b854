using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	#region DrameroFormRca

	/// <summary>
	/// Zaświadczenie DRAMERO-RCA - kontrola ubezpieczeń
	/// </summary>
	[GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000536")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IDrameroFormRca))]
	public class DrameroFormRca : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormRca
	{
		/// <summary>
		/// Each field holds one numbered section of this certificate. Every field is assigned
		/// exactly once, in the constructor, and is never replaced, so the section objects live as
		/// long as the document.
		/// </summary>
		private BlokD_DORCA m_I_D_DORCA; // Blok danych płatnika oraz danych zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane płatnika składek
		private BlokD_DDORCA m_III_D_DDORCA; // Blok danych osoby pobierającej zasiłek macierzyński, dodatek wyrównawczy do zasiłku macierzyńskiego lub wynagrodzenie po utracie prawa do zasiłku
		private BlokD_OPLR m_V_D_OPLR; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
		private BlokD_STS m_VIII_D_STS; // Status dokumentu

		/// <summary>
		/// Builds every section, links it back to this document, and only then hands the finished
		/// document to ZbierzPolaDokumentu.
		/// </summary>
		public DrameroFormRca()
		{
			// The type is set before any section is created, so it is already in place when the
			// sections are linked.
			Typ = enTypDokumentu.tdZUSRCA_D;
			// The label passed in is the section's Roman numeral on the form. Labels are not
			// consecutive here: after III comes V, then VIII.
			m_I_D_DORCA = new BlokD_DORCA("I");
			m_I_D_DORCA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DDORCA = new BlokD_DDORCA("III");
			m_III_D_DDORCA.ParentDocument = this;
			m_V_D_OPLR = new BlokD_OPLR("V");
			m_V_D_OPLR.ParentDocument = this;
			m_VIII_D_STS = new BlokD_STS("VIII");
			m_VIII_D_STS.ParentDocument = this;

            // This runs last so every section field is already created and linked when it receives
            // the document. Adding a section after this call would leave it outside that step.
            ZbierzPolaDokumentu(this);
		}

		public IBlokD_DORCA I_D_DORCA { get { return m_I_D_DORCA; } } // Blok danych płatnika oraz danych zaświadczenia
		public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane płatnika składek
		public IBlokD_DDORCA III_D_DDORCA { get { return m_III_D_DDORCA; } } // Blok danych osoby pobierającej zasiłek macierzyński, dodatek wyrównawczy do zasiłku macierzyńskiego lub wynagrodzenie po utracie prawa do zasiłku
		public IBlokD_OPLR V_D_OPLR { get { return m_V_D_OPLR; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
		/// <summary>
		/// Property names are what COM clients call. Renaming one, even to match its neighbours,
		/// changes that surface.
		/// </summary>
		public IBlokD_STS SectionVIII { get { return m_VIII_D_STS; } } // Status dokumentu
	}

	#endregion
}
