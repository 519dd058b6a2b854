using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000506")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZWPA_C))]
  public class DrameroPaymentNoticeFormC : Dokument, IDokZUSZWPA_C
    {
    
    private BlokC_DOZWPA m_I_C_DOZWPA;

    private BlokC_DIPL m_II_C_DIPL;

    private BlokC_DOWL m_III_C_DOWL;

    private BlokC_OPL1 m_IV_C_OPL1;

    private BlokC_STS m_V_C_STS;
    
    public DrameroPaymentNoticeFormC()
      {
      // Typ is set first, so the type is in place before any block is linked.
      Typ = enTypDokumentu.tdZUSZWPA_C;

      // I. DOZWPA
      m_I_C_DOZWPA = new BlokC_DOZWPA("I");
      m_I_C_DOZWPA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. DOWL
      m_III_C_DOWL = new BlokC_DOWL("III");
      m_III_C_DOWL.ParentDocument = this;

      // IV. OPL1
      m_IV_C_OPL1 = new BlokC_OPL1("IV");
      m_IV_C_OPL1.ParentDocument = this;

      // V. STS
      m_V_C_STS = new BlokC_STS("V");
      m_V_C_STS.ParentDocument = this;


      // This runs once, after all five blocks are linked.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZWPA
    public IBlokC_DOZWPA I_C_DOZWPA
      {
      get
        {
        return m_I_C_DOZWPA;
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

    // III. DOWL
    public IBlokC_DOWL III_C_DOWL
      {
      get
        {
        return m_III_C_DOWL;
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
