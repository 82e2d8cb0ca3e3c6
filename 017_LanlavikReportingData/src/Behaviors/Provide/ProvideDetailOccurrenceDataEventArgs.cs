/*
 * Provide-side arguments for a detail-iteration occurrence. The base copies the occurrence data,
 * and this constructor adds the request's Wording and merges its business result.
 */
using System;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideDetailOccurrenceDataEventArgs : ProvideOccurrenceDataEventArgs<IterationDetail>
    {
        #region Properties

        /// <summary>
        /// Starts as the request's wording and stays settable by handlers.
        /// </summary>
        public string Wording { get; set; }

        #endregion

        #region Constructors

        public ProvideDetailOccurrenceDataEventArgs(NeedDetailOccurrenceDataEventArgs needArgs)
            : base(needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            this.Wording = needArgs.Wording;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
