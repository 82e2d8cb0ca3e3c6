using System;
using System.Runtime.Serialization;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// A view refused a value or an edit because its validation failed (the faults are shown on the view).
    /// </summary>
    [Serializable]
    public class ValidationViewException : Exception
    {
        /// <summary>
        /// A refused validation.
        /// </summary>
        public ValidationViewException()
        {
        }

        /// <summary>
        /// A refused validation whose fault is <paramref name="message"/>.
        /// </summary>
        public ValidationViewException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A refused validation whose fault is <paramref name="message"/>, caused by <paramref name="innerException"/>.
        /// </summary>
        public ValidationViewException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization.
        /// </summary>
        protected ValidationViewException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
