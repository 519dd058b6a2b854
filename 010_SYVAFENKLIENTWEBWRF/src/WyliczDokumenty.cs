using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using SYVAFEN.KLIENT.WEBWRF.Properties;
using System.Threading;

namespace SYVAFEN.KLIENT.WEBWRF
{
  /// <summary>
  /// COM class for calculation. Its default COM interface is IWeryfikujDokumenty, so late-bound
  /// callers reach the calculation methods only through IWyliczDokumenty.
  /// </summary>
  [ComVisible(true)]
  [Guid("AC201206-611D-418A-BA8B-AAC62A430002")]
  [ComDefaultInterface(typeof(IWeryfikujDokumenty))]
  public class WyliczDokumenty :
        WeryfikujDokumenty,
        IWyliczDokumenty,
        IKolekcjaDokumentow
  {
    private bool m_WyliczUbezpNaDRA=false;
    public bool WyliczUbezpNaDRA
    {
        get
        {
            return m_WyliczUbezpNaDRA;
        }
        set
        {
            m_WyliczUbezpNaDRA = value;
        }
    }

    private IObjectCollection m_KolekcjaBledow;
    public IObjectCollection KolekcjaBledow
    {
        get
        {
            return m_KolekcjaBledow;
        }
        set
        {
            m_KolekcjaBledow = value;
        }
    }

    /// <summary>
    /// Lazy set-up that runs only while m_KlientWebwrf is null. A KolekcjaBledow assigned before
    /// the first call is replaced here, and later calls keep both objects.
    /// </summary>
    private void Inicjuj()
    {
        if (m_KlientWebwrf == null)
        {
            m_KolekcjaBledow = new KolekcjaObiektow();
            m_KlientWebwrf = new KlientWEBWRF();
            m_KlientWebwrf.Inicjuj();
        }
        
    }





    // 2011-11-09 Zmiany działania Wylicz, weryfikacja wynikowego dokumentu, jeżeli nie odpowiada mu dokument wynikowy z wyliczenia.
    /// <summary>
    /// Wylicza wskazany dokument - "brudne" dane zastąpione zostaną przeliczonymi, nowe pola zostaną wypełnione z wyliczeń.
    /// Każde wyliczenie zgłosi błąd!!! - Aplikacja powinna wywołać metodę Weryfikuj aby wyliczone dane przeszły bez błędu znacznik Brudny zostanie usunięty.
    /// </summary>
    public void Wylicz([MarshalAs(UnmanagedType.IDispatch)]Object iDok, IZasWer2 iZasilanie)
    {
        // The 'as' cast yields null when the COM object does not implement IDokument, and that
        // null is passed on unchanged.
        IDokument iDokVariant = iDok as IDokument;
        Wylicz2(iDokVariant, iZasilanie);
    }


    // 2012-06-25 Automatyczne przepisanie pola Typ w formularzu i bloku do pola TypPowtorzenia w formularzu
    public void Wylicz2(IDokument iDok, IZasWer2 iZasilanie)
    {
        try
        {
            m_log.trace("Wylicz2({0},{1})", iDok, iZasilanie);
            // Inicjuj must come before Czysc so the client exists. Wylicz2 always forces the
            // document-only flags and ignores UstawFlagi.
            Inicjuj();
            Czysc();
            wer_dokumentu = true;
            wer_kontekstowa = false;
            wer_bloku = false;
            bWeryfikujWszystko = false;

            // 2014-01-07 Pesele jak 9 weryfikacja poprawkowa.
            PrzepiszParametrySterujaceWRF(iZasilanie);

            // 2012-06-26 Błąd! parametr iDok i wynik weryfikacji powinien być wysłany w obu kierunkach
            // 2012-06-25 Automatyczne przepisanie pola Typ w formularzu i bloku do pola TypPowtorzenia w formularzu
            m_KlientWebwrf.DopiszDokument(iDok, true);
            // Reports and parameters are appended after the document, so the serialized request
            // holds all three.
            PobierziDopiszRaporty(iDok, iZasilanie);
            PobierziDopiszParametry(iDok, iZasilanie);
            // The remote path only reads from oDataSet through the ref; the returned stream
            // carries the result.
            DataSet oDataSet = null;
            // Powyżej zgłasza wyjątek jak coś nie skonwertuje.
            using (Stream strm = m_KlientWebwrf.SerializujDokumentyDoXml())
            {
                using (Stream oZwrot = m_KlientWebwrf.Wylicz(strm, ref oDataSet))
                {
                    m_KlientWebwrf.WczytajXMLzDokumentamiIBledami(oZwrot);
                }
            }
            // Calculated values are copied back into iDok in place, first the form and then the
            // repeating block.
            m_KlientWebwrf.PobierzDokument(iDok);
            m_KlientWebwrf.PobierzBlokPowtarzalny(iDok);
            m_log.trace("Wylicz2 koniec");
        }
        catch (System.Exception exp)
        {
            m_log.Zapisz(LOGOWANIE.enTypZdarzenia.Blad, exp);
            // Rethrows with the original stack after logging, so COM callers still get the
            // failure.
            throw;
        }
    }


    // 2011-11-09 Zmiany działania Wylicz, weryfikacja wynikowego dokumentu, jeżeli nie odpowiada mu dokument wynikowy z wyliczenia.
    /// <summary>
    /// Wylicza wskazany dokument - "brudne" dane zastąpione zostaną przeliczonymi, nowe pola zostaną wypełnione z wyliczeń.
    /// Wylicza wskazany blok powtarzalny - "brudne" dane zastąpione zostaną przeliczonymi, nowe pola zostaną wypełnione z wyliczeń.
    /// Weryfikuje wyliczone dokumenty i zwraca listę znalezionych błędów.
    /// Proces wyliczenie/weryfikacja t.j. wywołania Wylicz i Weryfikuj może być wykonywany w pętli iterując do wystąpienia znacznika Brudny-Nie.
    /// </summary>
    public void WyliczWeryfikuj([MarshalAs(UnmanagedType.IDispatch)]Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie)
    {
        IDokument iDokVariant = iDok as IDokument;
        WyliczWeryfikuj2(iDokVariant, iBledy, iZasilanie);
    }

    public bool UstawFlagi
    {
        get { return m_bUstawFlagi; }
        set { m_bUstawFlagi = value; }
    }

    private bool m_bUstawFlagi = true;
    
    
    // 2012-06-25 Automatyczne przepisanie pola Typ w formularzu i bloku do pola TypPowtorzenia w formularzu
    public void WyliczWeryfikuj2(IDokument iDok, IObjectCollection iBledy, IZasWer2 iZasilanie)
    {
        try
        {
            m_log.trace("WyliczWeryfikuj2({0},{1})", iDok, iZasilanie);
            // The default flags are applied only when UstawFlagi is true.
            if (m_bUstawFlagi)
            {
                wer_dokumentu = true;
                wer_kontekstowa = false;
                wer_bloku = false;
                bWeryfikujWszystko = false;
            }
            // The flag is re-armed at once, so UstawFlagi = false affects only this single call.
            m_bUstawFlagi = true;
            Inicjuj();
            Czysc();

            // A null task ID sends the full document. A non-null one sends only ID_ZADANIA,
            // because the data is already held on the other side.
            if (IdZadania == null)
            {
                // Dodajemy parametry sterujące
                // Pesele jak 9 weryfikacja poprawkowa.
                PrzepiszParametrySterujaceWRF(iZasilanie);

                // 2012-06-26 Błąd! parametr iDok i wynik weryfikacji powinien być wysłany w obu kierunkach
                // 2012-06-25 Automatyczne przepisanie pola Typ w formularzu i bloku do pola TypPowtorzenia w formularzu
                // 2014-03-21 GKP z danych identyfikacji porządkowej w XML #62392#
                m_KlientWebwrf.DopiszDokument(iDok, true);
                PobierziDopiszRaporty(iDok, iZasilanie);
                PobierziDopiszParametry(iDok, iZasilanie);
                m_KlientWebwrf.DopiszParametr(new string[2] { "NAZWA", "WARTOSC" }, new object[2] { "GUIDKEDU", m_KlientWebwrf.GuidKEDU }, "DSET_PARAM");
            }
            else
            {
                // Dodajemy tylko ID_ZADANIA, całość jest w bazie
                m_KlientWebwrf.DopiszParametr(new string[2] { "NAZWA", "WARTOSC" }, new object[2] { "ID_ZADANIA", IdZadania }, "DSET_PARAM");
            }


            // The client needs the task ID before Wylicz so the request refers to the same task.
            m_KlientWebwrf.IdZadania = IdZadania;
            DataSet oDataSet = null;


            if (SYVAFEN.USTAWIENIA.Ustawienia.WRFLokalny)
            {
                // The local path works on the dataset in place instead of on XML streams. Errors
                // are read from that dataset, and it is dropped afterwards.
                oDataSet = m_KlientWebwrf.DajDatasetZDokumentami();
                // Metoda Wylicz nic nie zwraca!
                m_KlientWebwrf.Wylicz(null, ref oDataSet);
                m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(oDataSet, iBledy, null, null);
                oDataSet = null;
            }
            else
            {
                // Powyżej zgłasza wyjątek jak coś nie skonwertuje.
                using (Stream strm = m_KlientWebwrf.SerializujDokumentyDoXml())
                {
                    using (Stream oZwrot = m_KlientWebwrf.Wylicz(strm, ref oDataSet))
                    {
                        // The client's ID is cleared first, so the value copied back is set only
                        // by this response. If the response carries no ID, IdZadania becomes null.
                        m_KlientWebwrf.IdZadania = null;
                        m_KlientWebwrf.WczytajXMLZBledamiWeryfikacji(oZwrot, iBledy, null, null);
                        // Nie bedzie prawidłowo ustawiało IdZadania jeżeli wylicz będzie zwracało rozstrzygnięte dane.
                        IdZadania = m_KlientWebwrf.IdZadania;
                    }
                }
            }

            m_KlientWebwrf.PobierzDokument(iDok);
            m_KlientWebwrf.PobierzBlokPowtarzalny(iDok);
            m_log.trace("WyliczWeryfikuj2 koniec");
        }
        catch (System.Exception exp)
        {
            m_log.Zapisz(LOGOWANIE.enTypZdarzenia.Blad, exp);
            throw;
        }
    }





    // 2014-07-17 Weryfikacja lokalna - WEBWRF bez klienta, klient mosta SYVAFEN_WERYFIKACJA_KL_0_0_0_14
    // 2011-12-02 Weryfikacja asynchroniczna | Synchroniczna
    // 2012-02-27 Dodanie obsługi automatycznego potwierdzania PESEL.
    /// <summary>
    /// Wylicza i weryfikuje dokument wraz z blokami, przekazując i zwracając identyfikator zadania.
    /// Wątki wyliczenia i weryfikacji nie mogą się wykonywać równolegle psuje dane i inne błędy
    ///   System.Threading.ThreadStateException
    ///   System.AggregateException
    /// http://msdn.microsoft.com/zh-cn/library/ee790118.aspx
    /// </summary>
    public void WyliczWeryfikujSyncAsync([MarshalAs(UnmanagedType.IDispatch)]Object iDok, IObjectCollection iBledy, IZasWer2 iZasilanie, ref string i_IdZadania)
    {
        // Sets the flags itself and turns off the reset in WyliczWeryfikuj2, so contextual
        // verification stays off and block verification follows the document. wer_dokumentu is
        // left as the caller set it.
        m_log.trace("WyliczWeryfikujSyncAsync({0},{1},{2})", iDok, iBledy, i_IdZadania);
        try
        {
            Inicjuj();
            // Asynchronous mode comes from settings for this call only; the finally block turns it
            // off again.
            m_KlientWebwrf.bWywolanieAsynchroniczne = Settings.Default.WlaczoneSyncAsync;
            IdZadania = i_IdZadania;

            IDokument iDokVariant = iDok as IDokument;
            // False - dlatego aby ustawić flagi użytkownika, true ustawia flagi domyślne.
            m_bUstawFlagi = false;
            wer_kontekstowa = false;
            // Throws NullReferenceException when iDok is not an IDokument, and the finally block
            // still runs.
            wer_bloku = iDokVariant.WeryfikujWielokrotny;
            bWeryfikujWszystko = true;
            WyliczWeryfikuj2(iDokVariant, iBledy, iZasilanie);
            // Skipped on an exception, so i_IdZadania then keeps the value the caller passed in.
            i_IdZadania = IdZadania;
        }
        finally
        {
            // Restores the defaults even after a failure, so later calls do not inherit async
            // mode, a task ID or suppressed flags.
            m_KlientWebwrf.bWywolanieAsynchroniczne = false;
            IdZadania = null;
            m_bUstawFlagi = true;
        }
        m_log.trace("WyliczWeryfikujSyncAsync koniec");
    }


    
  }
}
