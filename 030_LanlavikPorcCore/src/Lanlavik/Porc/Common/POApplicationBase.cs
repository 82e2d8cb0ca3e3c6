namespace Lanlavik.Porc.Common
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common.Startup;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Application class of the Porc client: the PO modules' startup initialisers, registered by the client, are started
    /// with the application and logged off with the session; the location of the application server.
    /// </summary>
    public abstract class POApplicationBase : Application<POApplicationBase>
    {
        private readonly List<IStartupInitializer> _startupInitializers = new List<IStartupInitializer>();

        /// <summary>
        /// Registers the startup initialiser of a PO module (commands, data providers, behaviours).
        /// </summary>
        protected void RegisterStartupInitializer(IStartupInitializer startupInitializer)
        {
            _startupInitializers.Add(startupInitializer);
        }

        /// <summary>
        /// Host of the application server: the machine address (host[:port]) of the client configuration's deployment
        /// groups, "localhost" when none is set.
        /// </summary>
        public string ServiceLocationAddress
        {
            get { return ServiceLocation[0]; }
        }

        /// <summary>
        /// Port of the application server, 80 when its machine address gives none.
        /// </summary>
        public int ServiceLocationPort
        {
            get
            {
                string[] location = ServiceLocation;
                return location.Length > 1 ? int.Parse(location[1], CultureInfo.InvariantCulture) : 80;
            }
        }

        private static string[] ServiceLocation
        {
            get
            {
                var configuration = ServiceProvider.Instance.ClientConfiguration;
                string machineAddress = configuration == null ? null : configuration.DeploymentGroupConfigs.Values
                    .Select(group => group.MachineAddress).FirstOrDefault(address => !string.IsNullOrEmpty(address));
                return (machineAddress ?? "localhost").Split(':');
            }
        }

        /// <summary>
        /// Starts the registered PO modules.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _startupInitializers.ForEach(startupInitializer => startupInitializer.Startup());
        }

        /// <summary>
        /// Once the session is open (login, domain, licence): each PO module's actions after the choice of the domain
        /// (the user's Porc context, preferences, navigation). The application does not open when one is aborted or
        /// fails.
        /// </summary>
        protected override bool SessionOpened()
        {
            foreach (IStartupInitializer startupInitializer in _startupInitializers)
            {
                BusinessResult<AfterDomainIsSelectedResult> result = startupInitializer.AfterDomainIsSelected(true);
                if (result.HasViolations())
                {
                    UIBusinessResultHelper.ShowViolations(result, false);
                }
                if (!result.IsSuccess || result.Value != AfterDomainIsSelectedResult.Success)
                {
                    return false;
                }
            }
            return base.SessionOpened();
        }

        /// <summary>
        /// Closes the session: the forms, then each PO module's user data. False when a form refused to close.
        /// </summary>
        public override bool LogOff()
        {
            return base.LogOff() && _startupInitializers.All(startupInitializer => startupInitializer.LogOff());
        }
    }
}
