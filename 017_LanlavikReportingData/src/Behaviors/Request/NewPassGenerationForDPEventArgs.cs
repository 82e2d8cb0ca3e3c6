/*
 * Announces a new generation pass for document packages. The pass number is fixed at construction,
 * and NeedAskFirstDocumentPackage starts false for handlers to set.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class NewPassGenerationForDPEventArgs : BehaviorEventArgs
    {
        #region Properties

        public int PassNumber { get; private set; }

        public bool NeedAskFirstDocumentPackage { get; set; }
        #endregion

        #region Constructors

        public NewPassGenerationForDPEventArgs(int passNumber)
        {
            this.PassNumber = passNumber;
            this.NeedAskFirstDocumentPackage = false;
        }
        #endregion
    }
}
