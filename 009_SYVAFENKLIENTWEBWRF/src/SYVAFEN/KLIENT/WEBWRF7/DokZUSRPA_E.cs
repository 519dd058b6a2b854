namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000258")]
	[ComDefaultInterface(typeof(IDrameroRpaDocument))]
	public class DokZUSRPA_E : Dokument, IDrameroRpaDocument
	{
		private BlokRPA_E_I m_I;
		private BlokRPA_E_II m_II;
		private BlokRPA_E_III m_III;
		private BlokRPA_E_IV m_IV;

		public DokZUSRPA_E()
		{
			Typ = enTypDokumentu.tdZUSRPA_E;
			m_I = new BlokRPA_E_I("I");
			m_I.ParentDocument = this;
			m_II = new BlokRPA_E_II("II");
			m_II.ParentDocument = this;
			m_III = new BlokRPA_E_III("III");
			m_III.ParentDocument = this;
			m_IV = new BlokRPA_E_IV("IV");
			m_IV.ParentDocument = this;

			// This call comes last, after all four blocks are created and linked. Anything it
			// reads from this document therefore finds the blocks set rather than null.
			ZbierzPolaDokumentu(this);
		}

		public IBlokRPA_E_I SectionOne
		{
			get
			{
				return m_I;
			}
		}

		public IBlokRPA_E_II SectionTwo
		{
			get
			{
				return m_II;
			}
		}

		public IBlokRPA_E_III SectionThree
		{
			get
			{
				return m_III;
			}
		}

		public IBlokRPA_E_IV SectionFour
		{
			get
			{
				return m_IV;
			}
		}
	}
}
