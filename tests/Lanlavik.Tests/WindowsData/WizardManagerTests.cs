/*
 * Tests a wizard manager's step navigation. Previous goes back past the wait step to the step
 * before it, Finish is allowed only on the Report step, and Finish stops the wizard only when the
 * finish handler reports success.
 */
using Lanlavik.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class WizardManagerTests
    {
        static readonly WizardStepId File = new WizardStepId("File");
        static readonly WizardStepId Report = new WizardStepId("Report");

        [Fact]
        public void PreviousSkipsTheWaitStepAndFinishStopsOnlyOnSuccess()
        {
            var manager = new WizardManager();
            bool success = false;
            // Next always jumps to Report, whatever the current step is.
            manager.NextExecuted += (s, e) => manager.GotoStep(Report);
            manager.CanFinishExecute += (s, e) => e.CanExecute = manager.CurrentStep.Id == Report;
            manager.FinishExecuted += (s, e) => e.Success = success;

            manager.GotoStep(File);
            Assert.False(manager.AllowPrevious);
            manager.GotoStep(WizardStep.WaitStepId, false);
            manager.Next();
            Assert.Same(Report, manager.CurrentStep.Id);

            manager.Finish();
            // The handler reports failure here, so the wizard keeps running.
            Assert.False(manager.IsStopped);

            manager.Previous();
            Assert.Same(File, manager.CurrentStep.Id);
            Assert.False(manager.AllowFinish);

            manager.Next();
            success = true;
            manager.Finish();
            Assert.True(manager.IsStopped);
        }
    }
}
