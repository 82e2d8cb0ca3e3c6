using System.Xml.Serialization;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// F-3168 Propriété : Mode de dimmensionnement des itérations
    /// </summary>
    public enum IterationDimensionMode : int
    {
        /// <summary>
        /// Pleine largeur : pas d'itération en Horizontal
        /// </summary>
        [Description("Pleine largeur")]
        FullWidth = 0,

        /// <summary>
        /// Retour à la ligne
        /// </summary>
        [Description("Horizontal fixe")]
        HorizontalFixe = 1,

        /// <summary>
        /// Fixe
        /// </summary>
        [Description("Vertical fixe")]
        VerticalFixe = 2,

        Static = 3
    }
}
