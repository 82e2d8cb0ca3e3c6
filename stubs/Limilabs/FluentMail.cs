// Stand-in for the Limilabs Mail.dll fluent interfaces (Limilabs.Mail.Fluent, not served by any registry).
using System;
using Limilabs.Mail.Headers;

namespace Limilabs.Mail.Fluent
{
    /// <summary>Fluent mail builder.</summary>
    public interface IFluentMail
    {
        IFluentMail From(string address);

        IFluentMail To(string address);

        IFluentMail Cc(string address);

        IFluentMail Bcc(string address);

        IFluentMail Subject(string subject);

        IFluentAttachment AddVisual(byte[] data);

        IFluentAttachment AddVisual(string path);

        IFluentAttachment AddAttachment(byte[] data);

        IMail Create();
    }

    /// <summary>Fluent builder of the last added visual or attachment; the mail building goes on from it.</summary>
    public interface IFluentAttachment : IFluentMail
    {
        IFluentAttachment SetFileName(string fileName);

        IFluentAttachment SetContentId(string contentId);

        IFluentAttachment SetContentType(ContentType contentType);
    }

    internal sealed class MailBuilder : IFluentAttachment
    {
        private readonly MailData _mail;
        private readonly MimePart _part;

        public MailBuilder(MailData mail, MimePart part = null)
        {
            _mail = mail;
            _part = part;
        }

        public IFluentMail From(string address)
        {
            _mail.From = Check(address);
            return this;
        }

        public IFluentMail To(string address)
        {
            _mail.To.Add(Check(address));
            return this;
        }

        public IFluentMail Cc(string address)
        {
            _mail.Cc.Add(Check(address));
            return this;
        }

        public IFluentMail Bcc(string address)
        {
            _mail.Bcc.Add(Check(address));
            return this;
        }

        public IFluentMail Subject(string subject)
        {
            _mail.Subject = subject;
            return this;
        }

        public IFluentAttachment AddVisual(byte[] data)
        {
            var part = new MimePart { Data = data };
            _mail.Visuals.Add(part);
            return new MailBuilder(_mail, part);
        }

        public IFluentAttachment AddVisual(string path)
        {
            var part = new MimePart { Path = path, FileName = System.IO.Path.GetFileName(path) };
            _mail.Visuals.Add(part);
            return new MailBuilder(_mail, part);
        }

        public IFluentAttachment AddAttachment(byte[] data)
        {
            var part = new MimePart { Data = data };
            _mail.Attachments.Add(part);
            return new MailBuilder(_mail, part);
        }

        public IFluentAttachment SetFileName(string fileName)
        {
            Part.FileName = fileName;
            return this;
        }

        public IFluentAttachment SetContentId(string contentId)
        {
            Part.ContentId = contentId;
            return this;
        }

        public IFluentAttachment SetContentType(ContentType contentType)
        {
            Part.ContentType = contentType;
            return this;
        }

        /// <summary>
        /// Create hands back the same collected data that the builder filled; it builds no MIME
        /// message, unlike Mail.dll's builder, whose Create returns a full message.
        /// </summary>
        public IMail Create()
        {
            return _mail;
        }

        private MimePart Part
        {
            get
            {
                if (_part == null)
                {
                    throw new InvalidOperationException("No visual or attachment was added.");
                }
                return _part;
            }
        }

        private static string Check(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentException("The address is empty.", "address");
            }
            return address;
        }
    }
}
