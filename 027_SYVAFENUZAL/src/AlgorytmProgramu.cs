/*
 * Holds one system name and two parallel sets of signature settings, one for producing a signature
 * and one for checking it. Each set has a format, an external-signature flag, a cryptographic
 * algorithm and a hash algorithm. Designer attributes on the properties group them in a property
 * grid under "Główne", "Podpis" and "Weryfikacja". Custom serialization writes every setting under
 * a string key in GetObjectData and reads the same keys back in the protected constructor, so the
 * two key lists must stay in step. ToString returns a fixed label.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Algorytm programu generującego podpis i weryfikującego poprawność podpisu
    /// </summary>
    [Serializable]
    public class AlgorytmProgramu : ISerializable
    {
        #region Zmienne prywatne
        string xNazwaSystemu;
        /// <summary>
        /// Signing settings; the four fields from here down to xFormatWeryfikacja back the
        /// properties in the "Podpis" category.
        /// </summary>
        FormatPodpisu xFormatPodpis;
        bool xZewnetrzyPodpis;
        AlgorytmKryptograficzny xAlgorytmKryptograficznyPodpis;
        AlgorytmSkrotu xAlgorytmSkrotuPodpis;
        /// <summary>
        /// Verification settings mirror the signing ones field for field, so signing and
        /// verification can be configured independently.
        /// </summary>
        FormatPodpisu xFormatWeryfikacja;
        AlgorytmKryptograficzny xAlgorytmKryptograficznyWeryfikacja;
        AlgorytmSkrotu xAlgorytmSkrotuWeryfikacja;
        bool xZewnetrzyWeryfikacja;
        #endregion

        #region Właściwości

        #region Wspólne

        /// <summary>
        /// Nazwa systmu
        /// </summary>
        [Browsable(true),
         Category("Główne"),
         DisplayName("Nazwa systemu"),
         Description("Nazwa systemu")]
        public string NazwaSystemu
        {
            get { return xNazwaSystemu; }
            set { xNazwaSystemu = value; }
        }
        #endregion

        #region Podpisywanie
        /// <summary>
        /// Format podpisu programu generującego
        /// </summary>
        [Browsable(true),
         Category("Podpis"),
         DisplayName("Format podpisu"),
         Description("Format podpisu")]
        public FormatPodpisu
            FormatPodpis
        {
            get { return xFormatPodpis; }
            set { xFormatPodpis = value; }
        }

        /// <summary>
        /// Podpis zewnętrzny programu generującego
        /// </summary>
        [Browsable(true),
         Category("Podpis"),
         DisplayName("Podpis zewnętrzny"),
         Description("Podpis zewnętrzny")]
        public bool ZewnetrzyPodpis
        {
            get { return xZewnetrzyPodpis; }
            set { xZewnetrzyPodpis = value; }
        }

        /// <summary>
        /// Cryptographic algorithm used when signing. Its DisplayName matches the verification
        /// counterpart's, so in a property grid only the Category tells the two apart.
        /// </summary>
        [Browsable(true),
         Category("Podpis"),
         DisplayName("Algorytm kryptograficzny"),
         Description("Algorytm kryptograficzny")]
        public AlgorytmKryptograficzny AlgorytmKryptograficznyPodpis
        {
            get { return xAlgorytmKryptograficznyPodpis; }
            set { xAlgorytmKryptograficznyPodpis = value; }
        }

        /// <summary>
        /// Hash algorithm used when signing; it shares its DisplayName with
        /// AlgorytmSkrotuWeryfikacja and differs only by Category.
        /// </summary>
        [Browsable(true),
         Category("Podpis"),
         DisplayName("Algorytm skrótu"),
         Description("Algorytm skrótu")]
        public AlgorytmSkrotu AlgorytmSkrotuPodpis
        {
            get { return xAlgorytmSkrotuPodpis; }
            set { xAlgorytmSkrotuPodpis = value; }
        }
        #endregion

        #region Weryfikacja
        /// <summary>
        /// Format podpisu weryfikatora podpisu
        /// </summary>
        [Browsable(true),
         Category("Weryfikacja"),
         DisplayName("Format podpisu"),
         Description("Format podpisu")]
        public FormatPodpisu
            FormatWeryfikacja
        {
            get { return xFormatWeryfikacja; }
            set { xFormatWeryfikacja = value; }
        }

        /// <summary>
        /// Podpis zewnętrzny weryfikatora podpisu
        /// </summary>
        [Browsable(true),
         Category("Weryfikacja"),
         DisplayName("Podpis zewnętrzny"),
         Description("Podpis zewnętrzny")]
        public bool ZewnetrzyWeryfikacja
        {
            get { return xZewnetrzyWeryfikacja; }
            set { xZewnetrzyWeryfikacja = value; }
        }

        /// <summary>
        /// Cryptographic algorithm used when verifying; shown under "Weryfikacja" with the same
        /// label as the signing one.
        /// </summary>
        [Browsable(true),
         Category("Weryfikacja"),
         DisplayName("Algorytm kryptograficzny"),
         Description("Algorytm kryptograficzny")]
        public AlgorytmKryptograficzny AlgorytmKryptograficznyWeryfikacja
        {
            get { return xAlgorytmKryptograficznyWeryfikacja; }
            set { xAlgorytmKryptograficznyWeryfikacja = value; }
        }

        /// <summary>
        /// Hash algorithm used when verifying, paired with AlgorytmKryptograficznyWeryfikacja
        /// above.
        /// </summary>
        [Browsable(true),
         Category("Weryfikacja"),
         DisplayName("Algorytm skrótu"),
         Description("Algorytm skrótu")]
        public AlgorytmSkrotu AlgorytmSkrotuWeryfikacja
        {
            get { return xAlgorytmSkrotuWeryfikacja; }
            set { xAlgorytmSkrotuWeryfikacja = value; }
        }
        #endregion
        #endregion
        #region Konstruktory
        /// <summary>
        /// Leaves every field at its default: the name is null, both flags are false and the enum
        /// fields hold their zero value.
        /// </summary>
        public AlgorytmProgramu()
        { }

        /// <summary>
        /// Deserialization constructor that the formatter calls for ISerializable types. It is
        /// protected so derived classes can chain to it.
        /// </summary>
        protected AlgorytmProgramu(SerializationInfo info, StreamingContext context)
        {
            // A null info is rejected before any value is read, so nothing is left
            // half-initialised from it.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Each key here must match the one written in GetObjectData. GetValue throws a
            // SerializationException if a key is absent, so renaming a key breaks reading of data
            // stored under the old name.
            this.NazwaSystemu = (string)info.GetValue("NazwaSystemu", typeof(string));
            this.FormatPodpis = (FormatPodpisu)info.GetValue("FormatPodpis", typeof(FormatPodpisu));
            this.ZewnetrzyPodpis = (bool)info.GetValue("ZewnetrzyPodpis", typeof(bool));
            this.AlgorytmKryptograficznyPodpis = (AlgorytmKryptograficzny)info.GetValue("AlgorytmKryptograficznyPodpis", typeof(AlgorytmKryptograficzny));
            this.AlgorytmSkrotuPodpis = (AlgorytmSkrotu)info.GetValue("AlgorytmSkrotuPodpis", typeof(AlgorytmSkrotu));
            this.FormatWeryfikacja = (FormatPodpisu)info.GetValue("FormatWeryfikacja", typeof(FormatPodpisu));
            this.ZewnetrzyWeryfikacja = (bool)info.GetValue("ZewnetrzyWeryfikacja", typeof(bool));
            this.AlgorytmKryptograficznyWeryfikacja = (AlgorytmKryptograficzny)info.GetValue("AlgorytmKryptograficznyWeryfikacja", typeof(AlgorytmKryptograficzny));
            this.AlgorytmSkrotuWeryfikacja = (AlgorytmSkrotu)info.GetValue("AlgorytmSkrotuWeryfikacja", typeof(AlgorytmSkrotu));
        }
        #endregion

        #region Gets data
        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the SerializationFormatter
        /// permission. Without it, the call fails where code access security is enforced.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // All nine settings are written by name. Their order does not matter because the
            // constructor looks each one up by key, but the key strings themselves must not
            // change.
            info.AddValue("NazwaSystemu", this.NazwaSystemu);
            info.AddValue("FormatPodpis", this.FormatPodpis);
            info.AddValue("ZewnetrzyPodpis", this.ZewnetrzyPodpis);
            info.AddValue("AlgorytmKryptograficznyPodpis", this.AlgorytmKryptograficznyPodpis);
            info.AddValue("AlgorytmSkrotuPodpis", this.AlgorytmSkrotuPodpis);
            info.AddValue("FormatWeryfikacja", this.FormatWeryfikacja);
            info.AddValue("ZewnetrzyWeryfikacja", this.ZewnetrzyWeryfikacja);
            info.AddValue("AlgorytmKryptograficznyWeryfikacja", this.AlgorytmKryptograficznyWeryfikacja);
            info.AddValue("AlgorytmSkrotuWeryfikacja", this.AlgorytmSkrotuWeryfikacja);
        }
        #endregion

        /// <summary>
        /// Returns the same constant text whatever the settings are, so the label does not show
        /// which algorithms are chosen.
        /// </summary>
        public override string ToString()
        {
            return "Algorytm programu";
        }
    }
}
