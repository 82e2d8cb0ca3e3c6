namespace Lanlavik.Progiciel.Windows
{
    using System;
    using System.Configuration;
    using Lanlavik.Configuration;
    using Lanlavik.Progiciel.Configuration;

    /// <summary>
    /// Paramètres de l'application.
    /// </summary>
    [SettingsGroupName("Default")]
    public class Parameters : ParameterSectionBase
    {
        /// <summary>
        /// A single instance is shared by all threads, so a value set on one thread is seen
        /// through Default on another thread.
        /// </summary>
        private static readonly object defaultInstanceLock = new object();
        private static Parameters defaultInstance;

        /// <summary>
        /// Metadata wrappers are built on first use and cached, so repeated reads return the same
        /// ParameterPropertyInfo.
        /// </summary>
        private ParameterPropertyInfo _applicationRenderModeProperty;
        private ParameterPropertyInfo _useAutomationPeerProperty;
        private ParameterPropertyInfo _applicationRenderModeUserProperty;
        private ParameterPropertyInfo _launchDateProperty;
        private ParameterPropertyInfo _use64BitsMapiProperty;
        private UISection _uI;
        private StartupTaskSection _startupTask;
        private ServiceAuditSection _serviceAudit;

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters"/> class.
        /// </summary>
        public Parameters()
        {
        }

        /// <summary>
        /// Instance par défaut des paramètres.
        /// </summary>
        public static Parameters Default
        {
            get
            {
                // Lazy creation: the first read builds the instance, and every later read on any
                // thread returns the same object.
                lock (defaultInstanceLock)
                {
                    if (defaultInstance == null)
                    {
                        // The instance is wrapped by SettingsBase.Synchronized before it is cached, so
                        // it is only ever handed out in its synchronized form; the null check is
                        // done under a lock so only one instance is ever built.
                        defaultInstance = (Parameters)SettingsBase.Synchronized(new Parameters());
                    }

                    return defaultInstance;
                }
            }
        }

        /// <summary>
        /// Mode de rendu de l'application.
        /// </summary>
        [SettingValue]
        [SettingsProvider(typeof(ApplicationIHMProvider))]
        public string ApplicationRenderMode
        {
            // ApplicationRenderMode has no DefaultSettingValue, so it reads null until a provider
            // supplies a value; the user's choice is kept apart in ApplicationRenderModeUser.
            get { return (string)this["ApplicationRenderMode"]; }
            set { this["ApplicationRenderMode"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="ApplicationRenderMode"/>.
        /// </summary>
        public ParameterPropertyInfo ApplicationRenderModeProperty
        {
            get
            {
                if (_applicationRenderModeProperty == null)
                {
                    // The key passed to Properties must match the name used by the
                    // ApplicationRenderMode accessor; renaming one without the other breaks this
                    // lookup.
                    _applicationRenderModeProperty = new ParameterPropertyInfo(this.Properties["ApplicationRenderMode"]);
                }

                return _applicationRenderModeProperty;
            }
        }

        /// <summary>
        /// Indique si les AutomationPeer sont utilisés.
        /// </summary>
        [DefaultSettingValue("False")]
        [SettingValue]
        [SettingsProvider(typeof(ApplicationIHMProvider))]
        public bool? UseAutomationPeer
        {
            // The cast to bool? lets an absent value come back as null, where a cast to bool would
            // throw; callers must treat null as well as true and false.
            get { return (bool?)this["UseAutomationPeer"]; }
            set { this["UseAutomationPeer"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="UseAutomationPeer"/>.
        /// </summary>
        public ParameterPropertyInfo UseAutomationPeerProperty
        {
            get
            {
                if (_useAutomationPeerProperty == null)
                {
                    _useAutomationPeerProperty = new ParameterPropertyInfo(this.Properties["UseAutomationPeer"]);
                }

                return _useAutomationPeerProperty;
            }
        }

        /// <summary>
        /// Mode de rendu choisi par l'utilisateur.
        /// </summary>
        [DefaultSettingValue("Auto")]
        [SettingValue]
        [SettingsProvider(typeof(UserComputerApplicationProvider))]
        public string ApplicationRenderModeUser
        {
            // Unlike ApplicationRenderMode, this value is stored by
            // UserComputerApplicationProvider and defaults to "Auto" when nothing is stored.
            get { return (string)this["ApplicationRenderModeUser"]; }
            set { this["ApplicationRenderModeUser"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="ApplicationRenderModeUser"/>.
        /// </summary>
        public ParameterPropertyInfo ApplicationRenderModeUserProperty
        {
            get
            {
                if (_applicationRenderModeUserProperty == null)
                {
                    _applicationRenderModeUserProperty = new ParameterPropertyInfo(this.Properties["ApplicationRenderModeUser"]);
                }

                return _applicationRenderModeUserProperty;
            }
        }

        /// <summary>
        /// Date de lancement.
        /// </summary>
        [SettingsProvider(typeof(UserComputerApplicationProvider))]
        [SettingValue]
        public DateTime? LaunchDate
        {
            // LaunchDate has no default, so it stays null until it is first written.
            get { return (DateTime?)this["LaunchDate"]; }
            set { this["LaunchDate"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="LaunchDate"/>.
        /// </summary>
        public ParameterPropertyInfo LaunchDateProperty
        {
            get
            {
                if (_launchDateProperty == null)
                {
                    _launchDateProperty = new ParameterPropertyInfo(this.Properties["LaunchDate"]);
                }

                return _launchDateProperty;
            }
        }

        /// <summary>
        /// Indique si MAPI 64 bits est utilisé.
        /// </summary>
        [SettingsProvider(typeof(UserComputerApplicationProvider))]
        [DefaultSettingValue("False")]
        [SettingValue]
        public bool? Use64BitsMapi
        {
            // Use64BitsMapi has a "False" default, so it reads false rather than null when nothing
            // is stored.
            get { return (bool?)this["Use64BitsMapi"]; }
            set { this["Use64BitsMapi"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="Use64BitsMapi"/>.
        /// </summary>
        public ParameterPropertyInfo Use64BitsMapiProperty
        {
            get
            {
                if (_use64BitsMapiProperty == null)
                {
                    _use64BitsMapiProperty = new ParameterPropertyInfo(this.Properties["Use64BitsMapi"]);
                }

                return _use64BitsMapiProperty;
            }
        }

        /// <summary>
        /// Section des paramètres d'interface.
        /// </summary>
        public UISection UI
        {
            get
            {
                if (_uI == null)
                {
                    // Child sections get this instance as their owner, so they share its settings
                    // context. Each one is built once per Parameters instance.
                    _uI = new UISection(this);
                }

                return _uI;
            }
        }

        /// <summary>
        /// Section des paramètres des tâches de démarrage.
        /// </summary>
        public StartupTaskSection StartupTask
        {
            get
            {
                if (_startupTask == null)
                {
                    _startupTask = new StartupTaskSection(this);
                }

                return _startupTask;
            }
        }

        /// <summary>
        /// Section des paramètres de l'audit des services.
        /// </summary>
        public ServiceAuditSection ServiceAudit
        {
            get
            {
                if (_serviceAudit == null)
                {
                    _serviceAudit = new ServiceAuditSection(this);
                }

                return _serviceAudit;
            }
        }
    }

    /// <summary>
    /// Paramètres des tâches de démarrage.
    /// </summary>
    [SettingsProvider(typeof(ApplicationIHMProvider))]
    [SettingsGroupName("Default.StartupTask")]
    public class StartupTaskSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _intervalProperty;
        private ParameterPropertyInfo _domainsCacheRefreshIntervalProperty;
        private ParameterPropertyInfo _ownerIdProperty;
        private ParameterPropertyInfo _authorizeCountProperty;
        private ParameterPropertyInfo _ownerNameProperty;
        private ParameterPropertyInfo _taskTypeIdsProperty;
        private ParameterPropertyInfo _ownerDomainIdsProperty;
        private ParameterPropertyInfo _isExclusiveProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupTaskSection"/> class.
        /// </summary>
        public StartupTaskSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupTaskSection"/> class.
        /// </summary>
        /// <param name="owner">La section parente.</param>
        public StartupTaskSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Intervalle d'exécution.
        /// </summary>
        [DefaultSettingValue("35000")]
        [SettingValue]
        public int? Interval
        {
            // The default of 35000 is a plain integer; its unit is set by whatever code reads it.
            get { return (int?)this["Interval"]; }
            set { this["Interval"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="Interval"/>.
        /// </summary>
        public ParameterPropertyInfo IntervalProperty
        {
            get
            {
                if (_intervalProperty == null)
                {
                    _intervalProperty = new ParameterPropertyInfo(this.Properties["Interval"]);
                }

                return _intervalProperty;
            }
        }

        /// <summary>
        /// Intervalle de rafraîchissement du cache des domaines.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("0")]
        public int? DomainsCacheRefreshInterval
        {
            // The default is 0. What a zero interval means is left to the code that reads it.
            get { return (int?)this["DomainsCacheRefreshInterval"]; }
            set { this["DomainsCacheRefreshInterval"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="DomainsCacheRefreshInterval"/>.
        /// </summary>
        public ParameterPropertyInfo DomainsCacheRefreshIntervalProperty
        {
            get
            {
                if (_domainsCacheRefreshIntervalProperty == null)
                {
                    _domainsCacheRefreshIntervalProperty = new ParameterPropertyInfo(this.Properties["DomainsCacheRefreshInterval"]);
                }

                return _domainsCacheRefreshIntervalProperty;
            }
        }

        /// <summary>
        /// Identifiant du propriétaire.
        /// </summary>
        [SettingValue]
        public string OwnerId
        {
            // OwnerId, OwnerName, TaskTypeIds and OwnerDomainIds have no default and read null
            // until set; the two "Ids" values are single strings, so any list format is up to
            // their readers.
            get { return (string)this["OwnerId"]; }
            set { this["OwnerId"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="OwnerId"/>.
        /// </summary>
        public ParameterPropertyInfo OwnerIdProperty
        {
            get
            {
                if (_ownerIdProperty == null)
                {
                    _ownerIdProperty = new ParameterPropertyInfo(this.Properties["OwnerId"]);
                }

                return _ownerIdProperty;
            }
        }

        /// <summary>
        /// Nombre autorisé.
        /// </summary>
        [DefaultSettingValue("5")]
        [SettingValue]
        public int? AuthorizeCount
        {
            // AuthorizeCount defaults to 5 when nothing is stored.
            get { return (int?)this["AuthorizeCount"]; }
            set { this["AuthorizeCount"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="AuthorizeCount"/>.
        /// </summary>
        public ParameterPropertyInfo AuthorizeCountProperty
        {
            get
            {
                if (_authorizeCountProperty == null)
                {
                    _authorizeCountProperty = new ParameterPropertyInfo(this.Properties["AuthorizeCount"]);
                }

                return _authorizeCountProperty;
            }
        }

        /// <summary>
        /// Nom du propriétaire.
        /// </summary>
        [SettingValue]
        public string OwnerName
        {
            get { return (string)this["OwnerName"]; }
            set { this["OwnerName"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="OwnerName"/>.
        /// </summary>
        public ParameterPropertyInfo OwnerNameProperty
        {
            get
            {
                if (_ownerNameProperty == null)
                {
                    _ownerNameProperty = new ParameterPropertyInfo(this.Properties["OwnerName"]);
                }

                return _ownerNameProperty;
            }
        }

        /// <summary>
        /// Identifiants des types de tâche.
        /// </summary>
        [SettingValue]
        public string TaskTypeIds
        {
            get { return (string)this["TaskTypeIds"]; }
            set { this["TaskTypeIds"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="TaskTypeIds"/>.
        /// </summary>
        public ParameterPropertyInfo TaskTypeIdsProperty
        {
            get
            {
                if (_taskTypeIdsProperty == null)
                {
                    _taskTypeIdsProperty = new ParameterPropertyInfo(this.Properties["TaskTypeIds"]);
                }

                return _taskTypeIdsProperty;
            }
        }

        /// <summary>
        /// Identifiants des domaines du propriétaire.
        /// </summary>
        [SettingValue]
        public string OwnerDomainIds
        {
            get { return (string)this["OwnerDomainIds"]; }
            set { this["OwnerDomainIds"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="OwnerDomainIds"/>.
        /// </summary>
        public ParameterPropertyInfo OwnerDomainIdsProperty
        {
            get
            {
                if (_ownerDomainIdsProperty == null)
                {
                    _ownerDomainIdsProperty = new ParameterPropertyInfo(this.Properties["OwnerDomainIds"]);
                }

                return _ownerDomainIdsProperty;
            }
        }

        /// <summary>
        /// Indique si la tâche est exclusive.
        /// </summary>
        [SettingValue]
        public bool? IsExclusive
        {
            // IsExclusive has no default, so null is possible here even though it is a flag.
            get { return (bool?)this["IsExclusive"]; }
            set { this["IsExclusive"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="IsExclusive"/>.
        /// </summary>
        public ParameterPropertyInfo IsExclusiveProperty
        {
            get
            {
                if (_isExclusiveProperty == null)
                {
                    _isExclusiveProperty = new ParameterPropertyInfo(this.Properties["IsExclusive"]);
                }

                return _isExclusiveProperty;
            }
        }
    }

    /// <summary>
    /// Paramètres de l'audit des services.
    /// </summary>
    [SettingsGroupName("Default.ServiceAudit")]
    [SettingsProvider(typeof(ApplicationIHMProvider))]
    public class ServiceAuditSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _openWindowAtStartupProperty;
        private ParameterPropertyInfo _keepWindowOnTopProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAuditSection"/> class.
        /// </summary>
        public ServiceAuditSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAuditSection"/> class.
        /// </summary>
        /// <param name="owner">La section parente.</param>
        public ServiceAuditSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Indique si la fenêtre est ouverte au démarrage.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        public bool? OpenWindowAtStartup
        {
            // The default is written in lower case ("false"), unlike the "False" used in
            // Parameters; both must convert to the same bool.
            get { return (bool?)this["OpenWindowAtStartup"]; }
            set { this["OpenWindowAtStartup"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="OpenWindowAtStartup"/>.
        /// </summary>
        public ParameterPropertyInfo OpenWindowAtStartupProperty
        {
            get
            {
                if (_openWindowAtStartupProperty == null)
                {
                    _openWindowAtStartupProperty = new ParameterPropertyInfo(this.Properties["OpenWindowAtStartup"]);
                }

                return _openWindowAtStartupProperty;
            }
        }

        /// <summary>
        /// Indique si la fenêtre reste au premier plan.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        public bool? KeepWindowOnTop
        {
            get { return (bool?)this["KeepWindowOnTop"]; }
            set { this["KeepWindowOnTop"] = value; }
        }

        /// <summary>
        /// Informations sur la propriété <see cref="KeepWindowOnTop"/>.
        /// </summary>
        public ParameterPropertyInfo KeepWindowOnTopProperty
        {
            get
            {
                if (_keepWindowOnTopProperty == null)
                {
                    _keepWindowOnTopProperty = new ParameterPropertyInfo(this.Properties["KeepWindowOnTop"]);
                }

                return _keepWindowOnTopProperty;
            }
        }
    }
}
