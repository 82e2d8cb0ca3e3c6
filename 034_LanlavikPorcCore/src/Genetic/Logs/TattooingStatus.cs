namespace Lanlavik.Porc.Core.Genetic.Logs
{
    using Lanlavik.Data;

    /// <summary>
    /// Statut du tatouage.
    /// </summary>
    [EnumDescription("Core.Genetic.Logs.TattooingStatus")]
    public enum TattooingStatus
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", "0", VisibleInLookup = false)]
        None,

        /// <summary>
        /// Vendu en tant que reproducteur
        /// </summary>
        [EnumValueDescription("SoldAsBreeder", "S")]
        SoldAsBreeder,

        /// <summary>
        /// Renouvellment
        /// </summary>
        [EnumValueDescription("Renewal", "R")]
        Renewal,

        /// <summary>
        /// Mort
        /// </summary>
        [EnumValueDescription("Dead", "D")]
        Dead,
        /// <summary>Vendu.</summary>
        Sold = SoldAsBreeder,
        /// <summary>Renouvellement.</summary>
        Renewable = Renewal,
        Active = 4,
        Probable = 5,
        Used = 6,
    }
}
