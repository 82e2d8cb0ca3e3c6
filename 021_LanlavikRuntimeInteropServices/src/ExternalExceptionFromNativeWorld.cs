/*
 * Shape of the XML the native library returns through GetLastException, with all four values as
 * attributes. Check uses Abort to decide whether to throw at all and NativeErrorBoxAlreadyShown to
 * choose ExceptionQuitNow; ClassName and Message go into the exception text.
 */
using System.Xml.Serialization;

namespace Lanlavik.Runtime.InteropServices
{
    public class ExternalExceptionFromNativeWorld 
    {
        private string _className;
        private string _message;
        private bool _abort;
        private bool _nativeErrorBoxAlreadyShown;

        [XmlAttribute("ClassName")]
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        [XmlAttribute("Message")]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [XmlAttribute("Abort")]
        public bool Abort
        {
            get { return _abort; }
            set { _abort = value; }
        }

        [XmlAttribute("NativeErrorBoxAlreadyShown")]
        public bool NativeErrorBoxAlreadyShown
        {
            get { return _nativeErrorBoxAlreadyShown; }
            set { _nativeErrorBoxAlreadyShown = value; }
        }
    }
}
