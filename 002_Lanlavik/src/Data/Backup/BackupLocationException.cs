using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup could not be stored in (or read from) its location.
    /// </summary>
    [Serializable]
    public class BackupLocationException : Exception
    {
        /// <summary>Initializes the exception.</summary>
        public BackupLocationException()
        {
        }

        /// <summary>Initializes the exception with its message.</summary>
        public BackupLocationException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes the exception with its message and cause.</summary>
        public BackupLocationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Deserializes the exception.</summary>
        protected BackupLocationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
