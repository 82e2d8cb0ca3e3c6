/*
 * Provide-side arguments for unique fields. It passes the request's fields data and report to the
 * base, which rejects a null report, then merges the request's business result.
 */
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideUniqueFieldsDataEventArgs : NeedReportFieldsDataEventArgs
    {
        #region Constructors

        public ProvideUniqueFieldsDataEventArgs(NeedUniqueFieldsDataEventArgs needArgs)
            : base(needArgs.FieldsData, needArgs.Report)
        {
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
