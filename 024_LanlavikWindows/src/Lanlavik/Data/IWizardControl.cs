namespace Lanlavik.Data
{
    /// <summary>
    /// The control showing the steps of a <see cref="WizardManager"/>.
    /// </summary>
    public interface IWizardControl
    {
        /// <summary>
        /// Refreshes the commands of the wizard after a change of step.
        /// </summary>
        void RefreshVisual();

        /// <summary>
        /// Set by the manager when the wizard stops.
        /// </summary>
        bool IsFinished { get; set; }

        TController GetStepController<TController>(WizardStepId<TController> stepId);
    }
}
