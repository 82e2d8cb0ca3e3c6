using System;
using Lanlavik.Porc.Common;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    /// <summary>
    /// Piglet mortality value parameter
    /// </summary>
    public class PigletMortalityValuesParameter
    {
        /// <summary>
        /// Get or sets the object provider.
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Gets or sets the save handler.
        /// </summary>
        /// <value>The save handler.</value>
        public Func<List<PigletMortalityValue>, BusinessResult> SaveHandler { get; set; }
        /// <summary>
        /// Gets or sets the piglet mortality values.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PigletMortalityValue> PigletMortalityValues { get; set; }
        /// <summary>
        /// Gets or sets the date entered by default.
        /// </summary>
        public DateTime PigletMortalityValueDateInit { get; set; }
        /// <summary>
        /// Gets or sets the interval date min.
        /// </summary>
        public DateTime? IntervalDateMin { get; set; }
        /// <summary>
        /// Gets or sets the interval date max.
        /// </summary>
        public DateTime? IntervalDateMax { get; set; }
        /// <summary>
        /// Gets or sets the interval date error message.
        /// </summary>
        public string IntervalDateErrorMessage { get; set; }
        /// <summary>
        /// Gets or sets the production unit id.
        /// </summary>
        /// <value>The production unit id.</value>
        public Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Gets or sets the handler event kind.
        /// </summary>
        /// <value>The handler event kind.</value>
        public BreedingEventKind HandlerEventKind { get; set; }
        /// <summary>
        /// Gets or sets the number alive at birth.
        /// </summary>
        /// <value>The number alive at birth.</value>
        public Int32? LivebornNumber { get; set; }
        /// <summary>
        /// Gets or sets the number of piglets adopted.
        /// </summary>
        /// <value>The number of piglets adopted.</value>
        public Int32 AdoptedNumber { get; set; }
        /// <summary>
        /// Gets or sets the number of piglets removed : transferred, gone away and adopted.
        /// </summary>
        /// <value>The number of piglets removed.</value>
        public Int32 RemovedNumber { get; set; }
        /// <summary>
        /// Gets or sets the farrowing date.
        /// </summary>
        public Nullable<DateTime> FarrowingDate { get; set; }
        /// <summary>
        /// Gets or sets the weaning date.
        /// </summary>
        public Nullable<DateTime> WeaningDate { get; set; }
        /// <summary>
        /// Gets or sets the type of weaning event.
        /// </summary>
        public Nullable<BreedingEventNature> WeaningEventNature { get; set; }
        /// <summary>
        /// Gets or sets the previous event date for the sow.
        /// </summary>
        public Nullable<DateTime> PreviousEventDate { get; set; }
        /// <summary>
        /// Gets or sets the previous event kind for the sow.
        /// </summary>
        public Nullable<BreedingEventKind> PreviousEventKind { get; set; }
        /// <summary>
        /// Gets or sets the previous event nature for the sow.
        /// </summary>
        public Nullable<BreedingEventNature> PreviousEventNature { get; set; }
        /// <summary>
        /// Gets or sets the partial weaning date.
        /// </summary>
        public Nullable<DateTime> PartialWeaningDate { get; set; }
        /// <summary>
        /// Gets or sets the number of piglets weaned in case of partial weaning
        /// </summary>
        public Nullable<int> PartialWeanedNumber { get; set; }
    }
}
