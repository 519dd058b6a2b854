using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF11
{
  [Guid("AC202111-5732-4A28-9CB8-AAC62A000556")]
  [ComDefaultInterface(typeof(IDrameroDocumentDra))]
  [ComVisible(true)]
  public class DrameroDraDocument : WEBWRF.Dokument  , IDrameroDocumentDra
  {
    private
      WEBWRF.BlokD_DADRA m_I_D_DADRA;
    private
      WEBWRF.BlokD_DIPL m_II_D_DIPL;
    private
      WEBWRF.BlokD_INNI m_III_D_INNI;
    private
      WEBWRF.BlokD_ZSDRAI m_IV_D_ZSDRAI;
    private
      WEBWRF.BlokD_ZWDRA m_V_D_ZWDRA;
    private
      WEBWRF.BlokD_ZSDRA m_VI_D_ZSDRA;
    private
      WEBWRF.BlokD_ZDRAV m_VII_D_ZDRAV;
    private
      WEBWRF.BlokD_ZESKLFPOM m_VIII_D_ZESKLFPOM;
    private
      WEBWRF7.BlokE_RIXDRA m_IX_E_RIXDRA;
    private
      WEBWRF.BlokD_DDDU m_X_D_DDDU;
    private
      Blok_ZDR m_XI;
    private
      Blok_ZDRR m_XII;
    private
      WEBWRF.BlokD_OPLS m_XIII_D_OPLS;
    private
      WEBWRF.BlokD_STS m_XIV_D_STS;
    private
      WEBWRF.BlokD_NSW m_XV_D_NSW;
    public
      DrameroDraDocument()
    {
      // The document type is set before any block is created, so it is already in place when each
      // block gets its parent.
      Typ = WEBWRF.enTypDokumentu.tdZUSDRA_F;

      // Each block gets its roman-numeral label in creation order and is pointed back at this
      // document straight after construction.
      m_I_D_DADRA = new WEBWRF.BlokD_DADRA("I");
      m_I_D_DADRA.ParentDocument = this;

      m_II_D_DIPL = new WEBWRF.BlokD_DIPL("II");
      m_II_D_DIPL.ParentDocument = this;

      m_III_D_INNI = new WEBWRF.BlokD_INNI("III");
      m_III_D_INNI.ParentDocument = this;

      m_IV_D_ZSDRAI = new WEBWRF.BlokD_ZSDRAI("IV");
      m_IV_D_ZSDRAI.ParentDocument = this;

      m_V_D_ZWDRA = new WEBWRF.BlokD_ZWDRA("V");
      m_V_D_ZWDRA.ParentDocument = this;

      m_VI_D_ZSDRA = new WEBWRF.BlokD_ZSDRA("VI");
      m_VI_D_ZSDRA.ParentDocument = this;

      m_VII_D_ZDRAV = new WEBWRF.BlokD_ZDRAV("VII");
      m_VII_D_ZDRAV.ParentDocument = this;

      m_VIII_D_ZESKLFPOM = new WEBWRF.BlokD_ZESKLFPOM("VIII");
      m_VIII_D_ZESKLFPOM.ParentDocument = this;

      // Block IX is the only one taken from WEBWRF7.
      m_IX_E_RIXDRA = new WEBWRF7.BlokE_RIXDRA("IX");
      m_IX_E_RIXDRA.ParentDocument = this;

      m_X_D_DDDU = new WEBWRF.BlokD_DDDU("X");
      m_X_D_DDDU.ParentDocument = this;

      // Blocks XI and XII use this namespace's own classes, exposed below as HealthBlock and
      // HealthBlockExtended.
      m_XI = new Blok_ZDR("XI");
      m_XI.ParentDocument = this;

      m_XII = new Blok_ZDRR("XII");
      m_XII.ParentDocument = this;

      m_XIII_D_OPLS = new WEBWRF.BlokD_OPLS("XIII");
      m_XIII_D_OPLS.ParentDocument = this;

      m_XIV_D_STS = new WEBWRF.BlokD_STS("XIV");
      m_XIV_D_STS.ParentDocument = this;

      m_XV_D_NSW = new WEBWRF.BlokD_NSW("XV");
      m_XV_D_NSW.ParentDocument = this;

      // Called last, once all fifteen fields are assigned and parented. Calling it earlier would
      // hand it a document whose later block fields are still null.
      ZbierzPolaDokumentu(this);
    }
    /// <summary>
    /// The properties have no setters, so the block instances made in the constructor stay for the
    /// document's lifetime. Their names mix roman-numeral and Block-prefixed styles.
    /// </summary>
    public
      WEBWRF.IBlokD_DADRA I_D_DADRA
    {
      get { return m_I_D_DADRA; }
    }
    public
      WEBWRF.IBlokD_DIPL II_D_DIPL
    {
      get { return m_II_D_DIPL; }
    }
    public
      WEBWRF.IBlokD_INNI III_D_INNI
    {
      get { return m_III_D_INNI; }
    }
    public
      WEBWRF.IBlokD_ZSDRAI BlockZsdrai
    {
      get { return m_IV_D_ZSDRAI; }
    }
    public
      WEBWRF.IBlokD_ZWDRA BlockZwdra
    {
      get { return m_V_D_ZWDRA; }
    }
    public
      WEBWRF.IBlokD_ZSDRA BlockZsdra
    {
      get { return m_VI_D_ZSDRA; }
    }
    public
      WEBWRF.IBlokD_ZDRAV BlockZdrav
    {
      get { return m_VII_D_ZDRAV; }
    }
    public
      WEBWRF.IBlokD_ZESKLFPOM BlockZesklfpom
    {
      get { return m_VIII_D_ZESKLFPOM; }
    }
    public
      WEBWRF7.IBlokE_RIXDRA IX_E_RIXDRA
    {
      get { return m_IX_E_RIXDRA; }
    }
    public
      WEBWRF.IBlokD_DDDU BlockDddu
    {
      get { return m_X_D_DDDU; }
    }
    public
      IBlok_ZDR HealthBlock
    {
      get { return m_XI; }
    }
    public
      IBlok_ZDRR HealthBlockExtended
    {
      get { return m_XII; }
    }
    public
      WEBWRF.IBlokD_OPLS XIII_D_OPLS
    {
      get { return m_XIII_D_OPLS; }
    }
    public
      WEBWRF.IBlokD_STS BlockSts
    {
      get { return m_XIV_D_STS; }
    }
    public
      WEBWRF.IBlokD_NSW BlockNsw
    {
      get { return m_XV_D_NSW; }
    }

  }
}
