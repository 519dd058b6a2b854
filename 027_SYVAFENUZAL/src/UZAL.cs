using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SYVAFEN.KSIZUS.Definicje;
using SYVAFEN.KSIZUS.GUI.CERT.oknoWybor;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Silnik modułu UZAL: parametry z pliku XML, podpis (CMS/CAdES na SignedCms, XMLDSig/XAdES na
    /// SignedXml, ASiC-S z CAdES), weryfikacja podpisu i certyfikatu (TSL, magazyn zaufania, łańcuch),
    /// skróty, okna wyboru i parametrów, aktualizacja list TSL i CRL.
    /// </summary>
    public class UZAL : IUZAL
    {
        /// <summary>Ustawiana przez okna modułu: true, gdy użytkownik zamknął okno bez zatwierdzenia.</summary>
        public static bool bAnuluj;

        private const string XADES = "http://uri.etsi.org/01903/v1.3.2#";
        private const string MIME_ASIC_S = "application/vnd.etsi.asic-s+zip";
        private const string MIME_ASIC_E = "application/vnd.etsi.asic-e+zip";

        private ListaParametrow xListaParametrowLokalnych;
        private ListaParametrow xListaParametrowCentralnych;
        private string sNazwaPlikuXML;
        private DateTime dDataWeryfikacjiCertyfikatu = DateTime.MinValue;
        private Thread watekAktualizacji;
        private volatile bool bStopTSL, bStopCRL;

        /// <summary>Parametry lokalne (plik XML przekazany w konstruktorze).</summary>
        public ListaParametrow ListaParametrowLokalnych
        {
            get { return xListaParametrowLokalnych; }
        }

        /// <summary>Chwila, na którą weryfikowany jest certyfikat; DateTime.MinValue oznacza chwilę bieżącą.</summary>
        public DateTime DataWeryfikacjiCertyfikatu
        {
            get { return dDataWeryfikacjiCertyfikatu; }
            set { dDataWeryfikacjiCertyfikatu = value; }
        }

        /// <summary>Wczytuje parametry z pliku XML; brak pliku daje parametry domyślne.</summary>
        public UZAL(string NazwaPlikuXML)
        {
            if (File.Exists(NazwaPlikuXML))
                UZAL_UstawParametry(NazwaPlikuXML);
            else
                xListaParametrowLokalnych = new ListaParametrow();
        }

        #region Parametry

        public ListaParametrow UZAL_UstawParametry(ListaParametrow ListaParametry)
        {
            xListaParametrowLokalnych = ListaParametry;
            return xListaParametrowLokalnych;
        }

        public ListaParametrow UZAL_UstawParametry(string NazwaPlikuXML)
        {
            xListaParametrowLokalnych = new ListaParametrow(NazwaPlikuXML);
            sNazwaPlikuXML = NazwaPlikuXML;
            return xListaParametrowLokalnych;
        }

        public ListaParametrow UZAL_UstawParametr(int Typ, object Wartosc)
        {
            xListaParametrowLokalnych.UstawParametr(Typ, Wartosc);
            return xListaParametrowLokalnych;
        }

        public ListaParametrow UZAL_UstawParametr(EnumObslugaParametrow Typ, object Wartosc)
        {
            return UZAL_UstawParametr((int)Typ, Wartosc);
        }

        public ListaParametrow UZAL_PobierzParametryLokalne()
        {
            return xListaParametrowLokalnych;
        }

        public ListaParametrow UZAL_PobierzParametryCentralne()
        {
            return xListaParametrowCentralnych;
        }

        /// <summary>Łączy parametry centralne z lokalnymi (ListaParametrow.WczytajCentralne zapisuje wynik).</summary>
        public Wynik UZAL_UstawParametryZCentrali(ListaParametrow ListaParametryCentralne)
        {
            Wynik wynik = new Wynik();
            try
            {
                xListaParametrowCentralnych = ListaParametryCentralne;
                xListaParametrowLokalnych.WczytajCentralne(ListaParametryCentralne);
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się ustawić parametrów centralnych: " + ex.Message, ex);
            }
            return wynik;
        }

        /// <summary>Dodaje punkt CDP albo zmienia adres i magazyn punktu o tym samym AKI i DN wystawcy.</summary>
        public Wynik UZAL_DodajZmienCDP(DaneCDP dane, Boolean bZachowajPlikKonfiguracji)
        {
            Wynik wynik = new Wynik();
            try
            {
                var lp = xListaParametrowLokalnych;
                if (lp.ListaCDP == null) lp.ListaCDP = new List<DaneCDP>();
                DaneCDP istniejacy = lp.ListaCDP.FirstOrDefault(c => c.AKI == dane.AKI && c.DNWystawcy == dane.DNWystawcy);
                if (istniejacy == null)
                    lp.ListaCDP.Add(dane);
                else
                {
                    istniejacy.AdresURL = dane.AdresURL;
                    istniejacy.NazwaMagazynuDocelowego = dane.NazwaMagazynuDocelowego;
                }
                if (bZachowajPlikKonfiguracji) lp.Zapisz();
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad(ex.Message, ex);
            }
            return wynik;
        }

        #endregion

        #region Dane dokumentów

        private static byte[] CzytajDane(EDokument dokument)
        {
            switch (dokument.TrybWymianyDanych)
            {
                case TrybObslugi.SCIEZKA:
                    return File.ReadAllBytes(dokument.SciezkaDoPliku);
                case TrybObslugi.BUFOR:
                    return dokument.BuforDanych;
                case TrybObslugi.STRUMIEN:
                    using (var ms = new MemoryStream())
                    {
                        NGCrypt.Utils.CopyStream(dokument.StrumienDanych, ms);
                        return ms.ToArray();
                    }
                case TrybObslugi.XMLDOKUMENT:
                    using (var ms = new MemoryStream())
                    {
                        dokument.DokumentXML.Save(ms);
                        return ms.ToArray();
                    }
            }
            throw new Exception("Nie wskazano danych dokumentu.");
        }

        private static void ZapiszDane(EDokument dokument, byte[] dane)
        {
            switch (dokument.TrybWymianyDanych)
            {
                case TrybObslugi.SCIEZKA:
                    File.WriteAllBytes(dokument.SciezkaDoPliku, dane);
                    break;
                case TrybObslugi.STRUMIEN:
                    dokument.StrumienDanych.Write(dane, 0, dane.Length);
                    break;
                case TrybObslugi.XMLDOKUMENT:
                    dokument.DokumentXML = new XmlDocument { PreserveWhitespace = true };
                    dokument.DokumentXML.Load(new MemoryStream(dane));
                    break;
                default:
                    dokument.TrybWymianyDanych = TrybObslugi.BUFOR;
                    dokument.BuforDanych = dane;
                    break;
            }
        }

        private static string NazwaDokumentu(EDokument dokument)
        {
            return String.IsNullOrEmpty(dokument.SciezkaDoPliku) ? "dokument" : Path.GetFileName(dokument.SciezkaDoPliku);
        }

        #endregion

        #region Algorytmy skrótu

        private static string OidSkrotu(AlgorytmSkrotu a)
        {
            switch (a)
            {
                case AlgorytmSkrotu.SHA1: return "1.3.14.3.2.26";
                case AlgorytmSkrotu.SHA384: return "2.16.840.1.101.3.4.2.2";
                case AlgorytmSkrotu.SHA512: return "2.16.840.1.101.3.4.2.3";
                case AlgorytmSkrotu.SHA256: return "2.16.840.1.101.3.4.2.1";
            }
            throw new Exception("Algorytm skrótu " + a + " nie jest obsługiwany przy składaniu podpisu.");
        }

        private static void UriSkrotu(AlgorytmSkrotu a, out string skrot, out string podpis)
        {
            switch (a)
            {
                case AlgorytmSkrotu.SHA1: skrot = SignedXml.XmlDsigSHA1Url; podpis = SignedXml.XmlDsigRSASHA1Url; return;
                case AlgorytmSkrotu.SHA256: skrot = "http://www.w3.org/2001/04/xmlenc#sha256"; podpis = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256"; return;
                case AlgorytmSkrotu.SHA384: skrot = "http://www.w3.org/2001/04/xmldsig-more#sha384"; podpis = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384"; return;
                case AlgorytmSkrotu.SHA512: skrot = "http://www.w3.org/2001/04/xmlenc#sha512"; podpis = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512"; return;
            }
            throw new Exception("Algorytm skrótu " + a + " nie jest obsługiwany w podpisie XML.");
        }

        private static NGCryptSign.DigestAlorithms.DigestAlgorithm Skrot(AlgorytmSkrotu a)
        {
            switch (a)
            {
                case AlgorytmSkrotu.SHA1: return NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA1;
                case AlgorytmSkrotu.SHA224: return NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA224;
                case AlgorytmSkrotu.SHA384: return NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA384;
                case AlgorytmSkrotu.SHA512: return NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA512;
            }
            return NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA256;
        }

        /// <summary>Skrót danych w Base64.</summary>
        public Wynik UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, byte[] pDane, out String sHash)
        {
            sHash = null;
            Wynik wynik = new Wynik();
            try
            {
                sHash = Convert.ToBase64String(NGCryptSign.DigestAlorithms.ComputeHash(Skrot(sAlgorytm), pDane));
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się wyliczyć skrótu: " + ex.Message, ex);
            }
            return wynik;
        }

        /// <summary>Skrót zawartości pliku w Base64.</summary>
        public Wynik UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, String sSciezkaDoPliku, out String sHash)
        {
            sHash = null;
            Wynik wynik = new Wynik();
            try
            {
                using (var strumien = File.OpenRead(sSciezkaDoPliku))
                    sHash = Convert.ToBase64String(NGCryptSign.DigestAlorithms.ComputeHash(Skrot(sAlgorytm), strumien, 4096));
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się wyliczyć skrótu pliku: " + ex.Message, ex);
            }
            return wynik;
        }

        #endregion

        #region Podpis

        /// <summary>
        /// Składa podpis certyfikatem z parametrów. Format, skrót i rodzaj (wewnętrzny/zewnętrzny)
        /// nieustawione w parametrach podpisu biorą wartości domyślne z parametrów lokalnych.
        /// </summary>
        public Wynik UZAL_PodpiszDokument(ParametryPodpisu parametry, EDokument dokument, ref EDokument podpisanydokument)
        {
            Wynik wynik = new Wynik();
            try
            {
                var lp = xListaParametrowLokalnych;
                if (parametry.CertyfikatDoPodpisu == null || parametry.CertyfikatDoPodpisu.CertyfikatX509 == null)
                {
                    wynik.UstawBlad("Nie wskazano certyfikatu do podpisu.");
                    return wynik;
                }
                X509Certificate2 cert = parametry.CertyfikatDoPodpisu.CertyfikatX509;
                if (!cert.HasPrivateKey)
                {
                    wynik.UstawBlad("Brak dostępu do klucza prywatnego certyfikatu: " + cert.Subject);
                    return wynik;
                }
                FormatPodpisu format = parametry.Format == FormatPodpisu.NIEZNANY ? lp.DomyslnyFormatPodpisu : parametry.Format;
                AlgorytmSkrotu skrot = parametry.Skrot == AlgorytmSkrotu.NIEZNANY ? lp.DajAlgorytmSkrotu() : parametry.Skrot;
                bool bZewnetrzny = parametry.RodzajPodpisu == TypPodpisu.BRAK ? lp.PodpisZewnetrzny : parametry.RodzajPodpisu == TypPodpisu.ZEWNETRZNY;
                if (podpisanydokument == null) podpisanydokument = new EDokument();

                byte[] dane = CzytajDane(dokument);
                byte[] podpis;
                switch (format)
                {
                    case FormatPodpisu.CMS:
                        podpis = PodpiszCMS(dane, cert, skrot, bZewnetrzny, false);
                        break;
                    case FormatPodpisu.CADES_B:
                        podpis = PodpiszCMS(dane, cert, skrot, bZewnetrzny, true);
                        break;
                    case FormatPodpisu.XMLSig:
                    case FormatPodpisu.XADES_B:
                        if (bZewnetrzny)
                            throw new Exception("Zewnętrzny podpis XML nie jest obsługiwany.");
                        podpis = PodpiszXML(dane, cert, skrot, format == FormatPodpisu.XADES_B);
                        break;
                    case FormatPodpisu.ASIC_S_CADES_B:
                        podpis = PodpiszASiC(dane, NazwaDokumentu(dokument), cert, skrot);
                        break;
                    default:
                        wynik.UstawBlad("Format podpisu " + format + " nie jest obsługiwany (wymaga znacznika czasu lub kontenera ASiC-E).");
                        return wynik;
                }
                ZapiszDane(podpisanydokument, podpis);
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się złożyć podpisu: " + ex.Message, ex);
            }
            return wynik;
        }

        /// <summary>CMS (PKCS#7) albo CAdES-B: dodatkowo czas podpisu i atrybut signing-certificate-v2.</summary>
        private static byte[] PodpiszCMS(byte[] dane, X509Certificate2 cert, AlgorytmSkrotu skrot, bool bZewnetrzny, bool bCAdES)
        {
            var cms = new SignedCms(new ContentInfo(dane), bZewnetrzny);
            var signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, cert);
            signer.DigestAlgorithm = new Oid(OidSkrotu(skrot));
            signer.IncludeOption = X509IncludeOption.EndCertOnly;
            if (bCAdES)
            {
                signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.Now));
                var essId = new Org.BouncyCastle.Asn1.Ess.EssCertIDv2(
                    new Org.BouncyCastle.Asn1.X509.AlgorithmIdentifier(new Org.BouncyCastle.Asn1.DerObjectIdentifier(OidSkrotu(skrot))),
                    NGCryptSign.DigestAlorithms.ComputeHash(Skrot(skrot), cert.RawData));
                var atrybut = new Org.BouncyCastle.Asn1.Ess.SigningCertificateV2(new[] { essId });
                signer.SignedAttributes.Add(new AsnEncodedData(new Oid("1.2.840.113549.1.9.16.2.47"), atrybut.GetEncoded()));
            }
            cms.ComputeSignature(signer, true);
            return cms.Encode();
        }

        /// <summary>SignedXml, który znajduje cele odwołań "#Id" także wewnątrz obiektów podpisu (XAdES SignedProperties).</summary>
        private class PodpisXml : SignedXml
        {
            private readonly List<XmlElement> obiekty = new List<XmlElement>();
            public PodpisXml(XmlDocument d) : base(d) { }
            public void DodajObiekt(XmlElement e) { obiekty.Add(e); }
            public override XmlElement GetIdElement(XmlDocument dokument, string id)
            {
                XmlElement e = base.GetIdElement(dokument, id);
                if (e != null) return e;
                foreach (XmlElement o in obiekty.Concat(dokument.DocumentElement == null ? new XmlElement[0] : new[] { dokument.DocumentElement }))
                {
                    var z = o.SelectSingleNode("descendant-or-self::*[@Id='" + id.Replace("'", "") + "']") as XmlElement;
                    if (z != null) return z;
                }
                return null;
            }
        }

        /// <summary>Podpis otaczany XMLDSig; w XAdES-B z właściwościami podpisanymi (czas, certyfikat).</summary>
        private static byte[] PodpiszXML(byte[] dane, X509Certificate2 cert, AlgorytmSkrotu skrot, bool bXAdES)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(new MemoryStream(dane));
            string uriSkrotu, uriPodpisu;
            UriSkrotu(skrot, out uriSkrotu, out uriPodpisu);
            string id = "ID-" + Guid.NewGuid().ToString();

            var sx = new PodpisXml(doc);
            sx.SigningKey = cert.PrivateKey;
            sx.Signature.Id = id;
            sx.SignedInfo.SignatureMethod = uriPodpisu;
            sx.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            var refDok = new Reference("") { DigestMethod = uriSkrotu };
            refDok.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            refDok.AddTransform(new XmlDsigExcC14NTransform());
            sx.AddReference(refDok);
            var ki = new KeyInfo();
            ki.AddClause(new KeyInfoX509Data(cert));
            sx.KeyInfo = ki;

            if (bXAdES)
            {
                string ds = SignedXml.XmlDsigNamespaceUrl;
                XmlElement qp = doc.CreateElement("xades", "QualifyingProperties", XADES);
                qp.SetAttribute("xmlns:xades", XADES);
                qp.SetAttribute("Target", "#" + id);
                XmlElement sp = (XmlElement)qp.AppendChild(doc.CreateElement("xades", "SignedProperties", XADES));
                sp.SetAttribute("xmlns:xades", XADES);
                sp.SetAttribute("xmlns:ds", ds);
                sp.SetAttribute("Id", id + "-SignedProperties");
                XmlElement ssp = (XmlElement)sp.AppendChild(doc.CreateElement("xades", "SignedSignatureProperties", XADES));
                ssp.AppendChild(doc.CreateElement("xades", "SigningTime", XADES)).InnerText = XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local);
                XmlElement certEl = (XmlElement)ssp.AppendChild(doc.CreateElement("xades", "SigningCertificate", XADES)).AppendChild(doc.CreateElement("xades", "Cert", XADES));
                XmlElement digest = (XmlElement)certEl.AppendChild(doc.CreateElement("xades", "CertDigest", XADES));
                ((XmlElement)digest.AppendChild(doc.CreateElement("ds", "DigestMethod", ds))).SetAttribute("Algorithm", uriSkrotu);
                digest.AppendChild(doc.CreateElement("ds", "DigestValue", ds)).InnerText = Convert.ToBase64String(NGCryptSign.DigestAlorithms.ComputeHash(Skrot(skrot), cert.RawData));
                XmlElement issuer = (XmlElement)certEl.AppendChild(doc.CreateElement("xades", "IssuerSerial", XADES));
                issuer.AppendChild(doc.CreateElement("ds", "X509IssuerName", ds)).InnerText = cert.Issuer;
                issuer.AppendChild(doc.CreateElement("ds", "X509SerialNumber", ds)).InnerText = new System.Numerics.BigInteger(cert.GetSerialNumber().Concat(new byte[] { 0 }).ToArray()).ToString();

                var obiekt = new System.Security.Cryptography.Xml.DataObject { Data = WezelJakoLista(qp) };
                sx.AddObject(obiekt);
                sx.DodajObiekt(qp);
                var refProp = new Reference("#" + id + "-SignedProperties") { DigestMethod = uriSkrotu, Type = "http://uri.etsi.org/01903#SignedProperties" };
                refProp.AddTransform(new XmlDsigExcC14NTransform());
                sx.AddReference(refProp);
            }

            sx.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(sx.GetXml(), true));
            using (var ms = new MemoryStream())
            {
                doc.Save(ms);
                return ms.ToArray();
            }
        }

        private static XmlNodeList WezelJakoLista(XmlElement e)
        {
            var d = new XmlDocument();
            XmlElement opak = d.CreateElement("x");
            opak.AppendChild(d.ImportNode(e, true));
            return opak.ChildNodes;
        }

        /// <summary>Kontener ASiC-S: mimetype, dokument i META-INF/signature.p7s (CAdES-B zewnętrzny).</summary>
        private static byte[] PodpiszASiC(byte[] dane, string nazwa, X509Certificate2 cert, AlgorytmSkrotu skrot)
        {
            byte[] p7s = PodpiszCMS(dane, cert, skrot, true, true);
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("mimetype", CompressionLevel.NoCompression).Open()))
                        w.Write(MIME_ASIC_S);
                    using (var s = zip.CreateEntry(nazwa).Open())
                        s.Write(dane, 0, dane.Length);
                    using (var s = zip.CreateEntry("META-INF/signature.p7s").Open())
                        s.Write(p7s, 0, p7s.Length);
                }
                return ms.ToArray();
            }
        }

        #endregion

        #region Weryfikacja podpisu

        public RaportWeryfikacjiPodpisu UZAL_WeryfikujPodpis(EDokument podpisanydokument, FormatPodpisu format, PolitykaWalidacjiPodpisu polityka)
        {
            return UZAL_WeryfikujPodpis(podpisanydokument, format, polityka, false, null);
        }

        /// <summary>
        /// Sprawdza podpis kryptograficznie (certyfikat sprawdza UZAL_WeryfikujCertyfikat). Raport
        /// niesie certyfikat podpisu i dokument źródłowy.
        /// </summary>
        public RaportWeryfikacjiPodpisu UZAL_WeryfikujPodpis(EDokument podpisanydokument, FormatPodpisu format, PolitykaWalidacjiPodpisu polityka, Boolean bPodpisZewnetrzny, String dokumentzrodlowypodpisuzewnetrznego)
        {
            var raport = new RaportWeryfikacjiPodpisu();
            Wynik wynik = new Wynik();
            try
            {
                byte[] dane = CzytajDane(podpisanydokument);
                X509Certificate2 cert;
                switch (format)
                {
                    case FormatPodpisu.CMS:
                    case FormatPodpisu.CADES_B:
                    case FormatPodpisu.CADES_T:
                        {
                            byte[] zrodlo = bPodpisZewnetrzny ? File.ReadAllBytes(dokumentzrodlowypodpisuzewnetrznego) : null;
                            byte[] tresc = WeryfikujCMS(dane, zrodlo, out cert);
                            raport.DokumentZrodlowy = bPodpisZewnetrzny ? new EDokument(dokumentzrodlowypodpisuzewnetrznego) : new EDokument(tresc);
                            break;
                        }
                    case FormatPodpisu.XMLSig:
                    case FormatPodpisu.XADES_B:
                    case FormatPodpisu.XADES_T:
                    case FormatPodpisu.XADES_LT:
                        raport.DokumentZrodlowy = new EDokument(WeryfikujXML(dane, out cert));
                        break;
                    case FormatPodpisu.ASIC_S_CADES_B:
                    case FormatPodpisu.ASIC_S_CADES_T:
                        raport.DokumentZrodlowy = new EDokument(WeryfikujASiC(dane, out cert));
                        break;
                    default:
                        wynik.UstawBlad("Format podpisu " + format + " nie jest obsługiwany przy weryfikacji.");
                        raport.OgolnyWynikWeryfikacji = wynik;
                        return raport;
                }
                raport.CertyfikatPodpisu = new Certyfikat(cert);
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Podpis jest niepoprawny: " + ex.Message, ex);
            }
            raport.OgolnyWynikWeryfikacji = wynik;
            return raport;
        }

        private static byte[] WeryfikujCMS(byte[] dane, byte[] zrodlo, out X509Certificate2 cert)
        {
            SignedCms cms = zrodlo == null ? new SignedCms() : new SignedCms(new ContentInfo(zrodlo), true);
            cms.Decode(dane);
            cms.CheckSignature(true);
            cert = cms.SignerInfos[0].Certificate;
            if (cert == null) throw new Exception("Podpis nie zawiera certyfikatu.");
            return cms.ContentInfo.Content;
        }

        /// <summary>Sprawdza pierwszy podpis dokumentu; zwraca dokument bez podpisu.</summary>
        private static XmlDocument WeryfikujXML(byte[] dane, out X509Certificate2 cert)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(new MemoryStream(dane));
            XmlElement podpis = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
            if (podpis == null) throw new Exception("Dokument nie zawiera podpisu XML.");
            var sx = new PodpisXml(doc);
            sx.LoadXml(podpis);
            cert = null;
            foreach (KeyInfoClause k in sx.KeyInfo)
                if (k is KeyInfoX509Data && ((KeyInfoX509Data)k).Certificates.Count > 0)
                    cert = (X509Certificate2)((KeyInfoX509Data)k).Certificates[0];
            if (cert == null) throw new Exception("Podpis nie zawiera certyfikatu.");
            if (!sx.CheckSignature(cert, true)) throw new Exception("Niezgodny skrót lub wartość podpisu XML.");

            XmlElement skrotCert = podpis.GetElementsByTagName("CertDigest", XADES).OfType<XmlElement>().FirstOrDefault();
            if (skrotCert != null)
            {
                string alg = ((XmlElement)skrotCert.GetElementsByTagName("DigestMethod", SignedXml.XmlDsigNamespaceUrl)[0]).GetAttribute("Algorithm");
                string wartosc = skrotCert.GetElementsByTagName("DigestValue", SignedXml.XmlDsigNamespaceUrl)[0].InnerText.Trim();
                var hash = (HashAlgorithm)CryptoConfig.CreateFromName(alg);
                if (hash == null || Convert.ToBase64String(hash.ComputeHash(cert.RawData)) != wartosc)
                    throw new Exception("Certyfikat podpisu nie zgadza się z certyfikatem wskazanym we właściwościach XAdES.");
            }

            var zrodlo = new XmlDocument { PreserveWhitespace = true };
            zrodlo.Load(new MemoryStream(dane));
            XmlNode p = zrodlo.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            p.ParentNode.RemoveChild(p);
            return zrodlo;
        }

        private static byte[] WeryfikujASiC(byte[] dane, out X509Certificate2 cert)
        {
            using (var zip = new ZipArchive(new MemoryStream(dane), ZipArchiveMode.Read))
            {
                ZipArchiveEntry p7s = zip.GetEntry("META-INF/signature.p7s");
                ZipArchiveEntry dok = zip.Entries.FirstOrDefault(e => e.FullName != "mimetype" && !e.FullName.StartsWith("META-INF/"));
                if (p7s == null || dok == null) throw new Exception("Kontener ASiC-S nie zawiera podpisu CAdES lub dokumentu.");
                byte[] zrodlo = Czytaj(dok), podpis = Czytaj(p7s);
                WeryfikujCMS(podpis, zrodlo, out cert);
                return zrodlo;
            }
        }

        private static byte[] Czytaj(ZipArchiveEntry e)
        {
            using (var s = e.Open())
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>iAsic: 0 - nie ASiC, 1 - ASiC-S, 2 - ASiC-E.</summary>
        public Wynik UZAL_CzyASiC(EDokument podpisanydokument, out int iAsic)
        {
            iAsic = 0;
            Wynik wynik = new Wynik();
            try
            {
                byte[] dane = CzytajDane(podpisanydokument);
                if (dane.Length > 4 && dane[0] == 'P' && dane[1] == 'K')
                {
                    using (var zip = new ZipArchive(new MemoryStream(dane), ZipArchiveMode.Read))
                    {
                        ZipArchiveEntry m = zip.GetEntry("mimetype");
                        string mime = m == null ? "" : System.Text.Encoding.ASCII.GetString(Czytaj(m)).Trim();
                        iAsic = mime == MIME_ASIC_S ? 1 : mime == MIME_ASIC_E ? 2 : 0;
                    }
                }
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad(ex.Message, ex);
            }
            return wynik;
        }

        #endregion

        #region Weryfikacja certyfikatu

        public RaportWeryfikacjiCertyfikatu UZAL_WeryfikujCertyfikat(Certyfikat certyfikat)
        {
            return UZAL_WeryfikujCertyfikat(certyfikat, xListaParametrowLokalnych.PolitykaWalidacjiDlaCertyfikatu ?? new PolitykaWalidacjiCertyfikatu());
        }

        /// <summary>
        /// Weryfikuje certyfikat według polityki: obecność na TSL albo w magazynie zaufania (MZ) z
        /// parametrów, oraz łańcuch certyfikacji (z CRL / OCSP) na dzień DataWeryfikacjiCertyfikatu.
        /// </summary>
        public RaportWeryfikacjiCertyfikatu UZAL_WeryfikujCertyfikat(Certyfikat certyfikat, PolitykaWalidacjiCertyfikatu polityka)
        {
            var raport = new RaportWeryfikacjiCertyfikatu(certyfikat);
            if (certyfikat == null || (certyfikat.CertyfikatX509 == null && certyfikat.DaneCertyfikat == null))
            {
                raport.UstawBladOperacji("Nie wskazano certyfikatu do weryfikacji.");
                raport.WalidacjaLancuch = true;
                raport.WynikWalidacjiLancuch.UstawBlad("Nie wskazano certyfikatu do weryfikacji.");
                return raport;
            }
            var lp = xListaParametrowLokalnych;
            TrybWeryfikacjiCertyfikatu tryb = polityka.TrybWeryfikacji;
            bool bTSL = tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL || tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL_I_LANCUCH;
            bool bMZ = tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_MZBEZTSL || tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_MZBEZTSL_I_LANCUCH;
            bool bLancuch = tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_LANCUCH || tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL_I_LANCUCH || tryb == TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_MZBEZTSL_I_LANCUCH;
            DateTime czas = dDataWeryfikacjiCertyfikatu == DateTime.MinValue ? DateTime.Now : dDataWeryfikacjiCertyfikatu;
            try
            {
                if (certyfikat.DaneCertyfikat == null) certyfikat.DaneCertyfikat = certyfikat.CertyfikatX509.GetRawCertData();
                if (certyfikat.CertyfikatX509 == null) certyfikat.CertyfikatX509 = new X509Certificate2(certyfikat.DaneCertyfikat);

                if (bTSL || bMZ)
                {
                    raport.WalidacjaTSL = true;
                    certyfikat.KomunikatBledu = null;
                    if (bTSL)
                        raport.ObecnyNaTSL = certyfikat.WeryfikujNaTSL(lp.Adres_EU_TSL, lp.Timeout, lp.UzyjProxy, lp.BudujAdresProxy(), lp.ProxyUzytkownik, lp.ProxyHaslo, lp.FolderListTSL);
                    if (!raport.ObecnyNaTSL)
                        raport.ObecnyWMZ = certyfikat.ZnajdzWMagazynieZaufania(lp.MagazynZaufaniaROOT, lp.MagazynZaufaniaCA, lp.MagazynZaufaniaCertyfikatKoncowy, lp.ListaZaufanychWystawcow,
                            lp.MagazynZaufaniaROOTeDowod, lp.MagazynZaufaniaCAeDowod, lp.MagazynZaufaniaCertyfikatKoncowyeDowod);

                    if (!raport.ObecnyNaTSL && !raport.ObecnyWMZ)
                        raport.WynikWalidacjiTSLiMZ.UstawBlad(String.IsNullOrEmpty(certyfikat.KomunikatBledu) ? "Certyfikat nie znajduje się na liście TSL ani w magazynie zaufania." : certyfikat.KomunikatBledu);
                    else if (czas < certyfikat.Wazny_Od || czas > certyfikat.Wazny_Do)
                        raport.WynikWalidacjiTSLiMZ.UstawBlad(String.Format("Certyfikat nie jest ważny w dniu {0:yyyy-MM-dd} (ważny od {1:yyyy-MM-dd} do {2:yyyy-MM-dd}).", czas, certyfikat.Wazny_Od, certyfikat.Wazny_Do));
                    else
                        raport.WynikWalidacjiTSLiMZ.UstawPoprawny();
                }

                if (bLancuch)
                {
                    raport.WalidacjaLancuch = true;
                    string adresOCSP = String.IsNullOrEmpty(certyfikat.AdresOCSPNaLiscieTSL) ? lp.AdresSerweraOCSP : certyfikat.AdresOCSPNaLiscieTSL;
                    if (certyfikat.Weryfikuj(polityka.UzyjListCRL, polityka.UzyjOCSP, adresOCSP, dDataWeryfikacjiCertyfikatu))
                        raport.WynikWalidacjiLancuch.UstawPoprawny();
                    else
                        raport.WynikWalidacjiLancuch.UstawBlad(certyfikat.KomunikatBledu);
                }

                raport.UstawTypCertyfikatu(certyfikat.ZnacznikKwalifikacji || raport.ObecnyNaTSL ? TypCertyfikatu.KWALIFIKOWANY : TypCertyfikatu.NIEKWALIFIKOWANY);
            }
            catch (Exception ex)
            {
                raport.UstawBladOperacji("Weryfikacja certyfikatu nie powiodła się: " + ex.Message, ex, ex.InnerException);
                raport.WalidacjaLancuch = true;
                raport.WynikWalidacjiLancuch.UstawBlad("Weryfikacja certyfikatu nie powiodła się: " + ex.Message, ex);
            }
            return raport;
        }

        /// <summary>Odczytuje na nowo dane certyfikatu (z obiektu X.509 albo z bufora danych).</summary>
        public Certyfikat UZAL_ParametryCertyfikatu(Certyfikat certyfikat)
        {
            return new Certyfikat(certyfikat.CertyfikatX509 ?? new X509Certificate2(certyfikat.DaneCertyfikat));
        }

        /// <summary>Zapisuje magazyn zaufania z parametrów w magazynach certyfikatów użytkownika.</summary>
        public Wynik UZAL_RejestrujMagazynZaufania()
        {
            Wynik wynik = new Wynik();
            try
            {
                var lp = xListaParametrowLokalnych;
                Certyfikat.RejestrujCertyfikatyZMagazynuZaufania(lp.MagazynZaufaniaROOT, lp.MagazynZaufaniaCA, lp.MagazynZaufaniaCertyfikatKoncowy);
                Certyfikat.RejestrujCertyfikatyZMagazynuZaufania(lp.MagazynZaufaniaROOTeDowod, lp.MagazynZaufaniaCAeDowod, lp.MagazynZaufaniaCertyfikatKoncowyeDowod);
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się zarejestrować magazynu zaufania: " + ex.Message, ex);
            }
            return wynik;
        }

        /// <summary>Pobiera certyfikat(y) spod adresu i zapisuje je w magazynie "AddressBook" użytkownika.</summary>
        public Wynik UZAL_RejestrujCertyfikatZUSzSieci(string sAdres)
        {
            Wynik wynik = new Wynik();
            try
            {
                byte[] dane;
                using (var r = WebRequest.Create(sAdres).GetResponse())
                using (var ms = new MemoryStream())
                {
                    r.GetResponseStream().CopyTo(ms);
                    dane = ms.ToArray();
                }
                var certyfikaty = new X509Certificate2Collection();
                certyfikaty.Import(dane);
                var mag = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                mag.Open(OpenFlags.ReadWrite);
                mag.AddRange(certyfikaty);
                mag.Close();
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad("Nie udało się zarejestrować certyfikatu z adresu " + sAdres + ": " + ex.Message, ex);
            }
            return wynik;
        }

        #endregion

        #region Metody podpisu

        /// <summary>Metoda podpisu o nazwie (pusta nazwa: wybrana w parametrach); bez niej metoda domyślna.</summary>
        public Wynik UZAL_DajTypMetodyPodpisu(out MetodaPodpisu metodaPodpisu, string NazwaMetody)
        {
            Wynik wynik = new Wynik();
            var lp = xListaParametrowLokalnych;
            string nazwa = String.IsNullOrEmpty(NazwaMetody) ? lp.NazwaMetodyPodpisu : NazwaMetody;
            metodaPodpisu = lp.ListaMetodPodpisu == null ? null : lp.ListaMetodPodpisu.FirstOrDefault(m => String.Equals(m.Nazwa, nazwa, StringComparison.InvariantCultureIgnoreCase));
            if (metodaPodpisu != null)
            {
                wynik.UstawPoprawny();
                return wynik;
            }
            metodaPodpisu = new MetodaPodpisu();
            metodaPodpisu.Nazwa = lp.DomyslnaMetodaPodpisu.Nazwa;
            metodaPodpisu.Etykieta = lp.DomyslnaMetodaPodpisu.Etykieta;
            metodaPodpisu.tMetodaPodpis = lp.DomyslnaMetodaPodpisu.tMetodaPodpis;
            metodaPodpisu.PolitykaWalidacjiCertyfikat = lp.PolitykaWalidacjiDlaCertyfikatu;
            if (String.IsNullOrEmpty(nazwa))
                wynik.UstawPoprawny();
            else
                wynik.UstawBlad("Nie znaleziono metody podpisu: " + nazwa + ".");
            return wynik;
        }

        public Wynik UZAL_DajDaneMetodyPodpisu(out int iTypMetodyPodpisu, out string NazwaMetody, out string EtykietaMetody, string Nazwa)
        {
            MetodaPodpisu metoda;
            Wynik wynik = UZAL_DajTypMetodyPodpisu(out metoda, Nazwa);
            iTypMetodyPodpisu = (int)metoda.tMetodaPodpis;
            NazwaMetody = metoda.Nazwa;
            EtykietaMetody = metoda.Etykieta;
            return wynik;
        }

        #endregion

        #region Okna

        private class Rodzic : IWin32Window
        {
            public IntPtr Handle { get; set; }
        }

        private static DialogResult Pokaz(Form okno, ParametryOkna parametry)
        {
            if (parametry.KolorTla != System.Drawing.Color.Empty) okno.BackColor = parametry.KolorTla;
            okno.StartPosition = FormStartPosition.CenterScreen;
            if (parametry.PozycjonujOknoDelegate != null) parametry.PozycjonujOknoDelegate(okno);
            DialogResult wynik = parametry.UchwytOkna == IntPtr.Zero ? okno.ShowDialog() : okno.ShowDialog(new Rodzic { Handle = parametry.UchwytOkna });
            bAnuluj = wynik != DialogResult.OK;
            return wynik;
        }

        /// <summary>Okno z siatką właściwości obiektu i przyciskami OK/Anuluj (albo samym Zamknij).</summary>
        private static Form OknoWlasciwosci(string tytul, object obiekt, bool bTylkoDoOdczytu)
        {
            var okno = new Form { Text = tytul, ClientSize = new System.Drawing.Size(560, 520), MinimizeBox = false, ShowInTaskbar = false };
            var siatka = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = obiekt, ToolbarVisible = false };
            var dol = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80, Location = new System.Drawing.Point(380, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right, Visible = !bTylkoDoOdczytu };
            var anuluj = new Button { Text = bTylkoDoOdczytu ? "Zamknij" : "Anuluj", DialogResult = DialogResult.Cancel, Width = 80, Location = new System.Drawing.Point(468, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            dol.Controls.Add(ok);
            dol.Controls.Add(anuluj);
            okno.Controls.Add(siatka);
            okno.Controls.Add(dol);
            okno.AcceptButton = ok;
            okno.CancelButton = anuluj;
            return okno;
        }

        /// <summary>
        /// Pokazuje okno wskazanego typu. Okna list certyfikatów zwracają wybrany certyfikat (null po
        /// anulowaniu); okno metod podpisu ustawia wybraną metodę; okno parametrów zapisuje je po OK.
        /// </summary>
        public Wynik UZAL_PokazOkno(ParametryOkna parametryOkna, ref Certyfikat certyfikat)
        {
            Wynik wynik = new Wynik();
            var lp = xListaParametrowLokalnych;
            string tytul = String.IsNullOrEmpty(lp.NazwaProgramu) ? "UZAL" : lp.NazwaProgramu;
            try
            {
                switch (parametryOkna.TypOkna)
                {
                    case TypOkna.LISTA_CERTYFIKATOW:
                    case TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH:
                    case TypOkna.LISTA_CERTYFIKATOW_DRAMERO:
                    case TypOkna.LISTA_CERTYFIKATOW_EDOWOD:
                    case TypOkna.LISTA_CERTYFIKATOW_EZLA:
                        {
                            var mag = new X509Store(parametryOkna.TypOkna == TypOkna.LISTA_CERTYFIKATOW_DRAMERO ? StoreName.AddressBook : StoreName.My, StoreLocation.CurrentUser);
                            mag.Open(OpenFlags.ReadOnly);
                            var wazne = mag.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                            mag.Close();
                            var filtr = parametryOkna.Dane as CzyPokazacCertyfikatDelegat;
                            X509Certificate2 wybrany = SYVAFEN.KSIZUS.GUI.CERT.oknoWybor.Okno.Wybierz(wazne, filtr, tytul + " - wybór certyfikatu", parametryOkna.UchwytOkna, parametryOkna.KolorTla, parametryOkna.PozycjonujOknoDelegate);
                            bAnuluj = wybrany == null;
                            certyfikat = wybrany == null ? null : new Certyfikat(wybrany);
                            break;
                        }
                    case TypOkna.CERTYFIKAT:
                        if (certyfikat == null) throw new Exception("Nie wskazano certyfikatu.");
                        using (var okno = OknoWlasciwosci(tytul + " - certyfikat", certyfikat, true))
                            Pokaz(okno, parametryOkna);
                        break;
                    case TypOkna.WERYFIKACJA_CERTYFIKATU:
                        {
                            if (certyfikat == null) throw new Exception("Nie wskazano certyfikatu.");
                            Wynik w = UZAL_WeryfikujCertyfikat(certyfikat).OgolnyWynikWalidacji;
                            MessageBox.Show(w.Poprawny ? "Certyfikat jest poprawny." : w.Przyczyna, tytul, MessageBoxButtons.OK, w.Poprawny ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                            if (!w.Poprawny) return w;
                            break;
                        }
                    case TypOkna.PUNKTY_DYSTRYBUCJI_LIST_CRL:
                        using (var okno = OknoWlasciwosci(tytul + " - punkty dystrybucji list CRL", new { ListaCDP = lp.ListaCDP, FolderListCRL = lp.FolderListCRL }, true))
                            Pokaz(okno, parametryOkna);
                        break;
                    case TypOkna.LISTY_CRL:
                        {
                            SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = lp.FolderListCRL;
                            string plik = parametryOkna.Dane as string;
                            if (String.IsNullOrEmpty(plik)) plik = Directory.Exists(lp.FolderListCRL) ? Directory.GetFiles(lp.FolderListCRL, "*.crl").FirstOrDefault() : null;
                            if (plik == null) throw new Exception("Brak list CRL w folderze " + lp.FolderListCRL + ".");
                            SYVAFEN.KSIZUS.GUI.CRL.Lista.Okno.Przegladaj(SYVAFEN.KSIZUS.CRL.Lista.Wczytaj(plik, null), parametryOkna.UchwytOkna);
                            break;
                        }
                    case TypOkna.LISTY_TSL:
                    case TypOkna.LISTA_TSL_SZCZEGOLY:
                        {
                            SYVAFEN.KSIZUS.TSL.Definicje.Parametry.Magazyn.Katalog = lp.FolderListTSL;
                            string kraj = parametryOkna.Dane as string ?? "PL";
                            SYVAFEN.KSIZUS.GUI.TSL.Lista.Okno.Przegladaj(new SYVAFEN.KSIZUS.TSL.Lista(kraj).Wczytaj(), parametryOkna.UchwytOkna == IntPtr.Zero ? null : new Rodzic { Handle = parametryOkna.UchwytOkna }, null, parametryOkna.PozycjonujOknoDelegate);
                            break;
                        }
                    case TypOkna.PARAMETRY_LOKALNE:
                    case TypOkna.PARAMETRY_UZAL_KONSOLA:
                        {
                            if (parametryOkna.TypOkna == TypOkna.PARAMETRY_LOKALNE)
                                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(lp))
                                    if (ListaParametrow.ParametryUkrytePF(p.Name))
                                        ListaParametrow.setBrowsableProperty(lp, p.Name, false);
                            using (var okno = OknoWlasciwosci(tytul + " - parametry UZAL", lp, parametryOkna.TylkoDoOdczytu))
                            {
                                if (Pokaz(okno, parametryOkna) == DialogResult.OK)
                                    lp.Zapisz();
                                else if (!parametryOkna.TylkoDoOdczytu && sNazwaPlikuXML != null)
                                    lp.Wczytaj(sNazwaPlikuXML);
                            }
                            break;
                        }
                    case TypOkna.LISTA_METOD_PODPISU:
                        using (var okno = new MP.oknoWybor())
                        {
                            okno.lMetodPodpisu = lp.ListaMetodPodpisu ?? new List<MetodaPodpisu>();
                            if (Pokaz(okno, parametryOkna) == DialogResult.OK && okno.metodaPodpisu != null)
                                UZAL_UstawParametr(EnumObslugaParametrow.NAZWA_METODY_PODPISU, okno.metodaPodpisu.Nazwa);
                        }
                        break;
                    default:
                        wynik.UstawBlad("Nieobsługiwany typ okna: " + parametryOkna.TypOkna + ".");
                        return wynik;
                }
                wynik.UstawPoprawny();
            }
            catch (Exception ex)
            {
                wynik.UstawBlad(ex.Message, ex);
            }
            return wynik;
        }

        #endregion

        #region Aktualizacja list TSL i CRL

        public Wynik UZAL_StartAktListTSLCRL(IKomunikaty komunikaty = null)
        {
            return UZAL_StartAktListTSLCRL(new ParametryAktualizacji(), komunikaty);
        }

        /// <summary>Uruchamia w tle pobranie list TSL (z adresu EU TSL z parametrów) i list CRL (z punktów CDP).</summary>
        public Wynik UZAL_StartAktListTSLCRL(ParametryAktualizacji parametry, IKomunikaty komunikaty = null)
        {
            Wynik wynik = new Wynik();
            if (watekAktualizacji != null && watekAktualizacji.IsAlive)
            {
                wynik.UstawBlad("Aktualizacja list TSL i CRL już trwa.");
                return wynik;
            }
            bStopTSL = bStopCRL = false;
            var lp = xListaParametrowLokalnych;
            watekAktualizacji = new Thread(() =>
            {
                if (parametry.Tryb != TrybAktualizacjiTSL.NIE_AKTUALIZUJ && !bStopTSL)
                {
                    var tsl = new NGCrypt.NGCryptTSL();
                    bool ok = tsl.UstawParametry(lp.Adres_EU_TSL, lp.Timeout, lp.UzyjProxy, lp.BudujAdresProxy(), lp.ProxyUzytkownik, lp.ProxyHaslo, lp.FolderListTSL);
                    tsl.UstawFolderCRL(lp.FolderListCRL);
                    string filtr = parametry.Tryb == TrybAktualizacjiTSL.WSKAZANE && parametry.ListaWybranychKrajow != null ? String.Join(";", parametry.ListaWybranychKrajow) : "";
                    ok = ok && tsl.AktualizujTSL(filtr);
                    if (komunikaty != null) komunikaty.Informuj(ok ? "Zaktualizowano listy TSL." : tsl.OstatniKomunikatBladu(), !ok);
                }
                if (parametry.AktualizujListyCRL && !bStopCRL)
                {
                    var pobierz = SYVAFEN.KSIZUS.CRL.Lista.PobierzDane;
                    try
                    {
                        SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = lp.FolderListCRL;
                        SYVAFEN.KSIZUS.CRL.Lista.PobierzDane = (byte[] crl, out X509Certificate2 cert, out string adresCrl, out string adresOcsp, out object cdp, out object ocsp) =>
                            ListaCRL.PobierzDane(lp, crl, out cert, out adresCrl, out adresOcsp, out cdp, out ocsp);
                        SYVAFEN.KSIZUS.CRL.Narzedzia.Proces.Uaktualnij(() => ListaCRL.PunktyDystrybucji(lp));
                        if (komunikaty != null) komunikaty.Informuj("Zaktualizowano listy CRL.", false);
                    }
                    catch (Exception ex)
                    {
                        if (komunikaty != null) komunikaty.Informuj(ex.Message, true);
                    }
                    finally
                    {
                        SYVAFEN.KSIZUS.CRL.Lista.PobierzDane = pobierz;
                    }
                }
            });
            watekAktualizacji.IsBackground = true;
            watekAktualizacji.Start();
            wynik.UstawPoprawny();
            return wynik;
        }

        public Wynik UZAL_StopAktListTSLCRL()
        {
            return UZAL_StopAktListTSLCRL(true, true);
        }

        /// <summary>Zatrzymuje wskazane etapy aktualizacji, które jeszcze się nie rozpoczęły.</summary>
        public Wynik UZAL_StopAktListTSLCRL(bool bListyTSL, bool bListyCRL)
        {
            if (bListyTSL) bStopTSL = true;
            if (bListyCRL) bStopCRL = true;
            Wynik wynik = new Wynik();
            wynik.UstawPoprawny();
            return wynik;
        }

        #endregion

        #region Karta kryptograficzna

        public Wynik UZAL_StartKarta()
        {
            return new Wynik("Obsługa karty kryptograficznej (PKCS#11) nie jest dostępna; podpis używa certyfikatów z magazynu.");
        }

        public Wynik UZAL_StopKarta()
        {
            return new Wynik("Obsługa karty kryptograficznej (PKCS#11) nie jest dostępna.");
        }

        #endregion
    }
}
