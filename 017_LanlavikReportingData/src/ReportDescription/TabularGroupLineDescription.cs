using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Tabular group line report descriptions.
    /// </summary>
    public class TabularGroupLineDescription
    {
        #region Public Properties

        /// <summary>
        /// Text line (content).
        /// </summary>
        public String TextLine { get; set; }

        /// <summary>
        /// Totals report descriptions.
        /// </summary>
        public Collection<TabularTotalDescription> Totals
        {
            get { return (_totals); }
        }

        #endregion

        #region Private Field

        private readonly Collection<TabularTotalDescription> _totals =
            new Collection<TabularTotalDescription>();

        #endregion

    }

}
