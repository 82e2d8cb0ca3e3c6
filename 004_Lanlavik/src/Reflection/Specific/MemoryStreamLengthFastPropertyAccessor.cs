using System;
using System.Globalization;
using System.Reflection;

using Lanlavik.Diagnostics;

namespace Lanlavik.Reflection.Specific
{
    /// <summary>
    /// Specific property accessor for setting the length of a memory stream
    /// </summary>
    /// <typeparam name="TObject">Reflected object type</typeparam>
    /// <typeparam name="TValue">Reflected property or field type</typeparam>
    internal class MemoryStreamLengthFastPropertyAccessor<TObject, TValue> : FastPropertyAccessorWithSetFieldInfo<TObject, TValue> where TObject : class
    {
        public MemoryStreamLengthFastPropertyAccessor(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the value is not a boxed long.
        /// </summary>
        public override void SetValue(object source, object value)
        {
            long truncateValue = (long)value;

            // A value outside the Int32 range is only traced; the stream length stays as it was.
            if (truncateValue >= int.MinValue && truncateValue <= int.MaxValue)
            {
                // We can force such cast because inner MemoryStream length can only be an int32 by contract
                base.SetValue(source, Convert.ToInt32(value, CultureInfo.InvariantCulture));
            }
            else
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "MemoryStreamLengthFastPropertyAccessor : The given value {0} is out of int32 range.", value), TraceLevel.Error);
            }
        }
    }
}
