using System.Windows;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Options of a dialog host set from the form it shows.
    /// </summary>
    public static class DialogHostOptions
    {
        /// <summary>Identifies the HideCloseButton attached property (the host shows no close button).</summary>
        public static readonly DependencyProperty HideCloseButtonProperty = DependencyProperty.RegisterAttached(
            "HideCloseButton", typeof(bool), typeof(DialogHostOptions), new PropertyMetadata(false));

        /// <summary>Gets whether the host hides its close button.</summary>
        public static bool GetHideCloseButton(DependencyObject obj)
        {
            return (bool)obj.GetValue(HideCloseButtonProperty);
        }

        /// <summary>Sets whether the host hides its close button.</summary>
        public static void SetHideCloseButton(DependencyObject obj, bool value)
        {
            obj.SetValue(HideCloseButtonProperty, value);
        }
    }
}
