/*
 * String attribute whose list of allowed values names button kinds, from OKButton to DownButton.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ButtonTypeEnumAttribute : StringAttribute
	{
		public ButtonTypeEnumAttribute()
		{
			this.AutorizedValues.Add("OKButton");
			this.AutorizedValues.Add("CancelButton");
			this.AutorizedValues.Add("ApplyButton");
			this.AutorizedValues.Add("YesButton");
			this.AutorizedValues.Add("NoButton");
			this.AutorizedValues.Add("VideoButton");
			this.AutorizedValues.Add("UpButton");
			this.AutorizedValues.Add("DownButton");
		}

        

		/// <summary>
		/// Chaining to this() fills the allowed list before Name is set. Value keeps the
		/// empty-string default, which is not one of the entries.
		/// </summary>
		public ButtonTypeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
