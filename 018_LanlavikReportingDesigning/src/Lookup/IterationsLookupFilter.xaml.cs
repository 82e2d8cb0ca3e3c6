namespace Lanlavik.Reporting.Designing.Lookup
{
    #region directives

    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Windows;

    #endregion directives

    /// <summary>
	/// Interaction logic for IterationsLookupFilterControl.xaml
	/// </summary>
	public partial class IterationsLookupFilter : UIControl
	{
		#region constructor

		/// <summary>
		/// Initialises a new instance of the <see cref="IterationsLookupFilter"/> class.
		/// </summary>
		public IterationsLookupFilter()
		{
			// InitializeComponent loads the XAML and assigns xtbName; until it has run, the field
			// is null and the lookup window has no name box to read.
			InitializeComponent();
		}

		#endregion constructor
	}
}
