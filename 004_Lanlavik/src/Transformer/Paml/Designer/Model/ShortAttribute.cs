/*
 * Short attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ShortAttribute : SingleValueAttribute<short>
	{
		public ShortAttribute()
		{
		}


        public ShortAttribute(string name, short value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is -32768 to 32767, so "40000" throws OverflowException and "abc" throws
			// FormatException.
			Value = Int16.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override short CreateDefaultValue()
		{
			return 0;
		}
	}
}
