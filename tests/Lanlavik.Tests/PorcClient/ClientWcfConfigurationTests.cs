using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.ServiceModel.Configuration;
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
    }
}
