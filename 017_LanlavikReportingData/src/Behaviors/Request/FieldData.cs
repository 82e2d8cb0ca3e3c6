/*
 * Holds one report field with its value and optional graphic style, and writes it as a Field XML
 * element. GetFieldsData builds one holder per field, choosing the list-box or image subclass by
 * field type. SerializeXmlItem fixes the element layout and calls the virtual attribute, value and
 * graphic-style steps in that order, so a subclass changes only its own part. The field-type name
 * written as Type is cached in a static dictionary shared by all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using Lanlavik.Reporting.Data.IO.ReportData;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class FieldData : IReportDataWriterItem 
    {
        #region Properties

        public Field Field { get; private set; }

        public object Value { get; set; }

        public string GraphicStyleId { get; set; }

        #endregion

        #region Constructors

        public FieldData(Field field)
        {
            this.Field = field;
            this.Value = null;
            this.GraphicStyleId = string.Empty;
        }

        public FieldData(Field field, object value)
            : this(field)
        {
            this.Value = value;
        }

        #endregion

        #region Methods

        #region Static Methods

        /// <summary>
        /// A null Fields yields an empty collection. Image fields get an ImageFieldData with a
        /// BmpData source and no value, list boxes get a ListBoxFieldData, and every other type
        /// gets a plain FieldData.
        /// </summary>
        public static Collection<FieldData> GetFieldsData(Fields fields)
        {
                Collection<FieldData> fieldsData = new Collection<FieldData>();

                if (fields != null)
                {
                    foreach (var f in fields)
                    {
                        switch (f.FieldType)
                        {
                            case FieldType.ListBox:
                                fieldsData.Add(new ListBoxFieldData(f));
                                break;

                            case FieldType.Image:
                                fieldsData.Add(new ImageFieldData(f, ImageFieldDataSource.BmpData));
                                break;

                            default:
                                fieldsData.Add(new FieldData(f));
                                break;
                        }
                    }
                }

                return fieldsData;
        }

        #endregion

        /// <summary>
        /// Always writes exactly one Value element, which finally closes even if formatting throws.
        /// Text, number, calculation and date values are normalised, and other types use ToString.
        /// </summary>
        protected virtual void SerializeXmlItemValue(XmlWriter writer)
        {
            writer.WriteStartElement("Value");

            try
            {
                if (this.Value != null)
                {
                    switch (this.Field.FieldType)
                    {
                        case FieldType.Text:
                            string textValue = this.Value.ToString();

                            // An empty text is marked with HasValue="True" and no content. This
                            // tells it apart from a null text, which is marked HasValue="False"
                            // further down.
                            if (string.IsNullOrEmpty(textValue))
                            {
                                writer.WriteAttributeString("HasValue", (true).ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                writer.WriteString(textValue);
                            }
                            break;

                        case FieldType.Number:
                        case FieldType.Calculation:
                            double doubleValue;

                            // A value that is not a double is formatted with the invariant culture
                            // and parsed back. For example, the int 3 becomes "3", parses to 3.0
                            // and is written as "3". A value such as "abc" fails to parse and
                            // leaves the Value element empty.
                            if (this.Value is Double)
                            {
                                doubleValue = (Double)this.Value;
                            }
                            else if (!Double.TryParse(string.Format(CultureInfo.InvariantCulture, "{0}", this.Value), NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
                            {
                                break;
                            }

                            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", doubleValue));
                            break;

                        // Dates follow the same pattern. A DateTime is used as is, and anything
                        // else is parsed with the invariant culture, assuming local time. A failed
                        // parse leaves Value empty, and a success is written in the invariant
                        // culture's general date format.
                        case FieldType.Date:
                            DateTime dateTimeValue;

                            if (this.Value is DateTime)
                            {
                                dateTimeValue = (DateTime)this.Value;
                            }
                            else if (!DateTime.TryParse(string.Format(CultureInfo.InvariantCulture, "{0}", this.Value), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dateTimeValue))
                            {
                                break;
                            }

                            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", dateTimeValue));
                            break;

                        default:
                            writer.WriteString(this.Value.ToString());
                            break;
                    }
                }
                else
                {
                    // Only text fields record a missing value. A null value of any other type
                    // produces an empty Value element.
                    if (this.Field.FieldType == FieldType.Text)
                    {
                        writer.WriteAttributeString("HasValue", (false).ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            finally
            {
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// This is empty here; ImageFieldData overrides it to add its own attributes to the Field
        /// element, so it must run before any child element is written.
        /// </summary>
        protected virtual void SerializeXmlItemAttribute(XmlWriter writer)
        {
        }

        /// <summary>
        /// A GraphicStyleId child is written only when an id is set, and the constructor starts it
        /// as empty.
        /// </summary>
        protected virtual void SerializeXmlItemGraphicStyle(XmlWriter writer)
        {
            if (!string.IsNullOrEmpty(this.GraphicStyleId))
            {
                writer.WriteStartElement("GraphicStyleId");

                try
                {
                    writer.WriteString(GraphicStyleId);
                }
                finally
                {
                    writer.WriteEndElement();
                }
            }
        }
        #endregion

        #region IReportDataWriterItem explicit implementation

        string IReportDataWriterItem.Id
        {
            get { return this.Field.Id; }
        }

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        public virtual void SerializeXmlItem(XmlWriter writer)
        {
            writer.WriteStartElement("Field");
            try
            {
                writer.WriteAttributeString("Type", GetFieldTypeConstName());
                writer.WriteAttributeString("Id", ((IReportDataWriterItem)this).Id);
                this.SerializeXmlItemAttribute(writer);
                this.SerializeXmlItemValue(writer);
                this.SerializeXmlItemGraphicStyle(writer);
            }
            finally
            {
                writer.WriteEndElement();
            }

        }

        
        /// <summary>
        /// Gets the Field Type Cast private name.
        /// </summary>
        /// <returns>The Field Type Cast name</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string GetFieldTypeConstName()
        {
            string fieldTypeConstName = "";

            // The first call for a field type stores its name, and later calls reuse it.
            // Concurrent first calls may each format the name; TryAdd keeps whichever arrives
            // first, and the text is the same either way.
            if (!_fieldTypeConstNames.TryGetValue(this.Field.FieldType, out fieldTypeConstName))
            {
                // The "g" format gives the enum member name, or the number for a value that has no
                // named member.
                fieldTypeConstName = Enum.Format(typeof(FieldType), this.Field.FieldType, "g"/* General Format */);
                _fieldTypeConstNames.TryAdd(this.Field.FieldType, fieldTypeConstName);
            }

            return fieldTypeConstName;
        }

        private static ConcurrentDictionary<FieldType, string> _fieldTypeConstNames = new ConcurrentDictionary<FieldType, string>();
    }
}
