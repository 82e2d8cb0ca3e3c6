/*
 * Plain XML-serialized settings for a header line spanning columns; PropertyNames starts as an
 * empty string rather than null.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    public class TabularOverColumnDescription
    {

        [XmlElement]
        public String Content { get; set; }

        [XmlElement]
        public String PropertyNames { 
            get
            {
                return _propertyNames;
            }
            set
            {
                _propertyNames = value;
            }
        }

        [XmlElement]
        public Int32 Fontsize { get; set; }

        [XmlElement]
        public Int32 BackgroundColor { get; set; }

        [XmlElement]
        public bool HasMultipleLines { get; set; } 

        /// <summary>
        /// The empty-string default means PropertyNames reads as "" until it is set.
        /// </summary>
        private String _propertyNames = string.Empty;

    }
}
