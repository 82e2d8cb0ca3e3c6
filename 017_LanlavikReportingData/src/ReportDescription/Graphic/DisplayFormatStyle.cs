/*
 * Holds a display-format label, a string value and a field type, and writes them as a
 * DisplayFormat element with a Type attribute and Label and Value children. The type text comes
 * from Enum.Format, or from a text prefixed with "FieldType_" if that call throws. Id is always
 * the empty string.
 */
using System;
using System.Globalization;
using System.Xml;

using Lanlavik.Reporting.Data.IO.ReportData;
using LanlavikRD = Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    public class DisplayFormatStyle : IReportDataWriterItem
    {
        private readonly string _label;
        private LanlavikRD.FieldType _type;

        public string Value
        {
            get;
            set;
        }

        public LanlavikRD.FieldType FieldType
        {
            get { return _type; }
        }

        public string Label
        {
            get { return _label; }
        }

        /// <summary>
        /// This form sets Value to the empty string rather than null.
        /// </summary>
        public DisplayFormatStyle(string label, LanlavikRD.FieldType type)
            : this(label, type, string.Empty)
        {            
        }

        public DisplayFormatStyle(string label, LanlavikRD.FieldType type, string value)
        {
            _label = label;
            _type = type;
            Value = value;
        }

        /// <summary>
        /// Constant empty Id, so any two instances compare equal wherever Ids are matched, as in
        /// ReportDataWriter.BeginList.
        /// </summary>
        public string Id
        {
            get
            {
                return string.Empty;
            }
        }

        public void SerializeXmlItem(XmlWriter writer)
        {
            string fieldType = string.Empty;
            try
            {
                // Format "g" yields the member name, or the number for a value with no named
                // member.
                fieldType = Enum.Format(typeof(LanlavikRD.FieldType), _type, "g");
            }
            catch (ArgumentNullException)
            {
                // Try to get a default format
                fieldType = string.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _type.ToString());
            }
            catch (ArgumentException)
            {
                // Try to get a default format
                fieldType = string.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _type.ToString());
            }
            catch (FormatException)
            {
                // Try to get a default format
                fieldType = string.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _type.ToString());
            }
           
            // Each finally closes its element even if a write throws, so the caller's writer stays
            // balanced.
            writer.WriteStartElement("DisplayFormat");
            try
            {
                writer.WriteAttributeString("Type", fieldType);

                writer.WriteStartElement("Label");
                try
                {
                    writer.WriteString(_label);                    
                }
                finally
                {
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("Value");
                try
                {
                    writer.WriteString(Value);
                }
                finally
                {
                    writer.WriteEndElement();
                }
            }
            finally
            {
                writer.WriteEndElement();
            }        
        }
    }
}
