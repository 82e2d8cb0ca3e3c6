using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// Parameters for the event <see cref="IRenderBehavior.NewPassGeneration"/>
    /// </summary>
    public class NewPassGenerationEventArgs : BehaviorEventArgs
    {
        /// <summary>
        /// Initializes a new NewPassGenerationEventArgs
        /// </summary>
        /// <param name="passNumber">The number of the pass</param>
        public NewPassGenerationEventArgs(int passNumber)
        {
            PassNumber = passNumber;
        }

        /// <summary>
        /// Gets the number of the pass
        /// </summary>
        public int PassNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Internal values that the engine sets and reads. Handlers outside the assembly cannot see
        /// them.
        /// </summary>
        internal string FirstReportName
        {
            get;
            set;
        }

        internal string FirstReportFilePath
        {
            get;
            set;
        }
    }
}
