using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// A backup package could not be built, read or restored.
    /// </summary>
    [Serializable]
    public class PackageException : Exception
    {
        /// <summary>Initializes the exception.</summary>
        public PackageException()
        {
        }

        /// <summary>Initializes the exception with its message.</summary>
        public PackageException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes the exception with its message and cause.</summary>
        public PackageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Deserializes the exception.</summary>
        protected PackageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
