/*
 * Wraps a single issuer DN string so it can be shown in a property grid and serialized under the
 * key "DNWystawcy", which the protected constructor reads back. ToString returns a fixed label,
 * not the DN itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SYVAFEN.UZAL
{
    [Serializable]
    public class ListaNazwDN : ISerializable
    {
        private string sWartoscTekst;

        public ListaNazwDN() { }

        /// <summary>
        /// The text is stored as given, including null, and is what DNWystawcy returns.
        /// </summary>
        public ListaNazwDN(string sTekst)
        {
            sWartoscTekst = sTekst;
        }
        /// <summary>
        /// An absent DNWystawcy key makes GetValue throw a SerializationException.
        /// </summary>
        protected ListaNazwDN(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");

            this.DNWystawcy = (string)info.GetValue("DNWystawcy", typeof(string));
        }

        [Browsable(true)]
        [DisplayName("DN wystawcy")]
        [Description("DN wystawcy")]
        public string DNWystawcy
        {
            get {return sWartoscTekst; }
            set {sWartoscTekst = value;}
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("DNWystawcy", this.DNWystawcy);
        }

        public override string ToString()
        {
            return "DN wystawcy";         
        }
    }
}
