using System.Windows;

namespace Lanlavik.Windows.Help
{
    /// <summary>
    /// Help of the user interface: the help topic of an element (attached HelpString), the help file and its default page.
    /// </summary>
    public static class HelpProvider
    {
        /// <summary>Identifies the HelpString attached property (the help topic of an element).</summary>
        public static readonly DependencyProperty HelpStringProperty = DependencyProperty.RegisterAttached(
            "HelpString", typeof(string), typeof(HelpProvider), new PropertyMetadata(null));

        /// <summary>The help file of the application.</summary>
        public static string HelpFile { get; set; }

        /// <summary>The page shown when an element has no help topic.</summary>
        public static string DefaultPage { get; set; }

        /// <summary>Gets the help topic of an element.</summary>
        public static string GetHelpString(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpStringProperty);
        }

        /// <summary>Sets the help topic of an element.</summary>
        public static void SetHelpString(DependencyObject obj, string value)
        {
            obj.SetValue(HelpStringProperty, value);
        }
    }
}
