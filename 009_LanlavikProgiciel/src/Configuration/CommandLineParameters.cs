/*
 * Gives typed access to command line settings grouped into sections. Default holds one instance
 * per thread, created on first read and passed through SettingsBase.Synchronized. Each section
 * property builds its section object on first read, hands it this instance, and returns that same
 * object afterwards.
 */
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
    /// <summary>
    /// Paramètres de la ligne de commande des applications IP : sections IW de la base, plus les sections "Default.IP.*".
    /// </summary>
    [SettingsGroupName("Default")]
    public class CommandLineParameters : CommandLineParametersBase
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field, so settings read or changed through
        /// Default on one thread are not those of another thread. A field initializer would run on
        /// one thread only, so the getter creates the instance instead.
        /// </summary>
        [global::System.ThreadStatic()]
        private static CommandLineParameters defaultInstance;

        private TestSection _test;
        private BackupSection _backup;
        private AuthenticationSection _authentication;
        private RestoreBackupSection _restoreBackup;
        private DomainInitializationSection _domainInitialization;
        private UISection _ui;
        private ActionSection _action;

        /// <summary>
        /// Instance par défaut (une par thread).
        /// </summary>
        public static new CommandLineParameters Default
        {
            get
            {
                // The first read on a thread creates and stores the instance; later reads on that
                // thread return it unchanged.
                if (defaultInstance == null)
                {
                    // The cast throws InvalidCastException unless Synchronized hands back an
                    // object of this class.
                    defaultInstance = (CommandLineParameters)SettingsBase.Synchronized(new CommandLineParameters());
                }
                return defaultInstance;
            }
        }

        /// <summary>
        /// Section "Default.IP.Action" (the job asked on the command line).
        /// </summary>
        public ActionSection Action
        {
            get
            {
                // Created on the first read and reused on later reads, so any state the section
                // holds lives as long as this instance.
                if (_action == null)
                {
                    _action = new ActionSection(this);
                }
                return _action;
            }
        }

        /// <summary>
        /// Section "Default.IP.UI" (the theme given on the command line).
        /// </summary>
        public UISection UI
        {
            get
            {
                // Same first-read creation as Action; each section object stays bound to the
                // instance that created it.
                if (_ui == null)
                {
                    _ui = new UISection(this);
                }
                return _ui;
            }
        }

        /// <summary>
        /// Section "Default.IP.Test".
        /// </summary>
        public TestSection Test
        {
            get
            {
                if (_test == null)
                {
                    _test = new TestSection(this);
                }
                return _test;
            }
        }

        /// <summary>
        /// Section "Default.IP.Authentication".
        /// </summary>
        public AuthenticationSection Authentication
        {
            get
            {
                if (_authentication == null)
                {
                    _authentication = new AuthenticationSection(this);
                }
                return _authentication;
            }
        }

        /// <summary>
        /// Section "Default.IP.Backup".
        /// </summary>
        public BackupSection Backup
        {
            get
            {
                if (_backup == null)
                {
                    _backup = new BackupSection(this);
                }
                return _backup;
            }
        }

        /// <summary>
        /// Section "Default.IP.RestoreBackup".
        /// </summary>
        public RestoreBackupSection RestoreBackup
        {
            get
            {
                if (_restoreBackup == null)
                {
                    _restoreBackup = new RestoreBackupSection(this);
                }
                return _restoreBackup;
            }
        }

        /// <summary>
        /// Section "Default.IP.DomainInitialization".
        /// </summary>
        public DomainInitializationSection DomainInitialization
        {
            get
            {
                if (_domainInitialization == null)
                {
                    _domainInitialization = new DomainInitializationSection(this);
                }
                return _domainInitialization;
            }
        }

        /// <summary>
        /// Backs Debug, with the same first-read creation as the other sections.
        /// </summary>
        private DebugSection _debug;

        /// <summary>
        /// Section "Default.IP.Debug".
        /// </summary>
        public DebugSection Debug
        {
            get
            {
                if (_debug == null)
                {
                    _debug = new DebugSection(this);
                }
                return _debug;
            }
        }
    }
}
