/*
 * Double attribute that, unlike the other numeric attributes here, parses and formats with the
 * invariant culture, so the text uses a dot as decimal separator on every machine.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class DoubleAttribute : SingleValueAttribute<double>
	{
		public DoubleAttribute()
		{
		}

        public DoubleAttribute(string name)
            : base(name)
		{
		}

        /// <summary>
        /// The long argument is implicitly widened to double for the base constructor.
        /// </summary>
        public DoubleAttribute(string name, long value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			Value = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public override string GetStringFromValue()
		{
			// Example: 1.5 is written as "1.5" whatever the machine culture, and
			// SetValueFromString reads it back unchanged.
			return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public override double CreateDefaultValue()
		{
			return 0;
		}
	}
}
