namespace Lanlavik.Data
{
    /// <summary>
    /// A step of a wizard: by <see cref="Id"/>, or by its page <see cref="Index"/> when it has no id.
    /// </summary>
    public class WizardStep
    {
        /// <summary>
        /// The wait step's id.
        /// </summary>
        public static readonly WaitStepId WaitStepId = WizardStepIds.WaitStepId;

        public WizardStepId Id { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// The data context of the page shown for this step, when not null.
        /// </summary>
        public object DataContext { get; set; }
    }
}
