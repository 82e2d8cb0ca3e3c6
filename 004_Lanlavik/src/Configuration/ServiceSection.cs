/*
 * Holds the settings of the "Default.Service" group as forty-six typed properties. Each property
 * reads and writes one entry of the inherited string-keyed indexer and casts the stored object to
 * string or to a nullable bool, int or double. Next to every typed property is a second accessor
 * with a Property suffix. It wraps the matching entry of the inherited Properties collection in a
 * ParameterPropertyInfo, builds it on first use and keeps it in a private field. The two accessors
 * of a setting share only the key string, so both literals of a pair must match exactly. Storage
 * and loading sit behind the inherited members; this class adds typing and caching on top of them.
 */
namespace Lanlavik.Configuration
{

    /// <summary>
    /// In System.Configuration's settings model, SettingsGroupNameAttribute gives the group name
    /// under which these settings are kept, here "Default.Service". SettingsProviderAttribute names
    /// the provider type, here SetupProvider. Changing either one changes where every setting below
    /// is looked up, even though no property body changes.
    /// </summary>
    [System.Configuration.SettingsGroupNameAttribute("Default.Service")]
    [System.Configuration.SettingsProviderAttribute(typeof(Lanlavik.Configuration.SetupProvider))]
    public class ServiceSection : ParameterSectionBase
    {

        /// <summary>
        /// Each of the forty-six private fields below caches the ParameterPropertyInfo for one
        /// setting. A field stays null until its Property-suffixed getter first runs, then keeps
        /// that instance for the life of this section object. Nothing in this class resets the
        /// fields, so every later read returns the first wrapper built.
        /// </summary>
        private ParameterPropertyInfo _useDomainCacheProperty;

        private ParameterPropertyInfo _servicesParamsDirectoryPathProperty;

        private ParameterPropertyInfo _configFilePrefixProperty;

        /// <summary>
        /// Cache for the default connection-string description only; the read-only
        /// connection-string variants further down have their own fields and keys, so filling one
        /// cache never fills another.
        /// </summary>
        private ParameterPropertyInfo _default_DBConnectionStringProperty;

        private ParameterPropertyInfo _adminIP_DBConnectionStringProperty;

        private ParameterPropertyInfo _backgroundWorker_DBConnectionStringProperty;

        /// <summary>
        /// Cache for the flag that, unlike most settings here, carries no ReadOnlyAttribute on its
        /// property; the caching itself works the same as for every other field.
        /// </summary>
        private ParameterPropertyInfo _forceDefaultDBConnectionStringsProperty;

        private ParameterPropertyInfo _backupNetworkPathProperty;

        private ParameterPropertyInfo _backupLocalPathProperty;

        private ParameterPropertyInfo _debugProperty;

        private ParameterPropertyInfo _traceLevelProperty;

        private ParameterPropertyInfo _databaseDirectoryPathProperty;

        private ParameterPropertyInfo _databaseDirectoryLogPathProperty;

        private ParameterPropertyInfo _activityTraceProperty;

        private ParameterPropertyInfo _adminSqlCommandTimeoutProperty;

        private ParameterPropertyInfo _defaultConsumeConfigurationNameProperty;

        private ParameterPropertyInfo _defaultConsumeConfigurationTypeProperty;

        private ParameterPropertyInfo _userDirectoryTypeProperty;

        /// <summary>
        /// The current and the old SQL Server instance lists are two unrelated keys, each with its
        /// own cache field, so reading one description never builds the other.
        /// </summary>
        private ParameterPropertyInfo _sqlServerInstancesProperty;

        private ParameterPropertyInfo _oldSqlServerInstancesProperty;

        private ParameterPropertyInfo _hostingTypeProperty;

        private ParameterPropertyInfo _newClientSetupURLProperty;

        private ParameterPropertyInfo _newClientSetupURLBaseProperty;

        private ParameterPropertyInfo _domainLocationSearchProviderProperty;

        private ParameterPropertyInfo _databaseSizeLimitPercentageProperty;

        private ParameterPropertyInfo _checkSetupStillValidProperty;

        private ParameterPropertyInfo _fileLocationServiceDeploymentProperty;

        private ParameterPropertyInfo _normalSqlCommandTimeoutProperty;

        private ParameterPropertyInfo _specialSqlCommandTimeoutProperty;

        private ParameterPropertyInfo _applicationDirectoryConfigurationNameProperty;

        private ParameterPropertyInfo _applicationDirectoryConfigurationTypeProperty;

        private ParameterPropertyInfo _maintenanceMinTickDelayProperty;

        /// <summary>
        /// Cache for the workload-mode description; like the others it is filled on first read of
        /// DBConnectionWorkLoadModeProperty and never cleared.
        /// </summary>
        private ParameterPropertyInfo _dBConnectionWorkLoadModeProperty;

        private ParameterPropertyInfo _readOnlyDefault_DBConnectionStringProperty;

        private ParameterPropertyInfo _readOnlyBackgroundWorker_DBConnectionStringProperty;

        private ParameterPropertyInfo _enableRollingLogProperty;

        private ParameterPropertyInfo _enableApplicationInformationsForTextLogProperty;

        private ParameterPropertyInfo _generateEndPointAddressProperty;

        private ParameterPropertyInfo _linkServiceToAllLocalIPDefaultSQLInstancesProperty;

        private ParameterPropertyInfo _closeNetTcpChannelsAfterCallProperty;

        private ParameterPropertyInfo _clearDataSourceInDefaultConnectionStringProperty;

        private ParameterPropertyInfo _enableAppInsightsNotificationsProperty;

        private ParameterPropertyInfo _appInsightsInstrumentationKeyProperty;

        private ParameterPropertyInfo _forcePersistentServiceEndpointsProperty;

        private ParameterPropertyInfo _forceNonSecureServiceEndPointsProperty;

        /// <summary>
        /// Last of the cache fields; the order of the fields has no effect, because each is reached
        /// only through its own getter.
        /// </summary>
        private ParameterPropertyInfo _mountWebServersOnStartProperty;

        /// <summary>
        /// Passes nothing to the base. Every cache field starts null and no ParameterPropertyInfo
        /// exists until a Property-suffixed getter is first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ServiceSection()
        {
        }

        /// <summary>
        /// Hands owner to the base constructor unchanged, and the base decides what it does with
        /// it, including a null owner. The cache fields start empty, just as in the parameterless
        /// form.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ServiceSection(ParameterSectionBase owner) :
                base(owner)
        {
        }

        /// <summary>
        /// The declared default text is "True". ReadOnlyAttribute(true) tells System.ComponentModel
        /// consumers such as property grids to treat the property as read-only, but the public
        /// setter below still lets code assign it.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> UseDomainCache
        {
            get
            {
                // The cast unboxes whatever the indexer returns. A boxed true gives true and a
                // null reference gives null. Any other stored type, for example the string "True",
                // throws InvalidCastException, so the stored object must already be a bool.
                return ((global::System.Nullable<bool>)(this["UseDomainCache"]));
            }
            set
            {
                // Assigning null stores a null reference, not a boxed false, so a later read gives
                // null and callers need a fallback such as GetValueOrDefault().
                this["UseDomainCache"] = value;
            }
        }
        
        /// <summary>
        /// Returns the description object for the "UseDomainCache" entry rather than its value; the
        /// key string must match the one used by the value accessor above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo UseDomainCacheProperty
        {
            get
            {
                // On the first read this wraps Properties["UseDomainCache"] and stores the result.
                // Each later read skips this branch and returns that same instance.
                if (this._useDomainCacheProperty == null)
                {
                    this._useDomainCacheProperty = new ParameterPropertyInfo(this.Properties["UseDomainCache"]);
                }
                return this._useDomainCacheProperty;
            }
        }

        /// <summary>
        /// No default is declared for this string setting, so the value before any assignment is
        /// whatever the inherited indexer yields for an unset entry.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ServicesParamsDirectoryPath
        {
            get
            {
                // A string cast passes null through unchanged and throws InvalidCastException only
                // when the stored object is some other type, so callers must allow for a null
                // path.
                return ((string)(this["ServicesParamsDirectoryPath"]));
            }
            set
            {
                this["ServicesParamsDirectoryPath"] = value;
            }
        }
        
        /// <summary>
        /// Same lazily cached pattern, keyed by "ServicesParamsDirectoryPath". Renaming the value
        /// property without changing both key literals would leave the two accessors pointing at
        /// different entries.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ServicesParamsDirectoryPathProperty
        {
            get
            {
                if (this._servicesParamsDirectoryPathProperty == null)
                {
                    this._servicesParamsDirectoryPathProperty = new ParameterPropertyInfo(this.Properties["ServicesParamsDirectoryPath"]);
                }
                return this._servicesParamsDirectoryPathProperty;
            }
        }

        /// <summary>
        /// String setting with no declared default. ReadOnlyAttribute only changes how descriptors
        /// report the property; code can still call the setter.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ConfigFilePrefix
        {
            get
            {
                // A null entry comes back as null, not as an empty string. In C#, concatenating it
                // with other text just drops it: null + "x" gives "x".
                return ((string)(this["ConfigFilePrefix"]));
            }
            set
            {
                this["ConfigFilePrefix"] = value;
            }
        }
        
        /// <summary>
        /// Wraps Properties["ConfigFilePrefix"] once per section instance. Reading or writing the
        /// value property never touches this cache, and this getter never reads the value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ConfigFilePrefixProperty
        {
            get
            {
                if (this._configFilePrefixProperty == null)
                {
                    this._configFilePrefixProperty = new ParameterPropertyInfo(this.Properties["ConfigFilePrefix"]);
                }
                return this._configFilePrefixProperty;
            }
        }

        /// <summary>
        /// One of five connection-string settings kept under separate keys: Default, AdminIP,
        /// BackgroundWorker and the two ReadOnly-prefixed ones. Assigning one leaves the others as
        /// they were.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string Default_DBConnectionString
        {
            get
            {
                // Null passes through the string cast unchanged; only a stored object of another
                // type makes this line throw.
                return ((string)(this["Default_DBConnectionString"]));
            }
            set
            {
                // Stores the text exactly as given; this setter does no validation, trimming or
                // parsing of the connection string.
                this["Default_DBConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// The key "Default_DBConnectionString" must equal the indexer key above character for
        /// character, including the underscore. The compiler cannot check this because the key is
        /// plain text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo Default_DBConnectionStringProperty
        {
            get
            {
                if (this._default_DBConnectionStringProperty == null)
                {
                    this._default_DBConnectionStringProperty = new ParameterPropertyInfo(this.Properties["Default_DBConnectionString"]);
                }
                return this._default_DBConnectionStringProperty;
            }
        }

        /// <summary>
        /// Connection string under its own key with no declared default; nothing in this class
        /// falls back to Default_DBConnectionString when it is null.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string AdminIP_DBConnectionString
        {
            get
            {
                // Null and an empty string are different results here. A stored "" stays "", so a
                // caller that wants to treat both as unset must test for each.
                return ((string)(this["AdminIP_DBConnectionString"]));
            }
            set
            {
                this["AdminIP_DBConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// Built on first access and then reused, so two reads of this property return
        /// reference-equal objects.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo AdminIP_DBConnectionStringProperty
        {
            get
            {
                if (this._adminIP_DBConnectionStringProperty == null)
                {
                    this._adminIP_DBConnectionStringProperty = new ParameterPropertyInfo(this.Properties["AdminIP_DBConnectionString"]);
                }
                return this._adminIP_DBConnectionStringProperty;
            }
        }

        /// <summary>
        /// Separate entry from Default_DBConnectionString. No code in this class copies one into
        /// the other when either is null or empty.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string BackgroundWorker_DBConnectionString
        {
            get
            {
                return ((string)(this["BackgroundWorker_DBConnectionString"]));
            }
            set
            {
                // The indexer keeps the value as object. For a string that is the same reference,
                // so the getter later returns exactly the string that was assigned.
                this["BackgroundWorker_DBConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// Keyed by "BackgroundWorker_DBConnectionString". A typo in this literal would compile
        /// without complaint and wrap a different entry than the value property uses.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo BackgroundWorker_DBConnectionStringProperty
        {
            get
            {
                if (this._backgroundWorker_DBConnectionStringProperty == null)
                {
                    this._backgroundWorker_DBConnectionStringProperty = new ParameterPropertyInfo(this.Properties["BackgroundWorker_DBConnectionString"]);
                }
                return this._backgroundWorker_DBConnectionStringProperty;
            }
        }

        /// <summary>
        /// One of only two settings in this class without ReadOnlyAttribute, so descriptor-based
        /// editors are not told to lock it. Its declared default text is "False".
        /// </summary>
        [SettingValue()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> ForceDefaultDBConnectionStrings
        {
            get
            {
                // Three results are possible: true, false or null. A test such as
                // ForceDefaultDBConnectionStrings == true treats null like false, while .Value on
                // null throws InvalidOperationException.
                return ((global::System.Nullable<bool>)(this["ForceDefaultDBConnectionStrings"]));
            }
            set
            {
                // Assigning false stores a boxed false, which reads back as false, not null. Only
                // assigning null makes the getter return null.
                this["ForceDefaultDBConnectionStrings"] = value;
            }
        }
        
        /// <summary>
        /// Cached description for "ForceDefaultDBConnectionStrings". It is built from Properties on
        /// the first read only, whether or not a value was ever assigned.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ForceDefaultDBConnectionStringsProperty
        {
            get
            {
                if (this._forceDefaultDBConnectionStringsProperty == null)
                {
                    this._forceDefaultDBConnectionStringsProperty = new ParameterPropertyInfo(this.Properties["ForceDefaultDBConnectionStrings"]);
                }
                return this._forceDefaultDBConnectionStringsProperty;
            }
        }

        /// <summary>
        /// Path setting with no declared default. Nothing here checks that the text is a
        /// well-formed or reachable path.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string BackupNetworkPath
        {
            get
            {
                // Returns the stored string, or null for a null entry; a non-string stored object
                // throws InvalidCastException at this cast.
                return ((string)(this["BackupNetworkPath"]));
            }
            set
            {
                this["BackupNetworkPath"] = value;
            }
        }
        
        /// <summary>
        /// Lazily built wrapper for "BackupNetworkPath". It is independent of
        /// BackupLocalPathProperty, which wraps its own key and has its own field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo BackupNetworkPathProperty
        {
            get
            {
                if (this._backupNetworkPathProperty == null)
                {
                    this._backupNetworkPathProperty = new ParameterPropertyInfo(this.Properties["BackupNetworkPath"]);
                }
                return this._backupNetworkPathProperty;
            }
        }

        /// <summary>
        /// Second backup path, kept under its own key. Setting one backup path never fills in the
        /// other.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string BackupLocalPath
        {
            get
            {
                return ((string)(this["BackupLocalPath"]));
            }
            set
            {
                // Assigning null stores a null reference; the getter then returns null, not the
                // previous value.
                this["BackupLocalPath"] = value;
            }
        }
        
        /// <summary>
        /// The first read creates the ParameterPropertyInfo for "BackupLocalPath"; every later read
        /// returns that object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo BackupLocalPathProperty
        {
            get
            {
                if (this._backupLocalPathProperty == null)
                {
                    this._backupLocalPathProperty = new ParameterPropertyInfo(this.Properties["BackupLocalPath"]);
                }
                return this._backupLocalPathProperty;
            }
        }

        /// <summary>
        /// Nullable flag with no declared default, so before any assignment the getter returns
        /// whatever the indexer yields, which may be null.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> Debug
        {
            get
            {
                // A boxed bool unboxes directly. The text "true" or the integer 1 would throw
                // InvalidCastException here instead of being read as true.
                return ((global::System.Nullable<bool>)(this["Debug"]));
            }
            set
            {
                // Writing the flag boxes the bool? value; the wrapper from DebugProperty is not
                // touched and keeps referring to the same key.
                this["Debug"] = value;
            }
        }
        
        /// <summary>
        /// Description wrapper for "Debug", created once and reused across calls on this section
        /// instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DebugProperty
        {
            get
            {
                if (this._debugProperty == null)
                {
                    this._debugProperty = new ParameterPropertyInfo(this.Properties["Debug"]);
                }
                return this._debugProperty;
            }
        }

        /// <summary>
        /// The declared default "0" is text, because this property is a string even though its name
        /// matches the System.Diagnostics.TraceLevel enum. Nothing here converts it to that enum or
        /// to a number; a reader must parse it, e.g. int.Parse("0") gives 0.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string TraceLevel
        {
            get
            {
                // Returns the raw text, so "0", " 0" and "Off" are all accepted as stored and left
                // to the caller to interpret.
                return ((string)(this["TraceLevel"]));
            }
            set
            {
                this["TraceLevel"] = value;
            }
        }
        
        /// <summary>
        /// Caches the description for the "TraceLevel" key; the lazy check below runs the
        /// constructor at most once per instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo TraceLevelProperty
        {
            get
            {
                if (this._traceLevelProperty == null)
                {
                    this._traceLevelProperty = new ParameterPropertyInfo(this.Properties["TraceLevel"]);
                }
                return this._traceLevelProperty;
            }
        }

        /// <summary>
        /// Directory path for database files, kept apart from the log path below. Each has its own
        /// key and no default.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DatabaseDirectoryPath
        {
            get
            {
                // A null stored value reads back as null. Combining it into a path is left to the
                // caller, who must handle that case.
                return ((string)(this["DatabaseDirectoryPath"]));
            }
            set
            {
                this["DatabaseDirectoryPath"] = value;
            }
        }
        
        /// <summary>
        /// Wraps Properties["DatabaseDirectoryPath"] on first access and returns the cached wrapper
        /// afterwards.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DatabaseDirectoryPathProperty
        {
            get
            {
                if (this._databaseDirectoryPathProperty == null)
                {
                    this._databaseDirectoryPathProperty = new ParameterPropertyInfo(this.Properties["DatabaseDirectoryPath"]);
                }
                return this._databaseDirectoryPathProperty;
            }
        }

        /// <summary>
        /// Separate key from DatabaseDirectoryPath. Leaving this unset does not make it inherit the
        /// data directory in this class.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DatabaseDirectoryLogPath
        {
            get
            {
                return ((string)(this["DatabaseDirectoryLogPath"]));
            }
            set
            {
                this["DatabaseDirectoryLogPath"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "DatabaseDirectoryLogPath". It must stay in step with the indexer key
        /// used two members above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DatabaseDirectoryLogPathProperty
        {
            get
            {
                if (this._databaseDirectoryLogPathProperty == null)
                {
                    this._databaseDirectoryLogPathProperty = new ParameterPropertyInfo(this.Properties["DatabaseDirectoryLogPath"]);
                }
                return this._databaseDirectoryLogPathProperty;
            }
        }

        /// <summary>
        /// Nullable flag with no declared default, so a caller that needs a definite answer should
        /// choose one, e.g. ActivityTrace ?? false gives false for an unset entry.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> ActivityTrace
        {
            get
            {
                // The unboxing cast requires a boxed bool or null; any other stored type fails
                // here with InvalidCastException.
                return ((global::System.Nullable<bool>)(this["ActivityTrace"]));
            }
            set
            {
                this["ActivityTrace"] = value;
            }
        }
        
        /// <summary>
        /// First read builds and stores the ParameterPropertyInfo for "ActivityTrace"; later reads
        /// return the stored one.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ActivityTraceProperty
        {
            get
            {
                if (this._activityTraceProperty == null)
                {
                    this._activityTraceProperty = new ParameterPropertyInfo(this.Properties["ActivityTrace"]);
                }
                return this._activityTraceProperty;
            }
        }

        /// <summary>
        /// Typed int? with no declared default and no range check, so zero or negative values are
        /// accepted as stored.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<int> AdminSqlCommandTimeout
        {
            get
            {
                // Unboxing to int? needs a boxed int or null. A boxed int 30 reads back as 30,
                // while a boxed long 30 or the string "30" throws InvalidCastException.
                return ((global::System.Nullable<int>)(this["AdminSqlCommandTimeout"]));
            }
            set
            {
                this["AdminSqlCommandTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Cached description for "AdminSqlCommandTimeout", separate from the normal and special
        /// timeout descriptions further down.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo AdminSqlCommandTimeoutProperty
        {
            get
            {
                if (this._adminSqlCommandTimeoutProperty == null)
                {
                    this._adminSqlCommandTimeoutProperty = new ParameterPropertyInfo(this.Properties["AdminSqlCommandTimeout"]);
                }
                return this._adminSqlCommandTimeoutProperty;
            }
        }

        /// <summary>
        /// Name half of a name/type pair; the type is a separate key below, and nothing here
        /// requires both to be set together.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DefaultConsumeConfigurationName
        {
            get
            {
                // Returns null when unset, because no default is declared and the string cast
                // keeps null as null.
                return ((string)(this["DefaultConsumeConfigurationName"]));
            }
            set
            {
                this["DefaultConsumeConfigurationName"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "DefaultConsumeConfigurationName"; it knows nothing of the companion
        /// type setting.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DefaultConsumeConfigurationNameProperty
        {
            get
            {
                if (this._defaultConsumeConfigurationNameProperty == null)
                {
                    this._defaultConsumeConfigurationNameProperty = new ParameterPropertyInfo(this.Properties["DefaultConsumeConfigurationName"]);
                }
                return this._defaultConsumeConfigurationNameProperty;
            }
        }

        /// <summary>
        /// Type half of the pair. It is stored as plain text and never resolved to a System.Type in
        /// this class.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DefaultConsumeConfigurationType
        {
            get
            {
                // A string cast only: text that names no existing type is returned as is, without
                // error.
                return ((string)(this["DefaultConsumeConfigurationType"]));
            }
            set
            {
                this["DefaultConsumeConfigurationType"] = value;
            }
        }
        
        /// <summary>
        /// Description wrapper for "DefaultConsumeConfigurationType", built on first read and
        /// reused.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DefaultConsumeConfigurationTypeProperty
        {
            get
            {
                if (this._defaultConsumeConfigurationTypeProperty == null)
                {
                    this._defaultConsumeConfigurationTypeProperty = new ParameterPropertyInfo(this.Properties["DefaultConsumeConfigurationType"]);
                }
                return this._defaultConsumeConfigurationTypeProperty;
            }
        }

        /// <summary>
        /// The declared default text is kept exactly as written in the attribute. Nothing here
        /// compares the stored value against a list of allowed strings, so the reader decides which
        /// values are valid.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("Defaut")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string UserDirectoryType
        {
            get
            {
                // Returns whatever text is stored, with the case unchanged; any case-insensitive
                // matching is up to the caller.
                return ((string)(this["UserDirectoryType"]));
            }
            set
            {
                this["UserDirectoryType"] = value;
            }
        }
        
        /// <summary>
        /// Built once from Properties["UserDirectoryType"], then returned from the cache.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo UserDirectoryTypeProperty
        {
            get
            {
                if (this._userDirectoryTypeProperty == null)
                {
                    this._userDirectoryTypeProperty = new ParameterPropertyInfo(this.Properties["UserDirectoryType"]);
                }
                return this._userDirectoryTypeProperty;
            }
        }

        /// <summary>
        /// The whole instance list is kept as one string. This class does no splitting, so any
        /// separator format is up to the code that reads it.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string SqlServerInstances
        {
            get
            {
                // Null comes back when nothing is stored; an empty list and an unset list look
                // different here ("" versus null).
                return ((string)(this["SqlServerInstances"]));
            }
            set
            {
                this["SqlServerInstances"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "SqlServerInstances", separate from the old-instances wrapper that
        /// follows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo SqlServerInstancesProperty
        {
            get
            {
                if (this._sqlServerInstancesProperty == null)
                {
                    this._sqlServerInstancesProperty = new ParameterPropertyInfo(this.Properties["SqlServerInstances"]);
                }
                return this._sqlServerInstancesProperty;
            }
        }

        /// <summary>
        /// Kept beside SqlServerInstances under its own key. Assigning the current list never
        /// copies anything into this one.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string OldSqlServerInstances
        {
            get
            {
                return ((string)(this["OldSqlServerInstances"]));
            }
            set
            {
                // Stores the text exactly as given, so a caller moving the current list here must
                // assign it explicitly.
                this["OldSqlServerInstances"] = value;
            }
        }
        
        /// <summary>
        /// Caches the description for "OldSqlServerInstances"; the null check means the constructor
        /// runs only on the first call.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo OldSqlServerInstancesProperty
        {
            get
            {
                if (this._oldSqlServerInstancesProperty == null)
                {
                    this._oldSqlServerInstancesProperty = new ParameterPropertyInfo(this.Properties["OldSqlServerInstances"]);
                }
                return this._oldSqlServerInstancesProperty;
            }
        }

        /// <summary>
        /// The declared default text is "Default". The type is string, not an enum, so any other
        /// text is stored and returned without complaint.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string HostingType
        {
            get
            {
                // Returns the stored text unchanged; comparisons against particular hosting values
                // must be done by the caller.
                return ((string)(this["HostingType"]));
            }
            set
            {
                this["HostingType"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "HostingType", reused for every later call on the same section.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo HostingTypeProperty
        {
            get
            {
                if (this._hostingTypeProperty == null)
                {
                    this._hostingTypeProperty = new ParameterPropertyInfo(this.Properties["HostingType"]);
                }
                return this._hostingTypeProperty;
            }
        }

        /// <summary>
        /// A full setup URL kept as plain text under its own key; no Uri parsing or validation
        /// happens here.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string NewClientSetupURL
        {
            get
            {
                // A malformed URL is returned exactly as stored; only a non-string stored object
                // would throw at this cast.
                return ((string)(this["NewClientSetupURL"]));
            }
            set
            {
                this["NewClientSetupURL"] = value;
            }
        }
        
        /// <summary>
        /// Description wrapper for "NewClientSetupURL", built on first use.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo NewClientSetupURLProperty
        {
            get
            {
                if (this._newClientSetupURLProperty == null)
                {
                    this._newClientSetupURLProperty = new ParameterPropertyInfo(this.Properties["NewClientSetupURL"]);
                }
                return this._newClientSetupURLProperty;
            }
        }

        /// <summary>
        /// Base URL kept separately from NewClientSetupURL. Nothing in this class joins the two, so
        /// any combining happens elsewhere.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string NewClientSetupURLBase
        {
            get
            {
                // Returns null when unset, so code that appends a path to this base must check for
                // null first.
                return ((string)(this["NewClientSetupURLBase"]));
            }
            set
            {
                this["NewClientSetupURLBase"] = value;
            }
        }
        
        /// <summary>
        /// Lazy cache for "NewClientSetupURLBase"; it is independent of the full-URL wrapper above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo NewClientSetupURLBaseProperty
        {
            get
            {
                if (this._newClientSetupURLBaseProperty == null)
                {
                    this._newClientSetupURLBaseProperty = new ParameterPropertyInfo(this.Properties["NewClientSetupURLBase"]);
                }
                return this._newClientSetupURLBaseProperty;
            }
        }

        /// <summary>
        /// The declared default is the literal text in the attribute. The property is a string, so
        /// selecting a provider from that text is done outside this class.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("SearchWithFullProcSto")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DomainLocationSearchProvider
        {
            get
            {
                // Returns the provider text as stored, with no lookup or fallback applied here.
                return ((string)(this["DomainLocationSearchProvider"]));
            }
            set
            {
                this["DomainLocationSearchProvider"] = value;
            }
        }
        
        /// <summary>
        /// Builds the wrapper for "DomainLocationSearchProvider" once and returns it afterwards.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DomainLocationSearchProviderProperty
        {
            get
            {
                if (this._domainLocationSearchProviderProperty == null)
                {
                    this._domainLocationSearchProviderProperty = new ParameterPropertyInfo(this.Properties["DomainLocationSearchProvider"]);
                }
                return this._domainLocationSearchProviderProperty;
            }
        }

        /// <summary>
        /// Typed double? with no range check, so 150 or -5 are accepted as stored even though the
        /// name suggests a percentage.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<double> DatabaseSizeLimitPercentage
        {
            get
            {
                // Unboxing to double? needs a boxed double. A boxed int 80 throws
                // InvalidCastException here, while 80.0 reads back as 80.0.
                return ((global::System.Nullable<double>)(this["DatabaseSizeLimitPercentage"]));
            }
            set
            {
                this["DatabaseSizeLimitPercentage"] = value;
            }
        }
        
        /// <summary>
        /// Cached description for "DatabaseSizeLimitPercentage", created on the first read of this
        /// getter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DatabaseSizeLimitPercentageProperty
        {
            get
            {
                if (this._databaseSizeLimitPercentageProperty == null)
                {
                    this._databaseSizeLimitPercentageProperty = new ParameterPropertyInfo(this.Properties["DatabaseSizeLimitPercentage"]);
                }
                return this._databaseSizeLimitPercentageProperty;
            }
        }

        /// <summary>
        /// The declared default text is "True", matching the UseDomainCache flag. The flag still
        /// reads as null if a null is assigned.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> CheckSetupStillValid
        {
            get
            {
                // A boxed bool is required; anything else stored under "CheckSetupStillValid"
                // makes this cast throw.
                return ((global::System.Nullable<bool>)(this["CheckSetupStillValid"]));
            }
            set
            {
                this["CheckSetupStillValid"] = value;
            }
        }
        
        /// <summary>
        /// Lazily created description for "CheckSetupStillValid", shared by all callers of this
        /// instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo CheckSetupStillValidProperty
        {
            get
            {
                if (this._checkSetupStillValidProperty == null)
                {
                    this._checkSetupStillValidProperty = new ParameterPropertyInfo(this.Properties["CheckSetupStillValid"]);
                }
                return this._checkSetupStillValidProperty;
            }
        }

        /// <summary>
        /// Location text with no default. Whether it is a path or a URL is not checked here.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string FileLocationServiceDeployment
        {
            get
            {
                // Returns the stored text or null; no normalisation of slashes or trailing
                // separators takes place.
                return ((string)(this["FileLocationServiceDeployment"]));
            }
            set
            {
                this["FileLocationServiceDeployment"] = value;
            }
        }
        
        /// <summary>
        /// First read wraps Properties["FileLocationServiceDeployment"] and caches it in its
        /// private field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo FileLocationServiceDeploymentProperty
        {
            get
            {
                if (this._fileLocationServiceDeploymentProperty == null)
                {
                    this._fileLocationServiceDeploymentProperty = new ParameterPropertyInfo(this.Properties["FileLocationServiceDeployment"]);
                }
                return this._fileLocationServiceDeploymentProperty;
            }
        }

        /// <summary>
        /// One of three nullable timeout settings. Each has its own key, and none falls back to
        /// another when unset.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<int> NormalSqlCommandTimeout
        {
            get
            {
                // A boxed int unboxes directly. Storing a boxed short such as (short)15 would
                // throw, because unboxing needs the exact value type.
                return ((global::System.Nullable<int>)(this["NormalSqlCommandTimeout"]));
            }
            set
            {
                this["NormalSqlCommandTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Wrapper for "NormalSqlCommandTimeout", built once per section object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo NormalSqlCommandTimeoutProperty
        {
            get
            {
                if (this._normalSqlCommandTimeoutProperty == null)
                {
                    this._normalSqlCommandTimeoutProperty = new ParameterPropertyInfo(this.Properties["NormalSqlCommandTimeout"]);
                }
                return this._normalSqlCommandTimeoutProperty;
            }
        }

        /// <summary>
        /// Kept apart from the normal and admin timeouts. Nothing here requires it to be larger or
        /// smaller than they are.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<int> SpecialSqlCommandTimeout
        {
            get
            {
                // An unset value gives null, so callers choose their own fallback, e.g.
                // SpecialSqlCommandTimeout ?? 30 gives 30.
                return ((global::System.Nullable<int>)(this["SpecialSqlCommandTimeout"]));
            }
            set
            {
                this["SpecialSqlCommandTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Lazy description for "SpecialSqlCommandTimeout"; the value setter above never touches
        /// this cache.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo SpecialSqlCommandTimeoutProperty
        {
            get
            {
                if (this._specialSqlCommandTimeoutProperty == null)
                {
                    this._specialSqlCommandTimeoutProperty = new ParameterPropertyInfo(this.Properties["SpecialSqlCommandTimeout"]);
                }
                return this._specialSqlCommandTimeoutProperty;
            }
        }

        /// <summary>
        /// Name half of a second name/type pair, stored as plain text under its own key.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ApplicationDirectoryConfigurationName
        {
            get
            {
                // Null when unset; the companion type setting is not consulted here.
                return ((string)(this["ApplicationDirectoryConfigurationName"]));
            }
            set
            {
                this["ApplicationDirectoryConfigurationName"] = value;
            }
        }
        
        /// <summary>
        /// Cached wrapper for "ApplicationDirectoryConfigurationName".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ApplicationDirectoryConfigurationNameProperty
        {
            get
            {
                if (this._applicationDirectoryConfigurationNameProperty == null)
                {
                    this._applicationDirectoryConfigurationNameProperty = new ParameterPropertyInfo(this.Properties["ApplicationDirectoryConfigurationName"]);
                }
                return this._applicationDirectoryConfigurationNameProperty;
            }
        }

        /// <summary>
        /// Type text for the application directory. It is stored as a string and never resolved in
        /// this class.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ApplicationDirectoryConfigurationType
        {
            get
            {
                // A string cast only, so text that does not name a real type is returned without
                // error.
                return ((string)(this["ApplicationDirectoryConfigurationType"]));
            }
            set
            {
                this["ApplicationDirectoryConfigurationType"] = value;
            }
        }
        
        /// <summary>
        /// Builds the description for "ApplicationDirectoryConfigurationType" on first read, then
        /// returns the cached one.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ApplicationDirectoryConfigurationTypeProperty
        {
            get
            {
                if (this._applicationDirectoryConfigurationTypeProperty == null)
                {
                    this._applicationDirectoryConfigurationTypeProperty = new ParameterPropertyInfo(this.Properties["ApplicationDirectoryConfigurationType"]);
                }
                return this._applicationDirectoryConfigurationTypeProperty;
            }
        }

        /// <summary>
        /// Typed int? with no default and no lower bound, so 0 or a negative delay is accepted as
        /// stored.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<int> MaintenanceMinTickDelay
        {
            get
            {
                // Only a boxed int or null can be unboxed here; a stored double such as 1.5 would
                // throw InvalidCastException.
                return ((global::System.Nullable<int>)(this["MaintenanceMinTickDelay"]));
            }
            set
            {
                this["MaintenanceMinTickDelay"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "MaintenanceMinTickDelay", reused on each later read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo MaintenanceMinTickDelayProperty
        {
            get
            {
                if (this._maintenanceMinTickDelayProperty == null)
                {
                    this._maintenanceMinTickDelayProperty = new ParameterPropertyInfo(this.Properties["MaintenanceMinTickDelay"]);
                }
                return this._maintenanceMinTickDelayProperty;
            }
        }

        /// <summary>
        /// The declared default text is "Single". The property is a string, so any mode name is
        /// stored without checking it against a set of known modes.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("Single")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string DBConnectionWorkLoadMode
        {
            get
            {
                // Returns the mode text exactly as stored, including its letter case.
                return ((string)(this["DBConnectionWorkLoadMode"]));
            }
            set
            {
                this["DBConnectionWorkLoadMode"] = value;
            }
        }
        
        /// <summary>
        /// Cache for "DBConnectionWorkLoadMode"; the key's leading "DB" must stay upper-case to
        /// match the indexer key above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo DBConnectionWorkLoadModeProperty
        {
            get
            {
                if (this._dBConnectionWorkLoadModeProperty == null)
                {
                    this._dBConnectionWorkLoadModeProperty = new ParameterPropertyInfo(this.Properties["DBConnectionWorkLoadMode"]);
                }
                return this._dBConnectionWorkLoadModeProperty;
            }
        }

        /// <summary>
        /// "ReadOnly" here is part of the setting's key and name, separate from the
        /// ReadOnlyAttribute on the line below. This connection string is independent of
        /// Default_DBConnectionString.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ReadOnlyDefault_DBConnectionString
        {
            get
            {
                // Null passes through when unset; nothing here substitutes the default connection
                // string in its place.
                return ((string)(this["ReadOnlyDefault_DBConnectionString"]));
            }
            set
            {
                this["ReadOnlyDefault_DBConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// Wrapper for "ReadOnlyDefault_DBConnectionString", created on first access only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ReadOnlyDefault_DBConnectionStringProperty
        {
            get
            {
                if (this._readOnlyDefault_DBConnectionStringProperty == null)
                {
                    this._readOnlyDefault_DBConnectionStringProperty = new ParameterPropertyInfo(this.Properties["ReadOnlyDefault_DBConnectionString"]);
                }
                return this._readOnlyDefault_DBConnectionStringProperty;
            }
        }

        /// <summary>
        /// Read-only-named counterpart of BackgroundWorker_DBConnectionString. It is kept under its
        /// own key and never derived from that setting.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string ReadOnlyBackgroundWorker_DBConnectionString
        {
            get
            {
                // Returns the stored string or null; only a non-string stored object throws at
                // this cast.
                return ((string)(this["ReadOnlyBackgroundWorker_DBConnectionString"]));
            }
            set
            {
                this["ReadOnlyBackgroundWorker_DBConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// Lazy description for "ReadOnlyBackgroundWorker_DBConnectionString". This key literal is
        /// the longest here, so any edit to it must match the indexer key exactly.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ReadOnlyBackgroundWorker_DBConnectionStringProperty
        {
            get
            {
                if (this._readOnlyBackgroundWorker_DBConnectionStringProperty == null)
                {
                    this._readOnlyBackgroundWorker_DBConnectionStringProperty = new ParameterPropertyInfo(this.Properties["ReadOnlyBackgroundWorker_DBConnectionString"]);
                }
                return this._readOnlyBackgroundWorker_DBConnectionStringProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". Like every bool setting here, it can still be
        /// assigned null, which reads back as null.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> EnableRollingLog
        {
            get
            {
                // The unboxing cast gives true, false or null; any other stored type throws.
                return ((global::System.Nullable<bool>)(this["EnableRollingLog"]));
            }
            set
            {
                this["EnableRollingLog"] = value;
            }
        }
        
        /// <summary>
        /// Cached description for "EnableRollingLog", built on the first call to this getter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo EnableRollingLogProperty
        {
            get
            {
                if (this._enableRollingLogProperty == null)
                {
                    this._enableRollingLogProperty = new ParameterPropertyInfo(this.Properties["EnableRollingLog"]);
                }
                return this._enableRollingLogProperty;
            }
        }

        /// <summary>
        /// A text-log flag with the declared default "False"; the key keeps the plural
        /// "Informations" spelling, and the indexer key must match it.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> EnableApplicationInformationsForTextLog
        {
            get
            {
                // Reads the flag as bool?; a caller checking
                // EnableApplicationInformationsForTextLog == true gets false for both false and
                // null.
                return ((global::System.Nullable<bool>)(this["EnableApplicationInformationsForTextLog"]));
            }
            set
            {
                this["EnableApplicationInformationsForTextLog"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "EnableApplicationInformationsForTextLog", reused afterwards.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo EnableApplicationInformationsForTextLogProperty
        {
            get
            {
                if (this._enableApplicationInformationsForTextLogProperty == null)
                {
                    this._enableApplicationInformationsForTextLogProperty = new ParameterPropertyInfo(this.Properties["EnableApplicationInformationsForTextLog"]);
                }
                return this._enableApplicationInformationsForTextLogProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". The flag is stored and returned as is, and nothing
        /// here builds any address from it.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> GenerateEndPointAddress
        {
            get
            {
                // A boxed bool or null is required; a stored "False" string would throw rather
                // than read as false.
                return ((global::System.Nullable<bool>)(this["GenerateEndPointAddress"]));
            }
            set
            {
                this["GenerateEndPointAddress"] = value;
            }
        }
        
        /// <summary>
        /// Description for "GenerateEndPointAddress", built once.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo GenerateEndPointAddressProperty
        {
            get
            {
                if (this._generateEndPointAddressProperty == null)
                {
                    this._generateEndPointAddressProperty = new ParameterPropertyInfo(this.Properties["GenerateEndPointAddress"]);
                }
                return this._generateEndPointAddressProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". The flag is independent of SqlServerInstances;
        /// this class does not link the two.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> LinkServiceToAllLocalIPDefaultSQLInstances
        {
            get
            {
                // Returns null when a null was stored, so .Value on the result can throw
                // InvalidOperationException.
                return ((global::System.Nullable<bool>)(this["LinkServiceToAllLocalIPDefaultSQLInstances"]));
            }
            set
            {
                this["LinkServiceToAllLocalIPDefaultSQLInstances"] = value;
            }
        }
        
        /// <summary>
        /// Lazy cache for "LinkServiceToAllLocalIPDefaultSQLInstances", whose key keeps the
        /// upper-case "IP" and "SQL".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo LinkServiceToAllLocalIPDefaultSQLInstancesProperty
        {
            get
            {
                if (this._linkServiceToAllLocalIPDefaultSQLInstancesProperty == null)
                {
                    this._linkServiceToAllLocalIPDefaultSQLInstancesProperty = new ParameterPropertyInfo(this.Properties["LinkServiceToAllLocalIPDefaultSQLInstances"]);
                }
                return this._linkServiceToAllLocalIPDefaultSQLInstancesProperty;
            }
        }

        /// <summary>
        /// The second of the two settings without ReadOnlyAttribute, so property-grid style editors
        /// may offer it as editable. Its declared default text is "False".
        /// </summary>
        [SettingValue()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> CloseNetTcpChannelsAfterCall
        {
            get
            {
                // Unboxes the stored object; a boxed true gives true, and null gives null.
                return ((global::System.Nullable<bool>)(this["CloseNetTcpChannelsAfterCall"]));
            }
            set
            {
                this["CloseNetTcpChannelsAfterCall"] = value;
            }
        }
        
        /// <summary>
        /// Wrapper for "CloseNetTcpChannelsAfterCall", built on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo CloseNetTcpChannelsAfterCallProperty
        {
            get
            {
                if (this._closeNetTcpChannelsAfterCallProperty == null)
                {
                    this._closeNetTcpChannelsAfterCallProperty = new ParameterPropertyInfo(this.Properties["CloseNetTcpChannelsAfterCall"]);
                }
                return this._closeNetTcpChannelsAfterCallProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". The flag only holds a choice; this class never
        /// edits any connection string itself.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> ClearDataSourceInDefaultConnectionString
        {
            get
            {
                // The stored object must be a boxed bool or null, or this line throws
                // InvalidCastException.
                return ((global::System.Nullable<bool>)(this["ClearDataSourceInDefaultConnectionString"]));
            }
            set
            {
                this["ClearDataSourceInDefaultConnectionString"] = value;
            }
        }
        
        /// <summary>
        /// Cached description for "ClearDataSourceInDefaultConnectionString".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ClearDataSourceInDefaultConnectionStringProperty
        {
            get
            {
                if (this._clearDataSourceInDefaultConnectionStringProperty == null)
                {
                    this._clearDataSourceInDefaultConnectionStringProperty = new ParameterPropertyInfo(this.Properties["ClearDataSourceInDefaultConnectionString"]);
                }
                return this._clearDataSourceInDefaultConnectionStringProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". This flag and the key setting below are separate
        /// entries, and nothing here requires the key when the flag is true.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> EnableAppInsightsNotifications
        {
            get
            {
                // Returns the flag as bool?; null is distinct from false and must be handled by
                // the caller.
                return ((global::System.Nullable<bool>)(this["EnableAppInsightsNotifications"]));
            }
            set
            {
                this["EnableAppInsightsNotifications"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "EnableAppInsightsNotifications".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo EnableAppInsightsNotificationsProperty
        {
            get
            {
                if (this._enableAppInsightsNotificationsProperty == null)
                {
                    this._enableAppInsightsNotificationsProperty = new ParameterPropertyInfo(this.Properties["EnableAppInsightsNotifications"]);
                }
                return this._enableAppInsightsNotificationsProperty;
            }
        }

        /// <summary>
        /// String setting with no declared default; null is returned when nothing was stored, and
        /// the text is not validated here.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string AppInsightsInstrumentationKey
        {
            get
            {
                // Returns the stored key text unchanged, so an empty string and null are different
                // results.
                return ((string)(this["AppInsightsInstrumentationKey"]));
            }
            set
            {
                this["AppInsightsInstrumentationKey"] = value;
            }
        }
        
        /// <summary>
        /// Description for "AppInsightsInstrumentationKey", created on first access and then
        /// reused.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo AppInsightsInstrumentationKeyProperty
        {
            get
            {
                if (this._appInsightsInstrumentationKeyProperty == null)
                {
                    this._appInsightsInstrumentationKeyProperty = new ParameterPropertyInfo(this.Properties["AppInsightsInstrumentationKey"]);
                }
                return this._appInsightsInstrumentationKeyProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". This flag and ForceNonSecureServiceEndPoints below
        /// are separate keys, and nothing here stops both being true at once.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> ForcePersistentServiceEndpoints
        {
            get
            {
                // A boxed bool or null is needed here; any other type stored under this key
                // throws.
                return ((global::System.Nullable<bool>)(this["ForcePersistentServiceEndpoints"]));
            }
            set
            {
                this["ForcePersistentServiceEndpoints"] = value;
            }
        }
        
        /// <summary>
        /// Cache for "ForcePersistentServiceEndpoints"; the key spells "Endpoints" with a
        /// lower-case p, unlike the "EndPoints" key that follows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ForcePersistentServiceEndpointsProperty
        {
            get
            {
                if (this._forcePersistentServiceEndpointsProperty == null)
                {
                    this._forcePersistentServiceEndpointsProperty = new ParameterPropertyInfo(this.Properties["ForcePersistentServiceEndpoints"]);
                }
                return this._forcePersistentServiceEndpointsProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". Its key uses "EndPoints" with a capital P, so the
        /// indexer and Properties literals must keep that spelling.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> ForceNonSecureServiceEndPoints
        {
            get
            {
                // Gives true, false or null; a caller treating null as off can use
                // ForceNonSecureServiceEndPoints ?? false.
                return ((global::System.Nullable<bool>)(this["ForceNonSecureServiceEndPoints"]));
            }
            set
            {
                this["ForceNonSecureServiceEndPoints"] = value;
            }
        }
        
        /// <summary>
        /// Lazy wrapper for "ForceNonSecureServiceEndPoints", built once per instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ForceNonSecureServiceEndPointsProperty
        {
            get
            {
                if (this._forceNonSecureServiceEndPointsProperty == null)
                {
                    this._forceNonSecureServiceEndPointsProperty = new ParameterPropertyInfo(this.Properties["ForceNonSecureServiceEndPoints"]);
                }
                return this._forceNonSecureServiceEndPointsProperty;
            }
        }

        /// <summary>
        /// The declared default text is "False". As the last setting it follows the same pattern: a
        /// typed value accessor and a cached description accessor over one key.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public global::System.Nullable<bool> MountWebServersOnStart
        {
            get
            {
                // Unboxes the stored flag; only a boxed bool or null avoids InvalidCastException.
                return ((global::System.Nullable<bool>)(this["MountWebServersOnStart"]));
            }
            set
            {
                // Storing a value here leaves the cached description from
                // MountWebServersOnStartProperty untouched.
                this["MountWebServersOnStart"] = value;
            }
        }
        
        /// <summary>
        /// Final lazy wrapper, keyed by "MountWebServersOnStart"; its field stays null until this
        /// getter is first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo MountWebServersOnStartProperty
        {
            get
            {
                if (this._mountWebServersOnStartProperty == null)
                {
                    this._mountWebServersOnStartProperty = new ParameterPropertyInfo(this.Properties["MountWebServersOnStart"]);
                }
                return this._mountWebServersOnStartProperty;
            }
        }
    }
}
