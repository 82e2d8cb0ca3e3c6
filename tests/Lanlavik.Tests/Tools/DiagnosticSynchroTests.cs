using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using DiagnosticSynchro.Entities;
using DiagnosticSynchro.Managers;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// The synchro diagnostic's checks build WPF view models (a Visibility field) that Mono cannot load; its ping,
    /// which the window's ping command and the address check run, is checked against this machine, and so is the
    /// server check's row for one sync service (a plain detail row of the check list), against a stand-in of the
    /// server's external service manager.
    /// </summary>
    public class DiagnosticSynchroTests
    {
        [Fact]
        public void PingsThisMachine()
        {
            Assert.Equal(IPStatus.Success, ChecksManager.PingAdress("127.0.0.1").Status);
        }

        [Fact]
        public async Task ContextRowOfASyncServiceIsApprovedWhenTheServerSupportsTheContext()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string server = "localhost:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://" + server + "/");
                listener.Start();
                Task<string> answered = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    using (var writer = new StreamWriter(context.Response.OutputStream))
                    {
                        writer.Write("true");
                    }
                    return context.Request.Url.PathAndQuery;
                });

                CheckControlDetailWithInfo row = ChecksManager.CheckIsContextSupported("12", "Farm", "C1", "fr-FR", server, "SyncSvc", "PO");

                Assert.Equal("SyncSvc", row.Label);
                Assert.True(row.IsApproved);
                Assert.Equal(
                    "/SyncSvc/ToolsWebHttpDeploymentExternal/Lanlavik.Progiciel.ServiceModel.IRestExternalServiceManagerV1.svc/IsContextSupported?radicalApplication=PO&language=fr-FR&clientId=C1&domainId=12&dataSetLabel=Farm",
                    await answered);
            }
        }
    }
}
