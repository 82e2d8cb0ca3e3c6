/*
 * Attribute holding a WPF Visibility that reads and writes member names and defaults to Visible.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class VisibilityAttribute : SingleValueAttribute<System.Windows.Visibility>
	{
		public VisibilityAttribute()
		{
		}

        public VisibilityAttribute(string name, System.Windows.Visibility value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// Enum.Parse without ignoreCase is case-sensitive, so "visible" throws
			// ArgumentException. Numeric text is also accepted, and "2" gives Collapsed.
			Value = (System.Windows.Visibility) Enum.Parse(typeof(System.Windows.Visibility), value);
		}

		public override string GetStringFromValue()
		{
			// This writes the member name, such as "Hidden", which the parse above reads back.
			return Value.ToString();
		}

		public override System.Windows.Visibility CreateDefaultValue()
		{
			return System.Windows.Visibility.Visible;
		}
	}
}
