/*
 * String attribute whose allowed values are Filter and Search.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ListSearchModeEnumAttribute : StringAttribute
	{
		public ListSearchModeEnumAttribute()
		{
			this.AutorizedValues.Add("Filter");
			this.AutorizedValues.Add("Search");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public ListSearchModeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
