/*
 * Builds a document, visible to COM through IDrameroDraDocument, out of thirteen blocks. The
 * constructor fixes the document type and then creates each block with a Roman-numeral symbol. It
 * links each block back to this document through ParentDocument. Only after every block exists and
 * is linked does it call ZbierzPolaDokumentu once on the whole document. Properties hand the
 * blocks out read-only, typed as their interfaces. Some are named after their numeral and others
 * as SectionN.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000556")]
	[ComDefaultInterface(typeof(IDrameroDraDocument))]
	public class DokZUSDRA_E : Dokument, IDrameroDraDocument
	{
		/// <summary>
		/// The numeral prefix in each block field's name matches the symbol string the constructor
		/// passes to it.
		/// </summary>
		private BlokD_DADRA m_I_D_DADRA;

		private BlokD_DIPL m_II_D_DIPL;

		private BlokD_INNI m_III_D_INNI;

		private BlokD_ZSDRAI m_IV_D_ZSDRAI;

		private BlokD_ZWDRA m_V_D_ZWDRA;

		private BlokD_ZSDRA m_VI_D_ZSDRA;

		private BlokD_ZDRAV m_VII_D_ZDRAV;

		private BlokD_ZESKLFPOM m_VIII_D_ZESKLFPOM;

		/// <summary>
		/// This is the only E-family block in the document; all the others are D blocks.
		/// </summary>
		private BlokE_RIXDRA m_IX_E_RIXDRA;

		private BlokD_DDDU m_X_D_DDDU;

		private BlokD_OPLS m_XI_D_OPLS;

		private BlokD_STS m_XIII_D_STS;

		private BlokD_NSW m_XIV_D_NSW;

		public IBlokD_DADRA I_D_DADRA => m_I_D_DADRA;

		public IBlokD_DIPL II_D_DIPL => m_II_D_DIPL;

		public IBlokD_INNI III_D_INNI => m_III_D_INNI;

		public IBlokD_ZSDRAI SectionFour => m_IV_D_ZSDRAI;

		public IBlokD_ZWDRA SectionFive => m_V_D_ZWDRA;

		public IBlokD_ZSDRA SectionSix => m_VI_D_ZSDRA;

		public IBlokD_ZDRAV SectionSeven => m_VII_D_ZDRAV;

		public IBlokD_ZESKLFPOM SectionEight => m_VIII_D_ZESKLFPOM;

		public IBlokE_RIXDRA IX_E_RIXDRA => m_IX_E_RIXDRA;

		public IBlokD_DDDU SectionTen => m_X_D_DDDU;

		public IBlokD_OPLS XI_D_OPLS => m_XI_D_OPLS;

		public IBlokD_STS SectionThirteen => m_XIII_D_STS;

		public IBlokD_NSW SectionFourteen => m_XIV_D_NSW;

		/// <summary>
		/// The steps run in a fixed order: type, then block creation and linking, and
		/// ZbierzPolaDokumentu last. This way that call sees all thirteen blocks already assigned
		/// rather than null fields.
		/// </summary>
		public DokZUSDRA_E()
		{
			Typ = enTypDokumentu.tdZUSDRA_E;
			// Each block is created and then immediately gets ParentDocument, so no block sits
			// unlinked when the next one is built.
			m_I_D_DADRA = new BlokD_DADRA("I");
			m_I_D_DADRA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_INNI = new BlokD_INNI("III");
			m_III_D_INNI.ParentDocument = this;
			m_IV_D_ZSDRAI = new BlokD_ZSDRAI("IV");
			m_IV_D_ZSDRAI.ParentDocument = this;
			m_V_D_ZWDRA = new BlokD_ZWDRA("V");
			m_V_D_ZWDRA.ParentDocument = this;
			m_VI_D_ZSDRA = new BlokD_ZSDRA("VI");
			m_VI_D_ZSDRA.ParentDocument = this;
			m_VII_D_ZDRAV = new BlokD_ZDRAV("VII");
			m_VII_D_ZDRAV.ParentDocument = this;
			m_VIII_D_ZESKLFPOM = new BlokD_ZESKLFPOM("VIII");
			m_VIII_D_ZESKLFPOM.ParentDocument = this;
			m_IX_E_RIXDRA = new BlokE_RIXDRA("IX");
			m_IX_E_RIXDRA.ParentDocument = this;
			m_X_D_DDDU = new BlokD_DDDU("X");
			m_X_D_DDDU.ParentDocument = this;
			m_XI_D_OPLS = new BlokD_OPLS("XI");
			m_XI_D_OPLS.ParentDocument = this;
			m_XIII_D_STS = new BlokD_STS("XIII");
			m_XIII_D_STS.ParentDocument = this;
			m_XIV_D_NSW = new BlokD_NSW("XIV");
			m_XIV_D_NSW.ParentDocument = this;
			// This runs once per document, at the end of construction.
			ZbierzPolaDokumentu(this);
		}
	}
}
