/*
 * Holds one locally configured OCSP entry: the responder address, a key fingerprint and the
 * issuer's DN. It is shown in a property grid and persisted through ISerializable, using the same
 * keys in both directions. ListaCRL picks an entry only when its issuer DN exactly equals the CRL
 * issuer's decoded name, and then takes the address from it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    [Serializable]
    public class DaneOCSP : ISerializable
    {
        private string sAdresOCSP;
        /// <summary>
        /// ListaCRL never reads this when matching entries; only the DN takes part there.
        /// </summary>
        private string sOdcisk;
        private string sDNWystawcy;

        [Browsable(true)]
        [Category("Dane OCSP")]
        [DisplayName("Adres serwera OCSP")]
        [Description("Adres serwera OCSP")]
        public string AdresOCSP
        {
            get { return sAdresOCSP; }
            set { sAdresOCSP = value; }
        }

        [Browsable(true)]
        [Category("Dane OCSP") ]
        [DisplayName("Odcisk klucza" ) ]
        [Description("Odcisk klucza" ) ]
        public string OdciskKlucza
        {
            get { return sOdcisk;}
            set { sOdcisk = value;}
        }

        [Browsable(true)]
        [Category("Dane OCSP") ]
        [DisplayName("DN wystawcy")]
        [Description("DN wystawcy" ) ]
        public string DNWystawcy
        {
            get { return sDNWystawcy;}
            set { sDNWystawcy = value;}
        }

        public DaneOCSP() { }

        public DaneOCSP(string adres, string odcisk, string dnwyst) 
        {
            this.AdresOCSP = adres;
            this.OdciskKlucza = odcisk;
            this.DNWystawcy = dnwyst;
        }
        /// <summary>
        /// Reads back the three values under the keys that GetObjectData writes; an absent key
        /// makes GetValue throw a SerializationException.
        /// </summary>
        protected DaneOCSP(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            this.AdresOCSP = (string) info.GetValue("AdresOCSP", typeof(string));
            this.OdciskKlucza = (string)info.GetValue("OdciskKlucza", typeof(string));
            this.DNWystawcy = (string)info.GetValue("DNWystawcy", typeof(string));
        }

        /// <summary>
        /// Writes the three strings as they are, so null values come back as null after
        /// deserialization.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("AdresOCSP", this.AdresOCSP);
            info.AddValue("OdciskKlucza", this.OdciskKlucza);
            info.AddValue("DNWystawcy", this.DNWystawcy);
        }
        /// <summary>
        /// A fixed label, so every entry shows the same text in a list or grid.
        /// </summary>
        public override string ToString()
        { return "Dane OCSP"; }
    }
}
