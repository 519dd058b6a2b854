using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000504")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZIPA_C))]
  public class DrameroPaymentFormC : Dokument, IDokZUSZIPA_C
    {
    
    /// <summary>
    /// This document uses BlokC_ block types throughout, including BlokC_DIPL and BlokC_STS rather
    /// than BlokDIPL and BlokSTS.
    /// </summary>
    private BlokC_DOZIPA m_I_C_DOZIPA;

    private BlokC_DIPL m_II_C_DIPL;

    private BlokC_ADIP m_III_C_ADIP;

    private BlokC_OPL1 m_IV_C_OPL1;

    private BlokC_STS m_V_C_STS;
    
    public DrameroPaymentFormC()
      {
      Typ = enTypDokumentu.tdZUSZIPA_C;

      // I. DOZIPA
      m_I_C_DOZIPA = new BlokC_DOZIPA("I");
      m_I_C_DOZIPA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. ADIP
      m_III_C_ADIP = new BlokC_ADIP("III");
      m_III_C_ADIP.ParentDocument = this;

      // IV. OPL1
      m_IV_C_OPL1 = new BlokC_OPL1("IV");
      m_IV_C_OPL1.ParentDocument = this;

      // V. STS
      m_V_C_STS = new BlokC_STS("V");
      m_V_C_STS.ParentDocument = this;


      // This must stay after the last ParentDocument assignment so that all five blocks are
      // present when it runs.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZIPA
    public IBlokC_DOZIPA I_C_DOZIPA
      {
      get
        {
        return m_I_C_DOZIPA;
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

    // III. ADIP
    public IBlokC_ADIP III_C_ADIP
      {
      get
        {
        return m_III_C_ADIP;
        }
      }

    // IV. OPL1
    public IBlokC_OPL1 IV_C_OPL1
      {
      get
        {
        return m_IV_C_OPL1;
        }
      }

    // V. STS
    public IBlokC_STS V_C_STS
      {
      get
        {
        return m_V_C_STS;
        }
      }


    }


  }
