using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of one named element of a form (a grid, an expander, the form itself...).
    /// Two states are equal when they hold the same values; a clone holds copies of them.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    [KnownType(typeof(UIFormFormatState))]
    [KnownType(typeof(ExtendedDataGridFormatState))]
    [KnownType(typeof(ExtendedDataGridColumnFormatState))]
    [KnownType(typeof(DisplayDataItemsControlFormatState))]
    [KnownType(typeof(DisplayDataControlFormatState))]
    [KnownType(typeof(UIFormLookupControlFormatState))]
    [KnownType(typeof(UIComboBoxControlFormatState))]
    [KnownType(typeof(ExtendedExpanderFormatState))]
    [KnownType(typeof(ContentControlFormatState))]
    [KnownType(typeof(WizardFormatState))]
    public abstract class FormatStateElementBase
    {
        /// <summary>
        /// Gets or sets the name of the element the state belongs to.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Returns a deep copy of the state.
        /// </summary>
        public FormatStateElementBase Clone()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(FormatStateElementBase));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                return (FormatStateElementBase)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// True when <paramref name="obj"/> is a state of the same type holding the same values.
        /// </summary>
        public override bool Equals(object obj)
        {
            FormatStateElementBase other = obj as FormatStateElementBase;
            if (other == null || other.GetType() != GetType())
            {
                return false;
            }
            return ReferenceEquals(this, other) || ToXml() == other.ToXml();
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ (Name == null ? 0 : Name.GetHashCode());
        }

        private string ToXml()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(FormatStateElementBase));
            using (StringWriter text = new StringWriter(System.Globalization.CultureInfo.InvariantCulture))
            {
                using (XmlWriter writer = XmlWriter.Create(text))
                {
                    serializer.WriteObject(writer, this);
                }
                return text.ToString();
            }
        }
    }
}
