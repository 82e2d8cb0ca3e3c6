using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Description of a column that also carries the attributes of the property it comes from.
    /// </summary>
    [Serializable]
    public class PropertyWithAttributesDescription : ColumnDescription
    {
        readonly Attribute[] _attributes;

        public PropertyWithAttributesDescription(string columnName, ColumnType columnType, Attribute[] attributes)
            : base(columnName, columnType)
        {
            _attributes = attributes;
        }

        /// <summary>
        /// Gets the attributes of the property.
        /// </summary>
        public Attribute[] Attributes
        {
            get { return _attributes; }
        }
    }
}
