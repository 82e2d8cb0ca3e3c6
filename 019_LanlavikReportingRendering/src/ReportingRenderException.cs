using System;
using System.Runtime.Serialization;



namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Exception specific for the Reporting layer
    /// </summary>
    [Serializable]
    public class ReportingRenderException : Exception
    {
        /// <summary>
        /// Constructor with no description to Exception.
        /// </summary>
        public ReportingRenderException()
            : base("A default exception was triggered.")
        {
        }

        /// <summary>
        /// Constructor with only the exception description.
        /// </summary>
        /// <param name="message">Description of the exception.</param>
        public ReportingRenderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor with the exception description and the reason of the exception.
        /// </summary>
        /// <param name="message">Description of the exception.</param>
        /// <param name="innerException">Reason of the exception.</param>
        public ReportingRenderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor the formatter calls to rebuild the exception in another
        /// process or domain. Without it, deserializing a ReportingRenderException fails. It is
        /// protected so derived exceptions can chain to it, and message and inner exception come
        /// back through the base.
        /// </summary>
        protected ReportingRenderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

    }
}
