/*
 * Exception type for licence format problems, with the standard message, inner-exception,
 * parameterless and serialization constructors, all deferring to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Exception levée quand le format de la licence
    /// </summary>
    [Serializable()]
    public class LicenceFormatException : Exception
    {
        #region Constructeurs
        public LicenceFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public LicenceFormatException(string message)
            : base(message)
        {
        }

        public LicenceFormatException()
        {
        }

        /// <summary>
        /// Needed alongside [Serializable] so the exception can be rebuilt after being serialized.
        /// </summary>
        protected LicenceFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
