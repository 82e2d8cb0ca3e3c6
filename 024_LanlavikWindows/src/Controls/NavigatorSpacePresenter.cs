/*
 * A ContentControl with a Space dependency property of type double, which defaults to 0; the
 * static constructor makes WPF apply a default style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
	internal class NavigatorSpacePresenter : ContentControl
	{
		#region Public Properties

		public double Space
		{
			get { return (double)GetValue(SpaceProperty); }
			set { SetValue(SpaceProperty, value); }
		}
		/// <summary>
		/// The default is cast to double because an int default would fail WPF's type check against
		/// the registered double type.
		/// </summary>
		public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space"
			, typeof(double), typeof(NavigatorSpacePresenter)
				, new PropertyMetadata((double)0));
		#endregion

		static NavigatorSpacePresenter()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigatorSpacePresenter)
				, new FrameworkPropertyMetadata(typeof(NavigatorSpacePresenter)));
		}
	}
}
