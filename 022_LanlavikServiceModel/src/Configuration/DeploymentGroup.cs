using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    ///  La classe décrit un groupe de déploiement
    /// </summary>
    internal class DeploymentGroup
    {
        readonly string _name = string.Empty;
        private string _machineAddress = string.Empty;
        /// <summary>
        /// Empty when no public address is given; the field is never null unless set to null.
        /// </summary>
        private string _optionnalPublicMachineAddress = string.Empty;
        private string _address = string.Empty;
        private string _parameter = string.Empty;
        private string _applicationName = string.Empty;
        private string _version = string.Empty;
        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private string _extendedName = string.Empty; //NOMCOURT
        /// <summary>
        /// Service groups by key, initially empty; the setter replaces the whole dictionary.
        /// </summary>
        Dictionary<string, ServiceGroup> _serviceGroupCollection = new Dictionary<string, ServiceGroup>();
        private bool _ThirdPartyApplication;
        private bool _persistentService;
        private bool _requestAppDirectory;
        private string _metaData;


        /// <summary>
        /// A missing machine address attribute yields an empty string, never null.
        /// </summary>
        internal DeploymentGroup(string name, XmlAttribute machineAddress)
        {
            _name = name;

            if (machineAddress != null)
            {
                _machineAddress = machineAddress.Value;
            }
            else
            {
                _machineAddress = string.Empty;
            }
        }


        internal Dictionary<string, ServiceGroup> ServiceGroupCollection
        {
            get
            {
                return _serviceGroupCollection;
            }
            set
            {
                _serviceGroupCollection = value;
            }
        }

        internal string Name
        {
            get
            {
                return _name;
            }
        }


        internal string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        internal bool ThirdPartyApplication
        {
            get
            {
                return _ThirdPartyApplication;
            }
            set
            {
                _ThirdPartyApplication = value;
            }
        }

        internal string MachineAddress
        {
            get
            {
                return _machineAddress;
            }
            set
            {
                _machineAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the machine public address.
        /// </summary>
        /// <value>The machine public address.</value>
        internal string OptionnalPublicMachineAddress
        {
            get
            {
                return _optionnalPublicMachineAddress;
            }
            set
            {
                _optionnalPublicMachineAddress = value;
            }
        }


        /// <summary>
        /// Stored as text; before any set the field is null and Convert.ToBoolean returns false.
        /// </summary>
        internal bool MetaData
        {
            get
            {
                return Convert.ToBoolean(_metaData, CultureInfo.InvariantCulture);
            }
            set
            {
                // Written as "True" or "False" so the getter can parse it back independently of
                // culture.
                _metaData = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Cette propiété permet de connaître le nom court de l'application utilisée dans le cadre
        /// de, notemment, web service hosting.
        /// le nom court ce trouve dans le noeud /configuration/nomCourt
        /// </summary>
        internal string ApplicationName
        {
            get
            {
                return _applicationName;
            }
            set
            {
                _applicationName = value;
            }
        }

        internal string ExtendedName
        {
            get { return _extendedName; }
            set { _extendedName = value; }
        }

        /// <summary>
        /// Gets or sets the application address.
        /// </summary>
        /// <value>The application address.</value>
        internal string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Gets or sets the application parameter.
        /// </summary>
        /// <value>The application parameter.</value>
        internal string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [persistent service].
        /// </summary>
        /// <value><c>true</c> if [persistent service]; otherwise, <c>false</c>.</value>
        internal bool PersistentService
        {
            get { return _persistentService; }
            set { _persistentService = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [request application directory].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [request application directory]; otherwise, <c>false</c>.
        /// </value>
        internal bool RequestAppDirectory
        {
            get { return _requestAppDirectory; }
            set { _requestAppDirectory = value; }
        }
    }
}
