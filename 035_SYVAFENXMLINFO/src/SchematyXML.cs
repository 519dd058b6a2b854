/*
 * Loads the XSD schemas listed in an XML settings file into one XmlSchemaSet. It indexes their
 * named types, global elements and nested field elements in one string-keyed dictionary that every
 * lookup reads. Keys are version + "_" + name, and nested fields extend the parent's key, so
 * callers ask by version, document and field. Construction fills the index once; the public
 * methods then only read it. They report a field's type name, its min or max length facet, or a
 * document's repeatable block, and answer "" or -1 when a key or type is not found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Schema;
using System.Xml;
using System.IO;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.XMLINFO
{
    public class SchematyXML
    {
        #region POLA

        /// <summary>
        /// Each schema file is added to this one set, and the whole set is recompiled after every
        /// addition.
        /// </summary>
        XmlSchemaSet m_schemaSet = new XmlSchemaSet();
        LOG m_log = new LOG(); //klasa logowania.
        /// <summary>
        /// Holds XmlSchemaElement, XmlSchemaComplexType and XmlSchemaSimpleType objects under keys
        /// such as "2_Faktura" or "2_Faktura_15", built in WczytajSchemat and Element.
        /// </summary>
        Dictionary<string, Object> m_dictSchematKEDU;
        /// <summary>
        /// Per-instance guard, so each new SchematyXML reads and compiles all the schema files
        /// again.
        /// </summary>
        bool m_bZainicjowana;
        /// <summary>
        /// Taken from the first row of the optional WERSJA table; if that table is absent or empty
        /// it stays null, and the version-less overloads then build keys such as "_Faktura" (null
        /// concatenates as empty), which only match entries stored under an empty version.
        /// </summary>
        string m_AktualnaWersja;

        public string AktualnaWersja
        {
            get { return m_AktualnaWersja; }
        }

        public Dictionary<string, Object> SchematKEDU
        {
            get { return m_dictSchematKEDU; }
            // Replacing the dictionary changes what every lookup sees, since they all read it
            // through this property rather than through the field.
            set { m_dictSchematKEDU = value; }
        }

        /// <summary>
        /// The settings file must hold a SCHEMAT table with WERSJA, NAMESPACE and XSD columns; XSD
        /// paths are relative to Ustawienia.DANE, and schemas are loaded in row order.
        /// </summary>
        private void Inicjuj()
        {
            if (!m_bZainicjowana)
            {
                m_log.ZapiszWejscie();
                m_dictSchematKEDU = new Dictionary<string, Object>();

                m_schemaSet.XmlResolver = null; //To wyłącza wczytywanie zewnętrznych schematow.

                DataSet DS = new DataSet();

                string lSchematyXMLPath = Path.Combine(SYVAFEN.USTAWIENIA.Ustawienia.DANE, SYVAFEN.USTAWIENIA.Ustawienia.SchematyXML);
                DS.ReadXml(lSchematyXMLPath);

                var lSchematTabela = DS.Tables["SCHEMAT"];

                m_log.ZapiszParametr("Sciezka do SchematyXML:", lSchematyXMLPath);
                m_log.Zapisz("Schematow: " + lSchematTabela.Rows.Count);
                foreach (DataRow R in lSchematTabela.Rows)
                {
                    string lWersja = R["WERSJA"].ToString();
                    m_log.ZapiszParametr("lWersja", lWersja);
                    string lNamespace = R["NAMESPACE"].ToString();
                    m_log.ZapiszParametr("lNamespace", lNamespace);
                    string lSciezka = R["XSD"].ToString();
                    m_log.ZapiszParametr("lSciezka", lSciezka);
                    // The settings path variable is reused here for each schema's full path.
                    lSchematyXMLPath = Path.Combine(SYVAFEN.USTAWIENIA.Ustawienia.DANE, lSciezka);
                    m_log.ZapiszParametr("Pelna Sciezka", lSchematyXMLPath);
                    WczytajSchemat(lWersja, lNamespace, lSchematyXMLPath);
                    m_log.Zapisz("Wczytano schemat." + lSciezka);
                }

                var lVersion = DS.Tables["WERSJA"];

                if (lVersion != null)
                {
                    m_log.Zapisz("jest tablica WERSJA");
                    if (lVersion.Rows.Count > 0)
                    {
                        // Only the AKTUALNA value of the first WERSJA row is used; later rows are
                        // ignored.
                        m_AktualnaWersja = lVersion.Rows[0]["AKTUALNA"].ToString();
                        m_log.ZapiszParametr("m_AktualnaWersja", m_AktualnaWersja);
                    }
                }
                       
                m_bZainicjowana = true;
                m_log.ZapiszWyjscie();
            }
        }

        /// <summary>
        /// With a handler attached, XmlSchemaSet reports compile errors and warnings through this
        /// event instead of throwing them, and the empty body discards them.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        { }

        #endregion

        #region Public

        public String PodajTypPola(string iDokument, string iPole = null)
        {
            return PodajTypPola(this.AktualnaWersja, iDokument, iPole);
        }

        /// <summary>
        /// Example: version "2", document "Faktura", field "15" gives key "2_Faktura_15"; a simple
        /// type yields its TypeCode name, an element yields the local name of its declared type,
        /// and anything else yields "".
        /// </summary>
        public String PodajTypPola(string iWersjaKEDU, string iDokument, string iPole)
        {
            string lKlucz = iWersjaKEDU + "_" + iDokument;
            if (iPole != null)
                lKlucz += "_" + iPole;

            XmlSchemaObject obj = PodajElementDowolny(lKlucz);

            if (obj == null)
                return "";

            if (obj is XmlSchemaSimpleType)
            {
                var S = obj as XmlSchemaSimpleType;
                return S.TypeCode.ToString();
            }
            else if (obj is XmlSchemaElement)
            {
                var X = obj as XmlSchemaElement;
                if (X.SchemaTypeName == null)
                    return "";
                return X.SchemaTypeName.Name;
            }
            else
                return "";
        }

        /// <summary>
        /// Funkcja zwraca maksymalna dlugosc pola w dokumencie interfejsu KEDU. Dlugosc okreslana jest w definicji schematu.
        /// </summary>
        /// <param name="iWersjaKEDU"></param>
        /// <param name="iDokument"></param>
        /// <param name="Pole"></param>
        /// <returns></returns>
        public int PodajMaxDlugoscPola(string iWersjaKEDU, string iDokument, string Pole)
        {
            return PodajDlugoscPola(iWersjaKEDU, iDokument, Pole, false);
        }

        public int PodajMinDlugoscPola(string iWersjaKEDU, string iDokument, string Pole)
        {
            return PodajDlugoscPola(iWersjaKEDU, iDokument, Pole, true);
        }

        /// <summary>
        /// The field element's declared type name is looked up under the same version, e.g. type
        /// "TNazwa" at "2_TNazwa"; only a simple type restricted by facets can give a length, and
        /// every other path returns -1.
        /// </summary>
        int PodajDlugoscPola(string iWersjaKEDU, string iDokument, string Pole, bool ibMin)
        {
            string lKlucz = iWersjaKEDU + "_" + iDokument + "_" + Pole;
            var L = PodajElementPola(lKlucz);
            //sprawdzamy czy element byl odnaleziony w strukturze
            if (L == null)
                return -1;

            //sprawdzamy czy odnaleziony element nie jest wewnetrznego typu prostego
            if (L.SchemaTypeName == null)
                return -1;

            //wyszukujemy definicje typu definiujacego strukture elementu
            Object lType;
            // Only top-level named types indexed by WczytajSchemat are found here; an inline
            // anonymous type has no entry under a name.
            SchematKEDU.TryGetValue(iWersjaKEDU + "_" + L.SchemaTypeName.Name, out lType);

            //sprawdzamy czy typ istnieje w schemacie
            if (lType == null)
                return -1;

            //sprawdzamy czy typ jest typem prostym element
            if (!(lType is XmlSchemaSimpleType))
                return -1;

            //pobieramy content
            XmlSchemaSimpleType lSimpleType = lType as XmlSchemaSimpleType;

            //sprawdzamy czy odnalezniony typ nie posiada content type
            if (!(lSimpleType.Content is XmlSchemaSimpleTypeRestriction))
                return -1;

            //pobieramy ograniczenia typu
            XmlSchemaSimpleTypeRestriction lSimpleTypeRestriction = lSimpleType.Content as XmlSchemaSimpleTypeRestriction;

            int lmin, lmax;

            //analizujemy tylko parametry minLength i maxLength
            foreach (var Facet in lSimpleTypeRestriction.Facets)
            {
                // The first minLength or maxLength facet decides the result, so a facet value "35"
                // returns 35, while a non-numeric value returns -1 without checking later facets.
                if (ibMin)
                {
                    if (!(Facet is XmlSchemaMinLengthFacet))
                        continue;

                    var D = Facet as XmlSchemaMinLengthFacet;
                    if (int.TryParse(D.Value, out lmin))
                        return lmin;
                    else
                        return -1;
                }
                else
                {
                    if (!(Facet is XmlSchemaMaxLengthFacet))
                        continue;

                    var D = Facet as XmlSchemaMaxLengthFacet;
                    if (int.TryParse(D.Value, out lmax))
                        return lmax;
                    else
                        return -1;
                }
            }

            //jak nie ma takiego tagu dlugosc formatki nie jest ograniczona
            return -1;
        }
        
        /// <summary>
        /// Returns null both for a missing key and for an entry that is a type rather than an
        /// element.
        /// </summary>
        public XmlSchemaElement PodajElementPola(String iKlucz)
        {
            XmlSchemaObject lObj = PodajElementDowolny(iKlucz);
            XmlSchemaElement L = lObj as XmlSchemaElement;
            return L;
        }

        /// <summary>
        /// Missing keys and stored objects that are not XmlSchemaObject both yield null.
        /// </summary>
        public XmlSchemaObject PodajElementDowolny(String iKlucz)
        {
            Object lobj;
            SchematKEDU.TryGetValue(iKlucz, out lobj);
            if (lobj == null)
                return null;
            XmlSchemaObject lObj = lobj as XmlSchemaObject;
            return lObj;
        }



        #region Bloki powtarzalne

        /// <summary>
        /// The whole load runs inside the constructor, so file or schema errors surface when the
        /// object is created.
        /// </summary>
        public SchematyXML()
        {
            Inicjuj();
        }

        void WczytajSchemat(string lWersja, string iNamespace, string iSchematSciezka)
        {
            m_schemaSet.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);
            XmlReaderSettings lXmlReaderSettings = new XmlReaderSettings();
            // DTDs are parsed, but with no resolver no external DTD or entity is fetched.
            lXmlReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Parse;
            lXmlReaderSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(iSchematSciezka, lXmlReaderSettings))
            {
                // Compile fills post-compilation properties such as ElementSchemaType, which the
                // indexing below depends on.
                m_schemaSet.Add(iNamespace, xmlReader);

                //The Compile method compiles all the schemas added to 
                //XmlSchemaSet into a single  W3C XML Schema Object model(SOM);
                m_schemaSet.Compile();
            }

            // Versions beginning with "0" (for example "01") are compiled into the set but not
            // indexed, so every lookup for them returns "" or -1.
            if (lWersja.StartsWith("0"))
                return;

            XmlSchema schema = null;
            // If several schemas share the namespace, the last one enumerated is the one indexed.
            foreach (XmlSchema S in m_schemaSet.Schemas(iNamespace))
            {
                {
                    schema = S;
                }
            }

            //enumerate selected values only
            foreach (Object obj in schema.Items)
            {
                XmlSchemaComplexType C = obj as XmlSchemaComplexType;
                if (C != null)
                    m_dictSchematKEDU.Add(lWersja + "_" + C.Name, C);
                else
                {
                    XmlSchemaSimpleType S = obj as XmlSchemaSimpleType;
                    if (S != null)
                        m_dictSchematKEDU.Add(lWersja + "_" + S.Name, S);
                }
            }

            //do listy dodajemy wszelkie korzenie
            foreach (XmlSchemaElement globalElement in schema.Elements.Values)
            {
                // Global elements share the key space with types, so an element and a type with
                // the same name and version collide on Add.
                m_dictSchematKEDU.Add(lWersja + "_" + globalElement.Name, globalElement);
                XmlSchemaComplexType lComplexType = globalElement.ElementSchemaType as XmlSchemaComplexType;
                // Only a global element with a complex type whose content is a sequence has its
                // fields indexed.
                XmlSchemaSequence lSequence = lComplexType == null ? null : lComplexType.ContentTypeParticle as XmlSchemaSequence;
                if (lSequence != null)
                    Element(lWersja, lSequence.Items);
                //do listy dodajemy wszelkie bloki powtarzalne
            }
        }

        /// <summary>
        /// iTabs is the key prefix of the parent, e.g. "2_Faktura"; named child elements are stored
        /// as prefix + "_" + name and recursed into when their type's content is a sequence, while
        /// xs:choice and nested xs:sequence are flattened into the same prefix, and element
        /// references without a Name and other particles such as xs:any are skipped.
        /// </summary>
        void Element(string iTabs, XmlSchemaObjectCollection icollection)
        {
            string tabs = iTabs + "_";
            foreach (XmlSchemaObject obj in icollection)
            {
                XmlSchemaParticle element = (XmlSchemaParticle)obj;

                if (element is XmlSchemaElement)
                {
                    XmlSchemaElement elem = (XmlSchemaElement)element;

                    if (elem.Name != null)
                    {
                        string lName = elem.Name;

                        // A name like "p015" parses to 15 and is stored as "15", dropping leading
                        // zeros; "pole" fails to parse and keeps its name.
                        if (lName.StartsWith("p"))
                        {
                            int lckedu;
                            if (int.TryParse(lName.Substring(1), out lckedu))
                                lName = lckedu.ToString();
                        }

                        m_dictSchematKEDU.Add(tabs + lName, elem);

                        XmlSchemaComplexType lComplexType = elem.ElementSchemaType as XmlSchemaComplexType;
                        if (lComplexType != null)
                        {
                            XmlSchemaSequence lSequence = lComplexType.ContentTypeParticle as XmlSchemaSequence;
                            if (lSequence != null)
                                Element(tabs + lName, lSequence.Items);
                        }
                    }
                }
                else if (element is XmlSchemaChoice)
                {
                    XmlSchemaChoice choice = element as XmlSchemaChoice;
                    Element(iTabs, choice.Items);
                }
                else if (element is XmlSchemaSequence)
                {
                    XmlSchemaSequence sequence = element as XmlSchemaSequence;
                    Element(iTabs, sequence.Items);
                }
            }
        }

        /// <summary>
        /// With an empty block symbol this is true only when the document has no repeatable block,
        /// because the lookup then returns "".
        /// </summary>
        public bool CzyBlokPowtarzalny(string iNazwaDokumentu, string iSymbolBloku)
        {
            return PodajNazweBlokuPowtarzalnego(iNazwaDokumentu, iSymbolBloku) == iSymbolBloku;
        }

        /// <summary>
        /// Sprawdza czy blok jest blokiem powtarzalnym 
        /// </summary>
        /// <param name="iNazwaDokumentu"></param>
        /// <returns></returns>
        public string PodajNazweBlokuPowtarzalnego(string iNazwaDokumentu, string iNazwaBloku = "")
        {
            return PodajNazweBlokuPowtarzalnego(this.AktualnaWersja, iNazwaDokumentu, iNazwaBloku);
        }
        
        /// <summary>
        /// Sprawdza czy blok jest blokiem powtarzalnym
        /// </summary>
        /// <param name="iWersjaKEDU"></param>
        /// <param name="iNazwaDokumentu"></param>
        /// <returns></returns>
        public string PodajNazweBlokuPowtarzalnego(string iWersjaKEDU, string iNazwaDokumentu, string iNazwaBloku)
        {
            // The document's global element must have a named complex type; only the direct
            // children of that type's declared sequence are checked, not nested elements.
            var E = PodajElementPola(iWersjaKEDU + "_" + iNazwaDokumentu);
            if (E == null)
                return "";

            //tak tez musi byc
            if (E.SchemaTypeName == null)
                return "";

            //bierzemy definicje urzadu
            XmlSchemaComplexType C = PodajElementDowolny(iWersjaKEDU + "_" + E.SchemaTypeName.Name) as XmlSchemaComplexType;

            //przechodzimy kolejne elementy definicji
            if (C != null)
            {
                var lSequence = C.Particle as XmlSchemaSequence;
                if (lSequence != null)
                {
                    foreach (XmlSchemaObject Element in lSequence.Items)
                    {
                        var Oc = Element as XmlSchemaElement;
                        if (Oc != null)
                        {
                            // w przypadku formatki 0011 podczas pracnia urzedu maksymalne wystąpienie to 1,ale dlatego wrzucam bloki do sekwencji nie obowiązkowe
                            if (Oc.MaxOccurs != 1)
                            {
                                // An empty block name returns the first child whose MaxOccurs is
                                // not 1 (e.g. unbounded or 0); otherwise only a child with exactly
                                // that name is accepted.
                                if (iNazwaBloku.Length == 0)
                                    return Oc.Name;
                                else if (Oc.Name == iNazwaBloku)
                                    return Oc.Name;
                            }
                        }
                    }
                }
            }

            return "";
        }
        #endregion
        #endregion

    }
}
