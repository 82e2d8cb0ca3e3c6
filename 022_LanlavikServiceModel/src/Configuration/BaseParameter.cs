using System;
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Parametres de base provenant de la base (logon, application manager, SSO, tokportal...)
    /// Les différents paramètres de base devraient à termes provenir de la base.
    /// </summary>
    internal class BaseParameter
    {
        readonly string _name = string.Empty;
        private BindingElement _binding = new BindingElement();
        private BindingElement _bindingServiceManager = new BindingElement();
        private EndPointBehavior _endPointBehavior = new EndPointBehavior();
        private EndPointBehavior _endPointBehaviorServiceManager = new EndPointBehavior();
        private XmlNode _baseParameter;
        private ServiceBehavior _serviceBehavior = new ServiceBehavior();
        private ServiceBehavior _serviceBehaviorServiceManager = new ServiceBehavior();

        /// <summary>
        /// Parses the base parameter XML once: bindings, then endpoint behaviours, then service
        /// behaviours, each split into the regular and the ServiceManager variant.
        /// </summary>
        internal BaseParameter(string name, ConfigurationType configurationType, XmlNode baseParameter)
        {
            _name = name;
            _baseParameter = baseParameter;

            //on récupère le noeud binding dans le baseParameter
            XmlNode bindings = _baseParameter.SelectSingleNode(".//" + ConstClass.ItemBindings);
            // The bindings node must exist; a null node makes GenerateBinding fail on dereference.
            GenerateBinding(bindings);

            XmlNodeList endPointBehaviors;
            // Descendant search, so behaviours nested at any depth below the endpoint behaviours
            // node are taken.
            endPointBehaviors = _baseParameter.SelectNodes(".//" + ConstClass.ItemEndPointBehaviors + @"//" + ConstClass.ItemBehavior);
            GenerateEndPointBehavior(endPointBehaviors);

            // Unlike endpoint behaviours, only direct behaviour children of service behaviours are
            // taken.
            XmlNodeList serviceBehaviors = _baseParameter.SelectNodes(".//" + ConstClass.ItemServiceBehaviors + @"/" + ConstClass.ItemBehavior);
            GenerateServiceBehavior(serviceBehaviors);
        }

        /// <summary>
        /// Structure de type BindingElement contenant toutes les infos de bindings
        /// </summary>
        internal BindingElement Binding
        {
            get { return _binding; }
        }

        internal string Name
        {
            get { return _name; }
        }

        internal BindingElement BindingServiceManager
        {
            get { return _bindingServiceManager; }
        }

        internal EndPointBehavior EndPointBehavior
        {
            get { return _endPointBehavior; }
        }

        internal EndPointBehavior EndPointBehaviorServiceManager
        {
            get { return _endPointBehaviorServiceManager; }
        }

        /// <summary>
        /// Structure de type ServiceBehavior contenant toutes les infos de serviceBehaviorConfiguration
        /// </summary>
        internal ServiceBehavior ServiceBeHavior
        {
            get { return _serviceBehavior; }
        }


        internal ServiceBehavior ServiceBeHaviorServiceManager
        {
            get { return _serviceBehaviorServiceManager; }
        }

        /// <summary>
        /// Lit toutes les informations du noeud <bindings>, identifie les différents noeuds
        /// (basicHttpBinding, webHttpbinding...) et les affecte à _binding ou _bindingServiceManager
        /// </summary>
        /// <param name="bindings">le noeud bindings</param>                
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "bindingTypeList")]
        private void GenerateBinding(XmlNode bindings)
        {
            //à présent on crée la structure avec les bindings possibles
            //on ajoute ensuite les informations et on les ajoute à l'ensemble des bindings déjà existants
            // On cherche les bindings à partir du noeud sélectionné
            XmlNodeList bindingList = bindings.SelectNodes(".//" + ConstClass.ItemBinding);
            // Si on a trouvé des bindings, on remplit les variables ad-hoc
            if (bindingList != null)
            {
                foreach (XmlNode currentBinding in bindingList)
                {
                    BindingElement bindingElement = new BindingElement();
                    bindingElement.Node = currentBinding;

                    // The binding type is known only when the bindings node has exactly one
                    // non-comment child; otherwise it stays the enum default.
                    XmlNodeList bindingTypeList = bindings.SelectNodes("./*");
                    //dans le cas d'un baseParameter on a des noeuds binding et dans le cas d'un basebinding on en a qu'un
                    if (bindingTypeList.Count == 1 && bindingTypeList[0].NodeType != XmlNodeType.Comment)
                    {
                        // The element name must match a BindingType member exactly, or Enum.Parse
                        // throws.
                        bindingElement.BindingType = (BindingType)Enum.Parse(typeof(BindingType), bindingTypeList[0].Name);
                    }


                    bindingElement.Name = currentBinding.Attributes[ConstClass.AttributeName].Value;


                    // Any name containing the ServiceManager marker goes to the ServiceManager
                    // slot; with several matches the last one wins.
                    if (bindingElement.Name.Contains(ConstClass.ServiceManager))
                    {
                        _bindingServiceManager = bindingElement;
                    }
                    else
                    {
                        _binding = bindingElement;
                    }
                }
            }
            else
            {
                // SelectNodes normally returns a list, so this branch is rarely reached; it
                // reports the owning document name.
                throw new BindingNotExistException(ConstClass.MessageBindingNotExistException + " " + bindings.OwnerDocument.Name);
            }
        }

        private void GenerateEndPointBehavior(XmlNodeList endPointBehaviorCollection)
        {
            if (endPointBehaviorCollection != null)
            {
                foreach (XmlNode currentEndPointBehavior in endPointBehaviorCollection)
                {
                    // Same split as bindings: the last behaviour of each kind overwrites the
                    // earlier ones.
                    if (currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value.Contains(ConstClass.ServiceManager))
                    {
                        _endPointBehaviorServiceManager.Node = currentEndPointBehavior;
                        _endPointBehaviorServiceManager.Name = currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value;
                    }
                    else
                    {
                        _endPointBehavior.Node = currentEndPointBehavior;
                        _endPointBehavior.Name = currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value;
                    }
                }
            }
        }


        private void GenerateServiceBehavior(XmlNodeList serviceBehaviorCollection)
        {
            if (serviceBehaviorCollection != null)
            {
                foreach (XmlNode currentEndPointBehavior in serviceBehaviorCollection)
                {
                    if (currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value.Contains(ConstClass.ServiceManager))
                    {
                        _serviceBehaviorServiceManager.Node = currentEndPointBehavior;
                        _serviceBehaviorServiceManager.Name = currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value;
                    }
                    else
                    {
                        _serviceBehavior.Node = currentEndPointBehavior;
                        _serviceBehavior.Name = currentEndPointBehavior.Attributes[ConstClass.AttributeName].Value;
                    }
                }
            }
        }
    }
}
