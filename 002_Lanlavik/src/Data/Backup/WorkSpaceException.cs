using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup workspace (a folder where backups are searched, written or removed) cannot be used.
    /// </summary>
    [Serializable]
    public class WorkSpaceException : Exception
    {
        /// <summary>Initializes the exception.</summary>
        public WorkSpaceException()
        {
        }

        /// <summary>Initializes the exception with its message.</summary>
        public WorkSpaceException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes the exception with its message and cause.</summary>
        public WorkSpaceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes the exception from serialized data.</summary>
        protected WorkSpaceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
