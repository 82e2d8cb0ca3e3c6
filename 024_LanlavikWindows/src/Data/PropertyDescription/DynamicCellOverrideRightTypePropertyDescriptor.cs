/*
 * Exposes one cell's overridden right type as a bindable property of a dynamic row, named after
 * the cell's binding property plus a fixed suffix. Reads and writes go straight to the cell given
 * at construction and ignore whatever component is passed in.
 */
using System;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    ///     Describes the rights overridden on one cell of a <see cref="DynamicRow"/> (bound by the cell's column).
    /// </summary>
    public class DynamicCellOverrideRightTypePropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        private readonly IDynamicCellBase _cell;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DynamicCellOverrideRightTypePropertyDescriptor" /> class.
        /// </summary>
        /// <param name="cell">The underlying cell.</param>
        public DynamicCellOverrideRightTypePropertyDescriptor(IDynamicCellBase cell)
            : base(cell.BindingPropertyName + "_DynamicCellOverrideRightType", null)
        {
            _cell = cell;
        }

        public override object GetValue(object component)
        {
            return _cell.DynamicCellOverrideRightType;
        }

        public override void SetValue(object component, object value)
        {
            // Unboxing cast: a value that is not a boxed RightType throws InvalidCastException,
            // and null throws NullReferenceException.
            _cell.DynamicCellOverrideRightType = (RightType)value;
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return typeof(RightType); }
        }

        public override Type ComponentType
        {
            get { return typeof(DynamicRow); }
        }

        /// <summary>
        /// The value is never serialized and cannot be reset, so ResetValue is only reachable by
        /// ignoring CanResetValue, and it throws.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }
    }
}
