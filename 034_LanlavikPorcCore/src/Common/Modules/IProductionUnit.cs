namespace Lanlavik.Porc.Core.Common.Modules
{
    using System;

    /// <summary>
    /// Fait référence à l'unité de production principal.
    /// </summary>
    public interface IProductionUnit
    {
        /// <summary>
        /// Gets or sets ProductionUnitId.
        /// </summary>
        Guid ProductionUnitId { get; set; }
    }
}
