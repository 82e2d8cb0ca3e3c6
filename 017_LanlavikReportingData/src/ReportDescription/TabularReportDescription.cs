using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Serialization;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    ///     Tabular report description informations.
    /// </summary>
    public class TabularReportDescription
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="TabularReportDescription" /> class.
        /// </summary>
        public TabularReportDescription()
        {
            MarginLeft = 0d;
        }

        /// <summary>
        ///     Left margin
        /// </summary>
        [XmlIgnore]
        public Double MarginLeft { get; set; }

        /// <summary>
        ///     Left margin as string.
        ///     Format "R", Culture CultureInfo.InvariantCulture
        /// </summary>
        [XmlElement("MarginLeftString")]
        public String MarginLeftString
        {
            get
            {
                // The "R" format round-trips: parsing the output gives back the same double.
                // Example: 0.1 is written as "0.1".
                string result = MarginLeft.ToString("R", CultureInfo.InvariantCulture);
                return result;
            }
            // Parsing uses the invariant culture, so "1.5" and not "1,5". A null or malformed
            // value throws.
            set { MarginLeft = Double.Parse(value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Columns report descriptions.
        /// </summary>
        public Collection<TabularColumnReportDescription> Columns
        {
            get { return (_columns); }
        }

        /// <summary>
        ///     Groups report descriptions.
        /// </summary>
        public Collection<TabularGroupReportDescription> Groups
        {
            get { return (_groups); }
        }

        /// <summary>
        ///     OverColumns report descriptions.
        /// </summary>
        public Collection<TabularOverColumnDescription> OverColumns
        {
            get { return (_overColumns); }
        }

        /// <summary>
        ///     Lines report descriptions for report header.
        /// </summary>
        public Collection<TabularGroupLineDescription> HeaderLines
        {
            get { return (_headerLines); }
        }

        /// <summary>
        ///     Lines report descriptions for report footer.
        /// </summary>
        public Collection<TabularGroupLineDescription> FooterLines
        {
            get { return (_footerLines); }
        }

        #region Private Fields

        /// <summary>
        /// All collections are created once and are read-only references. Callers and deserializers
        /// add to them and never replace them.
        /// </summary>
        private readonly Collection<TabularColumnReportDescription> _columns =
            new Collection<TabularColumnReportDescription>();

        private readonly Collection<TabularGroupReportDescription> _groups =
            new Collection<TabularGroupReportDescription>();

        private readonly Collection<TabularOverColumnDescription> _overColumns =
            new Collection<TabularOverColumnDescription>();

        private readonly Collection<TabularGroupLineDescription> _headerLines =
            new Collection<TabularGroupLineDescription>();

        private readonly Collection<TabularGroupLineDescription> _footerLines =
            new Collection<TabularGroupLineDescription>();

        #endregion
    }
}
