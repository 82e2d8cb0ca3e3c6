/*
 * Control with a license code text box that pushes the text to its bound source on every change,
 * instead of relying on the binding's own update timing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
	/// <summary>
	/// Interaction logic for LicenseInputControl.xaml
	/// </summary>
	public partial class LicenseInputControl : UIControl
	{
		public LicenseInputControl()
		{
			InitializeComponent();
			this.xtbLicenseCodeField.TextChanged += new TextChangedEventHandler(xtbLicenseCodeField_TextChanged);
		}

		private void xtbLicenseCodeField_TextChanged(object sender, TextChangedEventArgs e)
		{
			var exp = BindingOperations.GetBindingExpression(xtbLicenseCodeField, TextBox.TextProperty);
			// When Text has no binding there is nothing to push, so the change is ignored.
			if (exp != null)
				exp.UpdateSource();

		}
	}
}
