/*
 * String attribute whose list holds the horizontal alignments Center, Left, Right and Stretch.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class HorizontalAlignmentEnumAttribute : StringAttribute
	{
		public HorizontalAlignmentEnumAttribute()
		{
			this.AutorizedValues.Add("Center");
			this.AutorizedValues.Add("Left");
			this.AutorizedValues.Add("Right");
			this.AutorizedValues.Add("Stretch");
		}

        

		/// <summary>
		/// Chains to this() so the list is filled, then stores the name.
		/// </summary>
		public HorizontalAlignmentEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
