namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// UI class for PreferenceBodyCondition class
    /// allowing UI to display the full list for
    /// user to pick on and then this
    /// preference list will be saved in User Preference.
    /// </summary>
    public class UIPreferenceBodyConditionClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIPreferenceBodyConditionClass"/> class.
        /// </summary>
        public UIPreferenceBodyConditionClass()
        {
            // Only the remarks list is set up here. The four preference classes stay null until a
            // caller fills them, so code that reads them must test for null first.
            this.PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
        }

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
    }
}
