/*
 * Abstract base for field-data requests tied to a report. The fields data goes to the base class,
 * and a null report throws ArgumentNullException, so Report is never null once an instance is
 * built.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public abstract class NeedReportFieldsDataEventArgs : NeedFieldsDataEventArgs
    {
        #region Properties

        public Report Report { get; private set; }

        #endregion

        #region Constructors

        public NeedReportFieldsDataEventArgs(IEnumerable<FieldData> fieldsData, Report report)
            : base (fieldsData)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            this.Report = report;
        }

        #endregion
    }
}
