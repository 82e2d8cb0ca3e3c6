using System.Net.NetworkInformation;
using DiagnosticSynchro.Managers;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// The synchro diagnostic's checks build WPF view models (a Visibility field) that Mono cannot load; its ping,
    /// which the window's ping command and the address check run, is checked against this machine.
    /// </summary>
    public class DiagnosticSynchroTests
    {
        [Fact]
        public void PingsThisMachine()
        {
            Assert.Equal(IPStatus.Success, ChecksManager.PingAdress("127.0.0.1").Status);
        }
    }
}
