/*
 * Starts the compiled UpdaterService executable as a separate process, with a fresh temporary
 * folder as its working directory, and drives it over WCF. The endpoint address comes from the
 * service project's App.config, so the test and the service agree on where to talk. The test reads
 * the process's first output line to know it is up, then checks that settings are stored and read
 * back. It also checks that a parameter update's failure and later success are recorded against
 * the same entry. Writing to the process's standard input ends it before the folder is removed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// The updater service's start (programs/UpdaterService), run as its own process from a folder of its own (where its
    /// parameters folder lies): at the address of its configuration it keeps an application's settings and the outcome
    /// of its parameter updates.
    /// </summary>
    public class UpdaterServiceStartTests
    {
        [Fact]
        public void TheStartedServiceKeepsSettingsAndParameterUpdates()
        {
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs five folders from the test's output folder to reach programs/UpdaterService,
            // so this depends on the repository layout staying the same.
            string project = Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs", "UpdaterService");
            // Reuses the last two folder names of the test's own output path, so the service is
            // taken from the build matching the test's configuration.
            string program = Path.Combine(project, "bin", output.Parent.Name, output.Name, "UpdaterService.exe");
            // Single() throws unless App.config declares exactly one endpoint element.
            string address = (string)XDocument.Load(Path.Combine(project, "App.config")).Descendants("endpoint").Single().Attribute("address");
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "USS" + Guid.NewGuid().ToString("N"))).FullName;
            // Under Mono the executable cannot be started directly, so it is run through the mono
            // launcher with its path quoted as the argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Standard output is redirected to read the start message, and standard input so the
            // test can stop the service.
            var start = new ProcessStartInfo(mono ? "mono" : program, mono ? "\"" + program + "\"" : string.Empty)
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
                    // ReadLine blocks until the service prints its first line, so no call is made
                    // before it is ready.
                    Assert.StartsWith("Updater service started", process.StandardOutput.ReadLine());
                    IDeploymentServiceV2 service = ChannelFactory<IDeploymentServiceV2>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(address));

                    // An application with no stored settings gives a successful result with a null
                    // value, not a failure.
                    SimpleBusinessResult<ApplicationUpdaterSettingsV1> unknown = service.GetUpdaterSettings("PorcW", "/opt/PorcW");
                    Assert.True(unknown.IsSuccess);
                    Assert.Null(unknown.Value);
                    var settings = new ApplicationUpdaterSettingsV1("PorcW", "/opt/PorcW") { DownloadServer = "Local" };
                    settings.ClientIds.Add("C1");
                    Assert.True(service.SetUpdaterSettings(settings).IsSuccess);
                    // The name is asked for as "PORCW" though stored as "PorcW", so the lookup is
                    // expected to ignore case.
                    ApplicationUpdaterSettingsV1 kept = service.GetUpdaterSettings("PORCW", "/opt/PorcW").Value;
                    Assert.Equal("Local", kept.DownloadServer);
                    Assert.Equal("C1", Assert.Single(kept.ClientIds));

                    Guid param = Guid.NewGuid();
                    // Logging a failed parameter update registers an update for that id in the
                    // Error state, keeping the message.
                    service.LogParameterUpdateState("PorcW", "/opt/PorcW", param, false, "refused");
                    ControllableUpdateDescriptionV1 failed = Assert.Single(service.GetRegisteredUpdates("PorcW", "/opt/PorcW").Value);
                    Assert.Equal(param, failed.PackageDescription.PackageDescription.Id);
                    Assert.Equal((int)ControllableUpdateState.Error, failed.UpdateState);
                    Assert.Equal("refused", failed.ErrorMessage);
                    // A later success for the same id updates the existing entry rather than
                    // adding one, so Single still holds and the state becomes Installed.
                    service.LogParameterUpdateState("PorcW", "/opt/PorcW", param, true, string.Empty);
                    Assert.Equal((int)ControllableUpdateState.Installed, Assert.Single(service.GetRegisteredUpdates("PorcW", "/opt/PorcW").Value).UpdateState);
                }
                finally
                {
                    // An empty line on standard input ends the service; WaitForExit then waits up
                    // to 30000 ms so the folder is no longer in use when it is deleted.
                    process.StandardInput.WriteLine();
                    process.WaitForExit(30000);
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
