using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Lanlavik.Configuration;
using Lanlavik.Configuration.ExtensionMethods;
using Lanlavik.IO;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Informations de l'application maintenue, lues dans ses paramètres d'installation (Parameter.Setup.Config)
    /// et sa configuration.
    /// </summary>
    public static class InfosApplication
    {
        private static readonly List<DiagnosticInfo> _diagnosticList = new List<DiagnosticInfo>();

        /// <summary>Radical de l'application installée.</summary>
        public static string RadicalAppli
        {
            get { return SetupParameters.Default.Client.RadicalApplication; }
        }

        /// <summary>Dossier d'installation (celui des paramètres d'installation).</summary>
        public static string InstallDirectoryPath
        {
            get { return SetupInformations.SetupConfigDirectory; }
        }

        /// <summary>Dossier des programmes (celui de cet assemblage).</summary>
        public static string ProgramDirectoryPath
        {
            get { return PathUtils.GetCurrentAssemblyPath(); }
        }

        /// <summary>Dossier des paramètres de l'application.</summary>
        public static string ParamDirectoryPath
        {
            get { return SetupParameters.Default.Client.ApplicationParamsDirectoryPath; }
        }

        /// <summary>Dossier des données (celui des paramètres de l'application).</summary>
        public static string DataDirectoryPath
        {
            get { return ParamDirectoryPath; }
        }

        /// <summary>Dossier des bases de données du serveur.</summary>
        public static string DataBaseDirectoryPath
        {
            get { return SetupParameters.Default.Service.DatabaseDirectoryPath; }
        }

        /// <summary>Outils de diagnostic offerts (les plug-ins y ajoutent les leurs).</summary>
        public static IList<DiagnosticInfo> DiagnosticList
        {
            get { return _diagnosticList; }
        }

        /// <summary>Instances SQL Server des paramètres (serveur\instance).</summary>
        public static IEnumerable<SqlInstance> SqlServerInstances
        {
            get
            {
                return (SetupParameters.Default.Service.GetSqlServerInstances() ?? new string[0]).Select(name =>
                {
                    int slash = name.IndexOf('\\');
                    return slash < 0 ? new SqlInstance(name, string.Empty, null) : new SqlInstance(name.Substring(0, slash), name.Substring(slash + 1), null);
                });
            }
        }

        /// <summary>Adresse du serveur de services : hôte du premier point de terminaison client de la configuration.</summary>
        public static string AdresseServerService
        {
            get { return ServiceUri == null ? string.Empty : ServiceUri.Host; }
        }

        /// <summary>Port du serveur de services (0 sans point de terminaison).</summary>
        public static int PortServiceApplicatif
        {
            get { return ServiceUri == null ? 0 : ServiceUri.Port; }
        }

        private static Uri ServiceUri
        {
            get
            {
                var client = ConfigurationManager.GetSection("system.serviceModel/client") as System.ServiceModel.Configuration.ClientSection;
                return client == null || client.Endpoints.Count == 0 ? null : client.Endpoints[0].Address;
            }
        }

        /// <summary>
        /// Diagnostic complet : pour chaque outil de <see cref="DiagnosticList"/>, son titre et le texte que son
        /// module (<see cref="IDiagnosticModule"/>) établit.
        /// </summary>
        public static string GenereCompleteDiagnostic()
        {
            var diagnostic = new StringBuilder();
            foreach (DiagnosticInfo info in DiagnosticList)
            {
                Type moduleType = Assembly.Load(info.AssemblyName).GetType(info.ModuleTypeName);
                var module = moduleType == null ? null : Activator.CreateInstance(moduleType) as IDiagnosticModule;
                if (module != null)
                {
                    if (string.IsNullOrEmpty(module.Diagnostic))
                    {
                        module.CreeDiagnostic();
                    }
                    diagnostic.AppendLine(module.Title);
                    diagnostic.AppendLine(module.Diagnostic);
                }
            }
            return diagnostic.ToString();
        }

        /// <summary>
        /// Chiffre un mot de passe (celui du serveur de messagerie) avant qu'il soit écrit dans le fichier de configuration.
        /// </summary>
        public static string Crypt(string password)
        {
            return Lanlavik.Security.Cryptography.SymetricCryptography.EncryptString(password);
        }

        /// <summary>
        /// Relance l'outil en mode debug (option -Debug de la ligne de commande, voir ApplicationBase.IsDebugMode).
        /// </summary>
        public static void LaunchDebugApplication()
        {
            System.Diagnostics.Process.Start(Assembly.GetEntryAssembly().Location, "-Debug");
        }

        /// <summary>
        /// Vrai quand le nom d'hôte désigne cette machine.
        /// </summary>
        public static bool IsLocal(string hostName)
        {
            string host = hostName.Split('\\')[0];
            return host == "." || string.Equals(host, "(local)", StringComparison.OrdinalIgnoreCase) || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || Dns.GetHostAddresses(host).Any(IPAddress.IsLoopback);
        }
    }
}
