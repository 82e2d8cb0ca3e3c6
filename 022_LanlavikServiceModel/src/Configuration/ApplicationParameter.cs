/*
 * Holds one application's overrides (security, compression, timeout, transfer mode, encoding) on
 * top of a shared BaseParameter and writes them into service-model configuration XML.
 * GenerateBindingConfig copies the base binding XML, replaces the base name with this
 * application's name, then applies the security, timeout and transfer-mode overrides before adding
 * the result to the bindings element. GenerateEndPointBehaviorsConfig renames the base endpoint
 * behavior the same way and adds it under one endpointBehaviors container. BaseParameter must be
 * set before either generate method runs. GetNonSecureClone gives a renamed copy with security
 * turned off.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using System.Globalization;
using Lanlavik.ServiceModel.Compression;

namespace Lanlavik.ServiceModel.Configuration
{
    internal class ApplicationParameter
    {
        readonly string _name = string.Empty;
        private SecurityModeValue _securityMode;
        /// <summary>
        /// Compression defaults to Deflate unless a caller sets another value.
        /// </summary>
        private CompressionType _compressionType = CompressionType.Deflate;
        /// <summary>
        /// Empty means the timeouts from the base XML are kept; TransferModeOverload may fill this
        /// in when streaming is requested.
        /// </summary>
        private string _timeOut = string.Empty;
        /// <summary>
        /// Null means the transfer mode in the base XML is left unchanged; true selects Streamed
        /// and false selects Buffered.
        /// </summary>
        private bool? _streamed;
        private BaseParameter _baseParameter;
        private MessageEncodingType _messageEncodingType;

        internal ApplicationParameter(string name)
        {
            _name = name;
        }

        internal string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Retourne le mode de sécurité demandé par l'application parent
        /// </summary>
        internal SecurityModeValue SecurityModeValue
        {
            get { return _securityMode; }
            set { _securityMode = value; }
        }

        /// <summary>
        /// Retourne le mode de compression demandé par l'application parent
        /// </summary>
        internal CompressionType CompressionType
        {
            get { return _compressionType; }
            set { _compressionType = value; }
        }


        internal BaseParameter BaseParameter
        {
            get { return _baseParameter; }
            set { _baseParameter = value; }
        }


        internal string TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        internal bool? Streamed
        {
            get { return _streamed; }
            set { _streamed = value; }
        }

        internal MessageEncodingType MessageEncodingType
        {
            get { return _messageEncodingType; }
            set { _messageEncodingType = value; }
        }

        internal ApplicationParameter NonSecureApplicationParameter
        {
            get;
            set;
        }

        /// <summary>
        /// Generates the binding config.
        /// </summary>
        /// <param name="bindings">The bindings.</param>
        internal void GenerateBindingConfig(XmlElement bindings)
        {
            // When the base binding has no XML node, nothing is written to the bindings element.
            if (_baseParameter.Binding.Node != null)
            {
                bool alreadyExist = false;
                XmlNode newNodeToUpdate = null;

                // Looks for an element already named after the binding type, such as
                // netTcpBinding, so that applications sharing a type are merged under one element.
                foreach (XmlNode item in bindings.ChildNodes)
                {
                    if (item.Name == _baseParameter.Binding.BindingType.ToString())
                    {
                        alreadyExist = true;
                        newNodeToUpdate = item;
                        break;
                    }
                }

                //on genère le xml pour le bingtype (on recupere le xml de base et on l'adapte avec le /les noms des applications parents)
                XmlNode nodeToAdd = bindings.OwnerDocument.CreateElement(_baseParameter.Binding.BindingType.ToString());
                // The replacement is plain text over the whole inner XML: with base name "Logon"
                // and application "Crm", a binding named "LogonServiceManager" becomes
                // "CrmServiceManager", and any other text containing "Logon" changes as well.
                nodeToAdd.InnerXml = _baseParameter.Binding.GetCustomParametersAsXml().ParentNode.InnerXml.Replace(this.BaseParameter.Name, _name);

                //peut ecraser les attributs
                SecurityOverload(nodeToAdd);
                TimeOutOverload(nodeToAdd);
                // Transfer mode runs after the timeout step because streaming with no timeout sets
                // a default timeout and calls TimeOutOverload again itself.
                TransferModeOverload(nodeToAdd);

                if (alreadyExist && newNodeToUpdate != null)
                {//ajout
                    // Merging works by concatenating XML text, so the new binding entries are
                    // reparsed and added after the existing ones.
                    newNodeToUpdate.InnerXml += nodeToAdd.InnerXml;
                }
                else
                {
                    bindings.AppendChild(nodeToAdd);
                }
            }
        }


        /// <summary>
        ///
        /// gestion EndPointBehavior c'est unique
        /// </summary>
        /// <param name="behaviors"></param>        
        internal void GenerateEndPointBehaviorsConfig(XmlElement behaviors)
        {
            XmlNode newNodeToUpdate = null;
            //si pas de noeud endpoint behavior on crée le noeud
            if (!behaviors.HasChildNodes)
            {
                newNodeToUpdate = behaviors.OwnerDocument.CreateElement(ConstClass.ItemEndPointBehaviors);
                behaviors.AppendChild(newNodeToUpdate);
            }
            else
            {
                // A behaviors element can have children but no endpointBehaviors child, so the
                // lookup can still fail and the container is then created here.
                newNodeToUpdate = behaviors.SelectSingleNode(ConstClass.ItemEndPointBehaviors);
                if (newNodeToUpdate == null)
                {
                    newNodeToUpdate = behaviors.OwnerDocument.CreateElement(ConstClass.ItemEndPointBehaviors);
                    behaviors.AppendChild(newNodeToUpdate);
                }
            }

            //on genère le xml pour le bingtype (on recupere le xml de base et on l'adapte avec le /les noms des applications parents)
            XmlNode nodeToAdd = _baseParameter.EndPointBehavior.GetCustomParametersAsXml();

            // If the base has no endpoint behavior, the endpointBehaviors container is still
            // created but left empty.
            if (nodeToAdd != null)
            {
                // The namespace declaration is removed before the XML is copied as text into the
                // shared container.
                nodeToAdd.Attributes.Remove(nodeToAdd.Attributes[ConstClass.AttributeXmlns]);

                newNodeToUpdate.InnerXml += nodeToAdd.ParentNode.InnerXml.Replace(this.BaseParameter.Name, _name);

            }
        }

        private void SecurityOverload(XmlNode bindingType)
        {
            XmlNode securityMode = bindingType.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/binding[@name='{0}']/security", _name));
            // The companion binding is named after the application plus "ServiceManager", for
            // example "CrmServiceManager" for "Crm".
            XmlNode securityModeServiceManager = bindingType.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/binding[@name='{0}ServiceManager']/security", _name));

            // Only these three binding types are changed; for any other type, security stays as it
            // is in the base XML.
            switch (_baseParameter.Binding.BindingType)
            {
                case BindingType.netNamedPipeBinding:
                case BindingType.netTcpBinding:
                case BindingType.basicHttpBinding:
                    if (SecurityModeValue == SecurityModeValue.On)
                    {
                        // On maps to Transport and Off maps to None. Any other value leaves the
                        // mode unchanged. The main binding's security element is expected to
                        // exist, but only the companion element is checked for null.
                        securityMode.Attributes["mode"].Value = Convert.ToString(SecurityMode.Transport, CultureInfo.InvariantCulture);
                        if (securityModeServiceManager != null)
                        {
                            securityModeServiceManager.Attributes["mode"].Value = Convert.ToString(SecurityMode.Transport, CultureInfo.InvariantCulture);
                        }
                    }
                    else if (SecurityModeValue == SecurityModeValue.Off)
                    {
                        securityMode.Attributes["mode"].Value = Convert.ToString(SecurityMode.None, CultureInfo.InvariantCulture);
                        if (securityModeServiceManager != null)
                        {
                            securityModeServiceManager.Attributes["mode"].Value = Convert.ToString(SecurityMode.None, CultureInfo.InvariantCulture);
                        }
                    }
                    break;
            }
        }



        private void TimeOutOverload(XmlNode bindingType)
        {
            if (!String.IsNullOrEmpty(_timeOut))
            {
                XmlNode timeOuts = bindingType.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/binding[@name='{0}']", _name));
                // The same timespan string is written to both the receive and send timeouts.
                timeOuts.Attributes["receiveTimeout"].Value = _timeOut;
                timeOuts.Attributes["sendTimeout"].Value = _timeOut;
            }
        }

        private void TransferModeOverload(XmlNode bindingType)
        {
            if (_streamed.HasValue)
            {
                XmlNode binding = bindingType.SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/binding[@name='{0}']", _name));
                if (_streamed.Value)
                {
                    binding.Attributes["transferMode"].Value = "Streamed";
                    // Streaming also replaces the maximum received message size with this fixed
                    // value.
                    binding.Attributes["maxReceivedMessageSize"].Value = "10067108864";
                    if (String.IsNullOrEmpty(_timeOut))
                    {
                        // This writes the default one-hour timeout into _timeOut, so later calls
                        // and later clones see it too.
                        _timeOut = "01:00:00";
                        TimeOutOverload(bindingType);
                    }
                }
                else
                {
                    binding.Attributes["transferMode"].Value = "Buffered";
                }
            }
        }

        internal ApplicationParameter GetNonSecureClone(string suffix)
        {
            // The clone shares the same BaseParameter instance and keeps every override except
            // security, which is forced Off. NonSecureApplicationParameter is not copied.
            return new ApplicationParameter(_name + suffix)
            {
                BaseParameter = _baseParameter,
                CompressionType = _compressionType,
                MessageEncodingType = _messageEncodingType,
                SecurityModeValue = SecurityModeValue.Off,
                Streamed = _streamed,
                TimeOut = _timeOut
            };
        }
    }
}
