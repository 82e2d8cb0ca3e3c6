using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Tabular group report description informations.
    /// </summary>
    public class TabularGroupReportDescription
    {
        /// <summary>
        /// Group font size.
        /// </summary>
        [XmlElement]
        public Int32 FontSize { get; set; }

        /// <summary>
        /// Group background color.
        /// </summary>
        [XmlElement]
        public Int32 BackgroundColor { get; set; }

        /// <summary>
        /// Property name of Iteration Break.
        /// </summary>
        [XmlElement]
        public String PropertyName { get; set; }

        [XmlElement]
        public ColumnDataType DataType { get; set; }

        [XmlElement]
        public Boolean HasBottomLevel { get; set; }

        /// <summary>
        /// Group bottom lines descriptions.
        /// </summary>
        public Collection<TabularGroupLineDescription> BottomLines
        {
            get { return (_bottomLines); }
        }
        /// <summary>
        /// Group upper lines descriptions.
        /// </summary>
        public Collection<TabularGroupLineDescription> UpperLines
        {
            get { return (_upperLines); }
        }

        private readonly Collection<TabularGroupLineDescription> _bottomLines =
            new Collection<TabularGroupLineDescription>();

        /// <summary>
        /// XmlSerializer ignores private fields, so this attribute has no effect on serialization.
        /// Upper lines are serialized through the UpperLines getter.
        /// </summary>
        [XmlElement]
        private readonly Collection<TabularGroupLineDescription> _upperLines =
            new Collection<TabularGroupLineDescription>();


    }

}
