using System;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// A failure of the report designer, with the report it was designing when known.
    /// </summary>
    [Serializable]
    public class DesignerException : Exception
    {
        public DesignerException(string message)
            : base(message)
        {
        }

        protected DesignerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string DesignReportFilePath { get; set; }

        public string DesignReportTitle { get; set; }
    }
}
