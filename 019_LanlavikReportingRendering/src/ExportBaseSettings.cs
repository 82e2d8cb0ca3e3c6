/*
 * Adds an export file path and a multi-file flag to the base settings; the flag is on by default.
 */
namespace Lanlavik.Reporting.Rendering
{
    public class ExportBaseSettings : BaseSettings
    {
        public string ExportFilePath { get; set; }

        public bool CanExportMultiFile { get; set; }

        public ExportBaseSettings()
        {
            this.CanExportMultiFile = true;
        }
    }
}
