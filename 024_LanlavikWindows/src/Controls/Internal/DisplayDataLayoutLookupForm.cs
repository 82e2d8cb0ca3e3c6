/*
 * Horizontal layout, unchanged apart from loading the lookup form template.
 */
namespace Lanlavik.Windows.Controls.Internal
{
    internal class DisplayDataLayoutLookupForm : DisplayDataLayoutHorizontal
    {
        public DisplayDataLayoutLookupForm()
        {
            XamlTemplate = "LookupFormTemplate";
        }
    }
}
