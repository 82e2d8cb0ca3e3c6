/*
 * Declares start and end notifications for documents and reports, each taking a sender and typed
 * event arguments.
 */
namespace Lanlavik.Reporting.Data.Behaviors
{
    public interface IBehavior
    {
        void InitializeDocument(object sender,DocumentEventArgs e);

        void FinalizeDocument(object sender,DocumentEventArgs e);


        void InitializeReport(object sender, ReportEventArgs e);

        void FinalizeReport(object sender, ReportEventArgs e);
    }
}
