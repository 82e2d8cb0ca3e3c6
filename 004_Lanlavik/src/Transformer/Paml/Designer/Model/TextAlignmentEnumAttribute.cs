/*
 * String attribute whose allowed values are Center, Justify, Left and Right.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class TextAlignmentEnumAttribute : StringAttribute
	{
		public TextAlignmentEnumAttribute()
		{
			this.AutorizedValues.Add("Center");
			this.AutorizedValues.Add("Justify");
			this.AutorizedValues.Add("Left");
			this.AutorizedValues.Add("Right");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public TextAlignmentEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
