using System;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Represents the report data.
    /// </summary>
    [DataContract]
    public class ReportDataContext
    {
        /// <summary>
        /// Gets or sets the name of the report.
        /// </summary>
        /// <value>The name of the report.</value>
        [DataMember]
        internal string ReportName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the iteration xml name.
        /// </summary>
        /// <value>The name of the iteration for xml purpose.</value>
        [DataMember]
        internal String IterationName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the iteration id, if this context is an iteration.
        /// </summary>
        /// <value>The iteration id.</value>
        [DataMember]
        internal String IterationId
        {
            get;
            set;
        }
    }
}
