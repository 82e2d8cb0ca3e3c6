using System;
using System.Runtime.Serialization;

namespace Lanlavik.IO
{
    /// <summary>
    /// Represents an exception encountered by file set.
    /// </summary>
    [Serializable]
    public class FileSetException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetException"/> class.
        /// </summary>
        public FileSetException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FileSetException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner exception.</param>
        public FileSetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetException"/> class.
        /// </summary>
        /// <param name="serialisationInfo">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected FileSetException(SerializationInfo serialisationInfo, StreamingContext context)
            : base(serialisationInfo, context)
        {
        }
    }
}
