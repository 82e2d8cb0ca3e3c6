using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Sens du tri
    /// </summary>
    [Serializable]
    public enum SortDirection
    {
        /// <summary>
        /// Ordre croissant (valeur 0)
        /// </summary>
        [Description("Ascendant")]
        Ascendant = 0,

        /// <summary>
        /// Ordre décroissant (valeur 1)
        /// </summary>
        [Description("Descendant")]
        Descendant = 1
    }
}
