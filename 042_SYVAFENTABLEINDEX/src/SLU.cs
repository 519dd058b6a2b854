/*
 * Turns logical dictionary names from the enNazwaSlownika enumeration into physical names and
 * opens the matching XML dictionary streams through SlownikiXml. It also reports the installed
 * dictionary package version. Physical names come from the enum member's name, not its number, and
 * are cached in a static map shared by every instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using SlownikiXml_ns;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.TABLEINDEX
{

public class SLU
   {
   /// <summary>
   /// Shared across all instances and threads; reads and writes are locked.
   /// </summary>
   static Dictionary<enNazwaSlownika, string> m_enNazwaSlownikaDict = new Dictionary<enNazwaSlownika, string>();

	//
	// Nazwy logiczne i fizyczne słowników dostępne przez wywołanie NazwaSlownika
	//
public enum enNazwaSlownika : int   {
       //
       // SLU Proste
       // 
       KodyZawodow      = 10004,
       KodOddzNFZ       = 10005,
       KodPokrew        = 10006,
       KodPrzyWyrPl     = 10008,
       KodPrzyWyrUb     = 10009,
       KodPrSzczWar     = 10010,
       TerminDRA        = 10011,
       KodRodzUpr       = 10012,
       /// <summary>
       /// Both KodStNiep_DEL and KodStNiep resolve to the physical name "slU_KodStNiep", because
       /// NazwaSlownika strips the suffix.
       /// </summary>
       KodStNiep_DEL    = 10013,
       KodStNiep        = 10021,
       TytUbOpis        = 10015,
       KodEmRent        = 10016,
       KodPrzekrPodst   = 10018,
       SwiadPrzerw      = 10019,

       //
       // SLU Skomplikowane
       // 
       KodRodzajDok                = 10023,
       /// <summary>
       /// The _FILTRUJ variants resolve to the same physical table as their base name; e.g.
       /// KodRodzajDok_FILTRUJ resolves to "slU_KodRodzajDok".
       /// </summary>
       KodRodzajDok_FILTRUJ        = 10024,

       KodNaDokWar           = 10029,
       KodNaDokWar_FILTRUJ   = 10030,
       KodNaDokWar_FILTRUJ1  = 10031,
       KodNaDokWar_FILTRUJ2  = 10033,
       KodNaDokWar_FILTRUJ3  = 10034,

       KodDofinan       = 10038,
       TJOZUS = 10039,

       Panstwa_DEL = 10046,
       Panstwa = 10047,

       KodPrSzczWarSzczChar = 10049,
       StatusBledu = 10050,
       ZakresyDanychZRepliki = 10051,

       WER_STEROWANIE_TABLICA_WZORCOWA          = 110049,
       WER_REGULY_WYSTAPIENIA_PARAMETRY         = 110050,
       WER_STEROWANIE_TABLICA_DEDYKOWANA        = 110051,

       WER_BLEDY_TABLICA_WZORCOWA = 110061,
       WER_BLEDY_TABLICA_DEDYKOWANA = 110062,
       WER_WYSTAPIENIA_BLEDY_MIEJSCA            = 110070,

       NazwyMiejsDokumentu  = 11080,
       Konwersja    = 11081,
       ParametryWar         = 11082,
       Zakresy           = 11083,
       RodzajParametru   = 11084,
       OOP               = 13901
     }

     
     public SLU(string iKatalogSlownikow = null)
     {
        m_KatalogSlownikow = iKatalogSlownikow;
     }
    
		//
		// Funkcja umożliwia uzyskanie fizycznej nazwy słownika na podstawie
      // nazwy logicznej
		//
	 public static string NazwaSlownika(enNazwaSlownika iNazwaLogiczna)
	 {
		// Example: KodNaDokWar_FILTRUJ2 does not end with "_FILTRUJ", so it reaches the
		// "_FILTRUJ2" branch, becomes "KodNaDokWar" and returns "slU_KodNaDokWar". A value with no
		// enum member converts to its number, e.g. "slU_12345".
		string nazwaSlownika;
      bool znaleziono;
      lock (m_enNazwaSlownikaDict)
          znaleziono = m_enNazwaSlownikaDict.TryGetValue(iNazwaLogiczna, out nazwaSlownika);
      // The name is computed outside the lock. The second check inside the lock stops a caller
      // that got there first from causing a duplicate-key Add; both callers compute the same
      // string.
      if(!znaleziono)
      {
            string nazwa = iNazwaLogiczna.ToString();
            if (nazwa.EndsWith("_DEL"))
                nazwa = nazwa.Replace("_DEL", "");
            else if (nazwa.EndsWith("_FILTRUJ"))
                nazwa = nazwa.Replace("_FILTRUJ", "");
            else if (nazwa.EndsWith("_FILTRUJ1"))
                nazwa = nazwa.Replace("_FILTRUJ1", "");
            else if (nazwa.EndsWith("_FILTRUJ2"))
                nazwa = nazwa.Replace("_FILTRUJ2", "");
            else if (nazwa.EndsWith("_FILTRUJ3"))
                nazwa = nazwa.Replace("_FILTRUJ3", "");

            lock (m_enNazwaSlownikaDict)
            {
                if (!m_enNazwaSlownikaDict.TryGetValue(iNazwaLogiczna, out nazwaSlownika))
                    m_enNazwaSlownikaDict.Add(iNazwaLogiczna, nazwa);
            }
        
            nazwaSlownika = nazwa;
        }
        // DataTableIndexes relies on this prefix, which it compares lower-cased as "slu_".
        return ("slU_" + nazwaSlownika);
        
	 }
    
	//
	// Umożliwia otwarcie słownika o podanej nazwie logicznej zakodowanej
   // w postaci XML w streamie i odczytanie elementów w nim zawartych
   // za pomocą klasy XmlTextReader. Jeżeli funkcja się powiedzie zwraca
   // czytnik strumienia słownika. W przypadku niepowodzenia
   // otwierania zgłaszany jest wyjątek.
	//
	 public StreamReader Otworz(enNazwaSlownika iNazwaLogiczna)
	 {
		string nazwaSlownika = NazwaSlownika(iNazwaLogiczna);
        return (Otworz(nazwaSlownika));
    }

    /// <summary>
    /// The caller owns the returned reader and must dispose it. Failures from SlownikiXml are
    /// rethrown as a plain Exception that carries only their message.
    /// </summary>
    public StreamReader Otworz(string iNazwaPliku)
    {
        Stream strStream;
        try
        {
            strStream = SlownikiXml.DajSlownikStream(iNazwaPliku);
        }
        catch (Exception exc)
        {
            throw(new Exception("Wystąpił błąd w module WRFSL:" + exc.Message));
        }
		if(strStream == null)
			throw (new Exception("Wystąpił błąd w module WRFSL. Nie udało się uzyskać strumienia słownika: " + iNazwaPliku + "."));

		return (new StreamReader(strStream));
    
    }

	//
	// Umożliwia pobranie wersji zainstalowanej paczki słowników
	//
	public string WersjaSlownikow()
	{
        try
        {
            // Sprawdzenie czy WRFSL jest z nową czy starą wersją wykonywalną
            Type typ = typeof(SlownikiXml_ns.SlownikiXml);
            // Found by reflection, so the code runs against SlownikiXml builds with or without
            // DajDateZaladowania. When present, its result becomes the version string; Invoke's
            // first argument is ignored for a static method. Otherwise the metadata version is
            // used.
            MethodInfo met = typ.GetMethod("DajDateZaladowania");

            if (met != null)
            {
                object ret = met.Invoke(typ, null);
                if (ret == null)
                    throw (new Exception("DajDateZaladowania zwróciło null."));
                m_WersjaSlownikow = ret.ToString();
            }
            else
                m_WersjaSlownikow = SlownikiXml.DajWersjeMetryki();

            // Each call queries SlownikiXml again; the stored field only holds the last result.
            return m_WersjaSlownikow;
        }
        catch (Exception exc)
        {
            throw (new Exception("Wystąpił błąd w module WRFSL:" + exc.Message));
        }
	}

    private string m_KatalogSlownikow;
    private string m_WersjaSlownikow = null;
    }
}
