using System.Resources;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    /// <summary>
    /// F-150001: type de lignes
    /// </summary>
    public enum LineStyle : int
    {
        /// <summary>
        /// Ligne continue
        /// </summary>
        Solid,

        /// <summary>
        /// Alternance de tirets et de blancs
        /// </summary>
        Dash,

        /// <summary>
        /// Alternance de points et de blancs
        /// </summary>
        Dot,

        /// <summary>
        /// Alternance de tirets-points et de blancs
        /// </summary>
        DashDot,

        /// <summary>
        /// Alternance de tirets-points-points et de blancs
        /// </summary>
        DashDotDot,

        /// <summary>
        /// Pas de ligne
        /// </summary>
        Clear,

        /// <summary>
        /// microsoft spécifique à la largeur, 5 pixels, (comme le crayon Solid, InsideFrame)
        /// </summary>
        InsideFrame,

        // The designer's names for the styles above, then the styles it adds.
        Continuous = Solid,
        Interrupted = Dash,
        Dots = Dot,
        Semicolon = DashDot,
        AlternateDotDotBar = DashDotDot,
        Erased = Clear,
        Inverted = InsideFrame,
        Unknown,
        Inherit,
        None
    }
}
