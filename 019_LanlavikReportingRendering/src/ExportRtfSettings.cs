/*
 * RTF export settings that add nothing to the inherited export settings.
 */
namespace Lanlavik.Reporting.Rendering
{
    public class ExportRtfSettings : ExportBaseSettings
    {
    }
}
