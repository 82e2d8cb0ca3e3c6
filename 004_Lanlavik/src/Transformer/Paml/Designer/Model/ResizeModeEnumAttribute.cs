/*
 * String attribute whose allowed values are NoResize, CanMinimize, CanResize and
 * CanResizeWithGrip.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ResizeModeEnumAttribute : StringAttribute
	{
		public ResizeModeEnumAttribute()
		{
			this.AutorizedValues.Add("NoResize");
			this.AutorizedValues.Add("CanMinimize");
			this.AutorizedValues.Add("CanResize");
			this.AutorizedValues.Add("CanResizeWithGrip");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public ResizeModeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
