// Stand-in for the Limilabs Mail.dll mail library (Limilabs.Mail, not served by any registry): the fluent mail
// builder that MessageManager.SendSmtpMail calls. The mail it builds is sent by the Smtp stand-in through
// System.Net.Mail.
using System.Collections.Generic;
using Limilabs.Mail.Fluent;
using Limilabs.Mail.Headers;

namespace Limilabs.Mail
{
    /// <summary>Entry point of the fluent mail builder.</summary>
    public static class Mail
    {
        public static IFluentMail Text(string text)
        {
            return new MailBuilder(new MailData { Body = text ?? string.Empty, IsHtml = false });
        }

        public static IFluentMail Html(string html)
        {
            return new MailBuilder(new MailData { Body = html ?? string.Empty, IsHtml = true });
        }
    }

    /// <summary>A built mail.</summary>
    public interface IMail
    {
    }

    /// <summary>What a mail holds: body, addresses, subject, inline visuals and attachments.</summary>
    internal sealed class MailData : IMail
    {
        public string Body;
        public bool IsHtml;
        public string From;
        public string Subject;
        public readonly List<string> To = new List<string>();
        public readonly List<string> Cc = new List<string>();
        public readonly List<string> Bcc = new List<string>();
        public readonly List<MimePart> Visuals = new List<MimePart>();
        public readonly List<MimePart> Attachments = new List<MimePart>();
    }

    /// <summary>An inline visual or an attachment.</summary>
    internal sealed class MimePart
    {
        public byte[] Data;
        public string Path;
        public string FileName;
        public string ContentId;
        public ContentType ContentType;
    }
}
