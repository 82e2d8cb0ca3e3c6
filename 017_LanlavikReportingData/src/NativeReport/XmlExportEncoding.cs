using System.Xml.Serialization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Enumération XmlExportEncoding : type d'encodage pour les exports en XML
    /// </summary>
    public enum XmlExportEncoding
    {
        /// <summary>
        /// Unicode UTF-8
        /// </summary>
        Utf = 0,

        /// <summary>
        /// Occidental
        /// </summary>
        Iso88591,

        /// <summary>
        /// Occidental avec Euro
        /// </summary>
        Iso885915,

        /// <summary>
        /// Occidental pour Windows
        /// </summary>
        CP1252
    }
}
