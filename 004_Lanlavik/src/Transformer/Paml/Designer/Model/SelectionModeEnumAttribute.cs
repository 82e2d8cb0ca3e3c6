/*
 * String attribute whose allowed values are Single and Extended.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class SelectionModeEnumAttribute : StringAttribute
	{
		public SelectionModeEnumAttribute()
		{
			this.AutorizedValues.Add("Single");
			this.AutorizedValues.Add("Extended");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public SelectionModeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
