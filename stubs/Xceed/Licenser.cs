// Stand-in for the Xceed Extended WPF Toolkit's Licenser (Xceed.Wpf.Toolkit.dll): the holder of the key the
// application registers for the toolkit; it checks nothing.
namespace Xceed.Wpf.Toolkit
{
    /// <summary>Holds the licence key given to the toolkit.</summary>
    public static class Licenser
    {
        /// <summary>Gets or sets the licence key.</summary>
        public static string LicenseKey { get; set; }
    }
}
