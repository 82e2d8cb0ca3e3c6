/*
 * WPF code-behind for a filter control; its constructor only loads the XAML-defined layout.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.Windows;

	public partial class FilterLogBreedingWeaningControl : UIControl
	{
		public FilterLogBreedingWeaningControl()
		{
			// Elements named in the XAML stay null until this call builds them.
			this.InitializeComponent();
		}
    }
}
