namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	using System.Windows;

	/// <summary>
	/// Search procedure container
	/// </summary>
	public class SearchProperty
	{
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the search property value.
		/// </summary>
		/// <value>
		/// The search property value.
		/// </value>
		public DependencyProperty SearchPropertyValue { get; set; }

		/// <summary>
		/// Gets the property value.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>value of the specified dependency property</returns>
		public string GetPropertyValue(DependencyObject control)
		{
			if (control == null)
			{
				return string.Empty;
			}

			// For the Name property the value is wrapped as WPFObject("name") for the XAML output;
			// a null name gives WPFObject("").
			if (this.SearchPropertyValue == FrameworkElement.NameProperty)
			{
				// we rebuild the value for the xaml creation
				var result = control.GetValue(this.SearchPropertyValue) as string;
				return "WPFObject(\"" + result + "\")";
			}

			// Null when the property does not hold a string.
			return control.GetValue(this.SearchPropertyValue) as string;
		}
	}
}
