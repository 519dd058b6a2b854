/*
 * Loads the verification control dictionaries once, at construction, and answers lookups from
 * them: rule occurrences, rule parameters, error locations and error status. Given an application
 * symbol, ListaWystapienDedykowanych calls StworzTabliceDedykowana to build a per-application copy
 * of the template occurrence table. In that copy the application's alias rows replace or
 * complement template rows; the copy is registered as a new dictionary and its name is cached per
 * symbol. Occurrences are then filtered by document, rule type, activity, a payer type ("M" or
 * "D") derived from size and identification flags, and a DANEZZUS condition. The filter properties
 * are plain state that the caller sets before querying, and a query can change some of it.
 */
#region using ...

using System;
using System.Data;
using System.Collections.Generic;

using SYVAFEN.TABLEINDEX;
using SLU = SYVAFEN.TABLEINDEX.SLU;
using SYVAFEN.LOGOWANIE;

using SYVAFEN.USTAWIENIA;

using SYVAFEN.LICZNIKI;
#endregion

namespace SYVAFEN.REGWER
{
    /// <summary>
    /// Each member's value is a character; lookups cast it to char and then to string, so
    /// WYLICZENIE is matched as "W" in the TYPREGULY column.
    /// </summary>
    public enum enTypReguly { PLASKA = 'P', SKROSNA = 'M', WYLICZENIE = 'W' }

    /// <summary>
    /// One instance holds one loaded set of dictionaries plus the caller's filter state;
    /// DajStatusWystapienia also keeps its search terms in fields, so an instance serves one query
    /// at a time.
    /// </summary>
    public class DaneRegwer
    {
        #region Zmienne klasy
        // lista indeksow dataset
        DataTableIndexes m_ListaIndeksow = null;
        /// <summary>
        /// Times every lookup; each Start is paired with a Stop in a finally block so the timer
        /// stops even when a lookup throws.
        /// </summary>
        Liczniki m_Liczniki = new Liczniki();
        LOG m_log = new LOG();

        /// <summary>
        /// Forced to true by ListaWystapienDedykowanych whenever m_bBezAktualizacjiKartotekA1 is
        /// set, and it stays true after that call.
        /// </summary>
        bool m_bPlatnikWylaczonyZUszczelki = false;
        bool m_bBezAktualizacjiKartotekA1 = false;
        #endregion

        #region Zmienne filtrujące wystąpienia
        string m_SymbolAplikacji = "";
        bool m_bIdentyfikuj = true;
        bool m_bPotwierdzPESEL = true;
        /// <summary>
        /// Defaults to -1; any value of 0 or less never selects payer type "D" by size.
        /// </summary>
        long m_WielkoscPlatnika = -1;
        /// <summary>
        /// Recomputed at the start of every ListaWystapienDedykowanych call, so this default only
        /// matters before the first call.
        /// </summary>
        string m_TypPlatnika = "M";
        /// <summary>
        /// Zero or less means not yet read. The first query sets it to 50, or to the War dictionary
        /// value if that parses as an integer: a stored "100" gives 100, a non-numeric value leaves
        /// 50, and a parsed value of 0 or less is read again on the next query.
        /// </summary>
        int m_GranicznaWielkoscPlatnika = -1;
        #endregion

        #region Tabele dedykowane
        // pole przechowujące wszystkie dedykowane tablice wystąpień, w których znajduje się aplikacja
        Dictionary<string, string> m_TabeleDedykowane = new Dictionary<string, string>();
        #endregion

        #region Konstruktor
        /// <summary>
        /// Loading runs in the constructor, so ListaIndeksow is ready as soon as the object exists,
        /// and a load error surfaces from the constructor call.
        /// </summary>
        public DaneRegwer()
        {
            this.WczytajDane();
        }
        #endregion

        #region Właściwości

        public DataTableIndexes ListaIndeksow
        {
            get {return m_ListaIndeksow;}
        }
        public string SymbolAplikacji
        {
            get { return m_SymbolAplikacji; }
            set { m_SymbolAplikacji = value; }
        }

        public bool bIdentyfikuj
        {
            get { return m_bIdentyfikuj; }
            set { m_bIdentyfikuj = value; }
        }

        public bool bPotwierdzPESEL
        {
            get { return m_bPotwierdzPESEL; }
            set { m_bPotwierdzPESEL = value; }
        }

        public long WielkoscPlatnika
        {
            get { return m_WielkoscPlatnika; }
            set { m_WielkoscPlatnika = value; }
        }

        public bool bPlatnikWylaczonyZUszczelki
        {
            get { return m_bPlatnikWylaczonyZUszczelki; }
            set { m_bPlatnikWylaczonyZUszczelki = value; }
        }

        public bool bBezAktualizacjiKartotekA1
        {
            get { return m_bBezAktualizacjiKartotekA1; }
            set { m_bBezAktualizacjiKartotekA1 = value; }
        }

        #endregion

        #region Metody klasy

        /// <summary>
        /// Metoda wczytuje tablice z pliku, określonego w ustawieniach, do wielofokusowej tablicy danych.
        /// </summary>
        public void WczytajDane()
        {
            // wejście metody loguje

            m_log.ZapiszWejscie();

            #region Określenie Konfiguracji Folderów i Plików

            // The path from Ustawienia.DANE is handed to the DataTableIndexes constructor, and the
            // result replaces the current index list.
            String dataFile = Ustawienia.DANE;

            #endregion

            #region Wczytywanie tablic z xml'a
                      
            
            // Calling this again replaces the index list but does not clear m_TabeleDedykowane;
            // that cache is cleared only when CzySaNoweSlowniki reports new dictionaries.
            m_ListaIndeksow = new DataTableIndexes(dataFile);

            #endregion

          
            // metoda loguje wyjscie
            m_log.ZapiszWyjscie();
        }

        /// <summary>
        /// Metoda zwracająca tablicę dedykowaną danej aplikacji, w której zgromadzone są wszystkie wystąpienia tej aplikacji.
        /// </summary>
        /// <param name="iSymbolAplikacji">Symbol aplikacji</param>
        /// <returns>DataTable - tablica dedykowana dla danej aplikacji</returns>
        private DataTable StworzTabliceDedykowana(string iSymbolAplikacji)
        {
            // zalogowanie wejścia
            m_log.ZapiszWejscie(iSymbolAplikacji);

            // pobranie slownika wystąpień
            DataTable l_tabelaSlownika = m_ListaIndeksow.TabeleSlownikow.PobierzSlownik(SLU.enNazwaSlownika.WER_STEROWANIE_TABLICA_WZORCOWA);
            // Until the Clone below, this reference is the template table itself, so alias rows
            // added through it go into the template and are undone later by RejectChanges. If the
            // symbol is empty or the alias search returns null, the template table itself is
            // returned, under its own name.
            DataTable l_tabelaSlownikaReturn = l_tabelaSlownika;

            // The two columns are added to the shared template table and stay there, because
            // RejectChanges in the finally block reverts rows, not schema. The check keeps a later
            // call from adding them twice.
            if (!l_tabelaSlownika.Columns.Contains("KOD_APLIKACJI"))
            {
                //dodanie nowych kolumn
                l_tabelaSlownika.Columns.Add("KOD_APLIKACJI", typeof(string));
                l_tabelaSlownika.Columns.Add("TYP_PLATNIKA", typeof(string));
            }

            // utworzenie tablicy dedykowanej, jeśli symbol aplikacji został podany
            if (iSymbolAplikacji.Length > 0)
            {
                // pobranie z tablicy alias wystąpień wystąpień dedykowanych
                DataRow[] l_rowsAlias = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.WER_STEROWANIE_TABLICA_DEDYKOWANA, "KOD_APLIKACJI", iSymbolAplikacji);


                if (l_rowsAlias != null)//Dodanie i modyfikacja wszystkich wystąpień do drugiej tablicy
                {
                    /*
                       * Te wystąpienia są wystąpieniami podstawowymi dla całej aplikacji. Wszystkie wystąpienia występujące w tym zestawie
                       * zostają usunięte z pierwotnej tablicy wystąpień. Jednak jeżeli kod operatora/płatnika wystąpienia z alias_wys.xml 
                       * zostanie ustawiony na cechach / wystąpieniu_wzorcowym na inny od powyższego, należy pamiętać, żeby odwrócić sytuację
                       * i ustawić na przyjęte dla danej aplikacji.
                       * 
                       * (!) - wystąpień tych NIE wolno edytować w programie (!)
                    */
                    try
                    {
                        // Each alias row is matched to template rows on DOKUMENT, REGULA and
                        // WYSTAPIENIE.
                        foreach (DataRow l_rowAlias in l_rowsAlias)
                        {
                            DataRow[] l_rowsWystapienie = null;

                            l_rowsWystapienie = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.WER_STEROWANIE_TABLICA_WZORCOWA,
                                                                        new string[] { "DOKUMENT", "REGULA", "WYSTAPIENIE" },
                                                                        new string[] { l_rowAlias["DOKUMENT"].ToString(), l_rowAlias["REGULA"].ToString(), l_rowAlias["WYSTAPIENIE"].ToString() }
                                                                        );
                            if (l_rowsWystapienie != null)
                            {
                                // Only a single match that is not deleted and has AKTYWNE "1" is
                                // acted on; an inactive or already deleted single match drops the
                                // alias row entirely.
                                if (l_rowsWystapienie.Length == 1)
                                {
                                    if (l_rowsWystapienie[0].RowState != DataRowState.Deleted && l_rowsWystapienie[0]["AKTYWNE"].ToString() == "1")
                                    {
                                        // With the same payer type, the alias row replaces the
                                        // template row; the deletion exists only in memory until
                                        // RejectChanges.
                                        if (l_rowsWystapienie[0]["TYP_PLATNIKA"].ToString() == l_rowAlias["TYP_PLATNIKA"].ToString())
                                            l_rowsWystapienie[0].Delete(); //wystąpienie o danym kodzie operatora/płatnika istnieje już w słowniku wzorcowym
                                        else
                                        {
                                            // With a different payer type, the template row keeps
                                            // serving the other type: alias "M" sets the template
                                            // row to "D", and alias "D" or any other value sets it
                                            // to "M".
                                            string typPlatnika = (l_rowAlias["TYP_PLATNIKA"].ToString() == "M") ? "D" : "M";
                                            l_rowsWystapienie[0]["TYP_PLATNIKA"] = typPlatnika;
                                        }
                                        // ItemArray copies values by position, so the alias
                                        // table's columns must line up with the template table's
                                        // column order.
                                        l_tabelaSlownikaReturn.Rows.Add(l_rowAlias.ItemArray);
                                    }
                                }
                                else if (l_rowsWystapienie.Length > 1)
                                {
                                    // More than one template match only logs a warning; the alias
                                    // row is not added.
                                    m_log.Zapisz(enTypZdarzenia.Warrning, "Znaleziono więcej niż jeden wpis w słowniku wzorcowym: " + l_rowAlias["DOKUMENT"].ToString() + ":" + l_rowAlias["REGULA"].ToString() + ":" + l_rowAlias["WYSTAPIENIE"].ToString());
                                }

                            }
                            else
                            //Jeżeli nie znaleziono wystapienia w wystąpieniach wzorcowych to proszę dodać takowe wystąpienie do tablicy
                            {
                                // An alias occurrence with no template counterpart is added as a
                                // new row.
                                l_tabelaSlownikaReturn.Rows.Add(l_rowAlias.ItemArray);
                            } //KONIEC  if (l_rowsWystapienie != null)
                        } //KONIEC foreach (DataRow l_rowAlias in l_rowsAlias)

                        //Przygotowanie zmiennej l_tabelaSlownikaReturn
                        l_tabelaSlownikaReturn = l_tabelaSlownikaReturn.Clone();
                        // The Clone above copies only the schema. The new table's name, the
                        // dedicated dictionary name plus "_" and the symbol, is the name later
                        // registered and cached for the symbol.
                        l_tabelaSlownikaReturn.TableName = SLU.NazwaSlownika(SLU.enNazwaSlownika.WER_STEROWANIE_TABLICA_DEDYKOWANA) + "_" + iSymbolAplikacji;
                        // Skipping rows marked Deleted leaves the unreplaced template rows, the
                        // template rows switched to the other payer type, and the alias rows.
                        foreach (DataRow l_row in l_tabelaSlownika.Rows)
                        {
                            if (l_row.RowState != DataRowState.Deleted)
                                l_tabelaSlownikaReturn.Rows.Add(l_row.ItemArray);
                        } //KONIEC foreach (DataRow l_row in l_tabelaSlownika.Rows)
                    }
                    finally
                    {
                        // Restores the template table's rows to their last accepted state: added
                        // alias rows are removed, deleted template rows are restored and changed
                        // payer types are reverted. This also runs when the loop throws.
                        if (l_tabelaSlownika != null)
                            l_tabelaSlownika.RejectChanges();
                    }
                } //KONIEC if (l_rowsAlias != null)
             
            } //KONIEC if (iSymbolAplikacji.Length > 0)
            m_log.ZapiszWyjscie(l_tabelaSlownikaReturn);
            return l_tabelaSlownikaReturn;

        }

       
        /// <summary>
        /// Funkcja zwraca listę wystąpień włącznie z alias wystąpień danej  aplikacji
        /// </summary>
        /// <param name="iNazwaFormularza">nazwa aplikacji</param>
        /// <param name="iTypReguly">typ wyliczenia</param>
        /// <param name="iAktywne">atrybut aktywności dokmuentu</param>
        /// <returns>tablica wystąpień wyliczenia w wierszach jako DataRow[]</returns>
        public DataRow[] ListaWystapienDedykowanych(enTypReguly iTypReguly, string iNazwaFormularza, string iAktywne = "1")
        {
            // zalogowanie wejścia
            m_log.ZapiszWejscie(iTypReguly, iNazwaFormularza, iAktywne);

            // New dictionaries invalidate the per-symbol cache, so each dedicated table is rebuilt
            // on its next lookup.
            if (m_ListaIndeksow.CzySaNoweSlowniki)
                m_TabeleDedykowane = new Dictionary<string, string>();

            // Started here and stopped in the finally block; ListaWystapien starts and stops the
            // same counter again inside this span.
            m_Liczniki.Start(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);

            try
            {

                #region Ustalanie typu płatnika, dla którego filtrowana będzie lista wystąpień
                // Reads the size threshold only while it is unset, so later queries reuse the
                // stored value.
                if (m_GranicznaWielkoscPlatnika <= 0)
                {
                    m_GranicznaWielkoscPlatnika = 50;

                    // The threshold comes from the WAR_KOD_WARTOSC column of the first War row
                    // whose WAR_KOD_NAZWA is "TablicaWielkoscPlatnika".
                    DataRow[] l_rowWar = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.War, "WAR_KOD_NAZWA", "TablicaWielkoscPlatnika");
                    if (l_rowWar != null && l_rowWar.Length > 0)
                    {
                        object l_odczytanaWartosc = l_rowWar[0]["WAR_KOD_WARTOSC"];
                        if (l_odczytanaWartosc != null)
                        {
                            int l_GranicznaWielkoscPlatnika;
                            if (Int32.TryParse(l_odczytanaWartosc.ToString(), out l_GranicznaWielkoscPlatnika))
                                m_GranicznaWielkoscPlatnika = l_GranicznaWielkoscPlatnika;
                        }

                    }
                }

                // Reset on each call so that flag changes made between calls take effect.
                m_TypPlatnika = "M";

                
                // This side effect persists, and bPlatnikWylaczonyZUszczelki also reads true
                // afterwards.
                if (m_bBezAktualizacjiKartotekA1)
                    m_bPlatnikWylaczonyZUszczelki = true;

                // Turning off identification or excluding the payer gives "D". Otherwise size
                // decides: with a threshold of 50, size 60 gives "D", while 49 or the default -1
                // gives "M".
                if (!m_bIdentyfikuj || m_bPlatnikWylaczonyZUszczelki)
                    m_TypPlatnika = "D";
                else
                    if (m_WielkoscPlatnika > 0 && m_WielkoscPlatnika >= m_GranicznaWielkoscPlatnika)
                        m_TypPlatnika = "D";
                #endregion

                // A null or whitespace-only symbol falls back to the template list; the cache key
                // below is the untrimmed symbol.
                if (m_SymbolAplikacji != null && m_SymbolAplikacji.Trim().Length > 0)
                {
                    #region stworzenie tablicy dedykowanej i dodanie jej do DataSetu
                    string l_nazwaTabliceDedykowanej;
                    // The dedicated table is built once per symbol and then reused by name until
                    // the cache is reset.
                    if (!m_TabeleDedykowane.TryGetValue(m_SymbolAplikacji, out l_nazwaTabliceDedykowanej))
                    {
                        DataTable l_dt = StworzTabliceDedykowana(m_SymbolAplikacji);
                        l_nazwaTabliceDedykowanej = l_dt.TableName;

                        m_TabeleDedykowane.Add(m_SymbolAplikacji, l_nazwaTabliceDedykowanej);

                        // Registering the table lets PrzeszukajTablice address it by the cached
                        // name below.
                        m_ListaIndeksow.TabeleSlownikow.DodajSlownik(l_dt);
                    }
                    #endregion

                    m_log.ZapiszWejscie(iNazwaFormularza);

                    string[]  l_colKeys;
                    string[] l_keys;
                    string[] l_notKeyFilter = null;

                    List<DataRow> l_rows = new List<DataRow>();

                    // Choice of the DANEZZUS filter: with identification and an excluded payer, or
                    // without identification, only rows with "B" qualify. With identification and
                    // PESEL confirmation, DANEZZUS is not filtered. With identification and no
                    // confirmation, the fifth key "P" is paired with the "<>" entry in
                    // l_notKeyFilter, and every other key keeps null there.
                    if (m_bIdentyfikuj)
                    {
                        if (m_bPlatnikWylaczonyZUszczelki)
                        {
                            l_colKeys = new string[] { "DOKUMENT", "TYPREGULY", "AKTYWNE", "TYP_PLATNIKA", "DANEZZUS" };
                            l_keys = new string[] { iNazwaFormularza, ((char)iTypReguly).ToString(), iAktywne, m_TypPlatnika, "B" };
                        }
                        else
                            if (m_bPotwierdzPESEL)
                            {
                                l_colKeys = new string[] { "DOKUMENT", "TYPREGULY", "AKTYWNE", "TYP_PLATNIKA" };
                                l_keys = new string[] { iNazwaFormularza, ((char)iTypReguly).ToString(), iAktywne, m_TypPlatnika };
                            }
                            else
                            {
                                l_colKeys = new string[] { "DOKUMENT", "TYPREGULY", "AKTYWNE", "TYP_PLATNIKA", "DANEZZUS" };
                                l_keys = new string[] { iNazwaFormularza, ((char)iTypReguly).ToString(), iAktywne, m_TypPlatnika, "P" };
                                l_notKeyFilter = new string[] { null, null, null, null, "<>" };
                            }
                    }
                    else
                    {
                        l_colKeys = new string[] { "DOKUMENT", "TYPREGULY", "AKTYWNE", "TYP_PLATNIKA", "DANEZZUS" };
                        l_keys = new string[] { iNazwaFormularza, ((char)iTypReguly).ToString(), iAktywne, m_TypPlatnika, "B" };
                    }


                    // The first search uses the derived payer type and the dedicated table's
                    // cached name.
                    DataRow[] rows = m_ListaIndeksow.PrzeszukajTablice(l_nazwaTabliceDedykowanej, l_colKeys, l_keys, l_notKeyFilter);
                    if (rows != null)
                        l_rows.AddRange(rows);

                    // Index 3 is TYP_PLATNIKA in every key set above, so this repeats the search
                    // with that key set to an empty string and appends those rows after the first
                    // results.
                    l_keys[3] = "";
                    rows = m_ListaIndeksow.PrzeszukajTablice(l_nazwaTabliceDedykowanej, l_colKeys, l_keys, l_notKeyFilter);
                    if (rows != null)
                        l_rows.AddRange(rows);

                    // zalogowanie wyjścia
                    m_log.ZapiszWyjscie(rows);

                    // Returns the combined results, possibly an empty array; the exit log above
                    // records only the second search's rows.
                    return l_rows.ToArray();
                }
                else
                {
                    // Without a symbol, the template table is searched directly, with no
                    // payer-type or DANEZZUS filter; its result may be null.
                    DataRow[] rows = ListaWystapien(iNazwaFormularza, iTypReguly, iAktywne);

                    m_ListaIndeksow.TabeleSlownikow.bSygnalizujZmianeSlownikow = true;

                    // zalogowanie wyjścia
                    m_log.ZapiszWyjscie(rows);

                    return rows;
                }
            }
            finally
            {
                // Runs on every path, including exceptions, so the change-signal flag ends up true
                // after each query.
                m_ListaIndeksow.TabeleSlownikow.bSygnalizujZmianeSlownikow = true;

                m_Liczniki.Stop(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);
            }
        }

        /// <summary>
        /// Funkcja zwraca listę wystąpień danej  aplikacji
        /// </summary>
        /// <param name="iNazwaFormularza">nazwa aplikacji</param>
        /// <param name="iTypReguly">typ wyliczenia</param>
        /// <param name="iAktywne">atrybut aktywności dokmuentu</param>
        /// <returns>tablica wystąpień wyliczenia w wierszach jako DataRow[]</returns>
        private DataRow[] ListaWystapien(string iNazwaFormularza, enTypReguly iTypReguly, string iAktywne = "1")
        {
            // zalogowanie wejścia
            m_log.ZapiszWejscie(iNazwaFormularza);

            m_Liczniki.Start(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);

            try
            {
                // Searches the template table on document, rule-type character and activity; a
                // null result is passed on to the caller unchanged.
                DataRow[] rows = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.WER_STEROWANIE_TABLICA_WZORCOWA, new string[] { "DOKUMENT", "TYPREGULY", "AKTYWNE" }, new string[] { iNazwaFormularza, ((char)iTypReguly).ToString(), iAktywne });

                // zalogowanie wyjścia
                m_log.ZapiszWyjscie(rows);
                return rows;
            }

            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);
            }
        }

        /// <summary>
        /// Metoda zwraca listę parametrów reguły o danej nazwie, niezależnie od wersji.
        /// </summary>
        public DataRow[] ListaParametrow(string iNazwaReguly, string iNazwaWystapienia)
        {
            // Unlike the other lookups, the counter starts before the entry log.
            m_Liczniki.Start(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);

            // zalogowanie wejścia
            m_log.ZapiszWejscie(iNazwaReguly, iNazwaWystapienia);
            try
            {
                DataRow[] rows = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.WER_REGULY_WYSTAPIENIA_PARAMETRY, new string[] { "REGULA", "WYSTAPIENIE" }, new string[] { iNazwaReguly, iNazwaWystapienia });
                // Only a null result throws; a non-null result is returned as is, even if it is
                // empty.
                if (rows == null)
                    throw new System.Exception("Nie znaleziono listy parametrów (" + iNazwaReguly + "," + iNazwaWystapienia + ").");

                // zalogowanie wyjścia
                m_log.ZapiszWyjscie(rows);
                return rows;
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);
            }
        }

        /// <summary>
        /// Metoda zwraca listę miejsc ewentualnego wystapienia bledu, dla danego wystapienia reguly.
        /// </summary>
        public DataRow[] MiejscaBledowWystapieniaReguly(string iNazwaReguly, string iNazwaWystapienia)
        {
            // zalogowanie wejścia
            m_log.ZapiszWejscie(iNazwaReguly, iNazwaWystapienia);

            m_Liczniki.Start(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);

            try
            {
                DataRow[] rows = m_ListaIndeksow.PrzeszukajTablice(SLU.enNazwaSlownika.WER_WYSTAPIENIA_BLEDY_MIEJSCA, new string[] { "REGULA", "WYSTAPIENIE" }, new string[] { iNazwaReguly, iNazwaWystapienia });
                // Both a null and an empty result are reported through ZapiszIRzucWyjatek with the
                // rule and occurrence names.
                if (rows == null)
                    m_log.ZapiszIRzucWyjatek("Nie znaleziono listy miejsc błędów dla wystąpienia reguły (" + iNazwaReguly + "," + iNazwaWystapienia + ").");

                if (rows.Length < 1)
                    m_log.ZapiszIRzucWyjatek("Nie znaleziono listy miejsc błedów dla wystąpienia reguły (" + iNazwaReguly + "," + iNazwaWystapienia + ").");

                // zalogowanie wyjścia
                m_log.ZapiszWyjscie(rows);
                return rows;
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasREGWER_Wyszukaj, true);
            }
        }
        #endregion

        #region Metoda zwraca klase błędu

        /// <summary>
        /// Metoda wyłuskująca klase błedu statusu z parametru i_StatusBledu
        /// </summary>
        private void DajKlaseBledu(string i_StatusBledu, out string o_KlasaBledu)
        {
            // Only the first character is kept. "B-opis" gives "B"; a leading '-' or space splits
            // into empty parts and gives an empty class. An empty status makes Substring throw
            // ArgumentOutOfRangeException.
            i_StatusBledu = i_StatusBledu.Substring(0, 1);
            string[] l_tab = i_StatusBledu.Split(new Char[] { '-', ' ' });
            if (l_tab == null)
            {
                m_log.ZapiszIRzucWyjatek("Nie udało się pobrać statusu błędu.");
            }
            o_KlasaBledu = l_tab[0].Trim();
        }

        /// <summary>
        /// Metoda zwraca krytyczność błedu, potrzebna do zwracania bool'a w regule.
        /// </summary>
        /// <param name="i_RowWystapienie">wiersz wystąpienia reguły</param>
        /// <param name="o_KlasaBledu">klasa błędu</param>
        public void DajKrytycznoscBledu(DataRow i_RowWystapienie, out string o_KlasaBledu)
        {
            // A DBNull STATUSBLEDU becomes an empty string, which makes DajKlaseBledu throw.
            object wynik = i_RowWystapienie["STATUSBLEDU"];
            DajKlaseBledu(wynik.ToString(), out o_KlasaBledu);
        }
        #endregion

        #region Metody zwracające dane edytora wzorców kontroli

        /// <summary>
        /// Sets o_StatusBledu to the STATUSBLEDU of the first active dedicated occurrence that
        /// matches the rule and occurrence names, or leaves it null. The result depends on the
        /// current filter properties, since it goes through ListaWystapienDedykowanych.
        /// </summary>
        public void DajStatusWystapienia(string i_NazwaDokumentu, string i_NazwaWystapienia, enTypReguly i_typReguly, string i_NazwaReguly, out string o_StatusBledu)
        {
            // zalogowanie wejścia
            m_log.ZapiszWejscie(i_NazwaWystapienia, i_typReguly, i_NazwaReguly);

            o_StatusBledu = null;

            DataRow[] l_rows = ListaWystapienDedykowanych(i_typReguly, i_NazwaDokumentu, "1");

            // A null result from the template path becomes an empty list, so Find returns null
            // instead of throwing.
            List<DataRow> l_rowsList = new List<DataRow>(l_rows ?? new DataRow[0]);

            // The predicate reads these fields, so they must be set before Find runs.
            l_znajdzWystapienie = i_NazwaWystapienia;
            l_znajdzRegule = i_NazwaReguly;
            DataRow l_rowWystapienie = l_rowsList.Find(ZnajdzWystapienieReguly);
            if (l_rowWystapienie != null)
            {
                o_StatusBledu = l_rowWystapienie["STATUSBLEDU"].ToString();
            }

            // zalogowanie wyjścia
            m_log.ZapiszWyjscie(o_StatusBledu);
        }

        /// <summary>
        /// Search terms shared with ZnajdzWystapienieReguly; they keep the last query's values
        /// between calls.
        /// </summary>
        string l_znajdzWystapienie = "";
        string l_znajdzRegule = "";

        private bool ZnajdzWystapienieReguly(DataRow i_rowWystapienie)
        {
            // Only the row values are trimmed, so the names passed in must already be trimmed to
            // match; Find returns the first row that matches.
            if (i_rowWystapienie["WYSTAPIENIE"].ToString().Trim() == l_znajdzWystapienie && i_rowWystapienie["REGULA"].ToString().Trim() == l_znajdzRegule)
            {
                return true;
            }
            return false;
        }

       

        #endregion
    }
}
