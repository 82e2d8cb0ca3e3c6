/*
 * Unsigned long attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ULongAttribute : SingleValueAttribute<UInt64>
	{
		public ULongAttribute()
		{
		}

        public ULongAttribute(string name, UInt64 value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is 0 to 18446744073709551615, so "-1" throws OverflowException and "abc"
			// throws FormatException.
			Value = UInt64.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override UInt64 CreateDefaultValue()
		{
			return 0;
		}
	}
}
