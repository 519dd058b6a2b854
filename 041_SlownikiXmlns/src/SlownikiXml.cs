/*
 * Serves public dictionaries stored as XML files in a data directory, using an index file that
 * lists each dictionary and its file. The data directory comes from the registry in the static
 * constructor or from one later call to UstawSciezkeDanych. The index is read lazily on first use,
 * and each dictionary file is parsed once and cached under its upper-cased name. Query methods
 * look rows up by attribute values, either through direct column/value matches or through lists of
 * cWarunek conditions evaluated by Porownaj, and the condition-based lookups keep their own result
 * caches keyed by the conditions. ZwolnijSlowniki empties these caches so the next query rereads
 * the files, and most errors are written to a log by RejestrujBlad instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;

namespace SlownikiXml_ns
{
 /// <summary>
 /// Klasa s³u¿y do pracy ze s³ownikami publicznymi udostêpnionymi w plikach xml.
 /// Klasa udostêpnia prosty interfejs do parpowadzania swoich metod.
 /// </summary>
 public static class SlownikiXml
 {
  /// <summary>
  /// Pobiera metrykê i zapamiêtuje s³owniki w niej zdefiniowane i odpowiadaj¹ce
  /// im pliki xml przechowywane w zdefiniowanym katalogu danych.
  /// </summary>
  #region PobierzMetryke()
  static string m_data_zaladowania = "";		//!< Data ostatniego za³adowania s³ownika
  #endregion
  #region WRFSL
  /// <summary>
  /// Integracja z WRFSL
  /// </summary>
  static Int64 m_WRFSL = 0;
  /// <summary>
  /// Wersja Modu³u
  /// </summary>
  static string m_verWRFSL = "1.02.001 J";
  #endregion
  ///<summary>Sekcja krytyczna dla metod operuj¹cych na sk³adowych klasy statycznej.</summary>
  private static bool bZajete		= false;
  /// <summary>
  /// Single monitor behind every lock in the class. Monitor locks are re-entrant for the owning
  /// thread, so methods holding it can call DajSlownik, WczytajMetryke or UstawWersjeMetryki, which
  /// take it again, without blocking themselves.
  /// </summary>
  private static object zajete		= new object();
  ///<summary>Ze s³ownika od³¹czone s¹ jego wiersze i jemu przypisane.</summary>
  ///<returns>Rezultat.</returns>
  static public void ZajmijPamiec()
  {
   // The flag is only a cooperative marker. A second ZajmijPamiec without ZwolnijPamiec in between
   // logs an error but still leaves bZajete true and returns normally, so the caller is not
   // blocked.
   lock( zajete )
    {
     if ( bZajete )
      RejestrujBlad( "Należy zwolnić poprzednią strukturę przed pobraniem następnej." );
     bZajete = true;
    };
  }
   
  ///<summary>Mo¿na ponownie wykorzystaæ wczeœniejsz¹ strukturê.
  ///</summary>
  ///<returns>Rezultat.</returns>
  static public void ZwolnijPamiec()
  {
   // Clears the marker unconditionally, whether or not ZajmijPamiec was called before.
   lock( zajete )
    {
     bZajete = false;
    };
  }

  /// <summary>
  /// Wykonywane operacje
  /// </summary>
  /// <param name="jeden">Pierwszy operand</param>
  /// <param name="oper">operator pomiêdzy</param>
  /// <param name="dwa">Drugi operand</param>
  /// <returns></returns>
  static bool Porownaj( string jeden, eOperator oper, object dwa )
  {
   // Compares a row's attribute text (jeden, which is "" when the attribute is missing) with a
   // condition value (dwa). Each operator first settles the empty-text and null-value cases, then
   // compares. Convert.ToInt32 throws on non-numeric text, and that exception reaches the caller.
   switch ( oper )
    {
     // Equality: empty text equals only a null value. When dwa is a boxed int, both sides are
     // compared as integers, so text "007" equals 7. Otherwise dwa.ToString() must match the text
     // exactly, so "007" does not equal the string "7".
     case eOperator.rowny:
      if (dwa == null && jeden == "")
          return true;
      if (jeden == "")
          return false;
      if (dwa == null)
          return false;
      if (dwa.GetType() == typeof(int))
          return Convert.ToInt32(jeden) == Convert.ToInt32(dwa);
      return jeden == dwa.ToString();
     break;
     // Less-than: empty text is treated as smaller than anything, including null, and a null value
     // is never exceeded from below. For non-int values this uses String.CompareTo, which is
     // culture-aware, so date text orders correctly only in a sortable form such as yyyy-MM-dd.
     case eOperator.mniejszy:
      if (jeden == "")
          return true;
      if (dwa == null)
          return false;
      if (dwa.GetType() == typeof(int))
          return Convert.ToInt32(jeden) < Convert.ToInt32(dwa);
      return jeden.CompareTo(dwa.ToString()) < 0;
     break;
     case eOperator.mniejszy_rowny:
      if (dwa == null && jeden == "")
          return true;
      if (jeden == "")
          return true;
      if (dwa == null)
          return false;
      if (dwa.GetType() == typeof(int))
          return Convert.ToInt32(jeden) <= Convert.ToInt32(dwa);
      return jeden.CompareTo(dwa.ToString()) <= 0;
     break;
     // Greater-than: a null value is always exceeded. Empty text counts as greater only when dwa
     // is a DateTime, so an empty end date acts as an open upper bound against a DateTime value.
     case eOperator.wiekszy:
      if (dwa == null)
          return true;
      if (jeden == "")
       {
        if (dwa.GetType() == typeof(System.DateTime))
            return true;
        return false;
       }
      if (dwa.GetType() == typeof(int))
          return Convert.ToInt32(jeden) > Convert.ToInt32(dwa);
      return jeden.CompareTo(dwa.ToString()) > 0;
     break;
     // Greater-or-equal: empty text matches only a null value, and any non-empty text is at least
     // a null value. The integer and string branches work the same way as in the strict operators.
     case eOperator.wiekszy_rowny:
      if (dwa == null && jeden == "")
          return true;
      if (jeden == "")
          return false;
      if (dwa == null)
          return true;
      if (jeden == "")
       {
        if (dwa.GetType() == typeof(System.DateTime))
            return true;
        return false;
       }
      if (dwa.GetType() == typeof(int))
          return Convert.ToInt32(jeden) >= Convert.ToInt32(dwa);
      return jeden.CompareTo(dwa.ToString()) >= 0;
     break;
     // Operatory do porównywania string z data
     case eOperator.wiekszy_data:
      if (jeden == "")
          return true;
      if (dwa == null)
          return true;
      return jeden.CompareTo(dwa.ToString()) > 0;
     break;
     case eOperator.wiekszy_rowny_data:
      if (dwa == null && jeden == "")
          return true;
      if (jeden == "")
          return true;
      if (dwa == null)
          return true;
      return jeden.CompareTo(dwa.ToString()) >= 0;
     break;
     // Operatory do porównywania stringów jako int
     case eOperator.mniejszy_rowny_int:
      if (dwa == null && jeden == "")
          return true;
      if (dwa == null)
          return false;
      if (jeden == "")
          return true;
      return Convert.ToInt32(jeden) <= Convert.ToInt32(dwa);
     break;
     case eOperator.mniejszy_int:
      if (dwa == null && jeden == "")
          return false;
      if (dwa == null)
          return false;
      if (jeden == "")
          return true;
      return Convert.ToInt32(jeden) < Convert.ToInt32(dwa);
     break;
     case eOperator.rowny_int:
      if (dwa == null && jeden == "")
          return true;
      if (dwa == null)
          return false;
      if (jeden == "")
          return false;
      return Convert.ToInt32(jeden) == Convert.ToInt32(dwa);
     break;
     case eOperator.wiekszy_int:
      if (dwa == null && jeden == "")
          return false;
      if (dwa == null)
          return true;
      if (jeden == "")
          return false;
      return Convert.ToInt32(jeden) > Convert.ToInt32(dwa);
     break;
     case eOperator.wiekszy_rowny_int:
      if (dwa == null && jeden == "")
          return true;
      if (dwa == null)
          return true;
      if (jeden == "")
          return false;
      return Convert.ToInt32(jeden) >= Convert.ToInt32(dwa);
     break;
     /// Operator do porównywania poczatku tekstu
     case eOperator.rowny_podciag:
      if (dwa == null && jeden == "")
          return true;
      if (dwa == null)
          return false;
      if (jeden == "")
          return false;
      if (jeden.Length < dwa.ToString().Length)
          return false;
      return jeden.Substring(0, dwa.ToString().Length) == dwa.ToString();
     break;
     // Not-equal is the exact negation of rowny, so empty text against a null value is not
     // "different", and boxed int values still compare numerically.
     case eOperator.rozny:
      return !Porownaj( jeden, eOperator.rowny, dwa );

     // An unknown operator falls out of the switch, and the method returns false below, so such a
     // condition rejects every row.
     default:
      RejestrujBlad( "Nieznany operator w porównaniu." );
     break;
    };
   return false;
  }

  /// <summary>
  /// Runs once before the class is first used. Field initializers run before this body, so
  /// m_dane_katalog already holds the relative default built from "." and "Dane" if no registry
  /// value is found.
  /// </summary>
  static SlownikiXml()
  {
   string lokalizacja = null;
   try {
    // Four registry locations are tried in order, each in both the plain and the Wow6432Node view:
    // first a fixed update key, then a key containing m_verWRFSL. The first non-null value wins. A
    // value that is not a string makes the cast throw, which is caught and logged.
    lokalizacja = (string)Microsoft.Win32.Registry.GetValue( "HKEY_LOCAL_MACHINE\\SOFTWARE\\OBROTRA\\WRFSL\\Aktualizacja", "LokalizacjaSlowniki", null );
    if ( lokalizacja == null )
     lokalizacja = (string)Microsoft.Win32.Registry.GetValue( "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\OBROTRA\\WRFSL\\Aktualizacja", "LokalizacjaSlowniki", null );
    if ( lokalizacja == null )
     lokalizacja = (string)Microsoft.Win32.Registry.GetValue( "HKEY_LOCAL_MACHINE\\SOFTWARE\\OBROTRA\\WRFSL\\" + m_verWRFSL + "\\Lokalizacja", "LokalizacjaSlowniki", null );
    if ( lokalizacja == null )
     lokalizacja = (string)Microsoft.Win32.Registry.GetValue( "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\OBROTRA\\WRFSL\\" + m_verWRFSL + "\\Lokalizacja", "LokalizacjaSlowniki", null );
   } catch ( System.Exception )
   {
    RejestrujBlad( "Błąd pobrania lokalizacji słowników z rejestru." );
   }
   // A registry path also sets m_bUstawionoSciezke, which makes later UstawSciezkeDanych calls
   // return false without changing anything.
   if ( lokalizacja != null )
   {
    m_dane_katalog = lokalizacja;
    m_bUstawionoSciezke = true;
   }
   m_bLog_ON = false;
   UstawLog( false );
   // Without a registry value the relative default stays in place. It resolves against the current
   // working directory, which is logged so the files can be located.
   if ( lokalizacja == null )
   {
    RejestrujBlad( "Katalog danych nie został ustawiony (brak lokalizacji w rejestrze)." );
    RejestrujBlad( "Przyjęto podkatalog: '" + m_dane_katalog + "'" );
    string aktualny_katalog = System.IO.Directory.GetCurrentDirectory();
    RejestrujBlad( "Aktualny katalog: '" + aktualny_katalog + "'" );
   }
  }

  /// <summary>
  /// Ignores in_bTrace and returns true. UstawSciezkeDanych passes this result back to its own
  /// caller.
  /// </summary>
  static bool UstawLog( bool in_bTrace )
  {
   try {
    return true;
   } catch
   {
    return false;
   }
  }

  /// <summary>
  /// Wczytuje metrykê i zapamiêtuje s³owniki w niej zdefiniowane i odpowiadaj¹ce
  /// im pliki xml przechowywane w zdefiniowanym katalogu danych.
  /// </summary>
  /// <returns>cslownik zawieraj¹cy informacje na temat wszystkich zapamiêtanych s³owników</returns>
  static string m_dane_katalog = System.IO.Path.Combine( ".", "Dane" );
  /// <summary>
  /// Index file name, looked up inside m_dane_katalog by WczytajMetryke.
  /// </summary>
  static readonly string m_nazwa_metryki = "pub_metryka.xml";
  static string m_wersja_metryki = "";
  static string m_data_metryki = "";
  /// <summary>
  /// Set once a data path is chosen, either by the registry or by UstawSciezkeDanych. Nothing in
  /// this class resets it, so the path can be chosen only once.
  /// </summary>
  static bool m_bUstawionoSciezke = false;

  /// <summary>
  /// When true, RejestrujBlad only counts errors in m_WRFSL and writes nothing. The static
  /// constructor sets it to false.
  /// </summary>
  static bool m_bLog_ON = false;
  static System.IO.StreamWriter m_plik_logu = null;

  /// <summary>
  /// Maps the upper-cased nazwa_komponentu of each index entry to its komponent node, plus the
  /// reserved key "METRYKA" for a synthetic root element. An empty map means the index has not been
  /// loaded yet.
  /// </summary>
  static Dictionary<string, System.Xml.XmlNode> m_metryka = new Dictionary<string, System.Xml.XmlNode>();	// nazwa, wiersz w metryce
  /// <summary>
  /// Parsed dictionaries keyed by upper-cased name. An entry is added only after a successful load,
  /// so a failed load is tried again on the next request.
  /// </summary>
  static Dictionary<string, cSlownik> m_slowniki = new Dictionary<string, cSlownik>();	// nazwa, slownik

  /// <summary>
  /// Loads the index only when m_metryka is empty, and in that case returns the newly built
  /// "METRYKA" dictionary. Every later call returns null because a_key stays null, so index rows
  /// are reached through DajSlownik, which finds the dictionary in m_slowniki. A missing file or a
  /// parse error is logged and gives null.
  /// </summary>
  static cSlownik WczytajMetryke()
  {
   cSlownik a_key = null;
   try {
   if (m_metryka.Count == 0)
   {
    string kom_nazwa_pliku = System.IO.Path.Combine( m_dane_katalog, m_nazwa_metryki );
    if ( !System.IO.File.Exists( kom_nazwa_pliku ) ) 
    {
     RejestrujBlad( "Plik metryki nie istnieje w lokalizacji: " + kom_nazwa_pliku );
     return null;
    }
    XmlTextReader reader = new XmlTextReader( kom_nazwa_pliku );
    XmlDocument metryka_in = new XmlDocument();
    metryka_in.Load( reader );
    reader.Close();

    XmlDocument metryka_out = new XmlDocument();
    XmlElement glowa = metryka_out.CreateElement("komponent");
    m_metryka.Add( "METRYKA", glowa );

    // The dictionary passed in names the two columns that the synthetic rows built below carry as
    // attributes.
    a_key = new cSlownik( new Dictionary<string,string> { { "nazwa_komponentu", "nazwa_komponentu" }, { "opis_komponentu", "opis_komponentu" } } );
    foreach ( System.Xml.XmlNode wiersz in metryka_in.DocumentElement.ChildNodes )
    {
     XmlElement nowy = null;
     if (wiersz.Name == "komponent")
     {
      string n_komponentu = "", o_komponentu = "";
      foreach ( System.Xml.XmlNode kol in wiersz.ChildNodes ) 
      {
       if ( kol.Name == "nazwa_komponentu" )
       {
        // Keys are upper-cased, so lookups ignore letter case. A duplicate name is logged and not
        // registered again. Its row is still produced below, with an empty nazwa_komponentu,
        // because n_komponentu keeps its "" default.
        if (!m_metryka.ContainsKey( kol.InnerText.ToUpper() ) )
        {
         m_metryka.Add( kol.InnerText.ToUpper(), wiersz );
         n_komponentu = kol.InnerText;
         // Only the displayed name loses the ".xml" suffix: "Abc.xml" is stored under the key
         // "ABC.XML" but appears as "Abc" in the row attribute.
         if (n_komponentu.EndsWith(".xml"))
          n_komponentu = n_komponentu.Substring(0,n_komponentu.Length-4);
        }
        else
         RejestrujBlad( "Metryka zawiera zdublowane słowniki.", "" );
       }
       if ( kol.Name == "opis_komponentu" )
       {
        o_komponentu = kol.InnerText;
       }
      }
      // Each komponent becomes one flat "w" element with its name and description as attributes.
      // This is the same one-attribute-per-column layout that loaded dictionary rows use, so the
      // generic query methods also work on "METRYKA".
      nowy = metryka_out.CreateElement("w");
      XmlAttribute at = nowy.SetAttributeNode( "nazwa_komponentu", "");
      at.Value = n_komponentu;
      at = nowy.SetAttributeNode( "opis_komponentu", "");
      at.Value = o_komponentu;
     }
     else if ( wiersz.Name == "wersja_metryki" )
     {
      // wersja_metryki and data_utworzenia_metryki produce no row. Their text is stored for
      // DajWersjeMetryki and DajDateMetryki.
      UstawWersjeMetryki( wiersz.InnerText );
     }
     else if ( wiersz.Name == "data_utworzenia_metryki" )
     {
      UstawDateMetryki( wiersz.InnerText );
     }
     if ( nowy != null )
      a_key.m_lst_wierszy.Add( nowy );
    }
    m_slowniki.Add( "METRYKA", a_key );
    // The load timestamp is set only if nothing has set it yet, so a value set earlier by
    // DajDateZaladowania or ZwolnijSlowniki is kept.
    lock( zajete )
    {
     if ( m_data_zaladowania == "" )
      m_data_zaladowania = DateTime.Now.ToString("yyyyMMddHHmmss");
    };
   }
   } catch ( Exception e )
   {
    RejestrujBlad( "'WczytajMetryke' - " + e.Message );
   }
   return a_key;
  }

  /// <summary>
  /// Resolves an upper-cased dictionary name to a file path through the first nazwa_pliku child of
  /// its index entry, dropping a trailing ".zip": "slu.xml.zip" in data directory D gives
  /// D\slu.xml. Returns "" when the name or the tag is missing. "METRYKA" has no such child, so it
  /// also yields "".
  /// </summary>
  static string DajNamiarNaSlownik( string in_strSlownik )
  {
   string namiar = "";

   try {
   System.Xml.XmlNode slownik;
   if ( m_metryka.TryGetValue( in_strSlownik, out slownik ) )
   {
    foreach ( System.Xml.XmlNode wiersz in slownik.ChildNodes )
    {
     if (wiersz.Name == "nazwa_pliku" )
     {
      string k_plik = wiersz.InnerText;
      if (k_plik.EndsWith(".zip"))
       k_plik = k_plik.Substring(0,k_plik.Length-4);
      namiar = System.IO.Path.Combine( m_dane_katalog, k_plik );
      break;
     }
    }
    if ( namiar == "" )
     RejestrujBlad( "Brak znacznika 'nazwa_pliku' w słowniku: '" + in_strSlownik + "'." );
   }
   else
   {
    RejestrujBlad( "Brak słownika '" + in_strSlownik + "' w metryce." );
    return "";
   }
   } catch ( Exception e )
   {
    RejestrujBlad( "'DajNamiarNaSlownik' - " + e.Message );
   }
   return namiar;
  }

  /// <summary>
  /// Returns a whole dictionary file as an in-memory stream, without parsing or caching it. The
  /// index is loaded first so that the name can be resolved. Returns null when the name, path or
  /// file is missing, or after a logged read error.
  /// </summary>
  static public System.IO.Stream DajSlownikStream( string in_strSlownik )
  {
   in_strSlownik = in_strSlownik.ToUpper();
   lock( zajete )
   {
   MemoryStream a_key = null;
   try {
   WczytajMetryke();
   string kom_nazwa_pliku = DajNamiarNaSlownik( in_strSlownik );
   if ( kom_nazwa_pliku == "" ) 
    return null;
   if ( !System.IO.File.Exists(kom_nazwa_pliku) )
   {
    RejestrujBlad( "Plik słownika nie istnieje w lokalizacji (stream): " + kom_nazwa_pliku );
    return null;
   }

    System.IO.FileStream tresc = System.IO.File.OpenRead(kom_nazwa_pliku);
    // SetLength sizes the buffer to the file length before GetBuffer is used as the read target,
    // so the bytes go straight into the stream's backing array, and the position stays at 0.
    a_key = new MemoryStream();
    a_key.SetLength(tresc.Length);
    tresc.Read(a_key.GetBuffer(), 0, (int)tresc.Length);
    a_key.Flush();
    tresc.Close();
   } catch ( Exception e )
   {
    RejestrujBlad( "'DajSlownikStream' - " + e.Message );
   }
   return a_key;
   };
  }

  /// <summary>
  /// Calls WczytajMetryke first so the version is filled in on first use. Returns "" when the index
  /// file has no wersja_metryki element or could not be read.
  /// </summary>
  static public string DajWersjeMetryki()
  {
   string wynik;
   lock( zajete )
   {
    WczytajMetryke();
    wynik = m_wersja_metryki;
   };
   return wynik;
  }
  
  static public string DajDateMetryki()
  {
   string wynik;
   lock( zajete )
   {
    WczytajMetryke();
    wynik = m_data_metryki;
   };
   return wynik;
  }
  
  /// <summary>
  /// Called from WczytajMetryke while the caller may already hold zajete. The re-entrant lock lets
  /// the same thread take it again.
  /// </summary>
  static void UstawWersjeMetryki( string in_wersja_metryki )
  {
   lock( zajete )
   {
    m_wersja_metryki = in_wersja_metryki;
   };
  }
  
  static void UstawDateMetryki( string in_data_metryki )
  {
   lock( zajete )
   {
    m_data_metryki = in_data_metryki;
   };
  }

  /// <summary>
  /// Wczytuje s³ownik z wyszczególnionym nazw¹ w metryce.
  /// </summary>
  /// <param name="in_strSlownik">Nazwa s³ownika do pobrania</param>
  /// <returns>cslownik zawieraj¹cy informacje na temat wczytanego s³ownika</returns>
  static private cSlownik DajSlownik( string in_strSlownik )
  {
   // Upper-casing here makes dictionary names case-insensitive, matching the upper-cased keys in
   // m_metryka and m_slowniki.
   in_strSlownik = in_strSlownik.ToUpper();
   lock( zajete )
   {
   cSlownik a_key = null;
   try {
   // A cache miss triggers WczytajMetryke. For "METRYKA" its return value becomes the result, and
   // that value is non-null only when this call performed the first load.
   if ( !m_slowniki.TryGetValue( in_strSlownik, out a_key ) )
   {
    a_key = WczytajMetryke();
    if ( in_strSlownik != "METRYKA" )
    {
     a_key = null;
     string kom_nazwa_pliku = DajNamiarNaSlownik( in_strSlownik );
     if ( kom_nazwa_pliku == "" )
      return null;

     if ( ! System.IO.File.Exists( kom_nazwa_pliku ) ) 
     {
      RejestrujBlad( "Plik słownika nie istnieje w lokalizacji: " + kom_nazwa_pliku );
      return null;
     }

     XmlTextReader reader = new XmlTextReader( kom_nazwa_pliku );
     XmlDataDocument tresc = new XmlDataDocument();
     // The schema pub_slp.xsd is read from the data directory into the document's DataSet before
     // Load, so the XML is mapped onto those tables. If the schema file is missing, this throws,
     // the error is logged and no dictionary is cached.
     tresc.DataSet.ReadXml( System.IO.Path.Combine( m_dane_katalog, "pub_slp.xsd" ) );
     tresc.Load( reader );
     reader.Close();

     if ( tresc.HasChildNodes.Equals( false ) ) 
     {
      RejestrujBlad( "Słownik na nieprawidłową strukturę (nie ma wierszy z wartościami)." );
      return null;
     }

     a_key = new cSlownik( tresc );
     // Rows are the children of the document element's first child. Only nodes with at least one
     // attribute count, so whitespace, comments and attribute-less elements are skipped.
     XmlNodeList lista = tresc.DocumentElement.FirstChild.ChildNodes;
     foreach ( System.Xml.XmlNode node in lista ) 
     {
      if ( node.Attributes != null && node.Attributes.Count > 0 )
       a_key.m_lst_wierszy.Add( node );
     }
     // Cached only after a successful load. The key is upper-cased, so later calls hit the cache
     // regardless of letter case.
     m_slowniki.Add( in_strSlownik, a_key );
    }
   }

   } catch ( Exception e )
   {
    RejestrujBlad( "'DajSlownik' - " + e.Message );
   }
   return a_key;
   };
  }

  /// <summary>
  /// Appends in_str[0] with a timestamp to a log file opened on first use. Further params are
  /// ignored, so ("msg", "") writes just "msg". Every exception inside is swallowed, and the method
  /// takes no lock.
  /// </summary>
  public static void RejestrujBlad( params string[] in_str )
  {
   try
   {
    if (m_bLog_ON)
    {
     m_WRFSL++;
    }
    else
    {
     string kom_nazwa_loga;
    
     // The log goes into the data directory that is current at the first logged error. It falls
     // back to a "_WRFSL" folder under the system temp path when that directory cannot be created
     // or the file cannot be opened. The file name embeds the opening time in yyyyMMdd_HHmmss
     // form.
     if ( m_plik_logu == null )
     {
      kom_nazwa_loga = m_dane_katalog;
      // Czy istnieje katalog zdefiniowany w metryce. Jak nie, to go tworzy.
      try {
      if (! System.IO.Directory.Exists(kom_nazwa_loga))
       System.IO.Directory.CreateDirectory(kom_nazwa_loga);
      }
      catch ( System.Exception )
      {
       kom_nazwa_loga = System.IO.Path.Combine(System.IO.Path.GetTempPath() , "_WRFSL");
       if (! System.IO.Directory.Exists(kom_nazwa_loga))
        System.IO.Directory.CreateDirectory(kom_nazwa_loga);
      }
      kom_nazwa_loga = System.IO.Path.Combine(kom_nazwa_loga, "_WRFSL_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");

      try {
       m_plik_logu = new StreamWriter( kom_nazwa_loga, true );
      }
      catch ( System.Exception )
      {
        if (m_plik_logu == null)
        {
          kom_nazwa_loga = System.IO.Path.Combine(System.IO.Path.GetTempPath() , "_WRFSL");
          if (! System.IO.Directory.Exists(kom_nazwa_loga))
           System.IO.Directory.CreateDirectory(kom_nazwa_loga);
          kom_nazwa_loga = System.IO.Path.Combine(kom_nazwa_loga, "_WRFSL_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
          m_plik_logu = new StreamWriter( kom_nazwa_loga, true );
        }
      }
      // A header line with m_verWRFSL is written once for each log file opened.
      if ( m_plik_logu != null )
      {
       m_plik_logu.WriteLine( DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " WRFSL " + m_verWRFSL + " (x86)" );
       m_plik_logu.Flush();
      }
     }
     // m_WRFSL caps the log at 100 entries: the 100th write adds a final notice and closes the
     // writer. m_plik_logu stays non-null afterwards, so no new file is opened, and the count
     // check stops any further writes.
     if ( m_plik_logu != null && m_WRFSL < 100)
     {
      m_plik_logu.WriteLine( DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + in_str[0] ); 
      m_plik_logu.Flush();
      m_WRFSL++;
      if ( m_WRFSL == 100 )
      {
       string str = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Za dużo błędów. Zapis nie będzie kontynuowany.";
       m_plik_logu.WriteLine( str );
       m_plik_logu.Flush();
       m_plik_logu.Close();
      }
     }
    }
   }
   catch (System.Exception) { }
  }

  /// <summary>
  /// Ustawia œcie¿kê katalogu przechowuj¹cego metryki i s³owniki
  /// </summary>
  /// <param name="in_dane_katalog">œcie¿ka katalogu</param>
  static public bool UstawSciezkeDanych( string in_dane_katalog )
  {
   // Takes effect only for the first non-empty path, and only when the registry supplied none. In
   // that case it returns UstawLog's result; otherwise it returns false. Dictionaries already
   // cached are not cleared here, and they are reloaded from the new directory only after
   // ZwolnijSlowniki.
   lock( zajete )
   {
   if ( !m_bUstawionoSciezke )
   {
    if ( in_dane_katalog != "" )
    {
     m_bUstawionoSciezke = true;
     m_dane_katalog = in_dane_katalog;
     return UstawLog(true);
    }
    else
     RejestrujBlad( "Próba ustawienia pustej ścieżki danych.", "" );
   }
   };
   return false;
  }

  /// <summary>
  /// Zwraca aktualnie ustawion¹ œcie¿kê katalogu przechowuj¹cego metryki i s³owniki
  /// </summary>
  /// <param name="in_dane_katalog">œcie¿ka katalogu</param>
  /// <returns>true - uda³o siê zmieniæ parametr. false - nie uda³o siê zmienic parametru (bo jest ju¿ ustawiony lub parametr null).</returns>
  static public string DajSciezkeDanych()
  {
   // Read under the lock. Before any path is set, this is the relative default from the field
   // initializer.
   string wynik;
   lock( zajete )
   {
   wynik = m_dane_katalog ;
   };
   return wynik;
  }

 /// <summary>
 /// True when DajWierszW finds a row, so the answer comes from that method's cache and also fills
 /// it.
 /// </summary>
 public static bool CzyIstniejeWierszW( string in_strSlownik, List<cWarunek> in_lst_war )
 {
  XmlNode wynik = DajWierszW( in_strSlownik, in_lst_war );
  return wynik == null ? false : true;
 }

 /// <summary>
 /// Maps each column name through m_lst_kolumn, falling back to the name as given. It then returns
 /// wyj_kolumna of the first row whose in_kolumna attribute equals in_wartosc exactly
 /// (case-sensitive). Every miss, missing attribute or exception yields "", so that result cannot
 /// be told apart from an empty stored value.
 /// </summary>
 public static string DajWartosc( string in_strSlownik, string in_kolumna, string in_wartosc, string wyj_kolumna )
 {
  try {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null )
   return "";
  if ( slo.m_lst_wierszy == null )
   return "";
  if ( slo.m_lst_wierszy.Count <= 0 )
   return "";
  string sKolumna;
  slo.m_lst_kolumn.TryGetValue( in_kolumna, out sKolumna );
  if ( sKolumna == null ) sKolumna = in_kolumna;
  XmlNode wynik = slo.m_lst_wierszy.Find(
                         delegate( System.Xml.XmlNode w ){
                          if ( w.Attributes[sKolumna] == null ) return false;
                          string kol = w.Attributes[sKolumna].Value;
                          return ( kol == in_wartosc );
                         } );
  if ( wynik == null )
   return "";
  string wKolumna;
  slo.m_lst_kolumn.TryGetValue( wyj_kolumna, out wKolumna );
  if ( wKolumna == null ) wKolumna = wyj_kolumna;
  if ( wynik.Attributes[wKolumna] == null ) return "";
  return ( wynik.Attributes[wKolumna].Value );
  } catch ( Exception e )
  {
   RejestrujBlad( e.Message );
   return "";
  }
 }
 
 /// <summary>
 /// Two-column variant of DajWartosc: a row must carry both attributes and match both values
 /// exactly, and the first such row in file order wins.
 /// </summary>
 public static string DajWartosc2( string in_strSlownik, string in_kolumna1, string in_wartosc1, string in_kolumna2, string in_wartosc2, string wyj_kolumna )
 {
  try {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null )
   return "";
  if ( slo.m_lst_wierszy == null )
   return "";
  if ( slo.m_lst_wierszy.Count <= 0 )
   return "";
  string sKolumna1; string sKolumna2;
  slo.m_lst_kolumn.TryGetValue( in_kolumna1, out sKolumna1 );
  if ( sKolumna1 == null ) sKolumna1 = in_kolumna1;
  slo.m_lst_kolumn.TryGetValue( in_kolumna2, out sKolumna2 );
  if ( sKolumna2 == null ) sKolumna2 = in_kolumna2;
  XmlNode wynik = slo.m_lst_wierszy.Find(
                         delegate( System.Xml.XmlNode w ){
                          if ( w.Attributes[sKolumna1] == null ) return false;
                          if ( w.Attributes[sKolumna2] == null ) return false;
                          string kol1 = w.Attributes[sKolumna1].Value;
                          string kol2 = w.Attributes[sKolumna2].Value;
                          return ( kol1 == in_wartosc1 && kol2 == in_wartosc2 );
                         } );
  if ( wynik == null )
   return "";
  string wKolumna;
  slo.m_lst_kolumn.TryGetValue( wyj_kolumna, out wKolumna );
  if ( wKolumna == null ) wKolumna = wyj_kolumna;
  if ( wynik.Attributes[wKolumna] == null ) return "";
  return ( wynik.Attributes[wKolumna].Value );
  } catch ( Exception e )
  {
   RejestrujBlad( e.Message );
   return "";
  }
 }

 /// <summary>
  /// Pobiera wiersze ze s³ownika spe³niaj¹ce podawane warunki.
 /// </summary>
  /// <param name="in_kolumna">Nazwa kolumny (krótka lub pe³na) iteratora ze s³ownika.</param>
  /// <param name="in_wartosc">Wartoœæ iteratora spe³niaj¹ca warunek selekcji.</param>
  /// <returns>Lista wierszy spe³niaj¹cych zadany warunek.</returns>
 public static ReadOnlyCollection<XmlNode> DajWiersze( string in_strSlownik, string in_kolumna, string in_wartosc )
 {
  // Unlike DajWartosc, the column name must be a key of m_lst_kolumn, because its indexer is used
  // with no fallback, and nothing here catches exceptions. Returns null only when the dictionary
  // cannot be loaded; no match gives an empty collection.
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  /// Takie brzydactwo musi byæ - inaczej system wyci¹ga delegata do zmiennej statycznej co
  /// nie za bardzo mi siê widzi.
  List<XmlNode> lst_out = slo.m_lst_wierszy.FindAll( 
                                      delegate( System.Xml.XmlNode w ){
                                       // The mapped value, converted with ToString, is used as the
                                       // attribute name. Rows without that attribute are skipped.
                                       XmlAttribute at = w.Attributes[slo.m_lst_kolumn[in_kolumna].ToString()];
                                       if ( at == null )
                                        return false;
                                       string wartosc = at.Value;
                                       if ( wartosc != in_wartosc )
                                        return false;
                                       return true;
                                      } );
  return lst_out.AsReadOnly();
 }

 public static ReadOnlyCollection<XmlNode> DajWierszeData( string in_strSlownik, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do )
 {
  // Selects rows whose validity interval contains in_data_wartosc. Both bounds are inclusive, and
  // an empty end value means open-ended. Comparison is by string order, so the stored dates and
  // the argument must share one sortable format such as yyyy-MM-dd.
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  /// Takie brzydactwo musi byæ - inaczej system wyci¹ga delegata do zmiennej statycznej co
  /// nie za bardzo mi siê widzi.
  List<XmlNode> lst_out = slo.m_lst_wierszy.FindAll( 
                                      delegate( System.Xml.XmlNode w ){
                                       XmlAttribute at;
                                       at = w.Attributes[slo.m_lst_kolumn[in_nazwa_data_od].ToString()];
                                       if (at == null) return false;
                                       string wartosc_data_od = at.Value;
                                       if ( wartosc_data_od.CompareTo(in_data_wartosc.ToString()) > 0 ) // Wiêksza ni¿ data od tabeli
                                        return false;
                                       at = w.Attributes[slo.m_lst_kolumn[in_nazwa_data_do].ToString()];
                                       if (at == null) return false;
                                       string wartosc_data_do = at.Value;
                                       // An empty end value accepts the row before the upper-bound
                                       // test.
                                       if ( wartosc_data_do == "" ) { // Obejmuje przedzia³ otwarty
                                        return true;
                                       }
                                       if ( wartosc_data_do.CompareTo(in_data_wartosc.ToString()) < 0 ) // Mniejsza ni¿ data do tabeli
                                        return false;
                                       return true;
                                      } );
  return lst_out.AsReadOnly();
 }

 public static ReadOnlyCollection<XmlNode> DajWierszeParamData( string in_strSlownik, string in_kolumna, string in_wartosc, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do )
 {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  /// Takie brzydactwo musi byæ - inaczej system wyci¹ga delegata do zmiennej statycznej co
  /// nie za bardzo mi siê widzi.
  List<XmlNode> lst_out = slo.m_lst_wierszy.FindAll( 
                                      delegate( System.Xml.XmlNode w ){
                                       XmlAttribute at;
                                       // Same interval test as DajWierszeData, preceded by a
                                       // CompareTo match of the in_kolumna attribute against
                                       // in_wartosc. Rows that differ are rejected before the
                                       // dates are read.
                                       at = w.Attributes[slo.m_lst_kolumn[in_kolumna].ToString()];
                                       if (at == null) return false;
                                       string wartosc_n = at.Value;
                                       if ( wartosc_n.CompareTo(in_wartosc.ToString()) != 0 ) // To nie to samo pole
                                        return false;
                                       at = w.Attributes[slo.m_lst_kolumn[in_nazwa_data_od].ToString()];
                                       if (at == null) return false;
                                       string wartosc_data_od = at.Value;
                                       if ( wartosc_data_od.CompareTo(in_data_wartosc.ToString()) > 0 ) // Wiêksza ni¿ data od tabeli
                                        return false;
                                       at = w.Attributes[slo.m_lst_kolumn[in_nazwa_data_do].ToString()];
                                       if (at == null) return false;
                                       string wartosc_data_do = at.Value;
                                       if ( wartosc_data_do == "" ) { // Obejmuje przedzia³ otwarty
                                        return true;
                                       }
                                       if ( wartosc_data_do.CompareTo(in_data_wartosc.ToString()) < 0 ) // Mniejsza ni¿ data do tabeli
                                        return false;
                                       return true;
                                      } );
  return lst_out.AsReadOnly();
 }
 
 /// <summary>
 /// Pobiera wszystkie wiersze ze s³ownika.
 /// </summary>
 /// <remarks>Zawsze pobierane jako Collection, równe zero jeœli s³ownik nie
 /// posiada wierszy.</remarks>
 /// <returns>Lista wierszy lub pusta lista.</returns>
 public static ReadOnlyCollection<XmlNode> DajWszystkieWiersze( string in_strSlownik )
 {
  // Returns a read-only view over the cached list itself rather than a copy. Returns null when the
  // dictionary cannot be loaded.
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  return slo.m_lst_wierszy.AsReadOnly();
 }
 
 /// <summary>
 /// Pobiera wszystkie wiersze ze s³ownika.
 /// </summary>
 /// <remarks>Zawsze pobierane jako Collection, równe zero jeœli s³ownik nie
 /// posiada wierszy.</remarks>
 /// <returns>Lista wierszy lub pusta lista.</returns>
 public static System.Data.DataRowCollection DajWszystkieWierszeDR( string in_strSlownik )
 {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  // Returns the m_rows member of the cached dictionary, or null when the dictionary cannot be
  // loaded.
  return slo.m_rows;
 }

 /// <summary>
 /// Zwraca krótk¹ nazwê kolumny slownika identyfikowanej za pe³nej nazwy.
 /// </summary>
 /// <remarks>Pe³na nazwa kolumny ma nastêpuj¹c¹ postaæ:
 /// 'nazwa_slownika:nazwa_kolumny' - np. 'doc_oaasa:opis'.
 /// </remarks>
 /// <param name="in_kolumna_nazwa_pelna">Pe³na nazwa kolumny.</param>
 /// <returns>Pe³na nazwa kolumny.</returns>
 public static string DajNazweKolumny( string in_strSlownik, string in_kolumna_nazwa_pelna )
 {
  try {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return "";
  string kol;
  // A name missing from m_lst_kolumn is returned unchanged. "" means that the dictionary could not
  // be loaded or that an error occurred.
  slo.m_lst_kolumn.TryGetValue( in_kolumna_nazwa_pelna, out kol );
  if ( kol == null )
   return in_kolumna_nazwa_pelna;
  return kol;
  } catch ( Exception e )
  {
   RejestrujBlad( "'DajNazweKolumny' - " + e.Message );
   return "";
  }
 }

 /// <summary>
 /// Zwraca liczbê kolumn identyfikowanych ze s³ownika. Je¿eli kolumny nie s¹ określone
 /// ci¹g dalszy przetwarzania danych wymaga stworzenia kolumn automatycznie.
 /// </summary>
 /// <remarks>Pr¹gu zliczania kolumn s³ownika nale¿y szukaæ w funkcjach
 /// pobieraj¹cych kolumny. Do tego czasu zwracana jest tu wartoœæ 0.</remarks>
 /// <returns>Liczba kolumn.</returns>
 public static int DajLiczbeKolumn( string in_strSlownik )
 {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return 0;
  // Count of entries in the dictionary's column map. It is also 0 when the dictionary cannot be
  // loaded.
  return slo.m_lst_kolumn.Count;
 }

 /// <summary>
 /// Empties the index, every parsed dictionary and both query caches, and stamps a new load time.
 /// The next query therefore rereads the files from disk, and DajDateZaladowania reports the new
 /// stamp. m_wersja_metryki and m_data_metryki keep their old text until a reloaded index sets them
 /// again.
 /// </summary>
 public static bool ZwolnijSlowniki()
 {
  lock( zajete )
  {
   try {
    m_metryka.Clear();
    m_slowniki.Clear();
    hash_BUFOR_count_a = 0;
    hash_BUFOR_a = new System.Collections.Hashtable();
    hash_BUFOR_count_w = 0;
    hash_BUFOR_w = new System.Collections.Hashtable();
    m_data_zaladowania = DateTime.Now.ToString("yyyyMMddHHmmss");
   } catch (Exception e) 
   {
    RejestrujBlad( "'ZwolnijSlowniki' - " + e.Message );
    return false;
   }
   return true;
  };
 }

 /// <summary>
 /// Pobiera date za³adowania metryki do pamiêci. Metoda s³u¿y
 /// do kontroli nagrywania s³owników w wieloŸródlatosiowej pracy programów
 /// u¿ywaj¹ca tych s³owników.
 /// </summary>
 /// <returns>
 /// Date za³adowania metryki z s³ownikami w formacie: yyyyMMddHHmmss.
 /// </returns>
 public static string DajDateZaladowania()
 {
  lock( zajete )
  {
   try {
    // Returns the yyyyMMddHHmmss stamp, creating it here if no load has set it yet. A different
    // value between two calls means that ZwolnijSlowniki ran in between.
    if ( m_data_zaladowania == "" )
     m_data_zaladowania = DateTime.Now.ToString("yyyyMMddHHmmss");
    return m_data_zaladowania;
   } catch (Exception e) 
   {
    RejestrujBlad( "'DajDateZaladowania' - " + e.Message );
    return "";
   }
  };
 }

 public static string DajZakresDlaIdentyfikatora( string in_Id_okres_MMRRRR, string in_Id_numer, string in_cecha_platnika )
 {
  // Looks up the ZAKRES value for an identifier period and number in slU_PrzedzIdentCechaPlat. It
  // returns "" unless the period is exactly six characters and the number is non-empty.
  // in_cecha_platnika adds an equality condition only when it is not null.
  if ( in_Id_okres_MMRRRR == null ) return "";
  if ( in_Id_okres_MMRRRR.Length != 6 ) return "";
  if ( in_Id_numer == null ) return "";
  if ( in_Id_numer.Length <= 0 ) return "";

  List<cWarunek> lst_warunki = new List<cWarunek>();

  if ( in_cecha_platnika != null )
   lst_warunki.Add( new cWarunek( "CECHA_PLATN", eOperator.rowny, in_cecha_platnika ) );

  // Conditions read "row column op value": NR_POCZ <= number and NR_KON >= number, both as
  // integers, so number "150" matches a row with NR_POCZ "100" and NR_KON "199". A non-numeric
  // number makes Convert throw inside the query. The query then returns null, so this method
  // returns "".
  lst_warunki.Add( new cWarunek( "NR_POCZ", eOperator.mniejszy_rowny_int, in_Id_numer ) );
  lst_warunki.Add( new cWarunek( "NR_KON", eOperator.wiekszy_rowny_int, in_Id_numer ) );
  // Okres identyfikatora jest typu MMRRRR, trzeba go przekszta³ciæ w RRRRMM01
  string id_okres = in_Id_okres_MMRRRR.Substring(2,4) + "-" + in_Id_okres_MMRRRR.Substring(0,2) + "-01";
  lst_warunki.Add( new cWarunek( "OKRES_OD", eOperator.mniejszy_rowny, id_okres ) );
  // OKRES_OD <= period, where mniejszy_rowny accepts an empty start, and OKRES_DO >= period, where
  // the _data operator accepts an empty end, so open intervals match.
  lst_warunki.Add( new cWarunek( "OKRES_DO", eOperator.wiekszy_rowny_data, id_okres ) );

  ReadOnlyCollection<XmlNode> mozliwe = SlownikiXml.DajWierszeW( "slU_PrzedzIdentCechaPlat", lst_warunki );

  // Clearing the list does not affect the cached result, which holds only the matching rows; the
  // key and the result were built during the call.
  lst_warunki.Clear();

  if ( mozliwe == null )
   return "";
  
  // Szukamy najwiêkszego zakresu
  string max_zakres = "-1";
  // Picks the numerically largest ZAKRES among the matches and returns its original text.
  // Non-numeric values are skipped, so "5", "x", "12" gives "12", and no numeric value at all
  // gives "".
  foreach ( XmlNode wir in mozliwe )
  {
   string nazwa = SlownikiXml.DajNazweKolumny( "slU_PrzedzIdentCechaPlat", "ZAKRES" );
   if ( nazwa == null ) continue;
   XmlAttribute at = wir.Attributes[nazwa];
   if (at == null) continue;
   string kom_zakres = at.Value.ToString();
   int zakres;
   if ( Int32.TryParse( kom_zakres, out zakres ) )
    if ( zakres > Convert.ToInt32(max_zakres) )
     max_zakres = kom_zakres;
  }
 
  if ( max_zakres == "-1" )
   return "";
 
  return max_zakres;
 }

  /// <summary>
  /// Pobiera wiersz z s³ownika spe³niaj¹cy podawane warunki.
  /// </summary>
  /// <param name="in_kolumna">Nazwa kolumny (krótka lub pe³na) iteratora ze s³ownika.</param>
  /// <param name="in_wartosc">Wartoœæ iteratora spe³niaj¹ca warunek selekcji.</param>
  /// <returns>Pierwszy wiersz spe³niajacy zadany warunek</returns>
 public static XmlNode DajWierszW_internal( string in_strSlownik, List<cWarunek> in_warunki )
 {
  // Returns the first row, in file order, that satisfies every condition, so an empty condition
  // list matches the first row. Exceptions, such as a failed integer conversion, are logged and
  // give null.
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  XmlNode out_wir = null;
  try {
    XmlAttribute atr = null;
    string kol = "";
    out_wir = slo.m_lst_wierszy.Find(
      delegate( System.Xml.XmlNode w ){
        foreach ( cWarunek war in in_warunki )
        {
         /// Takie brzydactwo musi byæ - inaczej system wyci¹ga delegata do zmiennej statycznej co 
         /// nie za bardzo mi siê widzi.
         atr = null;
        // A condition field is resolved as a key of m_lst_kolumn and mapped to its attribute name;
        // otherwise it is used directly if it is one of the map's values. An unknown name leaves
        // atr null, and the condition then compares "", which Porownaj handles per operator.
        if ( slo.m_lst_kolumn.ContainsKey( war.m_sNazwaPola ) )
         atr = w.Attributes[slo.m_lst_kolumn[war.m_sNazwaPola].ToString()];
        else
         if ( slo.m_lst_kolumn.ContainsValue( war.m_sNazwaPola ) )
          atr = w.Attributes[war.m_sNazwaPola];
        kol = "";
        if (atr != null)
         kol = atr.Value;
         if ( ! Porownaj( kol, war.m_eOperator, war.m_oWartosc ) )
          return false;
        }
        return true;
      } );
   } catch ( Exception e )
   {
    RejestrujBlad( "DajWierszW_internal. " + e.Message );
   }
   return out_wir;
 }

  /// <summary>
  /// Gives each operator a distinct short code that is used only in query-cache keys. An unknown
  /// operator is logged and yields "", which still goes into the key.
  /// </summary>
  private static string fb_SymbolOperatora(eOperator i_operator)
  {
  try {
  switch( i_operator )
  {
      case SlownikiXml_ns.eOperator.mniejszy_rowny:return "-2";
      break;
      case SlownikiXml_ns.eOperator.mniejszy:return "-1";
      break;
      case SlownikiXml_ns.eOperator.rowny:return "0";
      break;
      case SlownikiXml_ns.eOperator.wiekszy:return "1";
      break;
      case SlownikiXml_ns.eOperator.wiekszy_rowny:return "2";
      break;
      case SlownikiXml_ns.eOperator.wiekszy_data:return "3";
      break;
      case SlownikiXml_ns.eOperator.wiekszy_rowny_data:return "4";
      break;
      case SlownikiXml_ns.eOperator.mniejszy_rowny_int:return "5";
      break;
      case SlownikiXml_ns.eOperator.mniejszy_int:return "6";
      break;
      case SlownikiXml_ns.eOperator.rowny_int:return "7";
      break;
      case SlownikiXml_ns.eOperator.wiekszy_int:return "8";
      break;
      case SlownikiXml_ns.eOperator.wiekszy_rowny_int:return "9";
      break;
      case SlownikiXml_ns.eOperator.rowny_podciag:return "10";
      break;
      case SlownikiXml_ns.eOperator.rozny:return "11";
      break;
  default: 
  RejestrujBlad( "Nieznany operator.");
  break;
  }}catch (Exception e)
  {
      RejestrujBlad("fb_SymbolOperatora. " + e.Message);
  }
  return "";
  }

  /// <summary>
  /// Wrapper stored in the single-row cache so that a null result can be cached. Hashtable returns
  /// null for a missing key, so a wrapper holding a null xml_node means "looked up, nothing found"
  /// rather than "not looked up yet".
  /// </summary>
  public class ElemSlowCache {
      public System.Xml.XmlNode xml_node;
  }
  
  /// <summary>
  /// Same wrapper role for the row lists cached in hash_BUFOR_w.
  /// </summary>
  public class ElemSlowListCache {
      public ReadOnlyCollection<XmlNode> xml_list;
  }

  /// <summary>
  /// Query caches keyed by the string built from the conditions and the dictionary name.
  /// hash_BUFOR_a holds single rows for DajWierszW, and hash_BUFOR_w holds row lists for
  /// DajWierszeW. Both are touched only while zajete is held.
  /// </summary>
  static System.Collections.Hashtable hash_BUFOR_a = new System.Collections.Hashtable();
  static System.Collections.Hashtable hash_BUFOR_w = new System.Collections.Hashtable();
  /// <summary>
  /// Entry counters. When one reaches its limit (1000 rows or 100 lists), the whole table is
  /// replaced rather than trimmed entry by entry.
  /// </summary>
  static int hash_BUFOR_count_a = 0;
  static int hash_BUFOR_count_w = 0;
  /// <summary>
  /// These builders are shared by every call. DajWierszW and DajWierszeW build their keys under
  /// the shared lock.
  /// </summary>
  static System.Text.StringBuilder hash_string_a = new StringBuilder(10000);
  static System.Text.StringBuilder hash_string_w = new StringBuilder(10000);

  /// <summary>
  /// Cached front end for DajWierszW_internal. Results stay cached until ZwolnijSlowniki or an
  /// overflow, so repeated calls return the same shared XmlNode instance.
  /// </summary>
  public static XmlNode DajWierszW( string in_strSlownik, List<cWarunek> in_warunki )
  {
      lock( zajete )
      {
          try {
          hash_string_a.Length = 0;
          foreach ( cWarunek war in in_warunki )
          {
              // A null condition value cannot be turned into key text, so such a query returns
              // null without reading or filling the cache.
              if ( war.m_oWartosc == null )
                  return null;
              // Key layout is value:opcode:field| for each condition, followed by the dictionary
              // name. One condition (NR_KON, wiekszy_rowny_int, "150") on "slo" gives
              // "150:9:NR_KON|slo". Condition order matters, and the name is used as passed, so
              // different letter case gives a separate entry.
              hash_string_a.Append(war.m_oWartosc.ToString());
              hash_string_a.Append(":");
              hash_string_a.Append(fb_SymbolOperatora(war.m_eOperator));
              hash_string_a.Append(":");
              hash_string_a.Append(war.m_sNazwaPola);
              hash_string_a.Append("|");
          }
          hash_string_a.Append(in_strSlownik);
          string tmp_key = hash_string_a.ToString();
          hash_string_a.Length = 0;

          // Sprawdzamy w buforze
          ElemSlowCache elem_buf = (ElemSlowCache)hash_BUFOR_a[tmp_key];
          // A miss computes the row and caches it, even when the result is null or comes after a
          // logged exception.
          if (elem_buf == null)
          {
              // Tworzenie 
              if (hash_BUFOR_count_a >= 1000)
              {
                  hash_BUFOR_count_a = 0;
                  hash_BUFOR_a = new System.Collections.Hashtable();
              }
              elem_buf = new ElemSlowCache();
              elem_buf.xml_node = DajWierszW_internal(in_strSlownik, in_warunki);
              hash_BUFOR_a[tmp_key] = elem_buf;
              hash_BUFOR_count_a++;
          
          }
          return elem_buf.xml_node;
          } catch (Exception e)
          {
              RejestrujBlad("DajWierszW. " + e.Message);
              return null;
          }
      }
  }

  /// <summary>
  /// List variant of DajWierszW_internal. Here each condition field must be a key of m_lst_kolumn,
  /// with no fallback to raw attribute names. Exceptions are logged and return null, and no match
  /// gives an empty read-only collection.
  /// </summary>
  public static ReadOnlyCollection<XmlNode> DajWierszeW_internal( string in_strSlownik, List<cWarunek> in_warunki )
  {
  cSlownik slo = DajSlownik( in_strSlownik );
  if ( slo == null ) return null;
  try {
   List<XmlNode> lst_wir = slo.m_lst_wierszy.FindAll( 
                                      delegate( System.Xml.XmlNode w ){
          foreach ( cWarunek war in in_warunki )
          {
           XmlAttribute atr = w.Attributes[slo.m_lst_kolumn[war.m_sNazwaPola].ToString()];
           string kol = "";
           if (atr != null)
            kol = atr.Value;
           if ( ! Porownaj( kol, war.m_eOperator, war.m_oWartosc ) )
            return false;
          }
          return true;
                                      } );
   // FindAll returns a list even when nothing matches, so this branch also covers the empty
   // result.
   if ( lst_wir != null )
   {
    return lst_wir.AsReadOnly();
   }
   } catch ( Exception e )
   {
    RejestrujBlad( "DajWierszeW_internal. " + e.Message );
   }
   return null;
  }

  /// <summary>
  /// Pobiera wiersz z s³ownika spe³niaj¹cy podawane warunki.
  /// </summary>
  /// <param name="in_kolumna">Nazwa kolumny (krótka lub pe³na) iteratora ze s³ownika.</param>
  /// <param name="in_wartosc">Wartoœæ iteratora spe³niaj¹ca warunek selekcji.</param>
  /// <returns>Pierwszy wiersz spe³niajacy zadany warunek</returns>
  public static ReadOnlyCollection<XmlNode> DajWierszeW( string in_strSlownik, List<cWarunek> in_warunki )
  {
      // Same key scheme and caching as DajWierszW, but with its own builder and a 100-entry table.
      // A null list, from an error or an unloadable dictionary, is cached as well and returned as
      // null on later calls.
      lock( zajete )
      {
          try {
          hash_string_w.Length = 0;
          foreach ( cWarunek war in in_warunki )
          {
              if ( war.m_oWartosc == null )
                  return null;
              hash_string_w.Append(war.m_oWartosc.ToString());
              hash_string_w.Append(":");
              hash_string_w.Append(fb_SymbolOperatora(war.m_eOperator));
              hash_string_w.Append(":");
              hash_string_w.Append(war.m_sNazwaPola);
              hash_string_w.Append("|");
          }
          hash_string_w.Append(in_strSlownik);
          string tmp_key = hash_string_w.ToString();
          hash_string_w.Length = 0;

          // Sprawdzamy w buforze
          ElemSlowListCache elem_buf = (ElemSlowListCache)hash_BUFOR_w[tmp_key];
          if (elem_buf == null)
          {
              // Tworzenie 
              if (hash_BUFOR_count_w >= 100)
              {
                  hash_BUFOR_count_w = 0;
                  hash_BUFOR_w = new System.Collections.Hashtable();
              }
              elem_buf = new ElemSlowListCache();
              elem_buf.xml_list = DajWierszeW_internal(in_strSlownik, in_warunki);
              hash_BUFOR_w[tmp_key] = elem_buf;
              hash_BUFOR_count_w++;
          
          }
          // A null cached list, or a caught exception, falls through to the null return below.
          if (elem_buf.xml_list != null)
          {
              return elem_buf.xml_list;
          }
          } catch (Exception e)
          {
              RejestrujBlad("DajWierszeW. " + e.Message);
          }
          return null;
      }
  }
 }
}
