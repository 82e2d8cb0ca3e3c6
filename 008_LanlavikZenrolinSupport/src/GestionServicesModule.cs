namespace Lanlavik.Zenrolin.Support
{
    using System.Linq;
    using System.ServiceProcess;
    using System.Text;
    using System.Text.RegularExpressions;
    using Lanlavik.Windows;
    using Lanlavik.Zenrolin.Common;

    /// <summary>
    /// Module of the services form: the Windows services of the suite on this machine (named "IS-" or "IS_"), with
    /// their state and start mode.
    /// </summary>
    public class GestionServicesModule : IDiagnosticModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GestionServicesModule"/> class and reads the services.
        /// </summary>
        public GestionServicesModule()
        {
            this.CreeDiagnostic();
        }

        /// <summary>
        /// Gets or sets the diagnostic.
        /// </summary>
        public string Diagnostic { get; set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get { return ApplicationResources.Instance.GetString("Support.GestionServicesForm.Services"); }
        }

        /// <summary>
        /// Writes one diagnostic line for each service of the suite: its name, display name, state and start mode.
        /// </summary>
        public void CreeDiagnostic()
        {
            var diagnostic = new StringBuilder();
            var regex = new Regex(@"^(IS-|IS_)");
            foreach (ServiceController service in ServiceController.GetServices().Where(s => regex.IsMatch(s.ServiceName)))
            {
                diagnostic.AppendLine(service.ServiceName + " (" + service.DisplayName + ") : " + service.Status + ", " + WindowsServicesNativeMethods.GetServiceStartMode(service.ServiceName));
            }

            this.Diagnostic = diagnostic.ToString();
        }
    }
}
