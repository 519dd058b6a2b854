/*
 * Builds a COM-visible form document from eleven section blocks and exposes each through a getter
 * of its default COM interface. The constructor first sets Typ. It then creates every block with
 * the Roman-numeral label matching its field name and sets its ParentDocument to this document. It
 * ends with ZbierzPolaDokumentu, called only after all eleven blocks are in place. Block types
 * such as BlokC_DIPL and BlokC_ADKP recur in other documents, but each document creates its own
 * instances.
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
  /// Formularz deklaracji DRAMERO ZDFA(C) DRA.Deklaracja zbiorcza imienna raportu
  /// informacyjnego w przypadku osoby fizycznej,raportu miesięcznych informacji o przychodach
  /// (RMUA-KS), raportu miesięcznych informacji o przychodach z tyt. 5 - cio krotności
  /// (RMUA-UB),raportu zbiorczego raportu miesięcznych informacji (RZA)
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000518")]
  
  [ComDefaultInterface(typeof(IDokZUSZFA_C)), ComVisible(true)]
  public class DokZUSZFA_C : Dokument, IDokZUSZFA_C
  {
    /// <summary>
    /// Fields are assigned only in the constructor, so each getter returns the block made there.
    /// </summary>
    BlokC_DOZPF m_I_C_DOZPF;
    BlokC_DIPL m_II_C_DIPL;
    BlokC_DEPL m_III_C_DEPL;
    BlokC_PPDB m_IV_C_PPDB;
    BlokC_DORB m_V_C_DORB;
    BlokC_ADSAPAP m_VI_C_ADSAPAP;
    BlokC_ADZMPAP m_VII_C_ADZMPAP;
    BlokC_ADKP m_VIII_C_ADKP;
    BlokC_DOBR m_IX_C_DOBR;
    BlokC_OPL2 m_X_C_OPL2;
    BlokC_STS m_XII_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZFA_C.
    /// </summary>
    public DokZUSZFA_C()
    {
      Typ = enTypDokumentu.tdZUSZFA_C;

      m_I_C_DOZPF = new BlokC_DOZPF("I");
      m_I_C_DOZPF.ParentDocument = this;
      m_II_C_DIPL = new BlokC_DIPL ("II");
      m_II_C_DIPL.ParentDocument = this;
      m_III_C_DEPL = new BlokC_DEPL ("III");
      m_III_C_DEPL.ParentDocument = this;
      m_IV_C_PPDB = new BlokC_PPDB ("IV");
      m_IV_C_PPDB.ParentDocument = this;
      m_V_C_DORB = new BlokC_DORB ("V");
      m_V_C_DORB.ParentDocument = this;
      m_VI_C_ADSAPAP = new BlokC_ADSAPAP ("VI");
      m_VI_C_ADSAPAP.ParentDocument = this;
      m_VII_C_ADZMPAP = new BlokC_ADZMPAP ("VII");
      m_VII_C_ADZMPAP.ParentDocument = this;
      // BlokC_ADKP sits in section VIII here but in section VI of the ZPA document. Its label
      // comes from the constructor argument, not from the block type.
      m_VIII_C_ADKP = new BlokC_ADKP ("VIII");
      m_VIII_C_ADKP.ParentDocument = this;
      m_IX_C_DOBR = new BlokC_DOBR ("IX");
      m_IX_C_DOBR.ParentDocument = this;
      m_X_C_OPL2 = new BlokC_OPL2 ("X");
      m_X_C_OPL2.ParentDocument = this;
      m_XII_C_STS = new BlokC_STS ("XII");
      m_XII_C_STS.ParentDocument = this;

      // Runs last, once every block field is assigned and linked to this document.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZFA_C Members

    public IBlokC_DOZPF I_C_DOZPF
    {
      get { return m_I_C_DOZPF; }
    }
    public IBlokC_DIPL II_C_DIPL
    {
      get { return m_II_C_DIPL; }
    }
    public IBlokC_DEPL III_C_DEPL
    {
      get { return m_III_C_DEPL; }
    }
    public IBlokC_PPDB IV_C_PPDB
    {
      get { return m_IV_C_PPDB; }
    }
    public IBlokC_DORB V_C_DORB
    {
      get { return m_V_C_DORB; }
    }
    public IBlokC_ADSAPAP VI_C_ADSAPAP
    {
      get { return m_VI_C_ADSAPAP; }
    }
    public IBlokC_ADZMPAP VII_C_ADZMPAP
    {
      get { return m_VII_C_ADZMPAP; }
    }
    public IBlokC_ADKP VIII_C_ADKP
    {
      get { return m_VIII_C_ADKP; }
    }
    public IBlokC_DOBR IX_C_DOBR
    {
      get { return m_IX_C_DOBR; }
    }
    public IBlokC_OPL2 X_C_OPL2
    {
      get { return m_X_C_OPL2; }
    }
    public IBlokC_STS XII_C_STS
    {
      get { return m_XII_C_STS; }
    }
    #endregion
  }
}
