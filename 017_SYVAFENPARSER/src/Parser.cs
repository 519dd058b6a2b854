/*
 * Reads a KEDU XML document in stages over one shared cursor, m_ParserKEDU. Parsuj derives a
 * version from the root KEDU element's xmlns, creates the IParserKEDU configured for that version,
 * rewinds and starts it, fills AtrybutyKEDU from the header and CechyKEDU from the feature
 * section, then stops at the first ZUS element. Callers walk documents with
 * RozpocznijParsowanieDokumentu, ParsujBlok and ZakonczParsowanieDokumentu, and footers with the
 * StopkiDP and StopkiKEDU pairs; each starts wherever the previous call left the cursor, so call
 * order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using System.Collections.Specialized;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.PARSER
{
    public class Parser
    {

        /// <summary>
        /// Holds root KEDU attributes under upper-cased names, the derived key "WersjaKEDU" and
        /// header text keyed by element name; entries persist across Parsuj calls on one instance,
        /// newer values overwriting older ones.
        /// </summary>
        private Dictionary<string, string> m_AtrybutyKEDU = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the first attribute value of each element inside cechy.KEDU.
        /// </summary>
        private Dictionary<string, string> m_CechyKEDU = new Dictionary<string, string>();
        /// <summary>
        /// Maps a version to ASSEMBLY and KLASA; the configuration file is read only while this is
        /// null, so a map set through FabrykaParserowKEDU is used instead.
        /// </summary>
        private Dictionary<string, NameValueCollection> m_FabrykaParserowKEDU;
        /// <summary>
        /// Created parser objects per version; a repeated version reuses the same instance.
        /// </summary>
        private Dictionary<string, Object> m_InterfejsParserowKEDU;
        private IParserKEDU m_ParserKEDU;
        private LOG log = new LOG();
        private DbConnectionStringBuilder m_DbConnectionStringBuilder = new DbConnectionStringBuilder();

        /// <summary>
        /// Atrybuty pobrane z startowego znacznika dokumentu <KEDU>
        /// </summary>
        public Dictionary<string, string> AtrybutyKEDU
        {
            get { return m_AtrybutyKEDU; }
        }

        /// <summary>
        /// Cechy pobrane z dokumentu KEDU
        /// </summary>
        public Dictionary<string, string> CechyKEDU
        {
            get { return m_CechyKEDU; }
        }

        /// <summary>
        /// Parsuj assigns this, replacing any value set beforehand.
        /// </summary>
        public IParserKEDU ParserKEDU
        {
            get { return m_ParserKEDU; }
            set { m_ParserKEDU = value; }
        }

        public Dictionary<string, NameValueCollection> FabrykaParserowKEDU
        {
            get { return m_FabrykaParserowKEDU; }
            set { m_FabrykaParserowKEDU = value; }
        }

        public DbConnectionStringBuilder DbConnectionStringBuilder
        {
            set { m_DbConnectionStringBuilder = value; }
            get { return m_DbConnectionStringBuilder; }
        }


        /// <summary>
        /// Maps the version from xmlns to the configuration key: "4" becomes "4_1", "3" becomes
        /// "3_1", any other one-character value gets "_0" ("5" becomes "5_0"), and longer values
        /// such as "4_1_0" pass unchanged. RozpoznajWersjeKEDU must have run first.
        /// </summary>
        public string WersjaKEDU
        {
            get
            {
                string wersja;
                this.AtrybutyKEDU.TryGetValue("WersjaKEDU", out wersja);
                //W xsd dla wersji 4 jest zapis 4_1, a dla wersji 3 jest 3_1
                if (wersja == "4") 
                    wersja = "4_1";
                if (wersja == "3")
                    wersja = "3_1";

                // dla wersji całkowitych dodaje się zero
                if(wersja.Length == 1)
                    wersja += "_0";

                return wersja;
            }
        }

        /// <summary>
        /// Other processes may keep the file open for reading and writing meanwhile.
        /// </summary>
        public void Parsuj(string iPlikKEDU)
        {
            log.Zapisz(enTypZdarzenia.Debug, "Parsuj", iPlikKEDU);

            // System.Xml
            FileStream xmlStream = System.IO.File.Open(iPlikKEDU, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            this.Parsuj(xmlStream);

            log.Zapisz(enTypZdarzenia.Debug, "Parsuj");
        }

        /// <summary>
        /// Needs a seekable stream: RozpoznajWersjeKEDU reads it with its own reader, so the
        /// position is reset to zero before the version-specific cursor starts. The header must be
        /// consumed before the schema check and the feature section; the final move leaves the
        /// cursor on the first ZUS element, or at the footer or end.
        /// </summary>
        public void Parsuj(Stream iStreamKEDU)
        {
            log.Zapisz(enTypZdarzenia.Debug, "Parsuj");

            // Rozpoznaj wersję KEDU na podstawie atrybutu 'xmlns'
            RozpoznajWersjeKEDU(iStreamKEDU);

            // Załaduj odpowiedni parser
            ParserKEDU = this.ZaladujParser();

            // Przewiń na początek pliku przed parsowaniem
            iStreamKEDU.Position = 0;

            // Uruchom parser
            ParserKEDU.Start(iStreamKEDU);

            // wczytaj nagłówek
            this.WczytajNaglowekKEDU();

            // Jeżeli po wczytaniu nagłówka okaże się, że XmlNameTable nie został rozpoznany
            // to rzuć wyjątek
            // Uwaga - nie jest to równoznaczne z tym, czy wystąpił jakikolwiek inny błąd schematu
            if (ParserKEDU.Reader.SchemaInfo.SchemaType == null)
            {
                // No schema type on the node reached after the header means the namespace was not
                // matched; the XMLNS root attribute goes into the message.
                string Namespace;
                this.m_AtrybutyKEDU.TryGetValue("XMLNS", out Namespace);
                log.ZapiszIRzucWyjatek("Nieznany namespace: " + Namespace);
            }

            // Wczytaj cechy dokumentu KEDU
            this.WczytajCechyKEDU();

            // Przewiń do dokumentu
            this.PrzesunDoDokumentu();

            log.Zapisz(enTypZdarzenia.Debug, "Parsuj");
        }

        /// <summary>
        /// Checks the current node before advancing, so a cursor already on a ZUS start element
        /// stays put and true is returned. Returns false at an end element starting with "KEDU", a
        /// start element starting with "stopka.KEDU", or end of input.
        /// </summary>
        private bool PrzesunDoDokumentu()
        {
            log.Zapisz(enTypZdarzenia.Debug, "PrzesunDoDokumentu");

            while (ParserKEDU.Nazwa.StartsWith("ZUS") == false ||
                   ParserKEDU.TypElementu != XmlNodeType.Element)
            {
                // Jeżeli znacznik zamykający <KEDU> - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("KEDU") == true && ParserKEDU.TypElementu == XmlNodeType.EndElement)
                    return false;
                // Jeżeli znacznik stopki - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("stopka.KEDU") == true && ParserKEDU.TypElementu == XmlNodeType.Element)
                    return false;

                if (!ParserKEDU.Nastepny())
                    return false;
            }

            log.Zapisz(enTypZdarzenia.Debug, "PrzesunDoDokumentu");
            return true;
        }

        /// <summary>
        /// Advances before each read, so the node current on entry is skipped. Text is stored under
        /// the last start element's name, so nested elements are keyed by their innermost name and
        /// a repeated name keeps its last value. An XML declaration goes under its upper-cased name
        /// plus one name.ATTRIBUTE key per pseudo-attribute. Ends on the naglowek.KEDU end element
        /// or at end of input.
        /// </summary>
        private void WczytajNaglowekKEDU()
        {
            log.Zapisz(enTypZdarzenia.Debug, "WczytajNaglowekKEDU");

            bool zakoncz = false;
            string nazwa_znacznika = "";

            while (!zakoncz && ParserKEDU.Nastepny())
            {
                XmlNodeType nt = ParserKEDU.TypElementu;
                switch (nt)
                {
                    case XmlNodeType.Element:
                        nazwa_znacznika = ParserKEDU.Nazwa;
                        break;
                    case XmlNodeType.Text:
                        m_AtrybutyKEDU[nazwa_znacznika] = ParserKEDU.Wartosc;
                        break;
                    case XmlNodeType.XmlDeclaration:
                        string key1 = ParserKEDU.Nazwa.ToUpper();
                        this.m_AtrybutyKEDU[key1] = ParserKEDU.Wartosc;

                        // Przetwórz atrybuty
                        if (ParserKEDU.PierwszyAtrybut())
                        {
                            do
                            {
                                string key2 = key1 + "." + ParserKEDU.Nazwa.ToUpper();
                                this.m_AtrybutyKEDU[key2] = ParserKEDU.Wartosc;
                            }
                            while (ParserKEDU.NastepnyAtrybut());
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (ParserKEDU.Nazwa == "naglowek.KEDU")
                        {
                            zakoncz = true;
                        }
                        break;
                }
            }

            log.Zapisz(enTypZdarzenia.Debug, "WczytajNaglowekKEDU");
        }

        /// <summary>
        /// The first phase checks the current node before advancing and stops at a start element
        /// beginning with "cechy.KEDU", or at one beginning with "ZUS", which skips the second
        /// phase and leaves the cursor there for PrzesunDoDokumentu. The second phase reads until
        /// the cechy.KEDU end element.
        /// </summary>
        private void WczytajCechyKEDU()
        {
            log.Zapisz(enTypZdarzenia.Debug, "WczytajCechyKEDU");

            bool zakoncz = false;
            // szukaj znacznika cechy.KEDU
            do
            {
                if (this.ParserKEDU.TypElementu == XmlNodeType.Element)
                {
                    if (this.ParserKEDU.Nazwa.StartsWith("ZUS"))
                    {
                        zakoncz = true;
                        break;
                    }
                    if (this.ParserKEDU.Nazwa.StartsWith("cechy.KEDU"))
                        break;
                }
            }
            while (this.ParserKEDU.Nastepny());


            if (!zakoncz)
            {
                string nazwa_znacznika = "";
                while (!zakoncz && this.ParserKEDU.Nastepny())
                {
                    XmlNodeType typ = this.ParserKEDU.TypElementu;
                    switch (typ)
                    {
                        case XmlNodeType.Element:

                            // Pobranie wartości pierwszego atrybutu
                            // Wartość ta używana będzie przy obsłudze zdarzenia Text  
                            if (this.ParserKEDU.PierwszyAtrybut())
                            {
                                // First attribute value "A" followed by text "B" yields
                                // m_CechyKEDU["A"] = "B"; an element without attributes keeps the
                                // previous key, so its text overwrites that entry.
                                nazwa_znacznika = this.ParserKEDU.Wartosc;
                            }
                            break;
                        case XmlNodeType.Text:
                            m_CechyKEDU[nazwa_znacznika] = this.ParserKEDU.Wartosc;
                            break;
                        case XmlNodeType.EndElement:
                            if (ParserKEDU.Nazwa == "cechy.KEDU")
                            {
                                zakoncz = true;
                            }
                            break;
                    }
                }
            }

            log.Zapisz(enTypZdarzenia.Debug, "WczytajCechyKEDU");
        }

        private IParserKEDU ZaladujParser()
        {
            log.Zapisz(enTypZdarzenia.Debug, "ZaladujParser");

            IParserKEDU parser = this.PobierzInterfejsParsera(this.WersjaKEDU);

            log.Zapisz(enTypZdarzenia.Debug, "ZaladujParser");
            return parser;
        }


        /// <summary>
        /// The configuration is loaded on the first call, when the cache is still null. A version
        /// absent from FabrykaParserowKEDU makes the dictionary indexer throw KeyNotFoundException.
        /// Otherwise the ASSEMBLY is loaded, KLASA is created through its parameterless
        /// constructor, and the object is cached before the cast to IParserKEDU.
        /// </summary>
        private IParserKEDU PobierzInterfejsParsera(string iWersjaKEDU)
        {
            log.Zapisz(enTypZdarzenia.Debug, "PobierzInterfejsParsera", iWersjaKEDU);

            IParserKEDU parser = null;

            if (this.m_InterfejsParserowKEDU == null)
            {
                this.m_InterfejsParserowKEDU = new Dictionary<string, object>();
                this.WczytajKonfiguracjeParserow();
            }

            object o;
            if (!this.m_InterfejsParserowKEDU.TryGetValue(iWersjaKEDU, out o))
            {
                NameValueCollection fabryka = this.FabrykaParserowKEDU[iWersjaKEDU];
                string assemblyName = fabryka["ASSEMBLY"];
                Assembly assembly = Assembly.Load(assemblyName);
                
                log.Zapisz(enTypZdarzenia.Debug, "ASSEMBLY", fabryka["ASSEMBLY"].ToString());
                if (assembly == null)
                {
                    throw new Exception("Nie udało się załadować assembly: " + fabryka["ASSEMBLY"].ToString());
                }

                o = assembly.CreateInstance(fabryka["KLASA"]);
                log.Zapisz(enTypZdarzenia.Debug, "KLASA", fabryka["KLASA"].ToString());
                if (o == null)
                {
                    throw new Exception("Nie udało się załadować klasy parsera: " + fabryka["KLASA"].ToString());
                }
                this.m_InterfejsParserowKEDU.Add(iWersjaKEDU, o); 
            }
            parser = (IParserKEDU)o;
            if (parser == null)
            {
                throw new Exception("Nie udało się pobrać interfejsu IParserKEDU.");
            }

            log.Zapisz(enTypZdarzenia.Debug, "PobierzInterfejsParsera");
            return parser;
        }

        /// <summary>
        /// Reads Ustawienia.DANE combined with Ustawienia.ParseryKEDU into a DataSet; its PARSER
        /// table must exist and have rows, each mapping WERSJA to ASSEMBLY and KLASA. WERSJA must
        /// match WersjaKEDU output, e.g. "4_1"; a repeated WERSJA keeps the last row.
        /// </summary>
        private void WczytajKonfiguracjeParserow()
        {
            log.Zapisz(enTypZdarzenia.Debug, "WczytajKonfiguracjeParserow");

            if (this.m_FabrykaParserowKEDU == null)
            {
                this.m_FabrykaParserowKEDU = new Dictionary<string, NameValueCollection>();

                // Nazwa pliku z konfiguracją parserów jest określona w module Ustawienia.
                string pathParseryKEDU = Path.Combine(Ustawienia.DANE, Ustawienia.ParseryKEDU);
                log.Zapisz(enTypZdarzenia.Debug, "pathParseryKEDU", pathParseryKEDU); 
                
                DataSet ds = new DataSet();
                ds.ReadXml(pathParseryKEDU);

                DataTable t = ds.Tables["PARSER"];
                if (t == null)
                    throw new Exception("Błędny plik konfiguracyjny parserów. Brak tablicy - PARSER ");
                if (t.Rows.Count == 0)
                    throw new Exception("Błędny plik konfiguracyjny parserów. Brak wpisów dla tablicy - PARSER ");

                foreach (DataRow r in t.Rows)
                {
                    NameValueCollection nvc = new NameValueCollection();
                    nvc["ASSEMBLY"] = r["ASSEMBLY"].ToString();
                    nvc["KLASA"] = r["KLASA"].ToString();
                    this.m_FabrykaParserowKEDU[r["WERSJA"].ToString()] = nvc;
                }
            }

            log.Zapisz(enTypZdarzenia.Debug, "WczytajKonfiguracjeParserow");
        }

        /// <summary>
        /// <para>Przed uruchomieniem parsera, należy wywołać tę funkcję, aby określić, którego parsera należy utworzyć.</para>
        /// <para>Zdefiniowane typy wersji KEDU podane są w pliku konfiguracyjnym 'ParseryKEDU'.</para>
        /// <para>Wersja KEDU jest rozrozbiana na podstawie posiadanego dokumentu.</para>
        /// <para>Rozpoznane wersje KEDU zapisywane są w publicznej tablicy AtrybutyKEDU w polu WersjaKEDU.</para>
        /// <para>Warstwa użytkownika może później według tego klucza odczytywać wersję dokumentu.</para>
        /// </summary>
        /// <param name="iPlikKEDU"></param>
        public void RozpoznajWersjeKEDU(Stream iPlikKEDU)
        {
            log.Zapisz(enTypZdarzenia.Debug, "RozpoznajWersjeKEDU", iPlikKEDU);

            // Reading through a separate reader moves the stream forward, hence the rewind in
            // Parsuj; with XmlResolver null no external resources are fetched.
            XmlTextReader xr = new XmlTextReader(iPlikKEDU);
            xr.XmlResolver = null;
            while (xr.Read()) 
            {

                // Only the first start element is examined: anything other than KEDU throws, and
                // KEDU ends the method once its attributes are stored.
                if (xr.NodeType == XmlNodeType.Element)
                {
                    if (xr.Name == "KEDU")
                    {
                        // Pobierz atrybuty 'KEDU'
                        bool attr = xr.HasAttributes;
                        while (xr.MoveToNextAttribute())
                        {
                            // Ustaw parę klucz, wartość
                            this.m_AtrybutyKEDU[xr.Name.ToUpper()] = xr.Value;
                        }

                        // Weź xml ze znacznika <KEDU - powinien się w nim znaleźć tag "xmlns"
                        string xmlns;

                        if (this.m_AtrybutyKEDU.TryGetValue("XMLNS", out xmlns) == false)
                        {
                            throw new XmlSchemaValidationException("Nieprawidłowy format pliku KEDU. Brak atrybutu xmlns.");
                        }

                        // Upewnij się, że atrybut 'xmlns' nie jest pusty
                        if (xmlns.Trim().Length == 0)
                        {
                            throw new XmlSchemaValidationException("Nieprawidłowy format pliku KEDU. Atrybut xmlns jest pusty.");
                        }

                        //W atrybucie XMLNS zawarta jest aktualna wersja KEDU oznaczona tak jak w atrybucie WersjaKEDU w pliku Parsery
                        //Dla wersji 4, wersja zawarta w atrybucie XMLNS będzie miała postać np. "KEDU_4_1_0", a zgodnie z Parsery - "4_1"
                        //Dla wersji 3, wersja zawarta w atrybucie XMLNS będzie miała postać np. "KEDU_3_1_0", a zgodnie z Parsery - "3_1"
                        string[] parts = xmlns.Split(new string[] { "KEDU_" }, StringSplitOptions.RemoveEmptyEntries);
                        // Sprawdź czy wartość atrybutu xmlns jest zgodna z wzorcem 'wersja KEDU'

                        if (parts.Length !=  2)
                        {
                            throw new XmlSchemaValidationException("Nieprawidłowy format pliku KEDU. Atrybut xmlns jest nieprawidłowy: " + xmlns);
                        }

                        string vKEDU = parts[1];

                        // Usuń początkowe podkreślenie
                        if (vKEDU.StartsWith("_"))
                        {
                            vKEDU = vKEDU.Substring(1);  // Ucinamy podkreślenie, bo nie spotka w pliku  z konfiguracją
                        }

                        // The mixed-case key cannot collide with the upper-cased attribute names.
                        this.m_AtrybutyKEDU["WersjaKEDU"] = vKEDU;

                        // Dalsze parsowanie pliku nie ma już sensu, bo znacznik KEDU jest zawsze na początku pliku
                        // następny czyta atrybuty w sekwencji - wszystko 'w kolejności',
                        // więc koniec odczytu po pierwszym elemencie.        
                        return;
                    }
                    else
                    {
                        throw new XmlSchemaValidationException("Nieprawidłowy format pliku KEDU. Nie znaleziono głównego znacznika <KEDU>. Nieznana wersja KEDU.");
                    }
                }                
            }

            // Reached only when the stream has no start element at all; no version is stored then.
            log.Zapisz(enTypZdarzenia.Debug, "RozpoznajWersjeKEDU");
            return;
        }

        /// <summary>
        /// Returns null when no ZUS element is found before the KEDU end or footer. The result
        /// holds only the element name and upper-cased attributes; the cursor then moves one node
        /// past the start element.
        /// </summary>
        public DaneDok RozpocznijParsowanieDokumentu()
        {
            if (!PrzesunDoDokumentu()) 
                return null;

            DaneDok dok = new DaneDok();
            dok.Nazwa = ParserKEDU.Nazwa;
            if (ParserKEDU.PierwszyAtrybut())
            {
                do
                {
                    dok.Atrybuty[ParserKEDU.Nazwa.ToUpper()] = ParserKEDU.Wartosc;
                }
                while (ParserKEDU.NastepnyAtrybut());
            }
            ParserKEDU.Nastepny();
            return dok;
        }

        /// <summary>
        /// Collects one block from the current node. The stack holds the open element names; the
        /// first pushed names the block, and the block ends when its end element empties the stack,
        /// after which the cursor moves one node on. Returns null, dropping what was collected, at
        /// an end element starting with "ZUS", "stopka.DP" or "stopka.KEDU", or at a non-empty
        /// stopka.DP start element; if input runs out first the partial block is returned.
        /// </summary>
        public DaneDok ParsujBlok()
        {
            DaneDok db = new DaneDok();
            Stack<string> st = new Stack<string>();
            bool ok = true;
            do
            {
                // Inside the block, a start element with a complex schema type and a name not
                // starting with "p" becomes a child block by recursion, stored in Bloki under its
                // name (last one wins; a null result is stored as null). The recursive call leaves
                // the cursor past the child's end element, so no Nastepny follows here.
                if (ParserKEDU.TypElementu == XmlNodeType.Element && st.Count>0 &&
                    ParserKEDU.Reader.SchemaInfo.SchemaType.GetType().Name == "XmlSchemaComplexType" &&
                    !ParserKEDU.Nazwa.StartsWith("p"))
                {
                    string n = ParserKEDU.Nazwa;
                    db.Bloki[n] = ParsujBlok();
                }
                else
                {
                switch (ParserKEDU.TypElementu)
                {
                    case XmlNodeType.Element:
                        // An empty element before anything is open ends the block at once,
                        // unnamed; inside the block it adds nothing.
                        if (ParserKEDU.Reader.IsEmptyElement)
                        {
                            if (st.Count == 0)
                                st = null;
                        }
                        else
                        {
                            if (ParserKEDU.Nazwa == "stopka.DP")
                                return null;
                            st.Push(ParserKEDU.Nazwa);
                            if (st.Count == 1)
                                db.Nazwa = st.Peek();
                            // Attributes of every non-empty element in the block share one map, so
                            // a repeated upper-cased name keeps the last value.
                            if (ParserKEDU.PierwszyAtrybut())
                            {
                                do
                                {
                                    db.Atrybuty[ParserKEDU.Nazwa.ToUpper()] = ParserKEDU.Wartosc;
                                }
                                while (ParserKEDU.NastepnyAtrybut());
                            }
                        }
                        break;
                    case XmlNodeType.Text:
                        string nazwaElementu;
                        // ToArray lists the innermost name first, so at depth 3 or more the field
                        // is parent_child of the two innermost: block/A/B with text gives "A_B";
                        // at depth 1 or 2 it is the innermost name.
                        if (st.Count > 2)
                        {
                            string[] sta = st.ToArray();
                            nazwaElementu = sta[1] + "_" + sta[0];
                        }
                        else
                            nazwaElementu = st.Peek();
                        // With a digit as second character every "p" is removed, not only the
                        // first: "p12" becomes "12", "p1_p3" becomes "1_3".
                        if (Char.IsDigit(nazwaElementu.Substring(1, 1)[0]))
                            nazwaElementu = nazwaElementu.Replace("p", "");
                        db.Pola[nazwaElementu] = ParserKEDU.Wartosc;

                        break;
                    case XmlNodeType.EndElement:
                        if (ParserKEDU.Nazwa.StartsWith("ZUS"))
                            return null;
                        if (ParserKEDU.Nazwa == "stopka.DP")
                            return null;
                        if (ParserKEDU.Nazwa == "stopka.KEDU")
                            return null;
                        // An empty stack after the pop means the block's own end element was
                        // reached.
                        st.Pop();
                        if (st.Count == 0)
                            st = null;
                        break;
                }
                ok = ParserKEDU.Nastepny();
                }
            } while (st != null && ok != false);
            return db;
        }

        /// <summary>
        /// Checks the current node first and stops on an end element starting with "ZUS", or at end
        /// of input; the next RozpocznijParsowanieDokumentu advances from there.
        /// </summary>
        public void ZakonczParsowanieDokumentu()
        {
            do
            {
                if (ParserKEDU.TypElementu == XmlNodeType.EndElement &&
                    ParserKEDU.Nazwa.StartsWith("ZUS"))
                    return;
            } while (ParserKEDU.Nastepny());
        }

        /// <summary>
        /// Like PrzesunDoDokumentu but seeks a stopka.DP start element and also gives up at a ZUS
        /// end element. On success it moves one node past the start tag and returns that move's
        /// result.
        /// </summary>
        public bool RozpocznijParsowanieStopkiDP()
        {
            log.Zapisz(enTypZdarzenia.Debug, "RozpocznijParsowanieStopkiDP");

            while (ParserKEDU.Nazwa.StartsWith("stopka.DP") == false ||
                   ParserKEDU.TypElementu != XmlNodeType.Element)
            {
                // Jeżeli znacznik zamykający <KEDU> - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("KEDU") == true && ParserKEDU.TypElementu == XmlNodeType.EndElement)
                    return false;
                // Jeżeli znacznik stopki - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("stopka.KEDU") == true && ParserKEDU.TypElementu == XmlNodeType.Element)
                    return false;
                // Jeżeli znacznik zamykający dokumentu ZUS - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("ZUS") == true && ParserKEDU.TypElementu == XmlNodeType.EndElement)
                    return false;

                if (!ParserKEDU.Nastepny())
                    return false;
            }

            log.Zapisz(enTypZdarzenia.Debug, "RozpocznijParsowanieStopkiDP");
            return this.ParserKEDU.Nastepny();
        }

        /// <summary>
        /// Leaves the cursor on the stopka.DP end element, checking the current node first.
        /// </summary>
        public void ZakonczParsowanieStopkiDP()
        {
            do
            {
                if (ParserKEDU.TypElementu == XmlNodeType.EndElement &&
                    ParserKEDU.Nazwa.StartsWith("stopka.DP"))
                    return;
            } while (ParserKEDU.Nastepny());
        }

        /// <summary>
        /// Gives up only at an end element starting with "KEDU" or end of input; on success moves
        /// one node past the stopka.KEDU start tag and returns that move's result.
        /// </summary>
        public bool RozpocznijParsowanieStopkiKEDU()
        {
            log.Zapisz(enTypZdarzenia.Debug, "RozpocznijParsowanieStopkiKEDU");

            while (ParserKEDU.Nazwa.StartsWith("stopka.KEDU") == false ||
                   ParserKEDU.TypElementu != XmlNodeType.Element)
            {
                // Jeżeli znacznik zamykający <KEDU> - zakończ działanie
                if (ParserKEDU.Nazwa.StartsWith("KEDU") == true && ParserKEDU.TypElementu == XmlNodeType.EndElement)
                    return false;

                if (!ParserKEDU.Nastepny())
                    return false;
            }

            log.Zapisz(enTypZdarzenia.Debug, "RozpocznijParsowanieStopkiKEDU");
            return this.ParserKEDU.Nastepny();
        }

        /// <summary>
        /// Using break rather than return lets the closing log entry run.
        /// </summary>
        public void ZakonczParsowanieStopkiKEDU()
        {
            log.Zapisz(enTypZdarzenia.Debug, "ZakonczParsowanieStopkiKEDU");

            do
            {
                if (ParserKEDU.TypElementu == XmlNodeType.EndElement &&
                    ParserKEDU.Nazwa.StartsWith("stopka.KEDU"))
                    break;
            } while (ParserKEDU.Nastepny());

            log.Zapisz(enTypZdarzenia.Debug, "ZakonczParsowanieStopkiKEDU");
        }
    }
}
