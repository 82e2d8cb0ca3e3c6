using System;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Request for the next document package of a report: the handler sets Package, and sets
    /// Context to what the next request must carry, or null when the document is complete.
    /// </summary>
    public class NeedDocumentPackageEventArgs : BehaviorEventArgs, IDisposable
    {
        /// <summary>
        /// The paging context that the previous package's handler returned; null on the first request.
        /// </summary>
        public ReportDataContext Context { get; set; }

        /// <summary>
        /// The index of the report asked for; -1 asks for the next one.
        /// </summary>
        public int ReportIndexNeed { get; set; }

        public DocumentPackage Package { get; set; }

        public void Dispose()
        {
            if (Package != null)
            {
                Package.Dispose();
                Package = null;
            }
        }
    }
}
