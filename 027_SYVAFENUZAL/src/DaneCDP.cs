/*
 * Holds one locally configured CRL distribution point: the list's address, the name of the
 * certificate store to search, the issuer's DN and an authority key identifier. The four strings
 * appear in a property grid under one category. They are persisted through ISerializable, where
 * the deserializing constructor reads back exactly the keys that GetObjectData writes. ListaCRL
 * matches these records against a CRL's issuer DN or AKI and uses the store name to choose where
 * the issuer certificate is searched.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Informacje na temat punktów dystrubucji listy CRL 
    /// </summary>
    [Serializable]
    public class DaneCDP : ISerializable
    {
        private string sAdresURL;
        /// <summary>
        /// ListaCRL reads only the exact text "CA" as the CertificateAuthority store for the key
        /// identifier search, and any other value as Root.
        /// </summary>
        private string sNazwaMagazynuDocelowego;
        private string sDN;
        /// <summary>
        /// ListaCRL compares this with the Base64 of the CRL's authority key identifier extension
        /// octets, so it only matches when stored in that same Base64 form.
        /// </summary>
        private string sAKI;

        [Browsable(true)]
        [Category("Punkt CDP")]
        [DisplayName("Adres listy CRL")]
        [Description("Adres listy CRL")]
        public string AdresURL
        {
            get { return sAdresURL; }
            set { sAdresURL = value; }
        }

        [Browsable(true)]
        [Category("Punkt CDP")]
        [DisplayName("Nazwa magazynu docelowego")]
        [Description("Nazwa magazynu docelowego")]
        public string NazwaMagazynuDocelowego
        {
            get { return sNazwaMagazynuDocelowego; }
            set { sNazwaMagazynuDocelowego = value; }
        }

        [Browsable(true)]
        [Category("Punkt CDP")]
        [DisplayName("DN wystawcy")]
        [Description("DN wystawcy")]
        public string DNWystawcy
        {
            get { return sDN; }
            set { sDN = value; }
        }

        [Browsable(true)]
        [Category("Punkt CDP")]
        [DisplayName("Identyfikator klucza urzędu")]
        [Description("Identyfikator klucza urzędu")]
        public string AKI
        {
            get { return sAKI; }
            set { sAKI = value; }
        }

        public DaneCDP() { }

        public DaneCDP(string adres, string magazyn, string dn, string aki)
        {
            AdresURL = adres;
            NazwaMagazynuDocelowego = magazyn;
            DNWystawcy = dn;
            AKI = aki;
        }
        /// <summary>
        /// Reads the four values back under the same keys that GetObjectData writes; if a key is
        /// absent, GetValue throws a SerializationException.
        /// </summary>
        protected DaneCDP(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            this.AdresURL = (string)info.GetValue("AdresURL", typeof(string));
            this.NazwaMagazynuDocelowego = (string)info.GetValue("NazwaMagazynuDocelowego", typeof(string));
            this.DNWystawcy = (string)info.GetValue("DNWystawcy", typeof(string));
            this.AKI = (string)info.GetValue("AKI", typeof(string));
        }

        /// <summary>
        /// The LinkDemand limits direct callers to code holding the serialization formatter
        /// permission; null properties are written as null and read back as null.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("AdresURL", this.AdresURL);
            info.AddValue("NazwaMagazynuDocelowego", this.NazwaMagazynuDocelowego);
            info.AddValue("DNWystawcy", this.DNWystawcy);
            info.AddValue("AKI", this.AKI);
        }

        /// <summary>
        /// Joins address and store name with "|", so "a.crl" and "CA" give "a.crl|CA"; a null part
        /// becomes empty text.
        /// </summary>
        public string DajCiag()
        { return sAdresURL + "|" + sNazwaMagazynuDocelowego; }

        /// <summary>
        /// Returns a fixed label instead of the data, so every record shows the same text in a list
        /// or grid.
        /// </summary>
        public override string ToString()
        {
            return "Dane punktu CDP";
        }
    }
}
