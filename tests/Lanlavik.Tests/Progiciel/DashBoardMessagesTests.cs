using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.DashBoard;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The dashboard messages asked of the application server in-process, as the client asks them.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class DashBoardMessagesTests
    {
        [Fact]
        public void UnreachableMessageReaderGivesAnErrorAndNoMessage()
        {
            using (new PorcServices(typeof(RalsaVioServiceV1)))
            {
                IRalsaVioServiceV1 service = ServiceProvider.Instance.GetService<IRalsaVioServiceV1>();
                var framework = new RequestFrameworkInfosV1 { PluginProductId = "12", ApplicationVersion = new Version(5, 2, 1), Language = "fr", ClientId = "C1", ApplicationName = "Porc", IdentificationKind = 1 };

                SimpleBusinessResult<IList<DashBoardMessageV1>> result = service.GetMessages(framework, new RequestApplicationInfosV1 { Infos = "<Application/>" });

                Assert.Equal(-1, result.ErrorId);
                Assert.False(string.IsNullOrEmpty(result.ErrorMessage));
                Assert.Empty(result.Value);
            }
        }
    }
}
