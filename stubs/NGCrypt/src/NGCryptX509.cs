// Stands in for NGCrypt.NGCryptX509 of the outside library NGCrypt.dll: the certificate facts 027
// reads (CN, CA/root, qualified, e-ID and e-ZLA marks, CRL distribution points) and a chain check
// of one certificate on X509Chain, with the CRLs of the certificate stores and OCSP on request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Ocsp;
using Org.BouncyCastle.X509.Extension;
using BcCert = Org.BouncyCastle.X509.X509Certificate;

namespace NGCrypt
{
    public class NGCryptX509
    {
        const string OID_QC_STATEMENTS = "1.3.6.1.5.5.7.1.3";
        const string OID_QC_COMPLIANCE = "0.4.0.1862.1.1";
        const string OID_EDOWOD = "2.16.616.1.113672.1";
        const string OID_EZLA = "1.2.616.1.113768.1.3.1";

        byte[] dane;
        string komunikat = "";

        /// <summary>The moment the chain is checked at; DateTime.MinValue means now.</summary>
        public DateTime ValidateDateTime { get; set; }
        public bool IncludeCRL { get; set; }
        public bool IncludeOCSP { get; set; }
        /// <summary>OCSP responder; when empty the certificate's own AIA address is used.</summary>
        public string OCSP_Url { get; set; }

        public void Init(byte[] certyfikat)
        {
            dane = certyfikat;
        }

        public string GetErrorMessage()
        {
            return komunikat;
        }

        /// <summary>
        /// Builds the chain of the certificate given to Init at ValidateDateTime. Any chain fault
        /// (expired, untrusted root, revoked, no revocation data when CRL is asked for) fails it.
        /// </summary>
        public bool VerifyCertificate()
        {
            komunikat = "";
            if (dane == null)
            {
                komunikat = "Nie przekazano danych certyfikatu.";
                return false;
            }
            var cert = new X509Certificate2(dane);
            DateTime czas = ValidateDateTime == DateTime.MinValue ? DateTime.Now : ValidateDateTime;
            if (czas < cert.NotBefore || czas > cert.NotAfter)
            {
                komunikat = string.Format("Certyfikat nie jest ważny w dniu {0:yyyy-MM-dd HH:mm} (ważny od {1:yyyy-MM-dd} do {2:yyyy-MM-dd}).", czas, cert.NotBefore, cert.NotAfter);
                return false;
            }
            var lancuch = new X509Chain();
            lancuch.ChainPolicy.VerificationTime = czas;
            lancuch.ChainPolicy.RevocationMode = IncludeCRL ? X509RevocationMode.Offline : X509RevocationMode.NoCheck;
            lancuch.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
            bool ok = lancuch.Build(cert);
            var bledy = new List<string>();
            foreach (X509ChainElement el in lancuch.ChainElements)
                foreach (X509ChainStatus st in el.ChainElementStatus)
                    if (st.Status != X509ChainStatusFlags.NoError)
                        bledy.Add(OpisStatusu(st) + " (" + el.Certificate.Subject + ")");
            foreach (X509ChainStatus st in lancuch.ChainStatus)
                if (st.Status != X509ChainStatusFlags.NoError && !bledy.Any(b => b.StartsWith(OpisStatusu(st))))
                    bledy.Add(OpisStatusu(st));
            if (!ok || bledy.Count > 0)
            {
                komunikat = "Weryfikacja łańcucha certyfikatu nie powiodła się: " + string.Join("; ", bledy.Distinct());
                return false;
            }
            if (IncludeOCSP && lancuch.ChainElements.Count > 1)
                return SprawdzOCSP(cert, lancuch.ChainElements[1].Certificate);
            if (IncludeOCSP)
            {
                komunikat = "Brak certyfikatu wystawcy do zapytania OCSP.";
                return false;
            }
            return true;
        }

        static string OpisStatusu(X509ChainStatus st)
        {
            switch (st.Status)
            {
                case X509ChainStatusFlags.NotTimeValid: return "certyfikat wygasł lub nie jest jeszcze ważny";
                case X509ChainStatusFlags.UntrustedRoot: return "niezaufany certyfikat główny";
                case X509ChainStatusFlags.PartialChain: return "niepełny łańcuch (brak zaufanego wystawcy)";
                case X509ChainStatusFlags.Revoked: return "certyfikat unieważniony";
                case X509ChainStatusFlags.RevocationStatusUnknown:
                case X509ChainStatusFlags.OfflineRevocation: return "brak aktualnej listy CRL";
                case X509ChainStatusFlags.NotSignatureValid: return "niepoprawny podpis certyfikatu";
            }
            return string.IsNullOrEmpty(st.StatusInformation) ? st.Status.ToString() : st.StatusInformation.Trim();
        }

        /// <summary>Asks the OCSP responder (OCSP_Url, else the AIA address) for the status.</summary>
        bool SprawdzOCSP(X509Certificate2 cert, X509Certificate2 wystawca)
        {
            var parser = new Org.BouncyCastle.X509.X509CertificateParser();
            BcCert bc = parser.ReadCertificate(cert.RawData);
            BcCert bcW = parser.ReadCertificate(wystawca.RawData);
            string url = OCSP_Url;
            if (string.IsNullOrEmpty(url))
            {
                var aia = bc.GetExtensionValue(X509Extensions.AuthorityInfoAccess);
                if (aia != null)
                    foreach (AccessDescription ad in AuthorityInformationAccess.GetInstance(X509ExtensionUtilities.FromExtensionValue(aia)).GetAccessDescriptions())
                        if (ad.AccessMethod.Equals(AccessDescription.IdADOcsp))
                            url = ad.AccessLocation.Name.ToString();
            }
            if (string.IsNullOrEmpty(url))
            {
                komunikat = "Brak adresu usługi OCSP dla certyfikatu.";
                return false;
            }
            var gen = new OcspReqGenerator();
            var id = new CertificateID(CertificateID.HashSha1, bcW, bc.SerialNumber);
            gen.AddRequest(id);
            byte[] zapytanie = gen.Generate().GetEncoded();
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/ocsp-request";
            req.ContentLength = zapytanie.Length;
            using (var s = req.GetRequestStream()) s.Write(zapytanie, 0, zapytanie.Length);
            byte[] odp;
            using (var r = req.GetResponse())
            using (var ms = new MemoryStream())
            {
                Utils.CopyStream(r.GetResponseStream(), ms);
                odp = ms.ToArray();
            }
            var resp = new OcspResp(odp);
            if (resp.Status != OcspRespStatus.Successful)
            {
                komunikat = "Usługa OCSP zwróciła status " + resp.Status + ".";
                return false;
            }
            var basic = (BasicOcspResp)resp.GetResponseObject();
            foreach (SingleResp sr in basic.Responses)
            {
                if (!sr.GetCertID().SerialNumber.Equals(bc.SerialNumber)) continue;
                object status = sr.GetCertStatus();
                if (status == null) return true;
                komunikat = status is RevokedStatus ? "Certyfikat unieważniony (OCSP)." : "Status certyfikatu nieznany (OCSP).";
                return false;
            }
            komunikat = "Odpowiedź OCSP nie dotyczy certyfikatu.";
            return false;
        }

        #region Static certificate facts

        static BcCert Bc(X509Certificate2 c)
        {
            return new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(c.RawData);
        }

        static string CN(X500DistinguishedName dn)
        {
            foreach (string czesc in dn.Decode(X500DistinguishedNameFlags.UseNewLines).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
                if (czesc.Trim().StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
                    return czesc.Trim().Substring(3);
            return "";
        }

        public static string GetCertCN(X509Certificate2 c) { return CN(c.SubjectName); }

        public static string GetIssuerCN(X509Certificate2 c) { return CN(c.IssuerName); }

        /// <summary>ca: BasicConstraints says CA; root: self-issued and self-signed.</summary>
        public static bool IsCA(X509Certificate2 c, out bool ca, out bool root, out string blad)
        {
            ca = root = false; blad = "";
            try
            {
                BcCert bc = Bc(c);
                ca = bc.GetBasicConstraints() >= 0;
                if (bc.SubjectDN.Equivalent(bc.IssuerDN))
                {
                    try { bc.Verify(bc.GetPublicKey()); root = true; } catch { root = false; }
                }
                if (root) ca = true;
                return true;
            }
            catch (Exception ex) { blad = ex.Message; return false; }
        }

        /// <summary>QcCompliance statement (0.4.0.1862.1.1) in the QCStatements extension.</summary>
        public static bool IsQualified(X509Certificate2 c, out bool kwalifikowany, out string blad)
        {
            kwalifikowany = false; blad = "";
            try
            {
                Asn1OctetString ext = Bc(c).GetExtensionValue(new DerObjectIdentifier(OID_QC_STATEMENTS));
                if (ext != null)
                    foreach (Asn1Encodable e in Asn1Sequence.GetInstance(Asn1Object.FromByteArray(ext.GetOctets())))
                        if (Asn1Sequence.GetInstance(e)[0].ToString() == OID_QC_COMPLIANCE)
                            kwalifikowany = true;
                return true;
            }
            catch (Exception ex) { blad = ex.Message; return false; }
        }

        public static bool IsED(X509Certificate2 c, out bool znacznik, out string blad)
        {
            return MaPolityke(c, OID_EDOWOD, out znacznik, out blad);
        }

        public static bool IsEZLA(X509Certificate2 c, out bool znacznik, out string blad)
        {
            return MaPolityke(c, OID_EZLA, out znacznik, out blad);
        }

        /// <summary>A certificate policy equal to, or under, the given OID.</summary>
        static bool MaPolityke(X509Certificate2 c, string oid, out bool znacznik, out string blad)
        {
            znacznik = false; blad = "";
            try
            {
                Asn1OctetString ext = Bc(c).GetExtensionValue(X509Extensions.CertificatePolicies);
                if (ext != null)
                    foreach (Asn1Encodable e in Asn1Sequence.GetInstance(Asn1Object.FromByteArray(ext.GetOctets())))
                    {
                        string p = PolicyInformation.GetInstance(e).PolicyIdentifier.Id;
                        if (p == oid || p.StartsWith(oid + ".")) znacznik = true;
                    }
                return true;
            }
            catch (Exception ex) { blad = ex.Message; return false; }
        }

        /// <summary>The CRL distribution point URLs, each as "url|store" with the given store name.</summary>
        public static bool GetCDP(X509Certificate2 c, out List<string> cdp, out string blad, string magazyn)
        {
            cdp = new List<string>(); blad = "";
            try
            {
                Asn1OctetString ext = Bc(c).GetExtensionValue(X509Extensions.CrlDistributionPoints);
                if (ext == null) return true;
                foreach (DistributionPoint dp in CrlDistPoint.GetInstance(Asn1Object.FromByteArray(ext.GetOctets())).GetDistributionPoints())
                {
                    if (dp.DistributionPointName == null || dp.DistributionPointName.PointType != DistributionPointName.FullName) continue;
                    foreach (GeneralName gn in GeneralNames.GetInstance(dp.DistributionPointName.Name).GetNames())
                        if (gn.TagNo == GeneralName.UniformResourceIdentifier)
                            cdp.Add(gn.Name.ToString() + "|" + magazyn);
                }
                return true;
            }
            catch (Exception ex) { blad = ex.Message; return false; }
        }

        #endregion
    }
}
