/*
 * Maps the logical dictionary enum to physical table names, caching each name in a static locked
 * dictionary, and prefixes every result with "slU_". An instance opens a dictionary as a text
 * reader through SlownikiXml and reports the current dictionary version. Failures from that module
 * are rethrown as a plain Exception whose message names the module.
 */
using System;
using System.Collections.Generic;


using System.IO;
using System.Reflection;

using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.TABLEINDEX
{
    /// <summary>
    /// Klasa do obsługi słowników.
    /// </summary>
    public class SLU
    {
        /// <summary>
        /// Nazwy tablic używane w systemie (np. słowniki)
        /// </summary>
        public enum enNazwaSlownika
        {
            /// <summary>
            /// Names ending in _DEL or _FILTRUJ, _FILTRUJ1, _FILTRUJ2 or _FILTRUJ3 resolve to the
            /// same physical table as the name without the suffix.
            /// </summary>
            KodyZawodow = 10004,
            KodOddzNFZ = 10005,
            KodPokrew = 10006,
            KodPrzyWyrPl = 10008,
            KodPrzyWyrUb = 10009,
            KodPrSzczWar = 10010,
            TerminDRA = 10011,
            KodRodzUpr = 10012,
            KodStNiep_DEL = 10013,
            KodStNiep = 10021,
            TytUbOpis = 10015,
            KodEmRent = 10016,
            KodPrzekrPodst = 10018,
            SwiadPrzerw = 10019,
            KodRodzajDok = 10023,
            KodRodzajDok_FILTRUJ = 10024,
            KodNaDokWar = 10029,
            KodNaDokWar_FILTRUJ = 10030,
            KodNaDokWar_FILTRUJ1 = 10031,
            KodNaDokWar_FILTRUJ2 = 10033,
            KodNaDokWar_FILTRUJ3 = 10034,
            KodDofinan = 10038,
            TJOZUS = 10039,
            Panstwa_DEL = 10046,
            Panstwa = 10047,
            KodPrSzczWarSzczChar = 10049,
            StatusBledu = 10050,
            ZakresyDanychZRepliki = 10051,
            SchFinSkl = 10052,
            TypFinPodm = 10053,
            WER_STEROWANIE_TABLICA_WZORCOWA = 110049,
            WER_REGULY_WYSTAPIENIA_PARAMETRY = 110050,
            WER_STEROWANIE_TABLICA_DEDYKOWANA = 110051,
            WER_BLEDY_TABLICA_WZORCOWA = 110061,
            WER_BLEDY_TABLICA_DEDYKOWANA = 110062,
            WER_WYSTAPIENIA_BLEDY_MIEJSCA = 110070,
            NazwyMiejsDokumentu = 11080,
            Konwersja = 11081,
            ParametryWar = 11082,
            Zakresy = 11083,
            RodzajParametru = 11084,
            PrzedzIdentCechaPlat = 11085,
            War = 11086,
            OOP = 13901,
        }

        /// <summary>
        /// Shared by all threads; reads and writes are locked.
        /// </summary>
        private static Dictionary<enNazwaSlownika, string> m_enNazwaSlownikaDict = new Dictionary<enNazwaSlownika,string>();

        /// <summary>
        /// Zwraca nazwę fizyczną słownika.
        /// </summary>
        /// <param name="iNazwaLogiczna">Nazwa logiczna słownika (z enumeratora).</param>
        /// <returns>Nazwa fizyczna.</returns>
        public static string NazwaSlownika(enNazwaSlownika iNazwaLogiczna)
        {
            string strNazwaSlownika;
            string nazwaFizyczna;
            bool znaleziono;
            // The lock covers only the lookup, so two threads can both miss and both compute the
            // name.
            lock (m_enNazwaSlownikaDict)
                znaleziono = m_enNazwaSlownikaDict.TryGetValue(iNazwaLogiczna, out strNazwaSlownika);
            if (!znaleziono)
            {
                nazwaFizyczna = iNazwaLogiczna.ToString();

                // The branches are exclusive: "KodNaDokWar_FILTRUJ1" does not end with "_FILTRUJ",
                // so it reaches the _FILTRUJ1 branch and becomes "KodNaDokWar".
                if (nazwaFizyczna.EndsWith("_DEL"))
                {
                    nazwaFizyczna = nazwaFizyczna.Replace("_DEL", "");
                }
                else if (nazwaFizyczna.EndsWith("_FILTRUJ"))
                {
                    nazwaFizyczna = nazwaFizyczna.Replace("_FILTRUJ", "");
                }
                else if (nazwaFizyczna.EndsWith("_FILTRUJ1"))
                {
                    nazwaFizyczna = nazwaFizyczna.Replace("_FILTRUJ1", "");
                }
                else if (nazwaFizyczna.EndsWith("_FILTRUJ2"))
                {
                    nazwaFizyczna = nazwaFizyczna.Replace("_FILTRUJ2", "");
                }
                else if (nazwaFizyczna.EndsWith("_FILTRUJ3"))
                {
                    nazwaFizyczna = nazwaFizyczna.Replace("_FILTRUJ3", "");
                }

                // dodajemy do cache słownika, po użyciu stringu z cache.
                lock (m_enNazwaSlownikaDict)
                {
                    // A second check under the lock keeps a thread that lost the race from calling
                    // Add with an existing key, which would throw.
                    if (!m_enNazwaSlownikaDict.TryGetValue(iNazwaLogiczna, out strNazwaSlownika))
                    {
                        m_enNazwaSlownikaDict.Add(iNazwaLogiczna, nazwaFizyczna);
                    }
                }

                strNazwaSlownika = nazwaFizyczna;
            }

            // Example: KodRodzajDok_FILTRUJ gives "slU_KodRodzajDok". DataTableIndexes compares
            // index keys in lower case against "slu_", so these tables' indexes are the ones
            // dropped when dictionaries change.
            return "slU_" + strNazwaSlownika;
        }

        private string m_KatalogSlownikow;
        private string m_WersjaSlownikow;

        private LOG m_log = new LOG();

        public SLU(string iKatalogSlownikow = null)
        {
            m_KatalogSlownikow = iKatalogSlownikow;
        }

        /// <summary>
        /// Otwiera słownik
        /// </summary>
        /// <param name="iNazwaLogiczna">Nazwa logiczna słownika (z enumeratora)</param>
        /// <returns>Strumień do odczytu słownika.</returns>
        public StreamReader Otworz(enNazwaSlownika iNazwaLogiczna)
        {
            string strNazwaSlownika = NazwaSlownika(iNazwaLogiczna);
            return Otworz(strNazwaSlownika);
        }

        /// <summary>
        /// Otwiera słownik.
        /// </summary>
        /// <param name="iNazwaPliku">Nazwa pliku słownika.</param>
        /// <returns>Strumień do odczytu słownika.</returns>
        public StreamReader Otworz(string iNazwaPliku)
        {
            Stream stream;
            try
            {
                // The inner exception is not kept; only its message goes into the new one.
                stream = SlownikiXml_ns.SlownikiXml.DajSlownikStream(iNazwaPliku);
                m_log.trace("Wczytujemy słownik {0}, {1}", iNazwaPliku, stream);
            }
            catch (Exception e)
            {
                throw new Exception("Wystąpił błąd w module WRFSL:" + e.Message);
            }

            if (stream == null)
            {
                throw new Exception("Wystąpił błąd w module WRFSL. Nie udało się uzyskać strumienia słownika: " + iNazwaPliku + ".");
            }

            // The caller owns the reader and must dispose it, as WczytajSlownik does with using.
            StreamReader stream_reader = new StreamReader(stream);

            return stream_reader;
        }

        /// <summary>
        /// Zwraca wersję zestawu słowników.
        /// </summary>
        /// <returns>Wersja słowników.</returns>
        public string WersjaSlownikow()
        {
            try
            {
                // DajDateZaladowania is looked up at run time and used when present; otherwise the
                // metadata version is used. Either result is cached in m_WersjaSlownikow and
                // returned.
                Type t = typeof(SlownikiXml_ns.SlownikiXml);
                MethodInfo mi = t.GetMethod("DajDateZaladowania");
                if (mi != null)
                {
                    // For a static method the target argument is ignored.
                    object result = mi.Invoke(t, null);
                    if (result == null)
                    {
                        throw new Exception("DajDateZaladowania zwróciło null.");
                    }
                    m_WersjaSlownikow = result.ToString();
                }
                else
                {
                    m_WersjaSlownikow = SlownikiXml_ns.SlownikiXml.DajWersjeMetryki();
                }
                return m_WersjaSlownikow;
            }
            catch (Exception e)
            {
                // This also wraps the null-result exception thrown above, so callers see a single
                // exception type with the module prefix.
                throw new Exception("Wystąpił błąd w module WRFSL:" + e.Message);
            }
        }
    }
}
