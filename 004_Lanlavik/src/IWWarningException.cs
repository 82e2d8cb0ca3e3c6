using System;
using System.Runtime.Serialization;

namespace Lanlavik
{
    /// <summary>
    /// An operation refused for a reason the user is warned of (an empty message: the user was already told).
    /// </summary>
    [Serializable]
    public class IWWarningException : Exception
    {
        /// <summary>
        /// A refusal without message.
        /// </summary>
        public IWWarningException()
        {
        }

        /// <summary>
        /// A refusal whose warning is <paramref name="message"/>.
        /// </summary>
        public IWWarningException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A refusal whose warning is <paramref name="message"/>, caused by <paramref name="innerException"/>.
        /// </summary>
        public IWWarningException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization.
        /// </summary>
        protected IWWarningException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
