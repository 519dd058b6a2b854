using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000502")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZAMOWIENIE))]
  public class DokZAMOWIENIE : Dokument, IDokZAMOWIENIE
    {
    
    private BlokDIPL m_I_DIPL;

    private BlokSTS m_II_STS;

    public DokZAMOWIENIE()
      {
      Typ = enTypDokumentu.tdZAMOWIENIE;

      // I. DIPL
      m_I_DIPL = new BlokDIPL("I");
      m_I_DIPL.ParentDocument = this;

      // II. STS
      m_II_STS = new BlokSTS("II");
      m_II_STS.ParentDocument = this;


      // Runs last, after both blocks are linked to this document.
      ZbierzPolaDokumentu(this);
      }

    // I. DIPL
    public IBlokDIPL I_DIPL
      {
      get
        {
        return m_I_DIPL;
        }
      }

    // II. STS
    public IBlokSTS II_STS
      {
      get
        {
        return m_II_STS;
        }
      }


    }


  }
