/*
 * Horizontal text alignment for rectangles, each value carrying a Description label.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// F-100010.1: Propriétés des Rectangles: Alignement
    /// </summary>
    public enum TextAlignment : int
    {
        /// <summary>
        /// Center is zero, so an unset alignment reads as Center.
        /// </summary>
        [Description("Centre")]
        Center = 0,

        [Description("Left")]
        Left = 1,

        [Description("Right")]
        Right = 2,
    }
}
