/*
 * Its one override passes the base class's custom-parameter XML through unchanged.
 */
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    internal class ServiceBehavior : ServiceModelElement
    {
        internal override XmlNode GetCustomParametersAsXml()
        {
            return base.GetCustomParametersAsXml();
        }
    }
}
