using System.Diagnostics.CodeAnalysis;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Caractéristiques d'un champ
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct Field
    {
        /// <summary>
        /// Type de la donnée.
        /// </summary>
        public DataType DataType { get; set; }

        /// <summary>
        /// Description du champ
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Format d'affichage appliqué : il peut s'agir d'un masque de saisie ou d'un modèle
        /// </summary>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Renseigne True si le champ autorise la gestion d'un rich format (utilisation des fonctions <c>$B()</c>, <c>$I()</c>, <c>$S()</c>, <c>$U()</c>).
        /// </summary>
        public bool IsRichTextAllowed { get; set; }

        /// <summary>
        /// Type de champ
        /// </summary>
        public FieldKind Kind { get; set; }

        /// <summary>
        /// Nom du champ
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Taille du champ
        /// </summary>
        public uint Size { get; set; }

        /// <summary>
        /// Distance en mm entre le bord gauche de la page et le bord gauche de la zone de focus du champ.
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// Distance en mm entre le bord du haut de la page et le bord du haut de la zone de focus du champ.
        /// </summary>
        public int Top { get; set; }
    }
}
