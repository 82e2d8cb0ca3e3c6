using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    /// <summary>
    /// F-150001: forme du remplissage
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")] //car ces valeurs sont stockées en XML en tant qu'entier, et elle ne peuvent pas se cumuler.
    public enum ShapeStyle : int
    {
        /// <summary>
        /// Solid : remplissage continu
        /// </summary>
        [Description("Continu")]
        Solid,

        /// <summary>
        /// Clear : pas de remplissage
        /// </summary>
        [Description("Aucun")]
        Clear,

        /// <summary>
        /// Horizontal : alternance de lignes horizontales et de blancs
        /// </summary>
        [Description("Horizontales")]
        Horizontal,

        /// <summary>
        /// Vertical : alternance de lignes verticales et de blancs
        /// </summary>
        [Description("Verticales")]
        Vertical,

        /// <summary>
        /// ForwardDiagonal : alternance de lignes diagonales gauche/droite et de blancs
        /// </summary>
        [Description("Diagonales gauche/droite")]
        ForwardDiagonal,

        /// <summary>
        /// BackwardDiagonal : alternance de lignes diagonales droite/gauche et de blancs
        /// </summary>
        [Description("Diagonales droite/gauche")]
        BackwardDiagonal,

        /// <summary>
        /// Cross : alternance de lignes croisées verticales/horizontales et de blancs
        /// </summary>
        [Description("Croisés")]
        Cross,

        /// <summary>
        /// DiagonalCross : alternance de lignes croisées diagonales et de blancs
        /// </summary>
        [Description("Croisés diagonales")]
        DiagonalCross,

        NoFill = Clear,
        Transparent = Clear
    }
}
