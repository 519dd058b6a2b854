/*
 * Verifies a signed metadata XML file and then checks individual files against the digests it
 * lists. WeryfikujXml (or WeryfikujMetryke) reads the file and checks its signature and the
 * signer's certificate through UZAL. It then parses the XML and fills dictSkrotyPlikow with one
 * digest per listed file. WeryfikujSkrotPliku hashes a file and compares the result with that
 * dictionary. A metadata file must therefore be verified successfully first, because both uzal and
 * the dictionary are set there. The uzal instance and the chosen algorithm are created on the
 * first call and reused by later ones.
 */
using SYVAFEN.AKTUALIZUJ.PP.Properties;
using SYVAFEN.UZAL;
using NGCryptSign;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Xml;



namespace SYVAFEN.AKTUALIZUJ.PP
{
    public class WeryfikujPodpis
    {
        ProductRegistryTools reg = new ProductRegistryTools();

        SYVAFEN.UZAL.UZAL uzal;
        AlgorytmProgramu algorytm;
        EDokument pubMetryka;
        string nazwaPlikuMetryki;
        /// <summary>
        /// Maps a lower-cased file name to its digest string. It is rebuilt by WczytajSkroty on
        /// each successful metadata load.
        /// </summary>
        Dictionary<string, string> dictSkrotyPlikow;
        LogPP log = new LogPP(null);

      

        public void WeryfikujMetryke(string filePath)
        {
            WeryfikujXml(filePath);
        }

        /// <summary>
        /// Returns the first entry whose NazwaSystemu upper-cases to "USZCZELKA". For a null list,
        /// or when no entry matches, it builds a default: enveloped XAdES-B with RSA and SHA-256,
        /// used for both signing and verification.
        /// </summary>
        AlgorytmProgramu DajAlgorytm(List<AlgorytmProgramu> algorytmy)
        {
            if (algorytmy != null)
            {
                foreach (var algorytm in algorytmy)
                {
                    if (algorytm.NazwaSystemu.ToUpper() == "USZCZELKA")
                        return algorytm;
                }
            }

            AlgorytmProgramu zwrot = new AlgorytmProgramu();
            zwrot.NazwaSystemu = "USZCZELKA";
            zwrot.FormatPodpis = FormatPodpisu.XADES_B;
            zwrot.ZewnetrzyPodpis = false;
            zwrot.AlgorytmKryptograficznyPodpis = AlgorytmKryptograficzny.RSA;
            zwrot.AlgorytmSkrotuPodpis = AlgorytmSkrotu.SHA256;
            zwrot.FormatWeryfikacja = FormatPodpisu.XADES_B;
            zwrot.ZewnetrzyWeryfikacja = false;
            zwrot.AlgorytmKryptograficznyWeryfikacja = AlgorytmKryptograficzny.RSA;
            zwrot.AlgorytmSkrotuWeryfikacja = AlgorytmSkrotu.SHA256;
            return zwrot;
        }

        public void WeryfikujXml(string filePath)
        {
            try
            {
                nazwaPlikuMetryki = filePath;
                byte[] buf = File.ReadAllBytes(nazwaPlikuMetryki);

                log.WriteEntry(EventLogEntryType.Information, "Weryfikujemy plik metryki: " + filePath);


                // Chooses the UZAL configuration once. UZALCentrala.xml in the install directory
                // wins, and it is first seeded from uzal.init.xml if only that file exists.
                // Otherwise uzal.xml in the program-data directory is used, or else uzal.xml in
                // the install directory. If none of these exist, the program-data path is still
                // passed on.
                if (uzal == null)
                {
                    string fileNameUZALC = "UZALCentrala.xml";
                    string fileNameUZAL = "uzal.init.xml";
                    string fileNameUzal = "uzal.xml";


                    string djd = reg.GetProductInstallDirectory("A1");
                    string pathUZALC = Path.Combine(djd, fileNameUZALC);
                    string pathUZAL = Path.Combine(djd, fileNameUZAL);
                    string saveTo = reg.PobierzLokalizacjaDaneProgramu();
                    saveTo = Path.Combine(saveTo, fileNameUzal);

                    if (!File.Exists(pathUZALC) && File.Exists(pathUZAL))
                    {
                        File.Copy(pathUZAL, pathUZALC);
                    }

                    if (File.Exists(pathUZALC))
                    {
                        saveTo = pathUZALC;
                    }

                    if (!File.Exists(saveTo))
                    {
                        string djds = reg.GetProductInstallDirectory("A1");
                        string pathUzal = Path.Combine(djds, fileNameUzal);
                        if (File.Exists(pathUzal))
                        {
                            saveTo = pathUzal;
                        }
                    }

                    uzal = new SYVAFEN.UZAL.UZAL(saveTo);
                    List<AlgorytmProgramu> algorytm2 = null;
                    // When no local parameters are present, algorytm2 stays null and DajAlgorytm
                    // falls back to its default.
                    if (uzal.ListaParametrowLokalnych != null)
                    {
                        algorytm2 = uzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu;
                    }

                    algorytm = DajAlgorytm(algorytm2);



                }

                pubMetryka = new EDokument(buf);
                // The signature is checked on the raw bytes. SprawdzWynik throws unless the
                // overall result is correct, so the certificate is only examined for a valid
                // signature.
                var wynikWeryfikacji = uzal.UZAL_WeryfikujPodpis(pubMetryka, algorytm.FormatWeryfikacja, new PolitykaWalidacjiPodpisu());
                SprawdzWynik(wynikWeryfikacji.OgolnyWynikWeryfikacji);

                // A reflection lookup for the property setter by name. The verification time
                // context is adjusted only when the loaded UZAL type exposes a public
                // DataWeryfikacjiCertyfikatu setter.
                if (CzyMaMetode(uzal, "set_DataWeryfikacjiCertyfikatu"))
                {
                    DateTime wazanyDo = wynikWeryfikacji.CertyfikatPodpisu.Wazny_Do;
                    UstawKontekstCzasowyWeryfikacjiCertyfikatu(pubMetryka, wazanyDo, algorytm, uzal);
                }

                var wynikCer = uzal.UZAL_WeryfikujCertyfikat(wynikWeryfikacji.CertyfikatPodpisu, new PolitykaWalidacjiCertyfikatu(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL_I_LANCUCH, false, false));
                SprawdzWynikCertyfikat(wynikCer);

                // The XML is parsed from the same buffer that was verified, so the digests read
                // next come from the signed content.
                pubMetryka.DokumentXML = new XmlDocument();
                pubMetryka.DokumentXML.Load(new MemoryStream(pubMetryka.BuforDanych));

                WczytajSkroty();

            }
            catch (Exception ex)
            {
                // The state is cleared so a failed file is not treated as loaded. The original
                // exception survives only as text inside the new message.
                pubMetryka = null;
                nazwaPlikuMetryki = null;

                string txtError = string.Format(@"Podczas weryfikacji pliku:
 ""{0}""
Wystąpił błąd:
 {1}", filePath, ex);
                throw new Exception(txtError);
            }
        }

        private bool CzyMaMetode(Object objekt, string nazwaMetody)
        {
            Type type = objekt.GetType();
            return (null != type.GetMethod(nazwaMetody));
        }


        /// <summary>
        /// Sets the certificate check time to now. For XAdES B, T or LT it loads the signature in
        /// the document's exchange mode and verifies it. If the certificate had already expired,
        /// the signing time is used instead. Example: a certificate valid until a past date, with a
        /// signature made before that date, is checked as of the signing time, and the method
        /// returns false. For any other format the time stays now.
        /// </summary>
        private bool UstawKontekstCzasowyWeryfikacjiCertyfikatu(EDokument dok, DateTime dWazanyDoCertyfikat, AlgorytmProgramu algorytm, SYVAFEN.UZAL.UZAL uzal)
        {
            bool bRetValue = true;

            log.WriteEntry(EventLogEntryType.Information, "UstawKontekstCzasowyWeryfikacjiCertyfikatu", "początek");

            uzal.DataWeryfikacjiCertyfikatu = DateTime.Now;

            if (algorytm.FormatWeryfikacja == FormatPodpisu.XADES_B || algorytm.FormatWeryfikacja == FormatPodpisu.XADES_T || algorytm.FormatWeryfikacja == FormatPodpisu.XADES_LT)
            {
                var xmlSig = new XMLDSigBase();


                if (dok.TrybWymianyDanych == TrybObslugi.SCIEZKA)
                {
                    xmlSig.Load(dok.SciezkaDoPliku);
                }
                else if (dok.TrybWymianyDanych == TrybObslugi.STRUMIEN)
                {
                    xmlSig.Load(dok.StrumienDanych, dok.SciezkaDoPliku);
                }
                else if (dok.TrybWymianyDanych == TrybObslugi.BUFOR)
                {
                    xmlSig.Load(dok.BuforDanych, dok.SciezkaDoPliku);
                }
                else if (dok.TrybWymianyDanych == TrybObslugi.XMLDOKUMENT)
                {
                    xmlSig.Load(dok.DokumentXML);
                }

                xmlSig.Verify();

                // DateTime.Parse uses the current culture to read the signing time string.
                DateTime dSprawdzKontekst = DateTime.Parse(xmlSig.xDSSignature.ReferencedObject.QProp.sigProp.sigProp.sigTime.SigDate);

                if (dWazanyDoCertyfikat < DateTime.Now)
                {
                    bRetValue = false;

                    uzal.DataWeryfikacjiCertyfikatu = dSprawdzKontekst;
                    log.WriteEntry(EventLogEntryType.Information, "UstawKontekstCzasowyWeryfikacjiCertyfikatu", "Kontekst czasowy weryfikacji certyfikatu :" + dSprawdzKontekst.ToShortDateString());
                }

            }

            log.WriteEntry(EventLogEntryType.Information, "UstawKontekstCzasowyWeryfikacjiCertyfikatu", "koniec");

            return bRetValue;
        }

        /// <summary>
        /// Throws only when overall validation failed. If the operation itself failed, its
        /// exception is preferred, then its inner exception, then its reason text. If the operation
        /// succeeded, the validation reason is used.
        /// </summary>
        private void SprawdzWynikCertyfikat(RaportWeryfikacjiCertyfikatu rapcer)
        {
            if (!rapcer.OgolnyWynikWalidacji.Poprawny)
            {
                if (!rapcer.WynikOperacji.Poprawny)
                {
                    if (rapcer.WynikOperacji.Wyjatek != null)
                    {
                        throw rapcer.WynikOperacji.Wyjatek;
                    }
                    else if (rapcer.WynikOperacji.WyjatekWewnetrzny != null)
                    {
                        throw rapcer.WynikOperacji.WyjatekWewnetrzny;
                    }
                    else
                    {

                        throw new Exception(rapcer.WynikOperacji.Przyczyna);
                    }
                }
                else
                {
                    throw new Exception(rapcer.OgolnyWynikWalidacji.Przyczyna);
                }
            }
        }

        /// <summary>
        /// The metadata file's own digest is stored under its lower-cased name. The XPath "//"
        /// matches komponent elements at any depth. A later entry with the same name overwrites an
        /// earlier one. A komponent missing nazwa_pliku or skrot_komponentu makes SelectSingleNode
        /// return null, and reading InnerText then throws.
        /// </summary>
        void WczytajSkroty()
        {
            var nsmgr = new XmlNamespaceManager(pubMetryka.DokumentXML.NameTable);
            nsmgr.AddNamespace("pm", "http://www.dramero.pl/2013/PUB_METRYKA");

            dictSkrotyPlikow = new Dictionary<string, string>();

            string fileName = Path.GetFileName(nazwaPlikuMetryki).ToLower();

            string skrot = DajSkrot(pubMetryka.BuforDanych);
            dictSkrotyPlikow[fileName] = skrot;

            //PUB_METRYKA/komponenty/komponent
            var nodelist = pubMetryka.DokumentXML.SelectNodes("//pm:komponent", nsmgr);
            foreach (XmlNode node in nodelist)
            {
                XmlNode nodeNazwa = node.SelectSingleNode("pm:nazwa_pliku", nsmgr);
                fileName = nodeNazwa.InnerText.ToLower();

                XmlNode nodeSkrot = node.SelectSingleNode("pm:skrot_komponentu", nsmgr);
                skrot = nodeSkrot.InnerText;

                dictSkrotyPlikow[fileName] = skrot;
                // Example: "dane.zip" is also stored as "dane". Replace removes every ".zip"
                // occurrence, not only the suffix.
                if (fileName.EndsWith(".zip"))
                {
                    dictSkrotyPlikow[fileName.Replace(".zip", "")] = skrot;
                }
            }

        }

        /// <summary>
        /// The same precedence as SprawdzWynikCertyfikat: stored exception, then inner exception,
        /// then the reason text.
        /// </summary>
        void SprawdzWynik(Wynik ogolnyWynikWeryfikacji)
        {
            if (!ogolnyWynikWeryfikacji.Poprawny)
            {
                if (ogolnyWynikWeryfikacji.Wyjatek != null)
                {
                    throw ogolnyWynikWeryfikacji.Wyjatek;
                }
                else if (ogolnyWynikWeryfikacji.WyjatekWewnetrzny != null)
                {
                    throw ogolnyWynikWeryfikacji.WyjatekWewnetrzny;
                }
                else
                {
                    throw new Exception(ogolnyWynikWeryfikacji.Przyczyna);
                }
            }
        }



        /// <summary>
        /// The algorithm name comes from settings through Enum.TryParse, which is case-sensitive
        /// here. An unparsable value falls back to SHA-256. The digest string is the out value from
        /// UZAL and is returned only if the result is correct.
        /// </summary>
        string DajSkrot(byte[] buf)
        {
            AlgorytmSkrotu algoSkrot;
            if (!Enum.TryParse(Settings.Default.AlgorytmSkrotu, out algoSkrot))
                algoSkrot = AlgorytmSkrotu.SHA256;

            string strHashAlg;
            var wynikSkrot = uzal.UZAL_DajSkrot(algoSkrot, buf, out strHashAlg);
            SprawdzWynik(wynikSkrot);

            return strHashAlg;
        }
        /// <summary>
        /// The file name, not its path, is the lookup key. A name absent from the metadata raises
        /// KeyNotFoundException. That exception, like a call made before any metadata was loaded,
        /// is wrapped in the same message format as WeryfikujXml.
        /// </summary>
        public void WeryfikujSkrotPliku(string filePath)
        {
            try
            {
                string skrotObliczony = DajSkrot(File.ReadAllBytes(filePath));
                log.WriteEntry("Wyliczony skrót pliku", filePath, skrotObliczony);

                string fileName = Path.GetFileName(filePath).ToLower();

                string skrotPobranyMetryki = dictSkrotyPlikow[fileName];
                log.WriteEntry("Pobrany skrót pliku z metryki", fileName, skrotPobranyMetryki);


                // string.Equals is an ordinal, case-sensitive comparison, so the digest text must
                // match exactly.
                if (!(skrotObliczony.Equals(skrotPobranyMetryki)))
                {
                    throw new Exception(string.Format(@"Niezaufany plik:
{0}
Skróty są niezgodne.",filePath));
                }
            }
            catch (Exception ex)
            {
                string txtError = string.Format(@"Podczas weryfikacji pliku:
 ""{0}""
Wystąpił błąd:
 {1}", filePath, ex);
                throw new Exception(txtError);
            }

        }



    }

}
