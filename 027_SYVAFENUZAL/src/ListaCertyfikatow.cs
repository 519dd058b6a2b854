/*
 * Holds one trust-store certificate as a Base64 string and carries it through binary serialization
 * and the property grid. Neither constructor nor setter decodes or checks the string.
 * GetObjectData writes the value under "CertyfikatX509" and the protected constructor reads it
 * back, so the two must keep the same key.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Pozycja magazynu zaufania: certyfikat X.509 zapisany w Base64 (DER). Zapisywana pod kluczem
    /// "CertyfikatX509", tak jak nazywa się właściwość.
    /// </summary>
    [Serializable]
    public class ListaCertyfikatow : ISerializable
    {
        private string sCertyfikatX509;

        public ListaCertyfikatow() { }

        public ListaCertyfikatow(string sCertyfikatBase64)
        {
            sCertyfikatX509 = sCertyfikatBase64;
        }

        protected ListaCertyfikatow(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            // SerializationInfo.GetValue throws when the key is absent, so data stored under any
            // other key cannot be read back.
            this.CertyfikatX509 = (string)info.GetValue("CertyfikatX509", typeof(string));
        }

        [Browsable(true)]
        [DisplayName("Certyfikat X.509")]
        [Description("Certyfikat X.509 (Base64)")]
        [Editor(typeof(CertSelector), typeof(UITypeEditor))]
        public string CertyfikatX509
        {
            get { return sCertyfikatX509; }
            set { sCertyfikatX509 = value; }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("CertyfikatX509", this.CertyfikatX509);
        }

        public override string ToString()
        {
            // The grid shows this fixed label for every entry, not any detail of the certificate.
            return "Certyfikat";
        }
    }
}
