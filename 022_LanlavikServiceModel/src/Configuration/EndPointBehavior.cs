using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Endpoint behaviour element; its XML comes unchanged from the shared base implementation.
    /// </summary>
    internal class EndPointBehavior : ServiceModelElement
    {
        /// <summary>
        /// Génère le XML contenant tous les paramètres contenus pour le binding
        /// </summary>
        /// <returns></returns>
        internal override XmlNode GetCustomParametersAsXml()
        {
            return base.GetCustomParametersAsXml();
        }
    }
}
