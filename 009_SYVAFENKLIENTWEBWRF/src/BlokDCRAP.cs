/*
 * Holds a two-section block: thirteen fields tagged "A", eight tagged "B" and two status fields,
 * all exposed through properties that return the same field objects on every read. Among these
 * blocks it is the only one that passes true to the DaneBloku constructor. The constructor sets
 * the caller's symbol and the tbDCRAP type; nothing here validates or fills values.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF 
{
  [ComDefaultInterface(typeof(IBlokDCRAP))]
  [Guid("AC201206-5732-4A28-9CB8-AAC62A000286")]
  [ComVisible(true)]
  public class BlokDCRAP : DaneBloku, IBlokDCRAP
  {
    /// <summary>
    /// The second argument numbers all fields 1 to 21 across both sections, while the fourth
    /// restarts at 1 in each section and the fifth names the section; for example the postal code
    /// is 14 overall but 1 within B.
    /// </summary>
    private T_SLOWNIK m_PA_1_ZglCzlWerA = new T_SLOWNIK(1, 1, 0, 1, "A");
    private T_DATA_DDMMRRRR m_PA_2_DataUzUprZd = new T_DATA_DDMMRRRR(8, 2, 0, 2, "A");
    private T_PESEL m_PA_3_Pesel = new T_PESEL(11, 3, 0, 3, "A");
    private NipField m_PA_4_NIP = new NipField(10, 4, 0, 4, "A");
    private T_SLOWNIK m_PA_5_RodzDok = new T_SLOWNIK(1, 5, 0, 5, "A");
    private T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A");
    private T_LANCUCH_NAZWISKO m_PA_7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A");
    private T_LANCUCH_IMIE m_PA_8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 8, "A");
    private T_DATA_DDMMRRRR m_PA_9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 9, "A");
    private T_SLOWNIK m_PA_10_KodStPokr = new T_SLOWNIK(2, 10, 0, 10, "A");
    private T_LOGICZNE m_PA_11_NaUtrzOsUb = new T_LOGICZNE(1, 11, 0, 11, "A");
    private T_LOGICZNE m_PA_12_PoGospZUb = new T_LOGICZNE(1, 12, 0, 12, "A");
    private T_SLOWNIK m_PA_13_StNiep = new T_SLOWNIK(1, 13, 0, 13, "A");
    /// <summary>
    /// PostalCodeNumber is the one field in this block exposed through IPole_Liczba; the other B
    /// fields are text.
    /// </summary>
    private PostalCodeNumber m_PB_1_KodPocztowy = new PostalCodeNumber(5, 14, 0, 1, "B");
    private T_LANCUCH_NAZWA m_PB_2_Miejscowosc = new T_LANCUCH_NAZWA(26, 15, 0, 2, "B");
    private T_LANCUCH_NAZWA m_PB_3_Gmina = new T_LANCUCH_NAZWA(26, 16, 0, 3, "B");
    private T_LANCUCH_NAZWA m_PB_4_Ulica = new T_LANCUCH_NAZWA(30, 17, 0, 4, "B");
    private T_LANCUCH_LICZBYZNAKI m_PB_5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 18, 0, 5, "B");
    private T_LANCUCH_LICZBYZNAKI m_PB_6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 19, 0, 6, "B");
    private T_NR_TELEFONU m_PB_7_Telefon = new T_NR_TELEFONU(12, 20, 0, 7, "B");
    private T_NR_TELEFONU m_PB_8_Faks = new T_NR_TELEFONU(12, 21, 0, 8, "B");
    /// <summary>
    /// Both status fields sit outside the sections, with second arguments 101 and 102, zero in the
    /// fourth and an empty tag, so they stay out of the 1 to 21 run.
    /// </summary>
    private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
    private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");

    public BlokDCRAP(string i_symbol) : base(true) 
    {
      Symbol = i_symbol;
      TypBloku = enTypBloku.tbDCRAP;
    }
    
    /// <summary>
    /// Some properties use English names (this one, TaxIdNumberA, IdentityDocumentType,
    /// FamilySurname, IsSupportedDependentFlag, PostalCode) while the rest keep the
    /// section-and-number name; each still returns exactly one m_ field.
    /// </summary>
    public IPole_Tekst ReportingMemberCode { 
      get{ return m_PA_1_ZglCzlWerA; } 
    }

    public IPole_DataDDMMRRRR PA_2_DataUzUprZd { 
      get{ return m_PA_2_DataUzUprZd; } 
    }

    public IPole_Tekst PA_3_Pesel { 
      get{ return m_PA_3_Pesel; } 
    }

    public IPole_Tekst TaxIdNumberA { 
      get{ return m_PA_4_NIP; } 
    }

    public IPole_Tekst IdentityDocumentType { 
      get{ return m_PA_5_RodzDok; } 
    }

    public IPole_Tekst PA_6_SeriaNrDok { 
      get{ return m_PA_6_SeriaNrDok; } 
    }

    public IPole_Tekst FamilySurname { 
      get{ return m_PA_7_Nazwisko; } 
    }

    public IPole_Tekst PA_8_ImiePierw { 
      get{ return m_PA_8_ImiePierw; } 
    }

    public IPole_DataDDMMRRRR PA_9_DataUrodz { 
      get{ return m_PA_9_DataUrodz; } 
    }

    public IPole_Tekst PA_10_KodStPokr { 
      get{ return m_PA_10_KodStPokr; } 
    }

    public IPole_WartLogiczna IsSupportedDependentFlag { 
      get{ return m_PA_11_NaUtrzOsUb; } 
    }

    public IPole_WartLogiczna PA_12_PoGospZUb { 
      get{ return m_PA_12_PoGospZUb; } 
    }

    public IPole_Tekst PA_13_StNiep { 
      get{ return m_PA_13_StNiep; } 
    }

    public IPole_Liczba PostalCode { 
      get{ return m_PB_1_KodPocztowy; } 
    }

    public IPole_Tekst PB_2_Miejscowosc { 
      get{ return m_PB_2_Miejscowosc; } 
    }

    public IPole_Tekst PB_3_Gmina { 
      get{ return m_PB_3_Gmina; } 
    }

    public IPole_Tekst PB_4_Ulica { 
      get{ return m_PB_4_Ulica; } 
    }

    public IPole_Tekst PB_5_NumerDomu { 
      get{ return m_PB_5_NumerDomu; } 
    }

    public IPole_Tekst PB_6_NumerLokalu { 
      get{ return m_PB_6_NumerLokalu; } 
    }

    public IPole_Tekst PB_7_Telefon { 
      get{ return m_PB_7_Telefon; } 
    }

    public IPole_Tekst PB_8_Faks { 
      get{ return m_PB_8_Faks; } 
    }

    /// <summary>
    /// The status fields are reached like any other field; a caller reads or sets their value
    /// through the returned interface.
    /// </summary>
    public IPole_Tekst PStatusWr { 
      get{ return m_PStatusWr; } 
    }

    public IPole_Tekst PStatusPt { 
      get{ return m_PStatusPt; } 
    }

  }
}
