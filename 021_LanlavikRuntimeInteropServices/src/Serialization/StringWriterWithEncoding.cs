using System;
using System.IO;
using System.Text;

namespace Lanlavik.Serialization
{
    /// <summary>
    /// A StringWriter that declares the encoding given, so an XML writer over it writes that
    /// encoding in its declaration.
    /// </summary>
    public class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding _encoding;

        public StringWriterWithEncoding(IFormatProvider formatProvider, Encoding encoding)
            : base(formatProvider)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return _encoding; }
        }
    }
}
