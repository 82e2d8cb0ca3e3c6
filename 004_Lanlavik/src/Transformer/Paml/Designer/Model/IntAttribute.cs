/*
 * Int attribute that parses with the current culture. It has no GetStringFromValue override, so it
 * is written through SingleValueAttribute's Value.ToString().
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class IntAttribute : SingleValueAttribute<int>
	{
		public IntAttribute()
		{
		}

        public IntAttribute(string name) : base(name)
		{
		}

        public IntAttribute(string name, int value) : base(name, value)
		{
		}

		public override int CreateDefaultValue()
		{
			return 0;
		}

		public override void SetValueFromString(string value)
		{
			// Int32.Parse throws OverflowException outside -2147483648 to 2147483647, and
			// FormatException on text that is not a number.
			Value = Int32.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
