using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Description of a column whose value is calculated by the view (not stored in the entity).
    /// </summary>
    [Serializable]
    public class CalculatedValueColumnDescription : PropertyWithAttributesDescription
    {
        /// <summary>
        /// The calculated column <paramref name="columnName"/> of type <paramref name="columnType"/>, with
        /// <paramref name="attributes"/> (e.g. the properties it depends on).
        /// </summary>
        public CalculatedValueColumnDescription(string columnName, ColumnType columnType, Attribute[] attributes)
            : base(columnName, columnType, attributes)
        {
        }
    }
}
