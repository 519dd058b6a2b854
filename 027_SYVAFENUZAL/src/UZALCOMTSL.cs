/*
 * Gives COM callers the trust service status list for a chosen country through the same UZALCOM
 * instance: Wczytaj loads the list for a country code into the tsl field and returns this. Every
 * IUZALCOMTSLInfo member then reads that field, or throws with BRAK_LISTY_TSL when nothing has
 * been loaded. Unlike the CRL side, no library callbacks are swapped; each call only points the
 * static TSL repository folder at FolderListTSL from the local parameters. All members dereference
 * xUzal, so UstawParametry must have succeeded first.
 */
using System;

#region SYVAFEN.KSIZUS.TSL

namespace SYVAFEN.UZAL
{
    public partial class UZALCOM : IUZALCOMTSL, IUZALCOMTSLInfo
    {
        private const string BRAK_LISTY_TSL = "Nie wczytano listy TSL.";

        private SYVAFEN.KSIZUS.TSL.Definicje.IListaInfo tsl = null;

        bool IUZALCOMTSL.UstawParametry(string NazwaPlikuXML)
        {
            // Same short-circuit as the CRL interface: an already configured instance returns true
            // and the given file is not read.
            return xUzal != null || UZAL_UstawParametry(NazwaPlikuXML);
        }

        string IUZALCOMTSL.KatalogRepozytorium
        {
            get
            {
                return xUzal.ListaParametrowLokalnych.FolderListTSL;
            }
        }

        IUZALCOMTSLInfo IUZALCOMTSL.Wczytaj(string krajKod)
        {
            try
            {
                SYVAFEN.KSIZUS.TSL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListTSL;
                // Each call builds a new list for krajKod and replaces tsl only when loading
                // returns; an exception keeps the earlier list visible through the info view.
                tsl = new SYVAFEN.KSIZUS.TSL.Lista(krajKod).Wczytaj();
                return this;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        string IUZALCOMTSLInfo.Kraj
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.Kraj;
            }
        }
  
        string IUZALCOMTSLInfo.Wystawca
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.Wystawca;
            }
        }
 
        string IUZALCOMTSLInfo.Typ
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.Typ;
            }
        }

        string IUZALCOMTSLInfo.Wersja
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.Wersja;
            }
        }

        string IUZALCOMTSLInfo.Numer
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.Numer;
            }
        }

        string IUZALCOMTSLInfo.DataOpublikowania
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.DataOpublikowania;
            }
        }
 
        string IUZALCOMTSLInfo.DataWaznosci
        {
            get
            {
                if (tsl == null)
                    throw new Exception(BRAK_LISTY_TSL);

                return tsl.DataWaznosci;
            }
        }

        void IUZALCOMTSLInfo.Przegladaj()
        {
            if (tsl == null)
                throw new Exception(BRAK_LISTY_TSL);

            try
            {
                // Both the shared message window and the TSL viewer's own message window take the
                // program name as their title before the viewer opens, and the viewer is called
                // with null for its three remaining arguments.
                SYVAFEN.KSIZUS.Narzedzia.OknoKomunikatu.Tytul = xUzal.ListaParametrowLokalnych.NazwaProgramu;
                SYVAFEN.KSIZUS.GUI.TSL.Lista.Okno.OknoKomunikatu.Tytul = xUzal.ListaParametrowLokalnych.NazwaProgramu;
                SYVAFEN.KSIZUS.TSL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListTSL;
                SYVAFEN.KSIZUS.GUI.TSL.Lista.Okno.Przegladaj(
                    tsl as SYVAFEN.KSIZUS.TSL.Lista, 
                    null, 
                    null, 
                    null
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

#endregion SYVAFEN.KSIZUS.TSL
