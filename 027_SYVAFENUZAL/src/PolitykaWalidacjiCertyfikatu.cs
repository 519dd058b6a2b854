/*
 * Holds the three settings that UZAL.UZAL_WeryfikujCertyfikat reads: the verification mode, and
 * whether the chain check uses CRL lists and OCSP. The parameterless constructor gives TSL plus
 * chain, with CRL and without OCSP. XmlSerializer needs that public parameterless constructor.
 * UZAL also falls back to such an instance when no policy is configured. The ISerializable pair
 * must write and read the same three keys.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Sposób weryfikacji certyfikatu: tryb (TSL, łańcuch, magazyn zaufania) oraz czy sprawdzać listy
    /// CRL i OCSP. Zapisywana w pliku parametrów (XmlSerializer) i w metodach podpisu (ISerializable).
    /// </summary>
    [Serializable]
    public class PolitykaWalidacjiCertyfikatu : ISerializable
    {
        private TrybWeryfikacjiCertyfikatu tTryb;
        private bool bUzyjListCRL;
        private bool bUzyjOCSP;

        [Browsable(true)]
        [DisplayName("Tryb weryfikacji"), Description("Tryb weryfikacji certyfikatu")]
        public TrybWeryfikacjiCertyfikatu TrybWeryfikacji
        {
            get { return tTryb; }
            set { tTryb = value; }
        }

        [Browsable(true)]
        [DisplayName("Sprawdzaj listy CRL"), Description("Sprawdzaj listy CRL")]
        public bool UzyjListCRL
        {
            get { return bUzyjListCRL; }
            set { bUzyjListCRL = value; }
        }

        [Browsable(true)]
        [DisplayName("Sprawdzaj OCSP"), Description("Sprawdzaj status certyfikatu w usłudze OCSP")]
        public bool UzyjOCSP
        {
            get { return bUzyjOCSP; }
            set { bUzyjOCSP = value; }
        }

        /// <summary>Domyślnie: TSL i łańcuch, z listami CRL, bez OCSP.</summary>
        public PolitykaWalidacjiCertyfikatu()
            : this(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL_I_LANCUCH, true, false)
        {
        }

        /// <summary>
        /// Also used by the parameterless constructor. The two flags count only in modes that
        /// include the chain check, because UZAL reads them only then.
        /// </summary>
        public PolitykaWalidacjiCertyfikatu(TrybWeryfikacjiCertyfikatu tryb, bool bUzyjCRL, bool bUzyjOCSP)
        {
            this.tTryb = tryb;
            this.bUzyjListCRL = bUzyjCRL;
            this.bUzyjOCSP = bUzyjOCSP;
        }

        /// <summary>
        /// Reads back the three keys written by GetObjectData. Names and types must stay in step,
        /// because GetValue and GetBoolean throw on a missing key.
        /// </summary>
        protected PolitykaWalidacjiCertyfikatu(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            this.tTryb = (TrybWeryfikacjiCertyfikatu)info.GetValue("TrybWeryfikacji", typeof(TrybWeryfikacjiCertyfikatu));
            this.bUzyjListCRL = info.GetBoolean("UzyjListCRL");
            this.bUzyjOCSP = info.GetBoolean("UzyjOCSP");
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // The mode is stored as the enum value itself, so the enum type must be resolvable
            // when the data is deserialized.
            info.AddValue("TrybWeryfikacji", this.tTryb);
            info.AddValue("UzyjListCRL", this.bUzyjListCRL);
            info.AddValue("UzyjOCSP", this.bUzyjOCSP);
        }

        public override string ToString()
        {
            return "Polityka walidacji certyfikatu";
        }
    }
}
