using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Lanlavik.Configuration;
using Lanlavik.IO;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;
using Lanlavik.ServiceModel.Runtime;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The client's WCF configuration as the start writes it (014 Application.Start: ConfigDeployment) from the files that
    /// ship with programs/PorcClient (PO.ServiceModel.Framework/Application/Setup.Config).
    /// </summary>
    public class ClientWcfConfigurationTests
    {
        // Every service that programs/PorcServer opens gets a client endpoint of the default client configuration
        // (its endpoints' names start with the configuration type and name, as the client's own lookup reads them) at the address the server opens it, so the client reaches the server.
        [Fact]
        public void ClientEndpointsAreTheServerEndpoints()
        {
            DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string programs = Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs");
            string destination = Path.Combine(Path.GetTempPath(), "PorcClientWcf-" + Guid.NewGuid().ToString("N"));
            try
            {
                ConfigDeployment.DeployClientConfiguration("PO", Path.Combine(programs, "PorcClient"), destination);

                var endpoints = XDocument.Load(Path.Combine(destination, "Wcf.Client.Config")).Root.Elements("endpoint").ToList();
                var client = endpoints.Where(e => ((string)e.Attribute("name")).StartsWith(ConfigurationType.FAH + "_Porc_", StringComparison.Ordinal))
                    .ToDictionary(e => (string)e.Attribute("contract"));
                var server = XDocument.Load(Path.Combine(programs, "PorcServer", "App.config")).Descendants("service")
                    .Select(s => s.Element("endpoint"))
                    .Where(e => !((string)e.Attribute("contract")).EndsWith(".IServiceManager", StringComparison.Ordinal))
                    .ToList();

                Assert.Equal(server.Count, client.Count);
                foreach (XElement endpoint in server)
                {
                    XElement own = client[(string)endpoint.Attribute("contract")];
                    Assert.Equal((string)endpoint.Attribute("address"), (string)own.Attribute("address"));
                    Assert.StartsWith(ConfigurationType.FAH + "_Porc_", (string)own.Attribute("name"));
                    Assert.Equal("basicHttpBinding", (string)own.Attribute("binding"));
                }
                Assert.Contains("POBasicHttpServiceManager", File.ReadAllText(Path.Combine(destination, "Wcf.Bindings.Config")));

                // The updater's client configuration (ConfigClientUpdater, Local: what UpdaterServiceProxy asks) is the
                // endpoint that programs/UpdaterService opens.
                XElement updater = XDocument.Load(Path.Combine(programs, "UpdaterService", "App.config")).Descendants("endpoint").Single();
                XElement updaterClient = endpoints.Single(e => ((string)e.Attribute("name")).StartsWith(ConfigurationType.Local + "_ConfigClientUpdater_", StringComparison.Ordinal));
                Assert.Equal((string)updater.Attribute("contract"), (string)updaterClient.Attribute("contract"));
                Assert.Equal((string)updater.Attribute("address"), (string)updaterClient.Attribute("address"));
                Assert.Equal("basicHttpBinding", (string)updaterClient.Attribute("binding"));
            }
            finally
            {
                if (Directory.Exists(destination))
                {
                    Directory.Delete(destination, true);
                }
            }
        }

        // The client's proxy configuration (022 ServiceProvider.ChangeConfig: ClientConfiguration.LoadConfig over the
        // contracts of its folder) takes every contract of its servers' endpoints, each opened through its server's
        // service manager on the first call (the server opens its services on demand only).
        [Fact]
        public void TheClientConfiguresAProxyOpenedByItsServiceManagerForEveryServiceOfTheServer()
        {
            DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string parameters = Path.Combine(Path.GetTempPath(), "PorcClientParams-" + Guid.NewGuid().ToString("N"));
            string previousParameters = SetupParameters.Default.Client.ApplicationParamsDirectoryPath;
            ServiceParametersBase previousSide = ServiceParametersBase.Parameters;
            SetupParameters.Default.Client.ApplicationParamsDirectoryPath = parameters;
            ServiceParametersBase.Parameters = new ServiceParameters(Side.Client);
            try
            {
                ConfigDeployment.DeployClientConfiguration("PO", Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs", "PorcClient"), ConfigDeployment.WcfClientParamsDirectory);
                var configuration = new ClientConfiguration(PathUtils.GetCurrentAssemblyPath(), Path.Combine(ConfigDeployment.WcfClientParamsDirectory, ConfigDeployment.FileApplicationConfig), null, new Collection<string>(), null, false);

                configuration.LoadConfig("Porc", ConfigurationType.FAH);

                Assert.Equal(configuration.EndPointCollection.Keys.OrderBy(c => c), configuration.ContractCollection.Keys.OrderBy(c => c));
                FieldInfo manager = typeof(WCFContract).GetField("_applicationHost", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Empty(configuration.ContractCollection.Where(c => manager.GetValue(c.Value) == null).Select(c => c.Key));
            }
            finally
            {
                ServiceParametersBase.Parameters = previousSide;
                SetupParameters.Default.Client.ApplicationParamsDirectoryPath = previousParameters;
                if (Directory.Exists(parameters))
                {
                    Directory.Delete(parameters, true);
                }
            }
        }
    }
}
