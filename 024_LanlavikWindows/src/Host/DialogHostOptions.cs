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
    }
}
