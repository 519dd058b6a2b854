// Stands in for NGCryptSign.XMLDSigBase of the outside library NGCryptSign.dll: loads an XML
// document holding an XML-DSig / XAdES signature, verifies it with SignedXml against the
// certificate in its KeyInfo, and exposes the XAdES signing time the way 001 reads it
// (xDSSignature.ReferencedObject.QProp.sigProp.sigProp.sigTime.SigDate).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace NGCryptSign
{
    public class XMLDSigBase
    {
        XmlDocument dokument;

        public DSSignature xDSSignature { get; private set; }

        public void Load(string sciezka)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            d.Load(sciezka);
            Load(d);
        }

        public void Load(Stream strumien, string nazwa)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            d.Load(strumien);
            Load(d);
        }

        public void Load(byte[] dane, string nazwa)
        {
            Load(new MemoryStream(dane), nazwa);
        }

        public void Load(XmlDocument d)
        {
            dokument = d;
            xDSSignature = null;
        }

        /// <summary>Checks the first signature of the document; throws when it is missing or wrong.</summary>
        public bool Verify()
        {
            if (dokument == null) throw new InvalidOperationException("Nie wczytano dokumentu.");
            var podpis = dokument.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
            if (podpis == null) throw new Exception("Dokument nie zawiera podpisu XML.");
            var sx = new PodpisXml(dokument);
            sx.LoadXml(podpis);
            X509Certificate2 cert = null;
            foreach (KeyInfoClause k in sx.KeyInfo)
                if (k is KeyInfoX509Data && ((KeyInfoX509Data)k).Certificates.Count > 0)
                    cert = (X509Certificate2)((KeyInfoX509Data)k).Certificates[0];
            if (cert == null) throw new Exception("Podpis nie zawiera certyfikatu.");
            if (!sx.CheckSignature(cert, true)) throw new Exception("Podpis XML jest niepoprawny.");

            XmlElement czas = podpis.GetElementsByTagName("SigningTime", Xades).OfType<XmlElement>().FirstOrDefault();
            xDSSignature = new DSSignature();
            xDSSignature.ReferencedObject.QProp.sigProp.sigProp.sigTime.SigDate = czas == null ? null : czas.InnerText;
            return true;
        }

        public const string Xades = "http://uri.etsi.org/01903/v1.3.2#";

        /// <summary>SignedXml that also finds Id targets inside the signature's own objects (XAdES SignedProperties).</summary>
        class PodpisXml : SignedXml
        {
            public PodpisXml(XmlDocument d) : base(d) { }
            public override XmlElement GetIdElement(XmlDocument d, string id)
            {
                return base.GetIdElement(d, id)
                    ?? d.SelectNodes("//*[@Id]").OfType<XmlElement>().FirstOrDefault(e => e.GetAttribute("Id") == id);
            }
        }
    }

    public class DSSignature { public DSObject ReferencedObject = new DSObject(); }
    public class DSObject { public QualifyingProperties QProp = new QualifyingProperties(); }
    public class QualifyingProperties { public SignedProperties sigProp = new SignedProperties(); }
    public class SignedProperties { public SignedSignatureProperties sigProp = new SignedSignatureProperties(); }
    public class SignedSignatureProperties { public SigningTime sigTime = new SigningTime(); }
    public class SigningTime { public string SigDate; }
}
