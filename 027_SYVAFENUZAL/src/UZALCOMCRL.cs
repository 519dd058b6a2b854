/*
 * Exposes the certificate revocation list repository to COM callers through the same UZALCOM
 * instance: Wczytaj loads one list into the crl field and returns this, so the returned
 * IUZALCOMCRLInfo view reads that field. Each info member throws with BRAK_LISTY_CRL until a list
 * has been loaded, and a later Wczytaj replaces the list the view reports. Wczytaj, Przegladaj and
 * Usun first point the library's static repository folder at FolderListCRL. They wrap their
 * library calls in CRLInicjalizuj and CRLDeinicjalizuj so the static data callbacks use this
 * instance's parameters only for that call. Everything here needs UstawParametry to have created
 * xUzal first.
 */
using System;

#region SYVAFEN.KSIZUS.CRL

namespace SYVAFEN.UZAL
{
    public partial class UZALCOM : IUZALCOMCRL, IUZALCOMCRLInfo
    {
        private const string BRAK_LISTY_CRL = "Nie wczytano listy CRL.";

        /// <summary>
        /// Holds the last list loaded by Wczytaj and stays null until a load succeeds; a failed
        /// load leaves the previous list in place because the assignment is never reached.
        /// </summary>
        private SYVAFEN.KSIZUS.CRL.Definicje.IListaInfo crl = null;

        bool IUZALCOMCRL.UstawParametry(string NazwaPlikuXML)
        {
            // Short-circuits when the module is already configured, so the file name is ignored
            // and true is returned without rereading any configuration.
            return xUzal != null || UZAL_UstawParametry(NazwaPlikuXML);
        }

        string IUZALCOMCRL.KatalogRepozytorium
        {
            get
            {
                return xUzal.ListaParametrowLokalnych.FolderListCRL;
            }
        }

        IUZALCOMCRLInfo IUZALCOMCRL.Wczytaj(string nazwaPliku)
        {
            CRLInicjalizuj();
            try
            {
                // The repository folder is a static setting, so it is set again before each load
                // rather than once.
                SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListCRL;
                crl = SYVAFEN.KSIZUS.CRL.Lista.Wczytaj(nazwaPliku, null);
                return this;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CRLDeinicjalizuj();
            }
        }

        string IUZALCOMCRLInfo.Wystawca
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.Wystawca;
            }
        }

        string IUZALCOMCRLInfo.Wersja
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.Wersja;
            }
        }

        string IUZALCOMCRLInfo.Numer
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.Numer;
            }
        }

        string IUZALCOMCRLInfo.DataWydania
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.DataWydania;
            }
        }

        string IUZALCOMCRLInfo.DataWaznosci
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.DataWaznosci;
            }
        }

        string IUZALCOMCRLInfo.Adres
        {
            get
            {
                if (crl == null)
                    throw new Exception(BRAK_LISTY_CRL);

                return crl.Adres;
            }
        }

        void IUZALCOMCRLInfo.Przegladaj(IntPtr uchwytOknaRodzica)
        {
            if (crl == null)
                throw new Exception(BRAK_LISTY_CRL);


            CRLInicjalizuj();
            try
            {
                SYVAFEN.KSIZUS.Narzedzia.OknoKomunikatu.Tytul = xUzal.ListaParametrowLokalnych.NazwaProgramu;
                SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListCRL;
                SYVAFEN.KSIZUS.GUI.CRL.Lista.Okno.Przegladaj(crl as SYVAFEN.KSIZUS.CRL.Lista, uchwytOknaRodzica);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CRLDeinicjalizuj();
            }
        }

        void IUZALCOMCRLInfo.Usun(bool czyCDP)
        {
            if (crl == null)
                throw new Exception(BRAK_LISTY_CRL);


            CRLInicjalizuj();
            try
            {
                // Sets the static message window title and repository folder before removal; if
                // crl is not a Lista, the conditional call below does nothing, so nothing is
                // removed and no error is raised.
                SYVAFEN.KSIZUS.Narzedzia.OknoKomunikatu.Tytul = xUzal.ListaParametrowLokalnych.NazwaProgramu;
                SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListCRL;
                (crl as SYVAFEN.KSIZUS.CRL.Lista)?.Usun(czyCDP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CRLDeinicjalizuj();
            }
        }
    }
}

#endregion SYVAFEN.KSIZUS.CRL
