using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000514")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZWUA_C))]
  public class DrameroWithdrawalFormC : Dokument, IDokZUSZWUA_C
    {
    private BlokC_DOZWUA m_I_C_DOZWUA;

    private BlokC_DIPL m_II_C_DIPL;

    /// <summary>
    /// This form uses BlokC_DAU for block III, whereas DrameroChangeFormA and DrameroReportFormB
    /// use BlokDAU.
    /// </summary>
    private BlokC_DAU m_III_C_DAU;

    private BlokC_WUBD m_IV_C_WUBD;

    private BlokC_OPL1 m_V_C_OPL1;

    private BlokC_STS m_VII_C_STS;

    public DrameroWithdrawalFormC()
      {
      Typ = enTypDokumentu.tdZUSZWUA_C;

      // I. DOZWUA
      m_I_C_DOZWUA = new BlokC_DOZWUA("I");
      m_I_C_DOZWUA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. DAU
      m_III_C_DAU = new BlokC_DAU("III");
      m_III_C_DAU.ParentDocument = this;

      // IV. WUBD
      m_IV_C_WUBD = new BlokC_WUBD("IV");
      m_IV_C_WUBD.ParentDocument = this;

      // V. OPL1
      m_V_C_OPL1 = new BlokC_OPL1("V");
      m_V_C_OPL1.ParentDocument = this;

      // VII. STS
      m_VII_C_STS = new BlokC_STS("VII");
      m_VII_C_STS.ParentDocument = this;

      // This runs after the sixth and last ParentDocument assignment.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZWUA
    public IBlokC_DOZWUA I_C_DOZWUA
      {
      get
        {
        return m_I_C_DOZWUA;
        }
      }

    // II. DIPL
    public IBlokC_DIPL II_C_DIPL
      {
      get
        {
        return m_II_C_DIPL;
        }
      }

    // III. DAU
    public IBlokC_DAU III_C_DAU
      {
      get
        {
        return m_III_C_DAU;
        }
      }

    // IV. WUBD
    public IBlokC_WUBD IV_C_WUBD
      {
      get
        {
        return m_IV_C_WUBD;
        }
      }

    // V. OPL1
    public IBlokC_OPL1 V_C_OPL1
      {
      get
        {
        return m_V_C_OPL1;
        }
      }

    // VII. STS
    public IBlokC_STS VII_C_STS
      {
      get
        {
        return m_VII_C_STS;
        }
      }

    }
  }
