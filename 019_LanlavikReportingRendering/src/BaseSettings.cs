/*
 * Holds starting page and label numbers for rendering settings.
 */
namespace Lanlavik.Reporting.Rendering
{
    public class BaseSettings
    {
        public int StartPageNumber { get; set; }

        public int StartLabelNumber { get; set; }
    }
}
