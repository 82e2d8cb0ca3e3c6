/*
 * Boolean attribute that reads text with Boolean.Parse and writes it back in lower case.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class BoolAttribute : SingleValueAttribute<bool>
	{
		public BoolAttribute()
		{
		}

        public BoolAttribute(string name)
            : base(name)
		{
		}

        public BoolAttribute(string name, bool value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// Boolean.Parse ignores case and surrounding spaces, so "TRUE" and " false " are
			// accepted; any other text throws FormatException.
			Value = Boolean.Parse(value);
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
		public override string GetStringFromValue()
		{
            // ToString gives "True" or "False", and lowering it gives "true" or "false" in the
            // output markup.
            return Value.ToString().ToLowerInvariant();
		}

		public override bool CreateDefaultValue()
		{
			return false;
		}
	}
}
