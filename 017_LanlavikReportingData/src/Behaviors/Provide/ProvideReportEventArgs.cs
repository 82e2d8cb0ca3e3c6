/*
 * Hands a loaded report on to provide-side handlers. The data context, report name, report stream
 * and document completion flag come from the request, whose business result is merged in. A null
 * request throws ArgumentNullException.
 */
using System;
using System.IO;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideReportEventArgs : BehaviorEventArgs
    {
        #region Properties

        public ReportDataContext Context { get; private set; }
        
        public string ReportName { get; private set; }
        
        public Stream ReportStream { get; private set; }
        
        public bool IsDocumentCompleted { get; private set; }

        #endregion

        #region Constructors

        public ProvideReportEventArgs(NeedReportEventArgs needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            this.Context = needArgs.Context;
            this.ReportName = needArgs.ReportName;
            // The stream is shared by reference with the request, so it is the same open object
            // the request handler supplied.
            this.ReportStream = needArgs.ReportStream;
            this.IsDocumentCompleted = needArgs.IsDocumentCompleted;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
