using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Zenrolin
{
    /// <summary>
    /// Command line parameters of the IM tool: the IW sections, plus the "Default.IM.*" sections.
    /// </summary>
    [SettingsGroupName("Default")]
    public class CommandLineParameters : CommandLineParametersBase
    {
        [global::System.ThreadStatic()]
        private static CommandLineParameters defaultInstance;

        private SqlServerSection _sqlServer;

        /// <summary>
        /// Default instance (one per thread).
        /// </summary>
        public static new CommandLineParameters Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    defaultInstance = (CommandLineParameters)SettingsBase.Synchronized(new CommandLineParameters());
                }
                return defaultInstance;
            }
        }

        /// <summary>
        /// Section "Default.IM.SqlServer".
        /// </summary>
        public SqlServerSection SqlServer
        {
            get
            {
                if (_sqlServer == null)
                {
                    _sqlServer = new SqlServerSection(this);
                }
                return _sqlServer;
            }
        }
    }

    /// <summary>
    /// Read under "Default.IM.SqlServer": the server, base, files and folders that the database administration starts with.
    /// </summary>
    [SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IM.SqlServer")]
    public class SqlServerSection : ParameterSectionBase
    {
        public SqlServerSection()
            : base() {}
        public SqlServerSection(ParameterSectionBase owner)
            : base(owner) {}

        [SettingValue()]
        public string HostName
        {
            get { return (string)(this["HostName"]); }
            set { this["HostName"] = value; }
        }

        [SettingValue()]
        public string LogicalBaseName
        {
            get { return (string)(this["LogicalBaseName"]); }
            set { this["LogicalBaseName"] = value; }
        }

        [SettingValue()]
        public string PhysicalBaseName
        {
            get { return (string)(this["PhysicalBaseName"]); }
            set { this["PhysicalBaseName"] = value; }
        }

        [SettingValue()]
        public string BaseDirectory
        {
            get { return (string)(this["BaseDirectory"]); }
            set { this["BaseDirectory"] = value; }
        }

        [SettingValue()]
        public string TablesFile
        {
            get { return (string)(this["TablesFile"]); }
            set { this["TablesFile"] = value; }
        }

        [SettingValue()]
        public string BellatroSqlFile
        {
            get { return (string)(this["BellatroSqlFile"]); }
            set { this["BellatroSqlFile"] = value; }
        }

        [SettingValue()]
        public string TableListingFile
        {
            get { return (string)(this["TableListingFile"]); }
            set { this["TableListingFile"] = value; }
        }

        [SettingValue()]
        public string BackupFile
        {
            get { return (string)(this["BackupFile"]); }
            set { this["BackupFile"] = value; }
        }
    }
}
