/*
 * Presents a row's display label as a read-only string property named DisplayLabel, read through
 * DynamicRow.GetDisplayLabel and refused for every write or reset.
 */
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    ///     Describes the header of a <see cref="DynamicRow"/>: its display label, read-only.
    /// </summary>
    public class DynamicHeaderPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DynamicHeaderPropertyDescriptor" /> class.
        /// </summary>
        public DynamicHeaderPropertyDescriptor()
            : base("DisplayLabel", null)
        {
        }

        public override object GetValue(object component)
        {
            DynamicRow row = component as DynamicRow;
            // Any component that is not a DynamicRow, null included, yields null rather than an
            // exception.
            return row == null ? null : row.GetDisplayLabel();
        }

        public override void SetValue(object component, object value)
        {
            // Writes always throw; IsReadOnly returning true tells bound controls not to attempt
            // them.
            throw new NotSupportedException();
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override Type ComponentType
        {
            get { return typeof(DynamicRow); }
        }

        /// <summary>
        /// Returns false, as CanResetValue does, so callers that check first never reach the
        /// throwing ResetValue.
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
