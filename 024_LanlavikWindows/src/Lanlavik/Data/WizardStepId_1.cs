namespace Lanlavik.Data
{
    /// <summary>
    /// A step whose wizard control hands out a controller of type <typeparamref name="TController"/>.
    /// </summary>
    public class WizardStepId<TController> : WizardStepId
    {
        public WizardStepId(string id)
            : base(id)
        {
        }
    }
}
