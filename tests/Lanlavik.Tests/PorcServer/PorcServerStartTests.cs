using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Activation;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    /// <summary>
    /// The application server's start (programs/PorcServer), run as its own process from its folder: its service
    /// manager opens a service on a client's asking, and the service answers the client from the server's settings.
    /// </summary>
    public class PorcServerStartTests
    {
        private const string BaseAddress = "http://localhost:8731/";

        [Fact]
        public void TheStartedServerOpensAServiceOnAskingAndItAnswersThroughAProxy()
        {
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string folder = Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs", "PorcServer", "bin", output.Parent.Name, output.Name);
            string server = Path.Combine(folder, "PorcServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : server, mono ? "\"" + server + "\"" : string.Empty)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = folder,
            };

            using (Process process = Process.Start(start))
            {
                try
                {
                    Assert.StartsWith("Porc application server started", process.StandardOutput.ReadLine());
                    string sqlManagement = BaseAddress + typeof(ISqlManagementService).FullName + ".svc";
                    IServiceManager manager = ChannelFactory<IServiceManager>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(BaseAddress + "ServiceManager/" + typeof(IServiceManager).FullName + ".svc"));
                    ISqlManagementService service = ChannelFactory<ISqlManagementService>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(sqlManagement));

                    Assert.False(manager.IsOpenService(sqlManagement));
                    manager.OpenService(sqlManagement);
                    Assert.True(manager.IsOpenService(sqlManagement));
                    BusinessResult br;
                    Assert.Equal("Params", service.GetParameter("ServicesParamsDirectoryPath", out br));
                    Assert.True(br.IsSuccess);
                }
                finally
                {
                    process.StandardInput.WriteLine();
                    process.WaitForExit(30000);
                }
            }
        }
    }
}
