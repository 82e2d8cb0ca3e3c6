// Stand-in for the SMTP client of the Limilabs Mail.dll library (Limilabs.Client.SMTP, not served by any
// registry): it hands the mail built by the fluent builder on to System.Net.Mail.SmtpClient. Connect checks that
// the server answers; the TLS modes (ConnectSSL, StartTLS) both use SmtpClient's STARTTLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using Limilabs.Client.Internal;
using Limilabs.Mail;

namespace Limilabs.Client.SMTP
{
    /// <summary>SMTP client.</summary>
    public sealed class Smtp : IDisposable
    {
        private string _host;
        private int _port;
        private bool _tls;
        private NetworkCredential _credential;

        public void Connect(string host, int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    // Mail.dll keeps this connection open and reads the greeting; here it is
                    // closed at once, and only host and port are kept for SendMessage.
                    client.Connect(host, port);
                }
            }
            catch (SocketException ex)
            {
                throw new ServerException(ex.Message, ex);
            }
            _host = host;
            _port = port;
        }

        public void ConnectSSL(string host, int port)
        {
            Connect(host, port);
            _tls = true;
        }

        public void StartTLS()
        {
            // Mail.dll sends STARTTLS on the open connection here; this stub only sets a flag that
            // SmtpClient acts on during SendMessage.
            _tls = true;
        }

        public void UseBestLogin(string user, string password)
        {
            // Mail.dll logs in here with the best method the server offers; this stub only stores
            // the credentials for SmtpClient to use in SendMessage.
            _credential = new NetworkCredential(user, password);
        }

        public SmtpResponse SendMessage(IMail mail)
        {
            if (_host == null)
            {
                throw new ServerException("Not connected.", null);
            }

            var data = (MailData)mail;
            using (var message = MailMessageFactory.Create(data))
            using (var client = new SmtpClient(_host, _port) { EnableSsl = _tls, DeliveryMethod = SmtpDeliveryMethod.Network })
            {
                if (_credential != null)
                {
                    client.Credentials = _credential;
                }
                try
                {
                    client.Send(message);
                }
                catch (SmtpException ex)
                {
                    return new SmtpResponse((int)ex.StatusCode, ex.Message);
                }
            }
            return new SmtpResponse(250, "OK");
        }

        public void Close()
        {
            _host = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Answer of the SMTP server to a command.</summary>
    public sealed class SmtpResponse
    {
        internal SmtpResponse(int code, string message)
        {
            Code = code;
            Message = message;
            Lines = new List<string> { code + " " + message };
        }

        public int Code { get; private set; }

        public string Message { get; private set; }

        public List<string> Lines { get; private set; }

        public bool IsPositive
        {
            get { return Code >= 200 && Code < 400; }
        }
    }
}

namespace Limilabs.Client
{
    /// <summary>Error raised by a mail server or while talking to it.</summary>
    [Serializable]
    public class ServerException : Exception
    {
        public ServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

namespace Limilabs.Client.Internal
{
    /// <summary>Turns the built mail into a System.Net.Mail message.</summary>
    internal static class MailMessageFactory
    {
        public static MailMessage Create(MailData data)
        {
            var message = new MailMessage { From = new MailAddress(data.From), Subject = data.Subject ?? string.Empty };
            data.To.ForEach(address => message.To.Add(address));
            data.Cc.ForEach(address => message.CC.Add(address));
            data.Bcc.ForEach(address => message.Bcc.Add(address));

            if (data.IsHtml)
            {
                var view = AlternateView.CreateAlternateViewFromString(data.Body, null, "text/html");
                foreach (var visual in data.Visuals)
                {
                    var resource = visual.Data != null
                        ? new LinkedResource(new MemoryStream(visual.Data), visual.ContentType != null ? visual.ContentType.MimeType : "application/octet-stream")
                        : new LinkedResource(visual.Path);
                    resource.ContentId = visual.ContentId;
                    view.LinkedResources.Add(resource);
                }
                message.AlternateViews.Add(view);
            }
            else
            {
                message.Body = data.Body;
            }

            foreach (var attachment in data.Attachments)
            {
                message.Attachments.Add(new Attachment(new MemoryStream(attachment.Data), attachment.FileName ?? "attachment"));
            }
            return message;
        }
    }
}
