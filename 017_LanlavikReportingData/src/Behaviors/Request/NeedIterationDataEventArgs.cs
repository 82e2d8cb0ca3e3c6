using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information pour requêter une / la détail qui contient des itérations. 
    /// </summary>
    public class NeedIterationDataEventArgs
        : NeedDataEventArgs<Iteration>
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public NeedIterationDataEventArgs(Iteration iteration, ReportDataContext context)
            : base(iteration, context)
        {
        }
    }
}
