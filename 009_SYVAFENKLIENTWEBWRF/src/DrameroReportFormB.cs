using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
	/// <summary>
	/// This Guid is the COM class identity; clients find this class by the Guid, so it must not
	/// change once registered.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000496")]
	[ComVisible(true)]
  [ComDefaultInterface(typeof(IDrameroZzaDocumentB))]
  public class DrameroReportFormB : Dokument, IDrameroZzaDocumentB
    {

    private BlokDOZZA m_I_DOZZA;

    private BlokDIPL m_II_DIPL;

    private BlokDAU m_III_DAU;

    private BlokDEOZ m_IV_DEOZ;

    /// <summary>
    /// Block V is BlokTYUBZ, whereas DrameroDeregistrationFormB uses BlokTYUB at the same numeral.
    /// </summary>
    private BlokTYUBZ m_V_TYUBZ;

    /// <summary>
    /// Several block types recur in DrameroDeregistrationFormB under other labels; for example,
    /// BlokDOOU is VI here and VII there, because the label comes only from the constructor call.
    /// </summary>
    private BlokDOOU m_VI_DOOU;

    private BlokDODU m_VII_DODU;

    private BlokDNFZ m_VIII_DNFZ;

    private BlokADZMAP m_IX_ADZMAP;

    private BlokADKRAP m_X_ADKRAP;

    private BlokADKB m_XI_ADKB;

    private BlokOPL1 m_XII_OPL1;

    private BlokSTS m_XIII_STS;
    
    public DrameroReportFormB()
      {
      // Typ is assigned before the blocks, so the type is final by the time ZbierzPolaDokumentu
      // runs.
      Typ = enTypDokumentu.tdZUSZZA_B;

      // I. DOZZA
      m_I_DOZZA = new BlokDOZZA("I");
      // Each block receives only its label at construction; the owner is attached by the
      // ParentDocument line that follows.
      m_I_DOZZA.ParentDocument = this;

      // II. DIPL
      m_II_DIPL = new BlokDIPL("II");
      m_II_DIPL.ParentDocument = this;

      // III. DAU
      m_III_DAU = new BlokDAU("III");
      m_III_DAU.ParentDocument = this;

      // IV. DEOZ
      m_IV_DEOZ = new BlokDEOZ("IV");
      m_IV_DEOZ.ParentDocument = this;

      // V. TYUBZ
      m_V_TYUBZ = new BlokTYUBZ("V");
      m_V_TYUBZ.ParentDocument = this;

      // VI. DOOU
      m_VI_DOOU = new BlokDOOU("VI");
      m_VI_DOOU.ParentDocument = this;

      // VII. DODU
      m_VII_DODU = new BlokDODU("VII");
      m_VII_DODU.ParentDocument = this;

      // VIII. DNFZ
      m_VIII_DNFZ = new BlokDNFZ("VIII");
      m_VIII_DNFZ.ParentDocument = this;

      // IX. ADZMAP
      m_IX_ADZMAP = new BlokADZMAP("IX");
      m_IX_ADZMAP.ParentDocument = this;

      // X. ADKRAP
      m_X_ADKRAP = new BlokADKRAP("X");
      m_X_ADKRAP.ParentDocument = this;

      // XI. ADKB
      m_XI_ADKB = new BlokADKB("XI");
      m_XI_ADKB.ParentDocument = this;

      // XII. OPL1
      m_XII_OPL1 = new BlokOPL1("XII");
      m_XII_OPL1.ParentDocument = this;

      // XIII. STS
      m_XIII_STS = new BlokSTS("XIII");
      m_XIII_STS.ParentDocument = this;


      // This is the last step: all thirteen blocks have been created and linked before this call.
      ZbierzPolaDokumentu(this);
      }

    // I. DOZZA
    public IBlokDOZZA I_DOZZA
      {
      get
        {
        return m_I_DOZZA;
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

    // V. TYUBZ
    public IBlokTYUBZ V_TYUBZ
      {
      get
        {
        return m_V_TYUBZ;
        }
      }

    // VI. DOOU
    public IBlokDOOU VI_DOOU
      {
      get
        {
        return m_VI_DOOU;
        }
      }

    // VII. DODU
    public IBlokDODU VII_DODU
      {
      get
        {
        return m_VII_DODU;
        }
      }

    // VIII. DNFZ
    public IBlokDNFZ VIII_DNFZ
      {
      get
        {
        return m_VIII_DNFZ;
        }
      }

    // IX. ADZMAP
    public IBlokADZMAP IX_ADZMAP
      {
      get
        {
        return m_IX_ADZMAP;
        }
      }

    // X. ADKRAP
    public IBlokADKRAP X_ADKRAP
      {
      get
        {
        return m_X_ADKRAP;
        }
      }

    // XI. ADKB
    public IBlokADKB XI_ADKB
      {
      get
        {
        return m_XI_ADKB;
        }
      }

    // XII. OPL1
    public IBlokOPL1 XII_OPL1
      {
      get
        {
        return m_XII_OPL1;
        }
      }

    // XIII. STS
    public IBlokSTS XIII_STS
      {
      get
        {
        return m_XIII_STS;
        }
      }


    }


  }
