/*
 * One perinatal mortality line of a farrowing; the mortality identifier, count, date and weight
 * are all nullable.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Mortalité périnatale
    /// </summary>
    public class ExportBreedingPigletMortalityValue
    {
        public Guid? PigletMortalityId { get; set; }

        public int? Number { get; set; }

        public DateTime? Date { get; set; }

        public decimal? Weight { get; set; }
    }
}
