using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji DRAMERO ZDUA(C) DRA.Deklaracja zbiorcza imienna korekty raportu
  /// rozliczeniowego (RCA), raportu imiennego miesięcznych informacji o podstawie wymiaru
  /// składek (RSA), raportu zbiorczego raportu rozliczeniowego (RZA)
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000522")]
  
  [ComDefaultInterface(typeof(IDokZUSZUA_C)), ComVisible(true)]
  public class DokZUSZUA_C : Dokument, IDokZUSZUA_C
  {
    /// <summary>
    /// Each field holds one section block, assigned only in the constructor. Its Roman numeral
    /// matches the label string the block receives.
    /// </summary>
    BlokC_DOZUA m_I_C_DOZUA;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DAU m_III_C_DAU;
    BlokC_DEOZ m_IV_C_DEOZ;
    BlokC_TYUB m_V_C_TYUB;
    BlokC_DOWP m_VI_C_DOWP;
    BlokC_DOOU m_VII_C_DOOU;
    BlokC_DOBU m_VIII_C_DOBU;
    BlokC_DODU m_IX_C_DODU;
    BlokC_IODZ m_X_C_IODZ;
    BlokC_ADZMAP m_XI_C_ADZMAP;
    BlokC_ADKRAP m_XII_C_ADKRAP;
    BlokC_ADKB m_XIII_C_ADKB;
    BlokC_OPL1 m_XIV_C_OPL1;
    BlokC_STS m_XVI_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZUA_C.
    /// </summary>
    public DokZUSZUA_C()
    {
      Typ = enTypDokumentu.tdZUSZUA_C;

      m_I_C_DOZUA = new BlokC_DOZUA("I");
      m_I_C_DOZUA.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DAU = new BlokC_DAU ("III");
      m_III_C_DAU.ParentDocument = this;
      m_IV_C_DEOZ = new BlokC_DEOZ ("IV");
      m_IV_C_DEOZ.ParentDocument = this;
      m_V_C_TYUB = new BlokC_TYUB ("V");
      m_V_C_TYUB.ParentDocument = this;
      m_VI_C_DOWP = new BlokC_DOWP ("VI");
      m_VI_C_DOWP.ParentDocument = this;
      m_VII_C_DOOU = new BlokC_DOOU ("VII");
      m_VII_C_DOOU.ParentDocument = this;
      m_VIII_C_DOBU = new BlokC_DOBU ("VIII");
      m_VIII_C_DOBU.ParentDocument = this;
      m_IX_C_DODU = new BlokC_DODU ("IX");
      m_IX_C_DODU.ParentDocument = this;
      m_X_C_IODZ = new BlokC_IODZ ("X");
      m_X_C_IODZ.ParentDocument = this;
      m_XI_C_ADZMAP = new BlokC_ADZMAP ("XI");
      m_XI_C_ADZMAP.ParentDocument = this;
      m_XII_C_ADKRAP = new BlokC_ADKRAP ("XII");
      m_XII_C_ADKRAP.ParentDocument = this;
      m_XIII_C_ADKB = new BlokC_ADKB ("XIII");
      m_XIII_C_ADKB.ParentDocument = this;
      m_XIV_C_OPL1 = new BlokC_OPL1 ("XIV");
      m_XIV_C_OPL1.ParentDocument = this;
      // The last block is labeled "XVI"; no block in this document receives "XV".
      m_XVI_C_STS = new BlokC_STS ("XVI");
      m_XVI_C_STS.ParentDocument = this;

      // Runs after every one of the fifteen blocks has been created and given its ParentDocument
      // link.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZUA_C Members

    /// <summary>
    /// The getters have no setters, so COM clients can use the blocks but cannot replace them.
    /// </summary>
    public IBlokC_DOZUA I_C_DOZUA
    {
      get { return m_I_C_DOZUA; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_DAU III_C_DAU
    {
      get { return m_III_C_DAU; }
    }
    public IBlokC_DEOZ IV_C_DEOZ
    {
      get { return m_IV_C_DEOZ; }
    }
    public IBlokC_TYUB V_C_TYUB
    {
      get { return m_V_C_TYUB; }
    }
    public IBlokC_DOWP VI_C_DOWP
    {
      get { return m_VI_C_DOWP; }
    }
    public IBlokC_DOOU VII_C_DOOU
    {
      get { return m_VII_C_DOOU; }
    }
    public IBlokC_DOBU VIII_C_DOBU
    {
      get { return m_VIII_C_DOBU; }
    }
    public IBlokC_DODU IX_C_DODU
    {
      get { return m_IX_C_DODU; }
    }
    public IBlokC_IODZ X_C_IODZ
    {
      get { return m_X_C_IODZ; }
    }
    public IBlokC_ADZMAP XI_C_ADZMAP
    {
      get { return m_XI_C_ADZMAP; }
    }
    public IBlokC_ADKRAP XII_C_ADKRAP
    {
      get { return m_XII_C_ADKRAP; }
    }
    public IBlokC_ADKB XIII_C_ADKB
    {
      get { return m_XIII_C_ADKB; }
    }
    public IBlokC_OPL1 XIV_C_OPL1
    {
      get { return m_XIV_C_OPL1; }
    }
    public IBlokC_STS XVI_C_STS
    {
      get { return m_XVI_C_STS; }
    }
    #endregion
  }
}
