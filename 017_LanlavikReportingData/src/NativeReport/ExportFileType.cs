/*
 * Lists the export file formats: text, XML, RTF, native and PDF.
 */
namespace Lanlavik.Reporting.Data.NativeReport
{
    public enum ExportFileType
    {
        Text,
        Xml,
        Rtf,
        Native,
        Pdf
    }
}
