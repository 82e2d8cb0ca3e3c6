/*
 * Uses the horizontal layout's behaviour unchanged and only names a different XAML template to
 * load.
 */
namespace Lanlavik.Windows.Controls.Internal
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	internal class DisplayDataLayoutCenteredHorizontal : DisplayDataLayoutHorizontal
	{
		public DisplayDataLayoutCenteredHorizontal()
		{
			XamlTemplate = "HorizontalCenteredTemplate";
		}
	}
}
