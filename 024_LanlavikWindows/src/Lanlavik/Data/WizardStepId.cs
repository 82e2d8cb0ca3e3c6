namespace Lanlavik.Data
{
    /// <summary>
    /// Identifies a step of a wizard; steps are compared by instance, <see cref="Id"/> names the step.
    /// </summary>
    public class WizardStepId
    {
        public WizardStepId(string id)
        {
            Id = id;
        }

        /// <summary>
        /// The name of the step.
        /// </summary>
        public string Id { get; private set; }

        public override string ToString()
        {
            return Id;
        }
    }
}
