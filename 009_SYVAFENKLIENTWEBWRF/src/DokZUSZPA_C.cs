using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// Wersja (v.1.1.1.6).
  /// Domyślny interfejs dla COM.
  /// </summary>
  /// <remarks>
  /// Formularz deklaracji rozliczeniowej DRAMERO ZDPA (C) DRA.Deklaracja zbiorcza imienna raportu
  /// rozliczeniowego (RCA),raportu imiennego miesięcznych informacji o podstawie wymiaru składek
  /// (RSA), raportu zbiorczego raportu rozliczeniowego (RZA)
  /// </remarks>
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000516")]
  
  [ComDefaultInterface(typeof(IDokZUSZPA_C)), ComVisible(true)]
  public class DokZUSZPA_C : Dokument, IDokZUSZPA_C
  {
    BlokC_DOZPF m_I_C_DOZPF;
    /// <summary>
    /// Section II here is a BlokC_DAIP, whereas the other C-variant documents use BlokC_DIPL there.
    /// The field, constructor line and getter type have to change together.
    /// </summary>
    BlokC_DAIP m_II_C_DAIP;
    BlokC_DEWPLP m_III_C_DEWPLP;
    BlokC_DORB m_IV_C_DORB;
    BlokC_ADSAPAP m_V_C_ADSAPAP;
    BlokC_ADKP m_VI_C_ADKP;
    BlokC_DOBR m_VII_C_DOBR;
    BlokC_OPL2 m_VIII_C_OPL2;
    BlokC_STS m_IX_C_STS;

    /// <summary>
    /// Konstruktor klasy SYVAFEN.KLIENT.WEBWRF.DokZUSZPA_C.
    /// </summary>
    public DokZUSZPA_C()
    {
      Typ = enTypDokumentu.tdZUSZPA_C;

      m_I_C_DOZPF = new BlokC_DOZPF("I");
      m_I_C_DOZPF.ParentDocument = this;
      m_II_C_DAIP = new BlokC_DAIP ("II");
      m_II_C_DAIP.ParentDocument = this;
      m_III_C_DEWPLP = new BlokC_DEWPLP ("III");
      m_III_C_DEWPLP.ParentDocument = this;
      m_IV_C_DORB = new BlokC_DORB ("IV");
      m_IV_C_DORB.ParentDocument = this;
      m_V_C_ADSAPAP = new BlokC_ADSAPAP ("V");
      m_V_C_ADSAPAP.ParentDocument = this;
      m_VI_C_ADKP = new BlokC_ADKP ("VI");
      m_VI_C_ADKP.ParentDocument = this;
      m_VII_C_DOBR = new BlokC_DOBR ("VII");
      m_VII_C_DOBR.ParentDocument = this;
      m_VIII_C_OPL2 = new BlokC_OPL2 ("VIII");
      m_VIII_C_OPL2.ParentDocument = this;
      m_IX_C_STS = new BlokC_STS ("IX");
      m_IX_C_STS.ParentDocument = this;

      // Called once every block field is set and linked. Moving a block's creation below this line
      // would leave that field null while the call runs.
      ZbierzPolaDokumentu(this);
    }

    #region IDokZUSZPA_C Members

    public IBlokC_DOZPF I_C_DOZPF
    {
      get { return m_I_C_DOZPF; }
    }
    public IBlokC_DAIP II_C_DAIP
    {
      get { return m_II_C_DAIP; }
    }
    public IBlokC_DEWPLP III_C_DEWPLP
    {
      get { return m_III_C_DEWPLP; }
    }
    public IBlokC_DORB IV_C_DORB
    {
      get { return m_IV_C_DORB; }
    }
    public IBlokC_ADSAPAP V_C_ADSAPAP
    {
      get { return m_V_C_ADSAPAP; }
    }
    public IBlokC_ADKP VI_C_ADKP
    {
      get { return m_VI_C_ADKP; }
    }
    public IBlokC_DOBR VII_C_DOBR
    {
      get { return m_VII_C_DOBR; }
    }
    public IBlokC_OPL2 VIII_C_OPL2
    {
      get { return m_VIII_C_OPL2; }
    }
    public IBlokC_STS IX_C_STS
    {
      get { return m_IX_C_STS; }
    }
    #endregion
  }
}
