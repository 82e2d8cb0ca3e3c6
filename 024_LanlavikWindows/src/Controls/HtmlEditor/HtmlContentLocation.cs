/*
 * A two-value choice between the beginning and the end of HTML content.
 */
namespace Lanlavik.Windows.Controls.HtmlEditor
{
    public enum HtmlContentLocation
    {
        AtBegin = 0,
        AtEnd = 1,
    }
}
