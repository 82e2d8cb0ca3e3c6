using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// The drive of a backup workspace is not supported (not ready, or a medium that cannot be used).
    /// </summary>
    [Serializable]
    public class WorkSpaceNoSupportException : WorkSpaceException
    {
        /// <summary>Initializes the exception.</summary>
        public WorkSpaceNoSupportException()
        {
        }

        /// <summary>Initializes the exception with its message.</summary>
        public WorkSpaceNoSupportException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes the exception with its message and cause.</summary>
        public WorkSpaceNoSupportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes the exception from serialized data.</summary>
        protected WorkSpaceNoSupportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
