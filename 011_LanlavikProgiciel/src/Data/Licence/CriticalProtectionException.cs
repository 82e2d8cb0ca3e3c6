/*
 * Exception type with the usual four constructors, each passing straight to Exception. The
 * protected serialization constructor and [Serializable] let an instance be rebuilt after it is
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Exception levée quand une tentative de détournement est suspectée.
    /// </summary>
    [Serializable()]
    public class CriticalProtectionException : Exception
    {
        #region Constructeurs
        public CriticalProtectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CriticalProtectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Leaves the message to the Exception default.
        /// </summary>
        public CriticalProtectionException()
        {
        }

        protected CriticalProtectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
