/*
 * Builds a COM-visible form document from thirteen section blocks and exposes each one through a
 * read-only property of its default COM interface. The constructor first sets Typ. It then creates
 * every block with its Roman-numeral label and points each block's ParentDocument back at this
 * document. Only after that does it call ZbierzPolaDokumentu with the finished document. All
 * blocks therefore share one owning document, and no shown code assigns the fields again, so the
 * getters return the blocks built here.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji DRAMERO DRA(C) DRA.Deklaracja zbiorcza, imienna, rozliczeniowa, raportu
  /// rozliczeniowego (RCA), raportu imiennego miesięcznych informacji o podstawie wymiaru
  /// składek (RSA), raportu zbiorczego raportu rozliczeniowego (RZA)
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000528")]
  
  [ComDefaultInterface(typeof(IDokZUSDRA_C)), ComVisible(true)]
  public class DokZUSDRA_C : Dokument, IDokZUSDRA_C
  {
    /// <summary>
    /// Each section field is assigned only in the constructor and read only by the matching getter.
    /// The Roman numeral in a field's name matches the label string its block is created with.
    /// </summary>
    BlokC_DADRA m_I_C_DADRA;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_INNI m_III_C_INNI;
    BlokC_ZSDRAI m_IV_C_ZSDRAI;
    BlokC_ZWDRA m_V_C_ZWDRA;
    BlokC_RIVDRA m_VI_C_RIVDRA;
    BlokC_ZSDRA m_VII_C_ZSDRA;
    BlokC_ZDRAV m_VIII_C_ZDRAV;
    BlokC_ZESKLFPOM m_IX_C_ZESKLFPOM;
    BlokC_DDDU m_X_C_DDDU;
    BlokC_OPLS m_XI_C_OPLS;
    /// <summary>
    /// No field or label uses XII: the block that follows XI is created with "XIII".
    /// </summary>
    BlokC_STS m_XIII_C_STS;
    BlokC_NSW m_XIV_C_NSW;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSDRA_C.
    /// </summary>
    public DokZUSDRA_C()
    {
    	// Typ is set before any block is built, so it is already in place when the blocks are
    	// linked and when ZbierzPolaDokumentu runs.
    	Typ = enTypDokumentu.tdZUSDRA_C;
    	m_I_C_DADRA = new BlokC_DADRA("I");
    	m_I_C_DADRA.ParentDocument = this;
    	m_II_C_DIPL = new BlokC_DIPL ("II");
    	m_II_C_DIPL.ParentDocument = this;
    	m_III_C_INNI = new BlokC_INNI ("III");
    	m_III_C_INNI.ParentDocument = this;
    	m_IV_C_ZSDRAI = new BlokC_ZSDRAI ("IV");
    	m_IV_C_ZSDRAI.ParentDocument = this;
    	m_V_C_ZWDRA = new BlokC_ZWDRA ("V");
    	m_V_C_ZWDRA.ParentDocument = this;
    	m_VI_C_RIVDRA = new BlokC_RIVDRA ("VI");
    	m_VI_C_RIVDRA.ParentDocument = this;
    	m_VII_C_ZSDRA = new BlokC_ZSDRA ("VII");
    	m_VII_C_ZSDRA.ParentDocument = this;
    	m_VIII_C_ZDRAV = new BlokC_ZDRAV ("VIII");
    	m_VIII_C_ZDRAV.ParentDocument = this;
    	m_IX_C_ZESKLFPOM = new BlokC_ZESKLFPOM ("IX");
    	m_IX_C_ZESKLFPOM.ParentDocument = this;
    	m_X_C_DDDU = new BlokC_DDDU ("X");
    	m_X_C_DDDU.ParentDocument = this;
    	m_XI_C_OPLS = new BlokC_OPLS ("XI");
    	m_XI_C_OPLS.ParentDocument = this;
    	m_XIII_C_STS = new BlokC_STS ("XIII");
    	m_XIII_C_STS.ParentDocument = this;
    	m_XIV_C_NSW = new BlokC_NSW ("XIV");
    	m_XIV_C_NSW.ParentDocument = this;

      // Called last, after all thirteen blocks exist and carry their ParentDocument link. Any
      // block field not yet assigned would still be null if this ran earlier.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSDRA_C Members

    /// <summary>
    /// The getters have no setters, so COM clients can reach a section's block but cannot replace
    /// it.
    /// </summary>
    public IBlokC_DADRA I_C_DADRA
    {
      get { return m_I_C_DADRA; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_INNI III_C_INNI
    {
      get { return m_III_C_INNI; }
    }
    public IBlokC_ZSDRAI IV_C_ZSDRAI
    {
      get { return m_IV_C_ZSDRAI; }
    }
    public IBlokC_ZWDRA V_C_ZWDRA
    {
      get { return m_V_C_ZWDRA; }
    }
    public IBlokC_RIVDRA VI_C_RIVDRA
    {
      get { return m_VI_C_RIVDRA; }
    }
    public IBlokC_ZSDRA VII_C_ZSDRA
    {
      get { return m_VII_C_ZSDRA; }
    }
    public IBlokC_ZDRAV VIII_C_ZDRAV
    {
      get { return m_VIII_C_ZDRAV; }
    }
    public IBlokC_ZESKLFPOM IX_C_ZESKLFPOM
    {
      get { return m_IX_C_ZESKLFPOM; }
    }
    public IBlokC_DDDU X_C_DDDU
    {
      get { return m_X_C_DDDU; }
    }
    public IBlokC_OPLS XI_C_OPLS
    {
      get { return m_XI_C_OPLS; }
    }
    public IBlokC_STS XIII_C_STS
    {
      get { return m_XIII_C_STS; }
    }
    public IBlokC_NSW XIV_C_NSW
    {
      get { return m_XIV_C_NSW; }
    }
    #endregion
  }
}
