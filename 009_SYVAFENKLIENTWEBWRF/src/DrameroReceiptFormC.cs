/*
 * Assembles a tdZUSRCA_C document from five BlokC_ blocks labelled I, II, III, VII and VIII,
 * exposed to COM through IDokZUSRCA_C. The constructor sets the type, creates each block and sets
 * its ParentDocument, then calls ZbierzPolaDokumentu. The properties return those blocks
 * read-only.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
  {
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000508")]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IDokZUSRCA_C))]
  public class DrameroReceiptFormC : Dokument, IDokZUSRCA_C
    {
    
    private BlokC_DORCA m_I_C_DORCA;

    private BlokC_DIPL m_II_C_DIPL;

    private BlokC_DDORCA m_III_C_DDORCA;

    /// <summary>
    /// The field and label jump from III to VII. The numeral passed to each block is the one in its
    /// field name, not its position in the constructor.
    /// </summary>
    private BlokC_OPLR m_VII_C_OPLR;

    private BlokC_STS m_VIII_C_STS;

    public DrameroReceiptFormC()
      {
      Typ = enTypDokumentu.tdZUSRCA_C;

      // I. DORCA
      m_I_C_DORCA = new BlokC_DORCA("I");
      m_I_C_DORCA.ParentDocument = this;

      // II. DIPL
      m_II_C_DIPL = new BlokC_DIPL("II");
      m_II_C_DIPL.ParentDocument = this;

      // III. DDORCA
      m_III_C_DDORCA = new BlokC_DDORCA("III");
      m_III_C_DDORCA.ParentDocument = this;

      // VII. OPLR
      m_VII_C_OPLR = new BlokC_OPLR("VII");
      m_VII_C_OPLR.ParentDocument = this;

      // VIII. STS
      m_VIII_C_STS = new BlokC_STS("VIII");
      m_VIII_C_STS.ParentDocument = this;


      // This runs after all five ParentDocument assignments.
      ZbierzPolaDokumentu(this);
      }

    // I. DORCA
    public IBlokC_DORCA I_C_DORCA
      {
      get
        {
        return m_I_C_DORCA;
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

    // III. DDORCA
    public IBlokC_DDORCA III_C_DDORCA
      {
      get
        {
        return m_III_C_DDORCA;
        }
      }

    // VII. OPLR
    public IBlokC_OPLR VII_C_OPLR
      {
      get
        {
        return m_VII_C_OPLR;
        }
      }

    // VIII. STS
    public IBlokC_STS VIII_C_STS
      {
      get
        {
        return m_VIII_C_STS;
        }
      }


    }


  }
