/*
 * Checks MessageManager.SendMail against a minimal SMTP responder on a loopback TcpListener. Each
 * delivery test starts the listener on port 0 and lets ListenOnce serve sessions on a pool thread
 * while SendMail runs on the test thread. It then waits up to ten seconds for the session text and
 * searches it for the envelope, headers and body. The two failure tests never serve a session: one
 * sends to a port whose listener has been stopped, the other sends a message with no receiver, and
 * each expects exactly one violation of a given kind.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    public class MailTests
    {
        /// <summary>Accepts SMTP sessions on 127.0.0.1 until one carries a mail, and returns what the client sent.</summary>
        private static Task<string> ListenOnce(TcpListener listener)
        {
            // Runs on a pool thread so the test thread can call SendMail meanwhile; the client's
            // connection waits in the listener's backlog until Serve accepts it.
            return Task.Run(() =>
            {
                string session;
                // A session with no DATA command is dropped and the next connection is served, so
                // the task ends only on the first session that carried a mail; if none comes,
                // AcceptTcpClient blocks until listener.Stop in the test's finally makes it throw.
                do
                {
                    session = Serve(listener);
                }
                while (!session.Contains("DATA"));
                return session;
            });
        }

        private static string Serve(TcpListener listener)
        {
            {
                // Accepts one connection and answers it until the client sends QUIT or closes;
                // every line received, commands and message lines alike, goes into the returned
                // text.
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    var received = new StringBuilder();
                    // The greeting goes first: the client reads it before it sends anything.
                    writer.WriteLine("220 localhost ready");
                    string line;
                    bool inData = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.AppendLine(line);
                        // The data state is tested before any command, so a message line starting
                        // with DATA or QUIT is recorded as text and not acted on.
                        if (inData)
                        {
                            // A lone dot ends the message; the 250 reply lets the client go on to
                            // QUIT.
                            if (line == ".")
                            {
                                inData = false;
                                writer.WriteLine("250 queued");
                            }
                        }
                        else if (line.StartsWith("DATA"))
                        {
                            inData = true;
                            writer.WriteLine("354 go on");
                        }
                        else if (line.StartsWith("QUIT"))
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                        {
                            // Any other command, EHLO, MAIL FROM and RCPT TO among them, is
                            // accepted with a single 250 line announcing no extensions.
                            writer.WriteLine("250 ok");
                        }
                    }
                    // Reached on QUIT or when ReadLine returns null because the client closed the
                    // stream.
                    return received.ToString();
                }
            }
        }

        private static MessagingParameter SmtpAccount(int port)
        {
            return new MessagingParameter
            {
                AccountType = AccountType.Smtp,
                AccountAddress = "farm@lanlavik.test",
                SmtpServerAddress = "127.0.0.1",
                ServerPort = port,
                SecurityType = SecurityType.ClassicSmtp,
            };
        }

        private static Message SowReport()
        {
            var message = new Message { Title = "Sow report", ContentText = "Farrowings of week 50" };
            message.To.Add(new Receiver { FirstName = "Vet", EMail = "vet@lanlavik.test" });
            return message;
        }

        [Fact]
        public void MailReachesTheSmtpServer()
        {
            // Port 0 lets the system pick a free port, which the test reads back from
            // LocalEndpoint for the account.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> session = ListenOnce(listener);

                BusinessResult result = MessageManager.SendMail(SowReport(), SmtpAccount(((IPEndPoint)listener.LocalEndpoint).Port));

                Assert.True(result.IsSuccess, result.GetAllViolationMessages());
                // Wait returns false after 10000 ms if no session with DATA has ended, which fails
                // the test instead of blocking it.
                Assert.True(session.Wait(10000));
                string received = session.Result;
                Assert.Contains("MAIL FROM:<farm@lanlavik.test>", received);
                Assert.Contains("RCPT TO:<vet@lanlavik.test>", received);
                Assert.Contains("Subject: Sow report", received);
                Assert.Contains("Farrowings of week 50", received);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void HtmlMailShowingTheSameImageTwiceIsSent()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> session = ListenOnce(listener);
                Message message = SowReport();
                // The same img source appears twice in the HTML body.
                string logo = "<img src=\"data:image/png;base64,iVBORw0KGgo=\">";
                message.ContentHtml = "<html><body>" + logo + "<p>Farrowings of week 50</p>" + logo + "</body></html>";

                BusinessResult result = MessageManager.SendMail(message, SmtpAccount(((IPEndPoint)listener.LocalEndpoint).Port));

                Assert.True(result.IsSuccess, result.GetAllViolationMessages());
                Assert.True(session.Wait(10000));
                // The check expects a part named with image1 and none with image2, so the two
                // identical sources must be sent as one embedded image.
                Assert.Contains("image1", session.Result);
                Assert.DoesNotContain("image2", session.Result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void UnreachableServerIsAConnectionError()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Starting and stopping the listener yields a port that nothing listens on now, so the
            // connection is refused.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            BusinessResult result = MessageManager.SendMail(SowReport(), SmtpAccount(port));

            BusinessViolation violation = Assert.Single(result.Violations);
            Assert.Equal(BusinessErrorKinds.Message.SmtpConnectionError, violation.ErrorKind);
        }

        [Fact]
        public void MailWithoutReceiverIsRefusedBeforeAnyConnection()
        {
            var message = new Message { Title = "Sow report", ContentText = "text" };

            // Only ReceiverRequired is expected, as the single violation; a connection error
            // reported as well would fail the test.
            BusinessResult result = MessageManager.SendMail(message, SmtpAccount(1));

            BusinessViolation violation = Assert.Single(result.Violations);
            Assert.Equal(BusinessErrorKinds.Message.ReceiverRequired, violation.ErrorKind);
        }
    }
}
