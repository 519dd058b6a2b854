/*
 * Builds the DRA declaration document from thirteen blocks, each created once in the constructor
 * and exposed read-only through its interface. The constructor sets the document type first, then
 * creates every block with a Roman-numeral symbol and points its ParentDocument back at this
 * document. It calls ZbierzPolaDokumentu only once all blocks are in place. The getters return
 * those same instances on every call.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
    /// Klasa implementuj¹ca dokument "DRA" - dokument DRAMERO (zdefiniowany jako dokument deklaracyjny).
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000556")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IDokZUSDRA_D))]
    public class DokZUSDRA_D : Dokument, IDokZUSDRA_D
	{
        /// <summary>
        /// Each of these fields is assigned once in the constructor and never reassigned, so the
        /// block objects live as long as the document.
        /// </summary>
        private BlokD_DADRA m_I_D_DADRA;
        private BlokD_DIPL m_II_D_DIPL;
        private BlokD_INNI m_III_D_INNI;
        private BlokD_ZSDRAI m_IV_D_ZSDRAI;
        private BlokD_ZWDRA m_V_D_ZWDRA;
        private BlokD_RIVDRA m_VI_D_RIVDRA;
        private BlokD_ZSDRA m_VII_D_ZSDRA;
        private BlokD_ZDRAV m_VIII_D_ZDRAV;
        private BlokD_ZESKLFPOM m_IX_D_ZESKLFPOM;
        private BlokD_DDDU m_X_D_DDDU;
        private BlokD_OPLS m_XI_D_OPLS;
        /// <summary>
        /// Symbol XIII follows XI directly: this document creates no block with symbol XII. Field
        /// and property names carry the same Roman numeral as the symbol passed to the block.
        /// </summary>
        private BlokD_STS m_XIII_D_STS;
        private BlokD_NSW m_XIV_D_NSW;
		
        /// <summary>
        /// Konstruktor domyœlny.
        /// </summary>
        public DokZUSDRA_D()
		{
            this.Typ = enTypDokumentu.tdZUSDRA_D;
            // Each block is created and then at once given this document as ParentDocument, so no
            // block is still without a parent when ZbierzPolaDokumentu runs.
            this.m_I_D_DADRA = new BlokD_DADRA("I");
            this.m_I_D_DADRA.ParentDocument = this;
            this.m_II_D_DIPL = new BlokD_DIPL("II");
            this.m_II_D_DIPL.ParentDocument = this;
            this.m_III_D_INNI = new BlokD_INNI("III");
            this.m_III_D_INNI.ParentDocument = this;
            this.m_IV_D_ZSDRAI = new BlokD_ZSDRAI("IV");
            this.m_IV_D_ZSDRAI.ParentDocument = this;
            this.m_V_D_ZWDRA = new BlokD_ZWDRA("V");
            this.m_V_D_ZWDRA.ParentDocument = this;
            this.m_VI_D_RIVDRA = new BlokD_RIVDRA("VI");
            this.m_VI_D_RIVDRA.ParentDocument = this;
            this.m_VII_D_ZSDRA = new BlokD_ZSDRA("VII");
            this.m_VII_D_ZSDRA.ParentDocument = this;
            this.m_VIII_D_ZDRAV = new BlokD_ZDRAV("VIII");
            this.m_VIII_D_ZDRAV.ParentDocument = this;
            this.m_IX_D_ZESKLFPOM = new BlokD_ZESKLFPOM("IX");
            this.m_IX_D_ZESKLFPOM.ParentDocument = this;
            this.m_X_D_DDDU = new BlokD_DDDU("X");
            this.m_X_D_DDDU.ParentDocument = this;
            this.m_XI_D_OPLS = new BlokD_OPLS("XI");
            this.m_XI_D_OPLS.ParentDocument = this;
            this.m_XIII_D_STS = new BlokD_STS("XIII");
            this.m_XIII_D_STS.ParentDocument = this;
            this.m_XIV_D_NSW = new BlokD_NSW("XIV");
            this.m_XIV_D_NSW.ParentDocument = this;

            // This call runs last, after all thirteen blocks exist and know their parent. A block
            // created after this line would not exist yet when the call runs.
            this.ZbierzPolaDokumentu(this);
		} // DokZUSDRA_D

        /// <summary>
        /// The getters expose blocks only through their interfaces and have no setters, so callers
        /// can fill a block's fields but cannot replace the block itself.
        /// </summary>
        public IBlokD_DADRA I_D_DADRA
        {
            get
            {
                return m_I_D_DADRA;
            }
        }

        public IBlokD_DIPL II_D_DIPL
        {
            get
            {
                return m_II_D_DIPL;
            }
        }

        public IBlokD_INNI III_D_INNI
        {
            get
            {
                return m_III_D_INNI;
            }
        }

        public IBlokD_ZSDRAI IV_D_ZSDRAI
        {
            get
            {
                return m_IV_D_ZSDRAI;
            }
        }

        public IBlokD_ZWDRA V_D_ZWDRA
        {
            get
            {
                return m_V_D_ZWDRA;
            }
        }

        public IBlokD_RIVDRA VI_D_RIVDRA
        {
            get
            {
                return m_VI_D_RIVDRA;
            }
        }

        public IBlokD_ZSDRA VII_D_ZSDRA
        {
            get
            {
                return m_VII_D_ZSDRA;
            }
        }

        public IBlokD_ZDRAV VIII_D_ZDRAV
        {
            get
            {
                return m_VIII_D_ZDRAV;
            }
        }

        public IBlokD_ZESKLFPOM IX_D_ZESKLFPOM
        {
            get
            {
                return m_IX_D_ZESKLFPOM;
            }
        }

        public IBlokD_DDDU X_D_DDDU
        {
            get
            {
                return m_X_D_DDDU;
            }
        }

        public IBlokD_OPLS XI_D_OPLS
        {
            get
            {
                return m_XI_D_OPLS;
            }
        }

        public IBlokD_STS XIII_D_STS
        {
            get
            {
                return m_XIII_D_STS;
            }
        }

        public IBlokD_NSW XIV_D_NSW
        {
            get
            {
                return m_XIV_D_NSW;
            }
        }
    }
}
