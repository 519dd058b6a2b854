using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji DRAMERO ZDZA(C) DRA.Deklaracja zbiorcza imienna korekty raportu
  /// informacyjnego w przypadku osoby fizycznej,raportu miesięcznych informacji o
  /// przychodach (RMUA-KS),raportu miesięcznych informacji o przychodach z tyt. 5 - cio
  /// krotności (RMUA-UB),raportu zbiorczego korekty raportu miesięcznych informacji (RZA)
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000524")]
  
  [ComDefaultInterface(typeof(IDrameroZzaDocumentC)), ComVisible(true)]
  public class DokZUSZZA_C : Dokument, IDrameroZzaDocumentC
  {
    /// <summary>
    /// The numeral prefix in each field name is the label passed to that block's constructor.
    /// </summary>
    BlokC_DOZZA m_I_C_DOZZA;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DAU m_III_C_DAU;
    BlokC_DEOZ m_IV_C_DEOZ;
    BlokC_TYUBZ m_V_C_TYUBZ;
    BlokC_DOOU m_VI_C_DOOU;
    BlokC_DODU m_VII_C_DODU;
    BlokC_ADZMAP m_VIII_C_ADZMAP;
    BlokC_ADKRAP m_IX_C_ADKRAP;
    BlokC_ADKB m_X_C_ADKB;
    BlokC_OPL1 m_XI_C_OPL1;
    BlokC_STS m_XIII_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZZA_C.
    /// </summary>
    public DokZUSZZA_C()
    {
      Typ = enTypDokumentu.tdZUSZZA_C;

      m_I_C_DOZZA = new BlokC_DOZZA("I");
      m_I_C_DOZZA.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DAU = new BlokC_DAU ("III");
      m_III_C_DAU.ParentDocument = this;
      m_IV_C_DEOZ = new BlokC_DEOZ ("IV");
      m_IV_C_DEOZ.ParentDocument = this;
      // This slot uses the TYUBZ block where the ZUA form uses TYUB in section V.
      m_V_C_TYUBZ = new BlokC_TYUBZ ("V");
      m_V_C_TYUBZ.ParentDocument = this;
      m_VI_C_DOOU = new BlokC_DOOU ("VI");
      m_VI_C_DOOU.ParentDocument = this;
      m_VII_C_DODU = new BlokC_DODU ("VII");
      m_VII_C_DODU.ParentDocument = this;
      m_VIII_C_ADZMAP = new BlokC_ADZMAP ("VIII");
      m_VIII_C_ADZMAP.ParentDocument = this;
      m_IX_C_ADKRAP = new BlokC_ADKRAP ("IX");
      m_IX_C_ADKRAP.ParentDocument = this;
      m_X_C_ADKB = new BlokC_ADKB ("X");
      m_X_C_ADKB.ParentDocument = this;
      m_XI_C_OPL1 = new BlokC_OPL1 ("XI");
      m_XI_C_OPL1.ParentDocument = this;
      // The label "XIII" follows the field name, so the numbering skips XII.
      m_XIII_C_STS = new BlokC_STS ("XIII");
      m_XIII_C_STS.ParentDocument = this;

      // Called after every block is created and linked, so the gathering gets the completed form.
      ZbierzPolaDokumentu(this);
    }

    #region IDrameroZzaDocumentC Members

    /// <summary>
    /// Members of the COM default interface IDrameroZzaDocumentC. Each returns the block built in the
    /// constructor.
    /// </summary>
    public IBlokC_DOZZA I_C_DOZZA
    {
      get { return m_I_C_DOZZA; }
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
    public IBlokC_TYUBZ V_C_TYUBZ
    {
      get { return m_V_C_TYUBZ; }
    }
    public IBlokC_DOOU VI_C_DOOU
    {
      get { return m_VI_C_DOOU; }
    }
    public IBlokC_DODU VII_C_DODU
    {
      get { return m_VII_C_DODU; }
    }
    public IBlokC_ADZMAP VIII_C_ADZMAP
    {
      get { return m_VIII_C_ADZMAP; }
    }
    public IBlokC_ADKRAP IX_C_ADKRAP
    {
      get { return m_IX_C_ADKRAP; }
    }
    public IBlokC_ADKB X_C_ADKB
    {
      get { return m_X_C_ADKB; }
    }
    public IBlokC_OPL1 XI_C_OPL1
    {
      get { return m_XI_C_OPL1; }
    }
    public IBlokC_STS XIII_C_STS
    {
      get { return m_XIII_C_STS; }
    }
    #endregion
  }
}
