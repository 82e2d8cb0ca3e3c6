namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    using System;

    /// <summary>
    /// Type des parties d'un tatouage.
    /// </summary>
    [Flags]
    public enum TattooingPart
    {
        /// <summary>Aucune.</summary>
        None = 0,

        /// <summary>Par défaut.</summary>
        Default = 1 << 0,

        /// <summary>Remarque.</summary>
        Remark = 1 << 1,

        /// <summary>Toutes les parties.</summary>
        All = Default | Remark
    }
}
