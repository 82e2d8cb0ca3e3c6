namespace Lanlavik.Data
{
    /// <summary>
    /// The step ids every wizard knows.
    /// </summary>
    public static class WizardStepIds
    {
        public static readonly WaitStepId WaitStepId = new WaitStepId();
    }
}
