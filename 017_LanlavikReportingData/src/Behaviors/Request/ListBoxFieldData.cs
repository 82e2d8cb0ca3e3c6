using System;
using System.Xml;
using Lanlavik.Reporting.Data.ReportDescription;
using System.Globalization;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information about the list box field's data, about the item and the wording.
    /// </summary>
    public class ListBoxFieldData : FieldData
    {
        #region constants

        /// <summary>
        /// Key name, not a column name; the value here is the literal text "WordingDataColumnName".
        /// </summary>
        internal const string WordingDataColumnName = "WordingDataColumnName";

        #endregion constants

        #region public properties

        /// <summary>
        /// Value of the list box field, wording of the list item.
        /// </summary>
        public string Wording
        { get; set; }

        #endregion public properties

        #region constructor

        /// <summary>
        /// Create an instance of the <see cref="ListBoxFieldData"/>.
        /// </summary>
        /// <param name="field"></param>
        public ListBoxFieldData(Field field)
            : this(field, null)
        {
        }

        /// <summary>
        /// Create an instance of the <see cref="ListBoxFieldData"/>.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        public ListBoxFieldData(Field field, string value)
            : this(field, value, String.Empty)
        {
        }

        /// <summary>
        /// Create an instance of the <see cref="ListBoxFieldData"/>.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <param name="wording"></param>
        public ListBoxFieldData(Field field, string value, string wording)
            : base(field, value)
        {
            // A null wording is kept as given; only the two shorter constructors default it to an
            // empty string.
            this.Wording = wording;
        }

        #endregion constructor

        #region SerializeXmlItemValue

        /// <summary>
        /// Serialize the value and the wording of the list item.
        /// </summary>
        /// <param name="writer"></param>
        protected override void SerializeXmlItemValue(XmlWriter writer)
        {
            writer.WriteStartElement("Value");
            try
            {
                // Three states are written: a null value gives HasValue="false", an empty text
                // gives HasValue="true" with no content, and anything else is written as element
                // text.
                if (Value != null)
                {
                    String text = Value.ToString();
                    // Without this attribute an empty string and a missing value would serialize
                    // to the same empty element and could not be told apart on read.
                    if (String.IsNullOrEmpty(text))
                        writer.WriteAttributeString("HasValue", true.ToString(CultureInfo.InvariantCulture));
                    else
                        writer.WriteString(text);
                }
                else
                    writer.WriteAttributeString("HasValue", false.ToString(CultureInfo.InvariantCulture));
            }
            finally
            {
                // The end element sits in finally so a throwing ToString still leaves the writer's
                // element nesting balanced.
                writer.WriteEndElement();
            }

            //Serialize wording, wich is possibly empty
            writer.WriteStartElement("Wording");
            try
            {
                // The wording has no null state, so null and empty both serialize as
                // HasValue="true" with no text.
                if (String.IsNullOrEmpty(Wording))
                    writer.WriteAttributeString("HasValue", true.ToString(CultureInfo.InvariantCulture));
                else
                    writer.WriteString(Wording);
            }
            finally
            {
                writer.WriteEndElement();
            }
        }

        #endregion SerializeXmlItemValue
    }
}
