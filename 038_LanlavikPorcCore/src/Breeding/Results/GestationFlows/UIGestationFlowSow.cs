namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// UI class containing gestation flow informations about sows/batches criterias.
    /// </summary>
    public class UIGestationFlowSow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIGestationFlowSow" /> class.
        /// </summary>
        public UIGestationFlowSow()
        {
            // Both lists start empty rather than null, so a caller can add to them or bind them
            // straight away. BatchExitKinds gets no list here and stays null until a caller sets
            // it, so code that reads it must test for null first. Any of these lists can be
            // swapped for another list, or for null, through its public setter. Once that happens
            // the empty-list start no longer holds.
            this.PregnancySows = new List<GestationFlowSow>();
            // Exit sows and pregnancy sows are held in two separate lists. ShowPregnancySows is
            // only a flag. It does not clear or fill PregnancySows.
            this.GestationExitSows = new List<GestationFlowSow>();
        }

        /// <summary>
        /// Gets or sets the reference production unit's id.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether entrees additionals
        /// sows no must be retrieved or not.
        /// </summary>
        public bool IsInputAdditionalNo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether entrees broads
        /// sows must be retrieved or not.
        /// </summary>
        public bool IsInputBreed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether entrees lot
        /// sows must be retrieved or not.
        /// </summary>
        public bool IsInputSowGroup { get; set; }

        /// <summary>
        /// Gets or sets the begin date of period to do search.
        /// </summary>
        public DateTime? CoveringStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of period to do search.
        /// </summary>
        public DateTime? CoveringEndDate { get; set; }

        /// <summary>
        /// Gets or sets the selected batch's name.
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// Gets or sets the number of the week that is selected.
        /// </summary>
        public int? WeekOrder { get; set; }

        /// <summary>
        /// Gets or sets the batch exits kind based on the filter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<BatchExitKind> BatchExitKinds { get; set; }

        /// <summary>
        /// Gets or sets the gestation flow kind's id.
        /// </summary>
        public GestationFlowKind? GestationFlowKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sows detail
        /// of pregnancy sows have to be showed or not.
        /// </summary>
        public bool ShowPregnancySows { get; set; }

        /// <summary>
        /// Gets or sets the gestation flow sows based on the filter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<GestationFlowSow> PregnancySows { get; set; }

        /// <summary>
        /// Gets or sets the gestation exit sows based on the filter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<GestationFlowSow> GestationExitSows { get; set; }
    }
}
