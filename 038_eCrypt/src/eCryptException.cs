/*
 * Defines an exception type for this namespace, whose wrapping constructor appends the inner
 * exception's message to its own.
 */
using System;

namespace eCrypt
{
    public class eCryptException : Exception
    {
        #region Constructors
        public eCryptException() { }
        protected eCryptException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public eCryptException(string strInformation) : base(strInformation) { }
        /// <summary>
        /// For example, "Load failed" wrapping "Bad data" gives "Load failed: Bad data";
        /// innerException must be non-null because its Message is read.
        /// </summary>
        public eCryptException(string strInformation, Exception innerException) : base(strInformation + ": " + innerException.Message, innerException) { }
        #endregion
    }
}
