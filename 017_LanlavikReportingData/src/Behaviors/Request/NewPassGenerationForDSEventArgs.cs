/*
 * Announces a new generation pass, carrying only its pass number, which cannot change after
 * construction.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class NewPassGenerationForDSEventArgs : BehaviorEventArgs
    {
        #region Properties

        public int PassNumber { get; private set; }

        #endregion

        #region Constructors

        public NewPassGenerationForDSEventArgs(int passNumber)
        {
            this.PassNumber = passNumber;
        }
        #endregion
    }
}
