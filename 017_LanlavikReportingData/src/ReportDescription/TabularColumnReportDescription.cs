/*
 * Column settings for a tabular report, serialized as XML elements. PropertyName can be given a
 * non-empty value only once, while every other setting stays freely writable.
 */
using System.Xml.Serialization;
using System;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Tabular column report description informations.
    /// </summary>
    public class TabularColumnReportDescription
    {
        /// <summary>
        /// Font size of the column.
        /// </summary>
        [XmlElement]
        public Int32 FontSize { get; set; }


        [XmlElement]
        public TextAlignment Alignment { get; set; }

        [XmlElement]
        public TextAlignment TitleAlignment { get; set; }

        [XmlElement]
        public ColumnDataType DataType { get; set; }

        [XmlElement]
        public Int32 Width { get; set; }

        [XmlElement]
        public Boolean HeaderTextWrapping { get; set; }

        [XmlElement]
        public Boolean CellTextWrapping { get; set; }

        [XmlElement]
        public Boolean FooterTextWrapping { get; set; }

        [XmlElement]
        public String Header { get; set; }

        [XmlElement]
        public String PropertyName
        {
            get
            {
                return _propertyName;
            }

            // The lock engages only once a non-empty value is stored: setting null or "" leaves
            // the property open, but once it holds "Amount", any further assignment throws, even
            // of "Amount" again. XML deserialization sets it through this same setter.
            set
            {
                if (!string.IsNullOrEmpty(_propertyName))
                    throw new NotSupportedException("The value is already initialized, It is render immutable after first initialization.");
                _propertyName = value;
            }
        }

        private string _propertyName;
    }
}
