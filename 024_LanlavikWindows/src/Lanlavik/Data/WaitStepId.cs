namespace Lanlavik.Data
{
    /// <summary>
    /// The wait step: its controller is the wait service shown in the wizard's wait page.
    /// </summary>
    public class WaitStepId : WizardStepId<IWaitService>
    {
        internal WaitStepId()
            : base("Wait")
        {
        }
    }
}
