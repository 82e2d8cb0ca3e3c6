using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Caractérise le mode de découpe qui a généré des portées
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.Batches.BatchFormatSeparator")]
    public enum BatchFormatSeparator
    {
        
        /// <summary>
        /// Aucun
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Empty", "0")]
        Empty,
        /// <summary>
        /// Séparateur d'espace
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Space", "A")]
        Space,

        /// <summary>
        /// Séparateur de point
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Point", "B")]
        Point,
        /// <summary>
        /// Séparateur de tiret
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Dash", "C")]      
        Dash,
        /// <summary>
        /// Séparateur d'underscore
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("None", "D")]
        None,
        Blank = Space,
        Dot = Point,
    }
}
