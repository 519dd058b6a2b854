/*
 * Builds the ZSWA declaration document from five blocks. The constructor sets the document type,
 * creates each block with its Roman-numeral symbol and attaches it to this document, then calls
 * ZbierzPolaDokumentu once all five exist. The symbols jump from III to VII, so this document
 * creates no blocks IV to VI. The blocks are exposed read-only through their interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca dokument "ZSWA" - Nowelizacja zg³oszenia danych osobowych ubezpieczonego do DRAMERO (zdefiniowany jako dokument deklaracyjny).
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000558")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IDokZUSZSWA_D))]
    public class DokZUSZSWA_D : Dokument, IDokZUSZSWA_D
    {

        private BlokD_DORG m_I_D_DORG;
        private BlokD_DIPL m_II_D_DIPL;
        private BlokD_DOPWSWOSCH m_III_D_DOPWSWOSCH;
        private BlokD_OPL1 m_VII_D_OPL1;
        /// <summary>
        /// BlokD_DIPL and BlokD_STS are also used by the DRA document. Here STS gets symbol VIII
        /// instead of XIII, and each document creates its own instances.
        /// </summary>
        private BlokD_STS m_VIII_D_STS;

        public DokZUSZSWA_D()
		{
            this.Typ = enTypDokumentu.tdZUSZSWA_D;
            this.m_I_D_DORG = new BlokD_DORG("I");
            this.m_I_D_DORG.ParentDocument = this;
            this.m_II_D_DIPL = new BlokD_DIPL("II");
            this.m_II_D_DIPL.ParentDocument = this;
            this.m_III_D_DOPWSWOSCH = new BlokD_DOPWSWOSCH("III");
            this.m_III_D_DOPWSWOSCH.ParentDocument = this;
            this.m_VII_D_OPL1 = new BlokD_OPL1("VII");
            this.m_VII_D_OPL1.ParentDocument = this;
            this.m_VIII_D_STS = new BlokD_STS("VIII");
            this.m_VIII_D_STS.ParentDocument = this;

            // This call runs only after all five blocks have their ParentDocument set.
            this.ZbierzPolaDokumentu(this);
		}

        public IBlokD_DORG I_D_DORG
        {
            get
            {
                return m_I_D_DORG;
            }
        }

        public IBlokD_DIPL II_D_DIPL
        {
            get
            {
                return m_II_D_DIPL;
            }
        }

        public IBlokD_DOPWSWOSCH III_D_DOPWSWOSCH
        {
            get
            {
                return m_III_D_DOPWSWOSCH;
            }
        }

        public IBlokD_OPL1 VII_D_OPL1
        {
            get
            {
                return m_VII_D_OPL1;
            }
        }

        public IBlokD_STS VIII_D_STS
        {
            get
            {
                return m_VIII_D_STS;
            }
        }
    }
}
