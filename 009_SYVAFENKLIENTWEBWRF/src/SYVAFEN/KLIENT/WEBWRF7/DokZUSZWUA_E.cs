/*
 * Builds a document, visible to COM through IDrameroZwuaDocument, out of seven blocks with symbols
 * "I" to "VII". One of these is the BlokE_WRSP block. The constructor sets the document type and
 * then creates each block in turn, linking it back through ParentDocument. It ends with a single
 * ZbierzPolaDokumentu call over the fully built document. BlokD_DIPL and BlokD_STS are also used
 * by the other two documents, each under a different symbol.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000542")]
	[ComDefaultInterface(typeof(IDrameroZwuaDocument))]
	public class DokZUSZWUA_E : Dokument, IDrameroZwuaDocument
	{
		private BlokD_DOZWUA m_I_D_DOZWUA;

		private BlokD_DIPL m_II_D_DIPL;

		private BlokD_DAU m_III_D_DAU;

		private BlokD_WUBD m_IV_D_WUBD;

		private BlokE_WRSP m_V_WRSP;

		private BlokD_OPL1 m_VI_D_OPL1;

		private BlokD_STS m_VII_D_STS;

		public IBlokD_DOZWUA SectionOne => m_I_D_DOZWUA;

		public IBlokD_DIPL II_D_DIPL => m_II_D_DIPL;

		public IBlokD_DAU SectionThree => m_III_D_DAU;

		public IBlokD_WUBD SectionFour => m_IV_D_WUBD;

		public IBlokE_WRSP SectionFive => m_V_WRSP;

		public IBlokD_OPL1 SectionSix => m_VI_D_OPL1;

		public IBlokD_STS SectionSeven => m_VII_D_STS;

		public DokZUSZWUA_E()
		{
			Typ = enTypDokumentu.tdZUSZWUA_E;
			m_I_D_DOZWUA = new BlokD_DOZWUA("I");
			m_I_D_DOZWUA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_WUBD = new BlokD_WUBD("IV");
			m_IV_D_WUBD.ParentDocument = this;
			// This is the only E-family block here, and it takes symbol "V".
			m_V_WRSP = new BlokE_WRSP("V");
			m_V_WRSP.ParentDocument = this;
			m_VI_D_OPL1 = new BlokD_OPL1("VI");
			m_VI_D_OPL1.ParentDocument = this;
			m_VII_D_STS = new BlokD_STS("VII");
			m_VII_D_STS.ParentDocument = this;
			// This comes last, once all seven block fields are set and linked.
			ZbierzPolaDokumentu(this);
		}
	}
}
