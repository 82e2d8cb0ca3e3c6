using System;
using System.ServiceModel;
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Cette classe décrit les binding pour un protocol donné
    /// </summary>
    internal class BindingElement : ServiceModelElement
    {
        private SecurityMode _security;
        private BindingType _bindingType;

        /// <summary>
        /// noeud binding
        /// </summary>
        internal override XmlNode Node
        {
            get
            {
                return base.Node;
            }
            set
            {
                base.Node = value;

                //securityMode
                XmlNode mode = Node.SelectSingleNode(".//" + ConstClass.ItemSecurity);
                if (mode != null)
                {
                    // Setting the node reads the security mode from the first nested security
                    // element; the value must be a SecurityMode name.
                    _security = (SecurityMode)Enum.Parse(typeof(SecurityMode), mode.Attributes[ConstClass.AttributeMode].Value);
                }
            }
        }

        /// <summary>
        /// Enumeration représentant le mode sécurité
        /// </summary>
        internal SecurityMode Security
        {
            get { return _security; }
            // Setting the mode rewrites the XML immediately, so Node should be assigned first or
            // the change stays only in memory.
            set
            {
                _security = value;
                OverloadSecurity();
            }
        }

        /// <summary>
        /// Le type du protocol (httpHttpBinding, netNamedPipeBinding...)
        /// cet enum n'est pas sous forme de chaine puisqu' il ne sera pas contenu dans un attribut XML
        /// mais dans un noeud
        /// </summary>
        internal BindingType BindingType
        {
            get { return _bindingType; }
            set { _bindingType = value; }
        }

        /// <summary>
        /// Génère le XML contenant tous les paramètres contenus pour le binding
        /// </summary>
        /// <returns></returns>
        internal override XmlNode GetCustomParametersAsXml()
        {
            return base.GetCustomParametersAsXml();
        }

        /// <summary>
        /// Overloads the security.
        /// </summary>
        private void OverloadSecurity()
        {
            if (Node != null)
            {
                //securityMode
                XmlNode mode = Node.SelectSingleNode(".//" + ConstClass.ItemSecurity);
                if (mode != null)
                {
                    mode.Attributes[ConstClass.AttributeMode].Value = _security.ToString();

                    //protectionLevel
                    switch (_bindingType)
                    {
                        case BindingType.netTcpBinding:
                            XmlElement protectionLevel = (XmlElement)mode.SelectSingleNode(".//" + ConstClass.ItemTransport);
                            if (protectionLevel != null && protectionLevel.HasAttribute(ConstClass.AttributeProtectionLevel))
                            {
                                // For net.tcp bindings, a protection level already present on
                                // transport is forced to EncryptAndSign; it is never added when
                                // absent.
                                protectionLevel.Attributes[ConstClass.AttributeProtectionLevel].Value = "EncryptAndSign";
                            }
                            break;
                    }
                }
            }
        }
    }
}
