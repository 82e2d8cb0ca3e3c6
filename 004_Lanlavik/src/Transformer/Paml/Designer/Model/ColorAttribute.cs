/*
 * Color attribute that holds a WPF color and reads text with the WPF ColorConverter. It writes a
 * System.Drawing color name when one matches all four channels, and a hex string otherwise.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ColorAttribute : SingleValueAttribute<System.Windows.Media.Color>
	{
		public ColorAttribute()
		{
		}

        public ColorAttribute(string name)
            : this()
		{
			Name = name;
		}

        public override void SetValueFromString(string value)
		{
			// The converter accepts names and hex forms such as "Red" or "#FF0000", and the cast
			// unboxes the object it returns.
			Value = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(value);
		}

		public override string GetStringFromValue()
		{
			// Alpha is compared when matching, so a half-transparent red is written as hex
			// with its alpha; the first matching named property wins.
			var standardColor = Color.FromArgb(Value.A, Value.R, Value.G, Value.B);
			foreach (var property in typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(Color)))
			{
				var c = (Color) property.GetValue(null, null);
				if (c.A == standardColor.A && c.R == standardColor.R && c.G == standardColor.G && c.B == standardColor.B)
				{
					return c.Name;
				}
			}
			// Example: A=128, R=255, G=0, B=0 matches no name and gives "#80FF0000".
			if (standardColor.A != 255)
			{
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", standardColor.A, standardColor.R, standardColor.G, standardColor.B);
			}
			// Only opaque colors with no name reach this line. R=18, G=52, B=86 gives "#123456",
			// with no alpha byte.
			return ColorTranslator.ToHtml(standardColor);
		}

		public override System.Windows.Media.Color CreateDefaultValue()
		{
			// All four channels are zero, so GetStringFromValue writes this value as "#00000000".
			return new System.Windows.Media.Color();
		}
	}
}
