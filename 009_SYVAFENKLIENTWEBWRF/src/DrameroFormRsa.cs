using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region DrameroFormRsa

    /// <summary>
	/// Zaświadczenie DRAMERO-RSA - rehabilitacja.
	/// </summary>
    [ComVisible(true)]
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000538")]
    [ComDefaultInterface(typeof(IDrameroFormRsa))]
    public class DrameroFormRsa : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroFormRsa
	{
		/// <summary>
		/// The payer block (II) and status block (STS) use the same types as the other
		/// certificates. Only the section labels differ from form to form.
		/// </summary>
		private BlokD_DORSA m_I_D_DORSA; // Blok danych płatnika oraz danych zaświadczenia
		private BlokD_DIPL m_II_D_DIPL; // Dane płatnika składek
		private BlokD_DDORSA m_III_D_DDORSA; // Blok danych osoby/osób objętych ubezpieczeniem chorobowym
		private BlokD_OPLR m_XI_D_OPLR; // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
		private BlokD_STS m_XII_D_STS; // Status dokumentu

		/// <summary>
		/// Builds all sections in label order and gives each one this document as its parent. The
		/// sections must all exist before ZbierzPolaDokumentu is called at the end.
		/// </summary>
		public DrameroFormRsa()
		{
			// The document type comes first and fixes which certificate this object represents.
			Typ = enTypDokumentu.tdZUSRSA_D;
			m_I_D_DORSA = new BlokD_DORSA("I");
			m_I_D_DORSA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DDORSA = new BlokD_DDORSA("III");
			m_III_D_DDORSA.ParentDocument = this;
			// The earnings block is labelled XI on this form, not V as on DRAMERO-RCA. The label
			// follows this form's numbering, not the type's.
			m_XI_D_OPLR = new BlokD_OPLR("XI");
			m_XI_D_OPLR.ParentDocument = this;
			m_XII_D_STS = new BlokD_STS("XII");
			m_XII_D_STS.ParentDocument = this;

            // Called only after all five sections are assigned and linked, so it sees the complete
            // document.
            ZbierzPolaDokumentu(this);
		}

        /// <summary>
        /// Blok danych płatnika oraz danych zaświadczenia.
        /// </summary>
        public IBlokD_DORSA I_D_DORSA { get { return m_I_D_DORSA; } } // Blok danych płatnika oraz danych zaświadczenia
        /// <summary>
        /// Dane płatnika składek
        /// </summary>
        public IBlokD_DIPL II_D_DIPL { get { return m_II_D_DIPL; } } // Dane płatnika składek
        /// <summary>
        /// Blok danych osoby/osób objętych ubezpieczeniem chorobowym.
        /// </summary>
        public IBlokD_DDORSA III_D_DDORSA { get { return m_III_D_DDORSA; } } // Blok danych osoby/osób objętych ubezpieczeniem chorobowym
        /// <summary>
        /// Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego.
        /// </summary>
        public IBlokD_OPLR XI_D_OPLR { get { return m_XI_D_OPLR; } } // Wynagrodzenie (dochód) za okres podlegania obowiązkowi ubezpieczenia emerytalno - rentowego i wypadkowego
        /// <summary>
        /// Status dokumentu.
        /// </summary>
        public IBlokD_STS SectionXii { get { return m_XII_D_STS; } } // Status dokumentu
	}

	#endregion
}
