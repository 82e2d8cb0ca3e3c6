/*
 * Holds a name and an XML node; GetCustomParametersAsXml returns that node unchanged, and both it
 * and Node are virtual so subclasses can supply other XML.
 */
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    class ServiceModelElement
    {
        private string _name = string.Empty;
        private XmlNode _node;

        public ServiceModelElement()
        {

        }

        internal string Name { get { return _name; } set { _name = value; } }
        internal virtual XmlNode Node { get { return _node; } set { _node = value; } }
        internal virtual XmlNode GetCustomParametersAsXml()
        {
            return _node;
        }
    }
}
