/*
 * Builds a network diagnostic for the support screen: the form creates a
 * GestionConnexionReseauModule, and the module's constructor runs CreeDiagnostic straight away.
 * CreeDiagnostic fills the current ReseauUI entity with the machine's IPv4 adapters. It compares
 * their addresses with the configured service address and sets the visibility flags that pick the
 * local-installation or network-installation view. It builds a text report in Diagnostic and, when
 * a service port is configured, tries a TCP connection and records the outcome as a row in Ports.
 * Everything runs synchronously, so opening the form waits for adapter enumeration and the
 * connection attempt.
 */
namespace Lanlavik.Zenrolin.Support
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Zenrolin.Common;
    using Lanlavik.Zenrolin.Support.GestionConnexionReseau;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Interaction logic for GestionConnexionReseauForm.xaml
    /// </summary>
    public partial class GestionConnexionReseauForm : UIForm
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GestionConnexionReseauForm"/> class.
        /// </summary>
        public GestionConnexionReseauForm()
        {
            this.InitializeComponent();

            // Creating the module runs the whole diagnostic, including the blocking TCP connection
            // attempt, so the constructor does not return until that test ends.
            this.InitializeModule();

            // Registers the localized "no" text in the form's resources under the key "NoString",
            // so XAML resource lookups by that key get it.
            this.Resources.Add("NoString", ApplicationResources.Instance.GetString("Support.GestionConnexionReseauForm.non"));
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Handles the AutoGeneratingColumn event of the extendedDataGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs"/> instance containing the event data.</param>
        private void ExtendedDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = ApplicationResources.Instance.GetString(string.Format(CultureInfo.InvariantCulture, "Support.GestionConnexionReseauForm.{0}", e.PropertyName));
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new GestionConnexionReseauModule();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public GestionConnexionReseauModule Module
        {
            // The base class keeps the module untyped; the cast throws if InternalModule holds
            // anything other than a GestionConnexionReseauModule.
            get { return (GestionConnexionReseauModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// Helper class for the module (GestionConnexionReseauForm
    /// </summary>
    public class GestionConnexionReseauModule : UIItemModule<ReseauUI, ReseauUIView>, IDiagnosticModule
    {
        #region Fields

        /// <summary>
        /// Property descriptor
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, string> AdresseIpServicesProperty = new ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, string>("AdresseIpServices");
        /// <summary>
        /// Property descriptor
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility> ConCordAddrIpNonVisibilityProperty = new ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility>("ConCordAddrIpNonVisibility");
        /// <summary>
        /// Property descriptor
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility> ConCordAddrIpOuiVisibilityProperty = new ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility>("ConCordAddrIpOuiVisibility");
        /// <summary>
        /// Property descriptor
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility> EstInstallationLocalVisibilityProperty = new ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility>("EstInstallationLocalVisibility");
        /// <summary>
        /// Property descriptor
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility> EstInstallationReseauVisibilityProperty = new ViewValueProperty<ItemOfEntity<ReseauUI>, GestionConnexionReseauModule, Visibility>("EstInstallationReseauVisibility");

        #endregion Fields

        #region Enumerations

        /// <summary>
        /// Enum pour les résultats de test de Connexion réseau
        /// </summary>
        public enum ConnectResult
        {
            /// <summary>
            /// TimeOut
            /// </summary>
            TimeOut = 0,

            /// <summary>
            /// Ok
            /// </summary>
            Ok
        }

        #endregion Enumerations

        /// <summary>
        /// Initializes a new instance of the <see cref="GestionConnexionReseauModule" /> class.
        /// </summary>
        public GestionConnexionReseauModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The manager call comes before CreeDiagnostic, which reads and writes CurrentEntity;
            // keep this order when changing the constructor.
            this.Manager.Add();

            this.CreeDiagnostic();
        }

        /// <summary>
        /// Gets or sets the adresse ip services.
        /// </summary>
        /// <value>The adresse ip services.</value>
        public string AdresseIpServices
        {
            get { return this.GetValue(AdresseIpServicesProperty); }
            set { this.SetValue(AdresseIpServicesProperty, value); }
        }

        /// <summary>
        /// Gets the cond addr ip non visibility.
        /// </summary>
        /// <value>The cond addr ip non visibility.</value>
        [DependOn("ConCordAddrIpOuiVisibility")]
        public Visibility ConCordAddrIpNonVisibility
        {
            get
            {
                // This value is always the opposite of ConCordAddrIpOuiVisibility, and the
                // DependOn attribute ties its change notification to that property, so only the
                // "oui" flag is ever stored.
                if (this.ConCordAddrIpOuiVisibility == Visibility.Visible)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets the cond addr ip oui visibility.
        /// </summary>
        /// <value>The cond addr ip oui visibility.</value>
        public Visibility ConCordAddrIpOuiVisibility
        {
            get { return this.GetValue(ConCordAddrIpOuiVisibilityProperty); }
            set { this.SetValue(ConCordAddrIpOuiVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the est installation local visibility.
        /// </summary>
        /// <value>The est installation local visibility.</value>
        public Visibility EstInstallationLocalVisibility
        {
            get { return this.GetValue(EstInstallationLocalVisibilityProperty); }
            set { this.SetValue(EstInstallationLocalVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the est installation reseau visibility.
        /// </summary>
        /// <value>The est installation reseau visibility.</value>
        public Visibility EstInstallationReseauVisibility
        {
            get { return this.GetValue(EstInstallationReseauVisibilityProperty); }
            set { this.SetValue(EstInstallationReseauVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the diagnostic.
        /// </summary>
        /// <value>
        /// The diagnostic.
        /// </value>
        public string Diagnostic { get; set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            // The window title is read from resources on each get, not cached.
            get { return ApplicationResources.Instance.GetString("Support.GestionConnexionReseauForm.Network"); }
        }

        /// <summary>
        /// Charger les cartes réseaux installées
        /// </summary>
        /// <returns>Liste des cartes réseaux</returns>
        private static List<CarteReseau> ChargerCartesReseau()
        {
            List<CarteReseau> cartesReseau = new List<CarteReseau>();

            // Every interface the system reports is examined, including ones that are down; the
            // only filter applied below is IPv4 support.
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface ni in adapters)
            {
                // Adapters without IPv4 are skipped entirely, so they never appear in the list or
                // the report.
                if (ni.Supports(NetworkInterfaceComponent.IPv4))
                {
                    // Writes the adapter description to the console as well; this has no effect on
                    // the result list.
                    System.Console.WriteLine(ni.Description);
                    IPInterfaceProperties ipProperties = ni.GetIPProperties();

                    IPv4InterfaceProperties ipv4ni = ipProperties.GetIPv4Properties();

                    // Only adapters that return IPv4 properties are added; the address and the
                    // DHCP flag both come from this branch.
                    if (ipv4ni != null)
                    {
                        string ipAddress = string.Empty;
                        foreach (var ip in ipProperties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipAddress = ip.Address.ToString();
                            }
                        }

                        // IPFixe is true when DHCP is disabled, and false when the address is
                        // obtained dynamically.
                        cartesReseau.Add(new CarteReseau { AdresseIP = ipAddress, Nom = ni.Description, IPFixe = ipv4ni.IsDhcpEnabled == false });
                    }
                }
            }

            return cartesReseau;
        }

        /// <summary>
        /// Teste si un port est utilisable ou non
        /// </summary>
        /// <param name="adresseIP">Adresse IP pour le test</param>
        /// <param name="port">Port pour le test</param>
        /// <returns>Résultat du test</returns>
        private static GestionConnexionReseauModule.ConnectResult TestPort(string adresseIP, int port)
        {
            // Connect is synchronous, so this call waits as long as the connection attempt takes.
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(adresseIP, port);

                return GestionConnexionReseauModule.ConnectResult.Ok;
            }
            catch (Exception)
            {
                // Every exception maps to TimeOut, so a refused connection or an unresolvable host
                // is reported the same way as an actual timeout.
                return GestionConnexionReseauModule.ConnectResult.TimeOut;
            }
            finally
            {
                // The client is closed on both the success and the failure path, including after
                // the early return in the try block.
                client.Close();
            }
        }

        /// <summary>
        /// Créer le diagnostic pour savoir si les adresses IP concordent ou non
        /// </summary>
        public void CreeDiagnostic()
        {
            // The adapter list is rebuilt on each call and replaces the entity's previous list.
            this.CurrentEntity.CartesReseau = ChargerCartesReseau();

            // Concordance is reset first so the result reflects only the adapters found in this
            // run.
            this.CurrentEntity.ConcordanceAdressesIP = false;

            this.AdresseIpServices = InfosApplication.AdresseServerService;

            bool isInstallationLocal = false;

            // Local installation is detected by name, ignoring case: "localhost", "(local)", "."
            // or this machine's own name; for example "LOCALHOST" matches, while a literal IP
            // address does not.
            if (this.AdresseIpServices.Equals("localhost", StringComparison.InvariantCultureIgnoreCase)
                || this.AdresseIpServices.Equals("(local)", StringComparison.InvariantCultureIgnoreCase)
                || this.AdresseIpServices.Equals(".", StringComparison.InvariantCultureIgnoreCase)
                || this.AdresseIpServices.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
            {
                this.EstInstallationLocalVisibility = Visibility.Visible;
                this.EstInstallationReseauVisibility = Visibility.Collapsed;

                isInstallationLocal = true;
            }
            else
            {
                this.EstInstallationLocalVisibility = Visibility.Collapsed;
                this.EstInstallationReseauVisibility = Visibility.Visible;
            }

            // The report starts with an assignment rather than an append, so calling
            // CreeDiagnostic again replaces the previous text instead of adding to it.
            this.Diagnostic = "##################################" + Environment.NewLine;
            this.Diagnostic += "######## " + ApplicationResources.Instance.GetString("Support.Diagnostic.DiagCarteReseau") + " ########" + Environment.NewLine;
            this.Diagnostic += "##################################" + Environment.NewLine;

            foreach (CarteReseau carteReseau in this.CurrentEntity.CartesReseau)
            {
                this.Diagnostic += "########" + Environment.NewLine;

                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.Carte") + " : " + carteReseau.Nom + Environment.NewLine;
                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.AdresseIP") + " : " + carteReseau.AdresseIP + Environment.NewLine;
                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.IPFixe") + " : " + carteReseau.IPFixe + Environment.NewLine;

                // Only an explicit false triggers the dynamic-IP warning; cards from
                // ChargerCartesReseau always carry true or false here.
                if (carteReseau.IPFixe == false)
                {
                    this.Diagnostic += "-----> /!\\ " + ApplicationResources.Instance.GetString("Support.Diagnostic.AvertIPDynamic") + Environment.NewLine;
                }

                this.Diagnostic += "########" + Environment.NewLine + Environment.NewLine;

                // The match is an exact, case-sensitive string comparison between a card's address
                // and the configured service address, so a service configured by host name never
                // matches an adapter IP. Once set to true, it stays true for the rest of the loop.
                if (this.CurrentEntity.ConcordanceAdressesIP == false && string.Equals(carteReseau.AdresseIP, this.AdresseIpServices))
                {
                    this.CurrentEntity.ConcordanceAdressesIP = true;
                }
            }

            // The service address is written again after the per-card section, using a resource
            // string that takes it as a format argument.
            this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.IpServiceApp", InfosApplication.AdresseServerService) + Environment.NewLine;

            // The local case takes precedence over the concordance result, and it leaves
            // ConCordAddrIpOuiVisibility unset; only the network branches below write it.
            if (isInstallationLocal)
            {
                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.InstallLocal") + Environment.NewLine;
            }
            else if (this.CurrentEntity.ConcordanceAdressesIP == false)
            {
                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.PasIpConcordante") + Environment.NewLine;
                this.ConCordAddrIpOuiVisibility = Visibility.Collapsed;
            }
            else
            {
                this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.IpConcordante") + Environment.NewLine;
                this.ConCordAddrIpOuiVisibility = Visibility.Visible;
            }

            // A port of zero or less skips the connection test, so no row is added to Ports in
            // that case.
            if (InfosApplication.PortServiceApplicatif > 0)
            {
                string resultTest = string.Empty;
                // The test uses the configured service address as given, host name or IP, and the
                // same port that is later shown in the grid.
                GestionConnexionReseauModule.ConnectResult connectResult = TestPort(InfosApplication.AdresseServerService, InfosApplication.PortServiceApplicatif);
                switch (connectResult)
                {
                    case ConnectResult.TimeOut:
                        // On failure, the report gets the timeout line plus three help lines
                        // formatted with the address and port, and the grid result shows the
                        // localized timeout text.
                        this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.ConnectReseauTimeout", InfosApplication.AdresseServerService, InfosApplication.PortServiceApplicatif) + Environment.NewLine;
                        this.Diagnostic += "-----> " + ApplicationResources.Instance.GetString("Support.Diagnostic.AidePortBloqueLn1", InfosApplication.PortServiceApplicatif) + Environment.NewLine;
                        this.Diagnostic += "-----> " + ApplicationResources.Instance.GetString("Support.Diagnostic.AidePortBloqueLn2", InfosApplication.AdresseServerService, InfosApplication.PortServiceApplicatif) + Environment.NewLine;
                        this.Diagnostic += "-----> " + ApplicationResources.Instance.GetString("Support.Diagnostic.AidePortBloqueLn3", InfosApplication.AdresseServerService, InfosApplication.PortServiceApplicatif) + Environment.NewLine;
                        resultTest = ApplicationResources.Instance.GetString("Support.Diagnostic.TimeOut");
                        break;
                    case ConnectResult.Ok:
                        this.Diagnostic += ApplicationResources.Instance.GetString("Support.Diagnostic.ConnectReseauOk", InfosApplication.AdresseServerService, InfosApplication.PortServiceApplicatif) + Environment.NewLine;
                        resultTest = ApplicationResources.Instance.GetString("Support.Diagnostic.Ok");
                        break;
                }

                // One row describes the application service test; the port is stored as
                // invariant-culture text because PortsUI.Port is a string.
                this.CurrentEntity.Ports.Add(new PortsUI() { Cible = ApplicationResources.Instance.GetString("Support.Diagnostic.Applicatif"), Ip = InfosApplication.AdresseServerService, Port = InfosApplication.PortServiceApplicatif.ToString(CultureInfo.InvariantCulture), Resultat = resultTest });
            }
            
            // Change notification is raised once, after all entity and module values are set, so
            // bound views pick up the finished state together.
            this.RaisePropertiesChanged();
        }
    }
}
