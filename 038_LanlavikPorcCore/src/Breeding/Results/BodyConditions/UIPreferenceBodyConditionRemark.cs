namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using Lanlavik.Data;

    /// <summary>
    /// Class storing the associations between each PosingEvent based on constants
    /// for the user, and the remark ids to use, allowing
    /// automatic recording for the user selections when using grid created
    /// in specific format.
    /// </summary>
    public class UIPreferenceBodyConditionRemark
    {
        /// <summary>
        /// Gets or sets the preferenceBodyCondition Posing Event.
        /// </summary>
        [Key]
        public BodyConditionEvent BodyConditionEvent { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition remark based on backfactThichness.
        /// </summary>
        public System.Guid? BackFactThichnessRemarkId { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition remark based on MuscleThichness.
        /// </summary>
        public System.Guid? MuscleThichnessRemarkId { get; set; }

        /// <summary>
        /// Gets or sets the preferenceBodyCondition remark based on Weight.
        /// </summary>
        public System.Guid? WeightRemarkId { get; set; }

        /// <summary>
        /// Gets or sets the PreferenceBodyConditionNote remark based on Note.
        /// </summary>
        public System.Guid? NoteRemarkId { get; set; }
    }
}
