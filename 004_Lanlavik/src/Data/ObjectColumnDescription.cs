using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Base Class for ReferenceColumnDescription, ListObjectsColumnDescription and ListValuesColumnDescription.
    /// </summary>
    [Serializable]
    public abstract class ObjectColumnDescription : PropertyWithAttributesDescription
    {
        /// <summary>
        /// Kept by reference as passed, so changes the caller makes to the list show through
        /// ColumnDescriptions.
        /// </summary>
        readonly IList<ColumnDescription> _columnDescriptions;

        /// <exception cref="NotSupportedException"></exception>
        protected ObjectColumnDescription(
            string columnName,
            ColumnType columnType,
            IList<ColumnDescription> columnDescriptions)
            : base(columnName, columnType, new Attribute[0])
        {
            // Only the three object kinds may hold child descriptions; any other kind throws
            // NotSupportedException.
            if (columnType != ColumnType.Reference &&
                columnType != ColumnType.ListObjects &&
                columnType != ColumnType.ListValues)
            {
                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Only kinds ColumnType.Reference, ColumnType.ListObjects or ColumnType.ListValues may have children descriptions. Not supported for ColumnType.{0}", columnType));
            }

            _columnDescriptions = columnDescriptions;
        }

        public IList<ColumnDescription> ColumnDescriptions
        {
            get { return _columnDescriptions; }
        }

        /// <summary>
        /// Seals the runtime type accessor.
        /// </summary>
        public sealed override Type GetRealType()
        {
            return base.GetRealType();
        }
    }

    /// <summary>
    /// Description of a table column who contains object reference.
    /// All public properties of ReferenceColumnDescription class are read only.
    /// </summary>
    [Serializable]
    public sealed class ReferenceColumnDescription : ObjectColumnDescription
    {
        public ReferenceColumnDescription(string columnName, IList<ColumnDescription> columnDescriptions)
            : base(columnName, ColumnType.Reference, columnDescriptions)
        {
        }
    }

    /// <summary>
    /// Description of a table column who contains collection of objects.
    /// All public properties of ListObjectsColumnDescription class are read only.
    /// </summary>
    [Serializable]
    public sealed class ListObjectsColumnDescription : ObjectColumnDescription
    {
        public ListObjectsColumnDescription(string columnName, IList<ColumnDescription> columnDescriptions)
            : base(columnName, ColumnType.ListObjects, columnDescriptions)
        {
        }
    }

    /// <summary>
    /// Description of a table column who contains collection of values.
    /// All public properties of ListValuesColumnDescription class are read only.
    /// </summary>
    [Serializable]
    public sealed class ListValuesColumnDescription : ObjectColumnDescription
    {
        public ListValuesColumnDescription(string columnName, IList<ColumnDescription> columnDescriptions)
            : base(columnName, ColumnType.ListValues, columnDescriptions)
        {
        }
    }
}
