using System.Windows;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The ribbon of the application's forms; its quick access toolbar can be hidden.
    /// </summary>
    public class ExtendedRibbon : Ribbon
    {
        /// <summary>
        /// Whether the quick access toolbar is shown.
        /// </summary>
        public static readonly DependencyProperty IsQATVisibleProperty =
            DependencyProperty.Register("IsQATVisible", typeof(bool), typeof(ExtendedRibbon), new FrameworkPropertyMetadata(true, OnIsQATVisibleChanged));

        /// <summary>
        /// Whether the quick access toolbar is shown.
        /// </summary>
        public bool IsQATVisible
        {
            get { return (bool)GetValue(IsQATVisibleProperty); }
            set { SetValue(IsQATVisibleProperty, value); }
        }

        private static void OnIsQATVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ribbon = (ExtendedRibbon)d;
            if (ribbon.QuickAccessToolBar != null)
                ribbon.QuickAccessToolBar.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
