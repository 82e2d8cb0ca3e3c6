namespace Lanlavik.Reporting.Designing.Lookup
{
	#region using

	#region directives

	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;

	#endregion directives

	#endregion using

	/// <summary>
	/// Interaction logic for FieldsLookupFilterControl.xaml
	/// </summary>
	public partial class FieldsLookupFilter : UIControl
	{
		#region constructor

		/// <summary>
		/// Initialises a new instance of the <see cref="FieldsLookupFilter"/> class.
		/// </summary>
		public FieldsLookupFilter()
		{
			// InitializeComponent must run first: it loads the XAML and assigns xtbName and
			// xtbType, which stay null until then, so the hosting lookup window cannot read them
			// earlier.
			InitializeComponent();
		}

		#endregion constructor
	}
}
