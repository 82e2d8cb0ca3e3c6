/*
 * String attribute whose allowed list stays empty, so its value is free text.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class SettingAttribute : StringAttribute
	{
		public SettingAttribute()
		{
		}

		/// <summary>
		/// Chains to this() and then stores the name.
		/// </summary>
		public SettingAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
