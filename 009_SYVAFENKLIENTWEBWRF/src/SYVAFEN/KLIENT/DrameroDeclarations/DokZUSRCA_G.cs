/*
 * Builds an RCA_G declaration with five sections labelled "I" to "IV" and "VIII". Each section is
 * created and linked back to this document the same way as in DRA_G. The fields are then collected
 * once at the end of the constructor.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarations
{
	[
	 Guid("AC202210-5732-4A28-9CB8-AAC62A000536"),
	 ComVisible(true),
	 ComDefaultInterface(typeof(IDrameroRcaDocument))
	]
	public class  DokZUSRCA_G : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroRcaDocument
	{
		private BlokD_DORCA m_I_D_DORCA;
		public IBlokD_DORCA I_D_DORCA {
			get { return m_I_D_DORCA; }
		}

		private BlokD_DIPL m_II_D_DIPL;
		public IBlokD_DIPL II_D_DIPL {
			get { return m_II_D_DIPL; }
		}

		private BlokRCA_G_III m_III;
		public IBlokRCA_G_III SectionIIIRca {
			get { return m_III; }
		}

		private BlokD_OPLR m_IV;
		public IBlokD_OPLR SectionIVOplr {
			get { return m_IV; }
		}

        private BlokD_STS m_VIII_D_STS;
        public IBlokD_STS SectionVIIISts
        {
            get { return m_VIII_D_STS; }
        }

		public DokZUSRCA_G()
		{
			// Gives NazwaDokumentu the value "ZUSRCA".
			Typ = enTypDokumentu.tdZUSRCA_G;
			
			m_I_D_DORCA = new BlokD_DORCA("I");
			m_I_D_DORCA.ParentDocument = this;

			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;

			m_III = new BlokRCA_G_III("III");
			m_III.ParentDocument = this;

			m_IV = new BlokD_OPLR("IV");
			m_IV.ParentDocument = this;

            // The STS section type is given "VIII" here but "XIV" in DRA_G, so the same section
            // type gets different field keys in each document.
            m_VIII_D_STS = new BlokD_STS("VIII");
            m_VIII_D_STS.ParentDocument = this;

			ZbierzPolaDokumentu(this);
		}
		
	}
}
