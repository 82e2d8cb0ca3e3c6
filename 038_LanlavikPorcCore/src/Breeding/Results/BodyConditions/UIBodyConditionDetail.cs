namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Classe UI pour les informations du critère de condition corporelle complète.
    /// </summary>
    public class UIBodyConditionDetail
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIBodyConditionDetail" /> class.
        /// </summary>
        public UIBodyConditionDetail()
        {
            // Every list property starts as an empty list, so the UI can loop over them without a
            // null check. FilterProductionUnitIds is the one list left out here, and it stays null
            // until a caller sets it. The four PreferenceBodyConditionClass properties and the two
            // SowCareerResultCriterion properties also start null.
            this.Remarks = new List<Remark>();
            this.PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
            this.Details = new List<BodyConditionDetail>();
            this.AverageBodyConditions = new List<BodyConditionValue>();
            // The gain or loss array is created with a fixed length of 8, and every slot starts as
            // null. Code that writes to this array must keep its index in the range 0 to 7. Index
            // 8 or higher throws IndexOutOfRangeException. If the setter swaps in an array of
            // another length, that bound changes with it.
            this.AverageBodyConditionGainLoss = new decimal?[8];
        }

        /// <summary>
        /// Gets or sets the list of remarks to use.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<Remark> Remarks { get; set; }

        /// <summary>
        /// Gets or sets the list of preference remarks for PosingEvent retrieval,
        /// according to pets constants.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<PreferenceBodyConditionRemark> PreferenceBodyConditionRemarks { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition checkPoints based on BackFatThickness.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceBackfatThickness { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition checkPoints based on MuscleThickness.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceMuscleThickness { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition checkPoints based on Weight.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceWeight { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition checkPoints based on Note.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceNote { get; set; }

        /// <summary>
        /// Gets or sets the productionUnit Ids based on filter search.
        /// </summary>
        public List<Guid> FilterProductionUnitIds { get; set; }

        /// <summary>
        /// Gets or sets the header name.
        /// </summary>
        public string HeaderName { get; set; }

        /// <summary>
        /// Gets or sets the bodyCondition details.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<BodyConditionDetail> Details { get; set; }

        /// <summary>
        /// Gets or sets the average parity level's criterion.
        /// </summary>
        public SowCareerResultCriterion AverageParityCriterion { get; set; }

        /// <summary>
        /// Gets or sets the average carrer level's criterion.
        /// </summary>
        public SowCareerResultCriterion AverageCareerCriterion { get; set; }

        /// <summary>
        /// Gets or sets the average body conditions.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<BodyConditionValue> AverageBodyConditions { get; set; }

        /// <summary>
        /// Gets or sets the average body conditions gain or loss.
        /// </summary>
        public decimal?[] AverageBodyConditionGainLoss { get; set; }
    }
}
