// Stand-in for the native COM library SCertificatesLib (certificate-chain engine) that 051 calls,
// with the members 051 uses. The chain is built with X509Chain; the trusted CAs and the CRLs come
// from the configuration file (SetConfigFile):
//   <konfiguracja><CA plik="ca.cer"/><CRL plik="ca.crl"/></konfiguracja>   (paths relative to it)
// Revocation is checked against those CRLs (no network: OCSP is not asked).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace SCertificatesLib
{
    public enum CERTIFCATE_REVOCATION_CHECK_MODE { OCSP_AND_CRL }

    public interface VCertificateChain
    {
        void SetConfigFile(string path);
        void BuildCertificateChain(ref byte certificate, uint length, CERTIFCATE_REVOCATION_CHECK_MODE mode, DateTime time);
        void VerifyAndReportCertChain(CertVerificationReportTree report);
        /// <summary>True when the root of the built chain is one of the CAs of the configuration.</summary>
        bool CAOnList { get; }
    }

    public class VCertificateChainClass : VCertificateChain
    {
        private readonly List<X509Certificate2> m_CA = new List<X509Certificate2>();
        private readonly List<Mono.Security.X509.X509Crl> m_Crl = new List<Mono.Security.X509.X509Crl>();
        private X509Chain m_Chain;
        private DateTime m_Time;

        public void SetConfigFile(string path)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(path);
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            m_CA.Clear();
            m_Crl.Clear();
            foreach (XmlElement e in xd.GetElementsByTagName("CA"))
                m_CA.Add(new X509Certificate2(Path.Combine(dir, e.GetAttribute("plik"))));
            foreach (XmlElement e in xd.GetElementsByTagName("CRL"))
                m_Crl.Add(new Mono.Security.X509.X509Crl(File.ReadAllBytes(Path.Combine(dir, e.GetAttribute("plik")))));
        }

        public unsafe void BuildCertificateChain(ref byte certificate, uint length, CERTIFCATE_REVOCATION_CHECK_MODE mode, DateTime time)
        {
            byte[] raw = new byte[length];
            fixed (byte* p = &certificate)
            {
                System.Runtime.InteropServices.Marshal.Copy((IntPtr)p, raw, 0, (int)length);
            }
            m_Time = time;
            m_Chain = new X509Chain();
            m_Chain.ChainPolicy.ExtraStore.AddRange(m_CA.ToArray());
            m_Chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck; // checked below against the configured CRLs
            m_Chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
            m_Chain.ChainPolicy.VerificationTime = time;
            m_Chain.Build(new X509Certificate2(raw));
        }

        public bool CAOnList
        {
            get
            {
                if (m_Chain == null || m_Chain.ChainElements.Count == 0) return false;
                X509Certificate2 root = m_Chain.ChainElements[m_Chain.ChainElements.Count - 1].Certificate;
                return m_CA.Exists(c => c.Thumbprint == root.Thumbprint);
            }
        }

        public void VerifyAndReportCertChain(CertVerificationReportTree report)
        {
            CertVerificationReportTreeClass r = (CertVerificationReportTreeClass)report;
            List<string> errors = new List<string>();
            int n = m_Chain == null ? 0 : m_Chain.ChainElements.Count;
            r.NoFullChain = n == 0 || m_Chain.ChainElements[n - 1].Certificate.Subject != m_Chain.ChainElements[n - 1].Certificate.Issuer;
            if (n > 0)
            {
                foreach (X509ChainStatus s in m_Chain.ChainStatus)
                {
                    // An unknown root is accepted when it is one of the configured CAs.
                    if (s.Status == X509ChainStatusFlags.UntrustedRoot && CAOnList) continue;
                    errors.Add(s.Status + ": " + s.StatusInformation.Trim());
                }
                // Each certificate below the root is looked up in a CRL of its issuer.
                for (int i = 0; i < n - 1; i++)
                {
                    X509Certificate2 cert = m_Chain.ChainElements[i].Certificate;
                    Mono.Security.X509.X509Certificate issuer = new Mono.Security.X509.X509Certificate(m_Chain.ChainElements[i + 1].Certificate.RawData);
                    Mono.Security.X509.X509Crl crl = m_Crl.Find(c => c.IssuerName == issuer.SubjectName && c.VerifySignature(issuer));
                    if (crl == null || crl.NextUpdate < m_Time)
                    {
                        r.CrlPresent = true;
                        errors.Add("Brak aktualnej listy CRL dla " + cert.Subject);
                    }
                    else if (crl.GetCrlEntry(new Mono.Security.X509.X509Certificate(cert.RawData)) != null)
                    {
                        r.Revocation = true;
                        errors.Add("Certyfikat unieważniony: " + cert.Subject);
                    }
                }
            }
            else
            {
                errors.Add("Nie zbudowano łańcucha certyfikatów.");
            }
            r.VerifyStatus = n > 0 && errors.Count == 0;
            r.VerifyChainError = String.Join("; ", errors.ToArray());
        }
    }

    public interface CertVerificationReportTree
    {
        string VerifyChainError { get; }
        /// <summary>True when no current CRL was found for a certificate of the chain.</summary>
        bool CrlPresent { get; }
        bool Revocation { get; }
        bool VerifyStatus { get; }
        bool NoFullChain { get; }
    }

    public class CertVerificationReportTreeClass : CertVerificationReportTree
    {
        public string VerifyChainError { get; internal set; }
        public bool CrlPresent { get; internal set; }
        public bool Revocation { get; internal set; }
        public bool VerifyStatus { get; internal set; }
        public bool NoFullChain { get; internal set; }
    }
}
