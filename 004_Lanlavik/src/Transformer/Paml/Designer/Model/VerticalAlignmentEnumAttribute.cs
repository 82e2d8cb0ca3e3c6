/*
 * String attribute whose allowed values are Center, Top, Bottom and Stretch.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class VerticalAlignmentEnumAttribute : StringAttribute
	{
		public VerticalAlignmentEnumAttribute()
		{
			this.AutorizedValues.Add("Center");
			this.AutorizedValues.Add("Top");
			this.AutorizedValues.Add("Bottom");
			this.AutorizedValues.Add("Stretch");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public VerticalAlignmentEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
