/*
 * Exposes one public string constant holding an XAML namespace URI.
 */
#pragma warning disable 1591
namespace Lanlavik.Progiciel.Windows
{
    public static class Namespaces
    {
        public const string General = "http://schemas.vendor.example/tools/xaml/UI";
    }
}
#pragma warning restore 1591
