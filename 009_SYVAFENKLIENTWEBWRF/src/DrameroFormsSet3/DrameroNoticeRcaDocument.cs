/*
 * Builds a COM-visible document of type tdZUSRCA_E from five blocks. Each block is created once,
 * given a Roman-numeral symbol and linked back to this document through ParentDocument. The
 * read-only properties return those same instances through their interfaces, so edits made through
 * a property change the document's own blocks.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet3
{	
	[ComVisible(true)]
	[Guid("AC202003-5732-4A28-9CB8-AAC62A000536")]
	
	[ComDefaultInterface(typeof(IDrameroRcaDocument))]
	public class DrameroNoticeRcaDocument : Dokument, IDrameroRcaDocument
	{
		private BlokD_DORCA m_I_D_DORCA;
		private BlokD_DIPL m_II_D_DIPL;
		private BlokRCA_E_III m_III;
		private BlokD_OPLR m_V_D_OPLR;
		private BlokD_STS m_VIII_D_STS;

		public DrameroNoticeRcaDocument()
		{			
			Typ = enTypDokumentu.tdZUSRCA_E;
			m_I_D_DORCA = new BlokD_DORCA("I");
			m_I_D_DORCA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III = new BlokRCA_E_III("III");
			m_III.ParentDocument = this;
			m_V_D_OPLR = new BlokD_OPLR("V");
			m_V_D_OPLR.ParentDocument = this;
			m_VIII_D_STS = new BlokD_STS("VIII");
			m_VIII_D_STS.ParentDocument = this;
			// This call comes last, so it receives a document whose five block fields are all
			// assigned and linked.
			ZbierzPolaDokumentu(this);
		}

		public IBlokD_DORCA I_D_DORCA
		{ 
			get
			{
				return m_I_D_DORCA;
			}
		}

		public IBlokD_DIPL II_D_DIPL
		{ 
			get
			{
				return m_II_D_DIPL;
			}
		}

		public IBlokRCA_E_III SectionThree
		{ 
			get
			{
				return m_III;
			}
		}

		public IBlokD_OPLR V_D_OPLR
		{ 
			get
			{
				return m_V_D_OPLR;
			}
		}

		public IBlokD_STS SectionEight
		{ 
			get
			{
				return m_VIII_D_STS;
			}
		}

	}
}
