// Stand-in for Limilabs.Mail.Headers.ContentType of the Limilabs Mail.dll library (not served by any registry).
using System;

namespace Limilabs.Mail.Headers
{
    /// <summary>A MIME content type ("type/subtype").</summary>
    public sealed class ContentType
    {
        private ContentType(string mimeType)
        {
            MimeType = mimeType;
        }

        public string MimeType { get; private set; }

        public static ContentType Parse(string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType) || contentType.IndexOf('/') <= 0)
            {
                throw new ArgumentException("Invalid content type: " + contentType, "contentType");
            }
            return new ContentType(contentType.Split(';')[0].Trim());
        }

        public override string ToString()
        {
            return MimeType;
        }
    }
}
