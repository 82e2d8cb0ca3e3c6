namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    using System;

    /// <summary>
    /// Argument type for BreederHealthTreatment.
    /// </summary>
    [Flags]
    public enum BreederHealthTreatmentPart
    {
        /// <summary>Aucun.</summary>
        None = 0,

        /// <summary>Batch.</summary>
        Batch = 1 << 0,
        /// <summary>Traitements.</summary>
        Treatment = 1 << 1,
        Calendar = 4,
    }
}
