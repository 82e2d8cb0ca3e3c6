/*
 * Describes a farrowing for export: litter counts at birth, later adoptions, removals and deaths,
 * the liveborn weight, and lists of perinatal mortalities and birth tattooings. The constructor
 * fixes kind and nature and creates both lists empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Mise bas
    /// </summary>
    public class ExportBreedingFarrowing : ExportBreedingEvent
    {
        public int LivebornNumber { get; set; }

        public int StillbornNumber { get; set; }

        /// <summary>
        /// Stored on its own: nothing here derives it from the liveborn and stillborn counts or
        /// checks that, say, 10 liveborn and 2 stillborn give 12.
        /// </summary>
        public int TotalBornNumber { get; set; }

        /// <summary>
        /// This count and the sex split and kept counts are nullable, so they can be left unset,
        /// while the plain int counts default to 0.
        /// </summary>
        public int? MummifiedNumber { get; set; }

        public int? MaleLivebornNumber { get; set; }

        public int? FemaleLivebornNumber { get; set; }

        public int AdoptedNumber { get; set; }

        public int RemovedNumber { get; set; }

        public int DeadNumber { get; set; }

        public int? KeptNumber { get; set; }

        public decimal? LivebornTotalWeight { get; set; }

        public Guid? OperatorThirdId { get; set; }

        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Mortalité périnatal
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingPigletMortalityValue> PigletMortalities { get; set; }

        /// <summary>
        /// Tatouages à la naissance
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingTattooing> Tattooings { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingFarrowing()
        {
            this.Kind = BreedingEventKind.Farrowing;
            this.Nature = BreedingEventNature.None;
            this.PigletMortalities = new List<ExportBreedingPigletMortalityValue>();
            this.Tattooings = new List<ExportBreedingTattooing>();
        }
    }
}
