/*
 * Builds a document, visible to COM through IDrameroOswDocument, out of four blocks with symbols
 * "I" through "IV". Each block is created, given this document as ParentDocument, and exposed
 * read-only through its interface.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000534")]
	[ComDefaultInterface(typeof(IDrameroOswDocument))]
	public class DokZUSOSW_E : Dokument, IDrameroOswDocument
	{
		private BlokD_DIPL m_I_DIPL;

		private BlokE_OPS m_II_OPS;

		private BlokD_OPL1 m_III_OPL1;

		private BlokD_STS m_IV_STS;

		public IBlokD_DIPL I_DIPL => m_I_DIPL;

		public IBlokE_OPS SectionTwo => m_II_OPS;

		public IBlokD_OPL1 SectionThree => m_III_OPL1;

		public IBlokD_STS SectionFour => m_IV_STS;

		public DokZUSOSW_E()
		{
			Typ = enTypDokumentu.tdZUSOSW_E;
			m_I_DIPL = new BlokD_DIPL("I");
			m_I_DIPL.ParentDocument = this;
			m_II_OPS = new BlokE_OPS("II");
			m_II_OPS.ParentDocument = this;
			m_III_OPL1 = new BlokD_OPL1("III");
			m_III_OPL1.ParentDocument = this;
			m_IV_STS = new BlokD_STS("IV");
			m_IV_STS.ParentDocument = this;
			// It is called only after all four blocks exist and point back to this document.
			ZbierzPolaDokumentu(this);
		}
	}
}
