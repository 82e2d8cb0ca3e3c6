/*
 * Signed byte attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class SByteAttribute : SingleValueAttribute<sbyte>
	{
		public SByteAttribute()
		{
		}

        public SByteAttribute(string name, sbyte value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is -128 to 127, so "128" throws OverflowException and "abc" throws
			// FormatException.
			Value = SByte.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override sbyte CreateDefaultValue()
		{
			return 0;
		}
	}
}
