using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	/// <summary>
	/// This Guid is the COM class identity for this document type. COM clients locate the class by
	/// this value, so it must stay stable and differ from the other document classes.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000494")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSZUA_B))]
  public class DrameroDeregistrationFormB : Dokument, IDokZUSZUA_B
    {

    private BlokDOZUA m_I_DOZUA;

    private BlokDIPL m_II_DIPL;

    private BlokDAU m_III_DAU;

    private BlokDEOZ m_IV_DEOZ;

    private BlokTYUB m_V_TYUB;

    private BlokDOWP m_VI_DOWP;

    private BlokDOOU m_VII_DOOU;

    private BlokDOBU m_VIII_DOBU;

    private BlokDODU m_IX_DODU;

    private BlokIODZ m_X_IODZ;

    private BlokDNFZ m_XI_DNFZ;

    private BlokADZMAP m_XII_ADZMAP;

    private BlokADKRAP m_XIII_ADKRAP;

    private BlokADKB m_XIV_ADKB;

    private BlokOPL1 m_XV_OPL1;

    private BlokSTS m_XVI_STS;
    
    /// <summary>
    /// Sixteen blocks are built here. Adding one means a field, a create-and-parent pair, and a
    /// property, with the pair placed before the ZbierzPolaDokumentu call.
    /// </summary>
    public DrameroDeregistrationFormB()
      {
      // Typ is set before any block is created, so the document type is already final when the
      // blocks are linked and when ZbierzPolaDokumentu runs.
      Typ = enTypDokumentu.tdZUSZUA_B;

      // I. DOZUA
      m_I_DOZUA = new BlokDOZUA("I");
      // The block constructor is given only the label; the owning document is supplied by this
      // assignment right after creation.
      m_I_DOZUA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. DAU
      m_III_DAU = new BlokDAU("III");
      m_III_DAU.ParentDocument = this;

      // IV. DEOZ
      m_IV_DEOZ = new BlokDEOZ("IV");
      m_IV_DEOZ.ParentDocument = this;

      // V. TYUB
      m_V_TYUB = new BlokTYUB("V");
      m_V_TYUB.ParentDocument = this;

      // VI. DOWP
      m_VI_DOWP = new BlokDOWP("VI");
      m_VI_DOWP.ParentDocument = this;

      // VII. DOOU
      m_VII_DOOU = new BlokDOOU("VII");
      m_VII_DOOU.ParentDocument = this;

      // VIII. DOBU
      m_VIII_DOBU = new BlokDOBU("VIII");
      m_VIII_DOBU.ParentDocument = this;

      // IX. DODU
      m_IX_DODU = new BlokDODU("IX");
      m_IX_DODU.ParentDocument = this;

      // X. IODZ
      m_X_IODZ = new BlokIODZ("X");
      m_X_IODZ.ParentDocument = this;

      // XI. DNFZ
      m_XI_DNFZ = new BlokDNFZ("XI");
      m_XI_DNFZ.ParentDocument = this;

      // XII. ADZMAP
      m_XII_ADZMAP = new BlokADZMAP("XII");
      m_XII_ADZMAP.ParentDocument = this;

      // XIII. ADKRAP
      m_XIII_ADKRAP = new BlokADKRAP("XIII");
      m_XIII_ADKRAP.ParentDocument = this;

      // XIV. ADKB
      m_XIV_ADKB = new BlokADKB("XIV");
      m_XIV_ADKB.ParentDocument = this;

      // XV. OPL1
      m_XV_OPL1 = new BlokOPL1("XV");
      m_XV_OPL1.ParentDocument = this;

      // XVI. STS
      m_XVI_STS = new BlokSTS("XVI");
      m_XVI_STS.ParentDocument = this;


      // This runs after all sixteen ParentDocument assignments, so it receives a fully assembled
      // document.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZUA
    public IBlokDOZUA I_DOZUA
      {
      // The property is read-only: with no setter, callers cannot replace block I.
      get
        {
        return m_I_DOZUA;
        }
      }

    // II. DIPL
    public IBlokDIPL II_DIPL
      {
      get
        {
        return m_II_DIPL;
        }
      }

    // III. DAU
    public IBlokDAU III_DAU
      {
      get
        {
        return m_III_DAU;
        }
      }

    // IV. DEOZ
    public IBlokDEOZ IV_DEOZ
      {
      get
        {
        return m_IV_DEOZ;
        }
      }

    // V. TYUB
    public IBlokTYUB V_TYUB
      {
      get
        {
        return m_V_TYUB;
        }
      }

    // VI. DOWP
    public IBlokDOWP VI_DOWP
      {
      get
        {
        return m_VI_DOWP;
        }
      }

    // VII. DOOU
    public IBlokDOOU VII_DOOU
      {
      get
        {
        return m_VII_DOOU;
        }
      }

    // VIII. DOBU
    public IBlokDOBU VIII_DOBU
      {
      get
        {
        return m_VIII_DOBU;
        }
      }

    // IX. DODU
    public IBlokDODU IX_DODU
      {
      get
        {
        return m_IX_DODU;
        }
      }

    // X. IODZ
    public IBlokIODZ X_IODZ
      {
      get
        {
        return m_X_IODZ;
        }
      }

    // XI. DNFZ
    public IBlokDNFZ XI_DNFZ
      {
      get
        {
        return m_XI_DNFZ;
        }
      }

    // XII. ADZMAP
    public IBlokADZMAP XII_ADZMAP
      {
      get
        {
        return m_XII_ADZMAP;
        }
      }

    // XIII. ADKRAP
    public IBlokADKRAP XIII_ADKRAP
      {
      get
        {
        return m_XIII_ADKRAP;
        }
      }

    // XIV. ADKB
    public IBlokADKB XIV_ADKB
      {
      get
        {
        return m_XIV_ADKB;
        }
      }

    // XV. OPL1
    public IBlokOPL1 XV_OPL1
      {
      get
        {
        return m_XV_OPL1;
        }
      }

    // XVI. STS
    public IBlokSTS XVI_STS
      {
      get
        {
        return m_XVI_STS;
        }
      }


    }


  }
