/*
 * Holds XML export settings as plain properties. Only RootContext transforms what is assigned to
 * it.
 */
using System.Text;
using System.Xml.Serialization;

namespace Lanlavik.Reporting.Data.NativeReport {
    public class XmlExportDescription {
        #region Properties
        public XmlExportEncoding Encoding {
            get;
            set;
        }

        string _rootContext;
        public string RootContext {
            get { return _rootContext; }
            // Every assigned value passes through ExportHelper.TrimToXmlNodes, so the getter
            // returns the trimmed form rather than the raw input.
            set { _rootContext = ExportHelper.TrimToXmlNodes(value); }
        }

        public bool FileWriteAppendMode {
            get;
            set;
        }

        public string XslFileName {
            get;
            set;
        }

        public string XsdFileName {
            get;
            set;
        }
        #endregion Properties

        #region Constructors
        public XmlExportDescription() {

        }
        #endregion Constructors
    }
}
