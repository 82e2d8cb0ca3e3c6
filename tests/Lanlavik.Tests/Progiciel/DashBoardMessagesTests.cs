/*
 * Hosts the dashboard message service in-process through PorcServices and asks it for messages the
 * way the client does. Hosting RalsaVioServiceV1 gives ErrorId -1, an error message and an empty
 * list. Hosting MessageServer records the request it receives and answers with one fixed message.
 * Tray then fetches that message on its own thread under a client context and turns it into UI
 * messages. The test checks both the request the client built and the converted message.
 * ConfigDeployment's application description is replaced for the run and put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Lanlavik.Data;
using Lanlavik.Progiciel.DashBoard;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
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
                // Every request field is filled by hand here, while the second test lets Tray fill
                // them from the client context and the application description.
                var framework = new RequestFrameworkInfosV1 { PluginProductId = "12", ApplicationVersion = new Version(5, 2, 1), Language = "fr", ClientId = "C1", ApplicationName = "Porc", IdentificationKind = SaasIdentificationKind.App };

                SimpleBusinessResult<IList<DashBoardMessageV1>> result = service.GetMessages(framework, new RequestApplicationInfosV1 { Infos = "<Application/>" });

                // A failure is reported in the result, not thrown. Value is an empty list, not
                // null, since Assert.Empty would fail on null.
                Assert.Equal(-1, result.ErrorId);
                Assert.False(string.IsNullOrEmpty(result.ErrorMessage));
                Assert.Empty(result.Value);
            }
        }

        /// <summary>The message reader's reply: one message with a web link.</summary>
        public class MessageServer : IRalsaVioServiceV1
        {
            /// <summary>
            /// Static so that the test thread can see, after the call, the request the service
            /// received. Each call overwrites it.
            /// </summary>
            public static RequestFrameworkInfosV1 Asked;

            public SimpleBusinessResult<IList<DashBoardMessageV1>> GetMessages(RequestFrameworkInfosV1 requestFrameworkInfos, RequestApplicationInfosV1 requestApplicationInfos)
            {
                Asked = requestFrameworkInfos;
                // The content is HTML-escaped, and the client is expected to unescape it into
                // "Rappel <b>PCV2</b>".
                var message = new DashBoardMessageV1 { Id = "M1", Title = "Vaccins", Content = "Rappel &lt;b&gt;PCV2&lt;/b&gt;", Important = true, DisplayContext = DisplayContextV1.MessageListDisplay, SendDate = new DateTime(2026, 12, 1) };
                // The client shows this action with the icon "IconeInternet", as the test asserts.
                message.Actions.Add(new DashBoardActionV1 { ActionId = 4, ActionTypeId = "{5A03D6F4-A517-46F4-B295-62F0361D1342}", Title = "Lire", Arguments = "<a/>" });
                return new SimpleBusinessResult<IList<DashBoardMessageV1>> { Value = new List<DashBoardMessageV1> { message } };
            }
        }

        /// <summary>
        /// A provider with a fixed product id "12" and fixed application info. AcceptMessages hands
        /// the list back unchanged, and every operation the test does not use throws
        /// NotSupportedException.
        /// </summary>
        private sealed class Tray : DashBoardMessageDataProviderBase
        {
            protected override string PlugInProductId { get { return "12"; } }
            protected override string ApplicationInfoV1 { get { return "<Application/>"; } }
            public override BusinessResult<List<UIDashBoardMessage>> AcceptMessages(List<UIDashBoardMessage> messages) { return new BusinessResult<List<UIDashBoardMessage>> { Value = messages }; }
            public override BusinessResult MarkReadMessage(UIDashBoardMessage message) { throw new NotSupportedException(); }
            public override BusinessResult MarkUnreadMessage(UIDashBoardMessage message) { throw new NotSupportedException(); }
            public override BusinessResult DeleteMessage(UIDashBoardMessage message) { throw new NotSupportedException(); }
            public override BusinessResult DoProcessAttachedFile(string localFilePath, string fileType) { throw new NotSupportedException(); }
            public override BusinessResult MarkExecutedAction(string messageId, int actionId) { throw new NotSupportedException(); }
            public override BusinessResult<bool> IsExecuted(string messageId, int actionId, Lanlavik.Progiciel.Data.DashBoard.DisplayContext displayContext) { throw new NotSupportedException(); }
        }

        [Fact]
        public void ClientTrayTurnsTheServerMessagesIntoUnreadUIMessagesWithTheirActionIcons()
        {
            // Saves the raw backing field so that the finally block can restore the previous value
            // through the property, even when that value is null.
            ApplicationDescription previousApplication = ConfigDeployment._applicationInformations;
            ConfigDeployment.ApplicationInformations = new ApplicationDescription { ApplicationName = "Porc", Version = "5.2.1" };
            BusinessResult<List<UIDashBoardMessage>> result = null;
            Exception failure = null;
            try
            {
                using (new PorcServices(typeof(MessageServer)))
                {
                    // the client's context, on a thread of its own (the provider of each thread keeps its context)
                    var client = new Thread(() =>
                    {
                        try
                        {
                            var context = new ClientContext { ClientId = "C1", DomainId = 3, Language = new CultureInfo("fr-FR") };
                            // Sets ServiceProvider.Instance's ClientContext by reflection, on the
                            // client thread, with client "C1", domain 3 and French culture.
                            typeof(ServiceProvider).GetProperty("ClientContext").SetValue(ServiceProvider.Instance, context);
                            result = new Tray().GetMessages();
                        }
                        catch (Exception e)
                        {
                            // Captured so that Assert.Null fails the test on the test thread,
                            // instead of the exception escaping the worker thread.
                            failure = e;
                        }
                    });
                    client.Start();
                    // Waits for the client before the using block ends, so the service is still
                    // hosted for the whole call.
                    client.Join();
                }
            }
            finally
            {
                ConfigDeployment.ApplicationInformations = previousApplication;
            }

            Assert.Null(failure);
            // These values reach the request from the client context ("C1") and from the
            // application description's version "5.2.1".
            Assert.Equal("C1", MessageServer.Asked.ClientId);
            Assert.Equal(SaasIdentificationKind.App, MessageServer.Asked.IdentificationKind);
            Assert.Equal(new Version(5, 2, 1), MessageServer.Asked.ApplicationVersion);
            UIDashBoardMessage message = Assert.Single(result.Value);
            Assert.Equal("Rappel <b>PCV2</b>", message.Content);
            Assert.False(message.IsRead);
            // Compared as ints because the UI message's DisplayContext and DisplayContextV1 are
            // different enum types.
            Assert.Equal((int)DisplayContextV1.MessageListDisplay, (int)message.DisplayContext);
            UIDashBoardVisualAction action = Assert.Single(message.Actions);
            // Each action carries the id of its message, "M1".
            Assert.Equal("M1", action.MessageId);
            Assert.Equal("IconeInternet", action.Icon);
        }
    }
}
