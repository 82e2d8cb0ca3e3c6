/*
 * String attribute whose allowed values are Auto, Denied and OnlyKnownValue.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ListInputModeEnumAttribute : StringAttribute
	{
		public ListInputModeEnumAttribute()
		{
			this.AutorizedValues.Add("Auto");
			this.AutorizedValues.Add("Denied");
			this.AutorizedValues.Add("OnlyKnownValue");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public ListInputModeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
