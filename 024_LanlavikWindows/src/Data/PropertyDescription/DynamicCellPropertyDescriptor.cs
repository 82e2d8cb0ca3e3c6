using System;
using System.Collections;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    ///     Describes the attributes of a cell.
    /// </summary>
    public class DynamicCellPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        /// <summary>
        /// The descriptor is tied to one cell, so GetValue and SetValue ignore the component they
        /// are given.
        /// </summary>
        IDynamicCellBase _cell;
        /// <summary>
        ///     Initializes a new instance of the <see cref="DynamicCellPropertyDescriptor" /> class.
        /// </summary>
        /// <param name="cell">The underlying cell.</param>
        public DynamicCellPropertyDescriptor(IDynamicCellBase cell)
            : base(cell.BindingPropertyName, null)
        {
            _cell = cell;
        }

        /// <summary>
        /// Gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>The value of a property for a given component.</returns>
        public override object GetValue(object component)
        {
            return _cell.Value;
        }

        /// <summary>
        /// Sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            _cell.Value = value;
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return _cell.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Type"/> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get
            {
                // Value types map to nullable types so empty cells can hold null. Guid stays
                // non-nullable. CurrencyDecimal and CountingNumber both map to decimal.
                switch (_cell.CellType)
                {
                    case DynamicDataType.Boolean:
                        return typeof(Boolean?);
                    case DynamicDataType.Date:
                        return typeof(DateTime?);
                    case DynamicDataType.CurrencyDecimal:
                        return typeof(Decimal?);
                    case DynamicDataType.Float:
                        return typeof(Double?);
                    case DynamicDataType.CountingNumber:
                        return typeof(Decimal?);
                    case DynamicDataType.Number:
                        return typeof(Int32?);
                    case DynamicDataType.String:
                    case DynamicDataType.StringUpperCase:
                    case DynamicDataType.StringLowerCase:
                    case DynamicDataType.Note:
                        return typeof(String);
                    case DynamicDataType.Enumeration:
                        return typeof(Enum);
                    case DynamicDataType.Guid:
                        return typeof(Guid);
                    case DynamicDataType.ReferenceList:
                        return typeof(IList);
                    // An unlisted cell type yields a null PropertyType, and callers must handle
                    // that.
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Serialization and reset are not supported, so designers and grids that call these
        /// members get NotSupportedException.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }

        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the type of the component this property is bound to.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Type"/> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"/> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"/> methods are invoked, the object specified might be an instance of this type.
        /// </returns>
        public override Type ComponentType
        {
            get
            {
                return typeof(DynamicRow);
            }
        }

        internal IDynamicCellBase Cell
        {
            get
            {
                return _cell;
            }
        }
    }
}
