/*
 * Adapts the framework application base class: it supplies the menu, settings and toolbar types
 * and a product code, and turns off the setup-version and checkpoint database checks. Start
 * registers the admin functions and fills the static toolbar command slots with delegates to this
 * class's handlers, which collect log files into a zip, report unwritable directories, open the
 * backup form or switch admin rights. DoRegister loads plugins before Started walks
 * MaintPluginManager.Plugins to merge their toolbar tabs, and Closing disposes them. Started also
 * binds the diagnostic and debug routed commands on the main window. HasNoError lets callers
 * report a list of errors either on the console or in a dialog.
 */
using Lanlavik.Diagnostics;
using Lanlavik.Zenrolin.Common.DataBaseBackUpsControl;
using Lanlavik.Zenrolin.Common.Menus;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Themes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// La classe Application de la DLL de gestion de rôles
    /// </summary>
    public class IMApplication : Lanlavik.Progiciel.Windows.Application
    {
        /// <summary>
        /// Returned unchanged by ProductCode; nothing in this class assigns it.
        /// </summary>
        private const int _productCode = 1;

        /// <summary>
        /// Specifie s'il faut verifier ou non la version d'BELLATROSetup.
        /// </summary>
        protected override bool IsBellatroSetupVesionCheckEnabled
        {
            get
            {
                // Returning false tells the base class to skip its setup version check for this
                // application.
                return false;
            }
        }

        /// <inheritDoc/>
        public override RadicalApplication RadicalApplication
        {
            get
            { return RadicalApplication.None; }
        }

        /// <summary>
        /// Recupère le code du produit
        /// </summary>
        public override int ProductCode
        {
            get
            {
                return _productCode;
            }
        }

        /// <summary>
        /// Gets the type of the main menu
        /// </summary>
        /// <returns>The type of the main menu</returns>
        public override Type GetMainMenuType()
        {
            // Only the type is handed over here; this class never builds the main menu itself, and
            // the settings and toolbar overrides below work the same way.
            return typeof(MainAction);
        }

        /// <summary>
        /// Gets the type of the settings menu
        /// </summary>
        /// <returns>The type of the settings menu</returns>
        public override Type GetSettingsMenuType()
        {
            return typeof(SettingsAction);
        }

        /// <summary>
        /// Gets the type of the main ToolBar
        /// </summary>
        /// <returns>The type of the main ToolBar</returns>
        public override Type GetToolBarType()
        {
            return typeof(ToolBarAction);
        }

        /// <summary>
        /// Handles the application start
        /// </summary>
        protected override void Start()
        {
            // Appel base
            base.Start();
            // The icon key is set after base.Start has run, so any icon assigned during the base
            // start is replaced.
            this.ApplicationButtonIcon = "Icone-1260BD52";

            // Permet aux plugins l'accés à la fonction admin central pour la conditionner
            FunctionManager.Instance.AddFunction(Functions.AdminFunction);
            // The inverse function is registered next to the admin one, but
            // OnAdminSwitchCommandExecute changes only AdminFunction's right.
            FunctionManager.Instance.AddFunction(Functions.InverseAdminFunction);

            // Toolbar commands
            ToolBarCommands.AdminSwitchCommand = new DelegateCommand(OnAdminSwitchCommandExecute, OnAdminSwitchCommandCanExecute);
            // The command slots are static, so running Start again replaces the previous
            // delegates. Only the admin switch is given a CanExecute delegate; these three
            // commands get none here.
            ToolBarCommands.FetchLogsCommand = new DelegateCommand(OnFetchLogsCommandExecute);
            ToolBarCommands.CheckFolderRightsCommand = new DelegateCommand(OnCheckFolderCommandExecute);
            ToolBarCommands.CheckBackUpsBase = new DelegateCommand(OnCheckBackUpsBaseExecute);
        }

        /// <summary>
        /// Each execution builds a new backup form and shows it with Show, so several can be open
        /// at once; no reference to them is kept.
        /// </summary>
        private void OnCheckBackUpsBaseExecute(object obj)
        {
            DataBaseBackUpForm dataBaseFormToShow = new DataBaseBackUpForm();
            dataBaseFormToShow.Show();
        }

        /// <summary>
        /// Called when application register is starting.
        /// </summary>
        /// <remarks>
        /// To be overriden in subclasses which want to register.
        /// </remarks>
        protected override void DoRegister()
        {
            // The base registration runs first, then the theme assembly, then plugin loading,
            // which has to happen before Started and Closing walk MaintPluginManager.Plugins.
            base.DoRegister();

            // Enregistrement des resources spécifiques IM
            ThemeHelper.RegisterAssembly("IM.Themes");

            // Load plugins
            MaintPluginManager.RegisterPlugins();
        }

        /// <summary>
        /// Joins every error into one warning, one line each; an empty list shows nothing. Two
        /// errors give a single dialog with two lines.
        /// </summary>
        private static void ShowErrors(List<string> errors)
        {
            if (errors.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < errors.Count; i++)
                {
                    str.AppendLine(errors[i]);
                }

                DialogBox.Warning(str.ToString());
            }
        }

        /// <summary>
        /// Console counterpart of ShowErrors: prints each error and sets the process exit code to 1
        /// when there is at least one; an empty list leaves the exit code as it was.
        /// </summary>
        private static void NotifyErrors(List<string> errors)
        {
            if (errors.Count > 0)
            {
                for (int i = 0; i < errors.Count; i++)
                {
                    Console.WriteLine(errors[i]);
                }

                Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// Plain pass-through to DataBaseManager with the same host and base names.
        /// </summary>
        internal static string GetConnectionString(string fullHostName, string baseName)
        {
            return DataBaseManager.GetConnectionString(fullHostName, baseName);
        }

        /// <summary>
        /// Silent with two errors prints both lines, sets exit code 1 and returns false; not silent
        /// with no errors shows no dialog and returns true. Reporting always happens before the
        /// count is tested.
        /// </summary>
        internal static bool HasNoError(bool silent, List<string> errors)
        {
            if (silent)
            {
                NotifyErrors(errors);
            }
            else
            {
                ShowErrors(errors);
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Called when application is started.
        /// </summary>
        public override void Started()
        {
            // Bind clilibrary commands
            foreach (var plugin in MaintPluginManager.Plugins)
            {
                // The try covers one plugin at a time: a NotSupportedException stops only that
                // plugin's remaining tabs, tabs already added stay, and the loop moves on to the
                // next plugin.
                try
                {
                    ToolBarRootAction otherToolbar = plugin.ToolBar;
                    if (otherToolbar != null)
                    {
                        foreach (ToolBarTabAction tabToAdd in otherToolbar.Tabs)
                        {
                            // Only the tab's ToolBarActionId is carried into the new source entry.
                            UIManager.Instance.ToolBarSource.Tabs.Add(new ToolBarTabActionSource
                            {
                                ToolBarActionId = tabToAdd.ToolBarActionId,
                            });
                        }
                    }
                }
                catch (NotSupportedException)
                {
                }
            }

            // The bindings are added on the main window, so MainWindow must exist when Started
            // runs; the diagnostic command opens the diagnostic form modelessly.
            System.Windows.Application.Current.MainWindow.CommandBindings.Add(new CommandBinding(ToolBarCommands.DiagnosticFormCommand, OnDiagnosticFormCommandExecute, OnDiagnoticFormCommandCanExecute));
            System.Windows.Application.Current.MainWindow.CommandBindings.Add(new CommandBinding(ToolBarCommands.DebugAppliCommand, OnDebugAppliCommandExecute, OnDebugAppliCommandCanExecute));
        }

        private void OnCheckFolderCommandExecute(object obj)
        {
            // Directory names and the registry message are accumulated in one string; whether it
            // ends up empty decides which message is shown.
            string errors = string.Empty;
            List<DirectoryInfo> directories = new List<DirectoryInfo>();
            // Both calls append to the same list, and each directory put in it is later printed on
            // its own line.
            FileHelper.CheckDirectoryAccess(InfosApplication.DataDirectoryPath, directories);
            FileHelper.CheckDirectoryAccess(InfosApplication.ProgramDirectoryPath, directories);
            for (int i = 0; i < directories.Count; i++)
            {
                errors += directories[i].FullName + Environment.NewLine;
            }

            try
            {
                // OpenSubKey returns null when the key is absent, which is not treated as an
                // error; only a SecurityException adds a message to the report.
                RegistryKey bDEEngineConfigKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Borland\\Database Engine");
                if (bDEEngineConfigKey != null)
                {
                    string[] valuesNames = bDEEngineConfigKey.GetValueNames();
                    string value = bDEEngineConfigKey.GetValue("CONFIGFILE01") as string;
                }
            }
            catch (SecurityException)
            {
                errors += ApplicationResources.Instance.GetString("Main.BDERegistryKeyAccessDenied");
            }

            if (!string.IsNullOrEmpty(errors))
            {
                // The resource text goes as the first argument and the collected lines, after a
                // leading newline, as the second.
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("Main.NoWriteAccessOnDirectories"), Environment.NewLine + errors);
            }
            else
            {
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("Main.ApplicationDirectoriesAreWritable"));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void OnFetchLogsCommandExecute(object parameter)
        {
            // Checked first because the zip is written under InstallDirectoryPath; without it the
            // method stops before any file is searched.
            if (string.IsNullOrEmpty(InfosApplication.InstallDirectoryPath))
            {
                Trace.WriteLine(ApplicationResources.Instance.GetString("Main.UnableToFetchLogFilesNoApplicationPath"), TraceLevel.Verbose);
                DialogBox.Warning(ApplicationResources.Instance.GetString("Main.UnableToFetchLogFilesNoApplicationPath"));
                return;
            }

            List<FileInfo> logsToFetch = new List<FileInfo>();

            // EnableWaitStatus and DisableWaitStatus pair up through the outer finally, Start and
            // Stop through the inner one, so the wait display ends even when a file search throws;
            // that exception then leaves the method and no zip is made.
            var waiting = new Wait();
            Wait.EnableWaitStatus();
            try
            {
                waiting.Start(WaitOptions.None, 50, ApplicationResources.Instance.GetString("Main.FetchLogTitle"), ApplicationResources.Instance.GetString("Main.FetchLogStartLabel"));
                try
                {
                    // Searches under the data and program directories descend into all
                    // subdirectories, while those in the temporary folder look only at its top
                    // level; ProgressOne follows each search to advance the wait display.
                    DirectoryInfo dataDirectory = new DirectoryInfo(InfosApplication.DataDirectoryPath);

                    // ErrLogs
                    logsToFetch.AddRange(dataDirectory.GetFiles("ErrLog*.bellatro", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // InstallLogs
                    logsToFetch.AddRange(dataDirectory.GetFiles("install*.log", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(dataDirectory.GetFiles("diagnostic.txt", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(dataDirectory.GetFiles("log.txt", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(dataDirectory.GetFiles("state.xml", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Update tools
                    logsToFetch.AddRange(dataDirectory.GetFiles("UpdaterParameters.xml", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Config files
                    logsToFetch.AddRange(dataDirectory.GetFiles("*.Config", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Dir file
                    logsToFetch.AddRange(dataDirectory.GetFiles("DirInfo.bellatro", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // The program directory is searched with the data directory's patterns plus
                    // RIP files, AutoInst.ini and LayerDescription.xml.
                    DirectoryInfo programDirectory = new DirectoryInfo(InfosApplication.ProgramDirectoryPath);

                    // ErrLogs
                    logsToFetch.AddRange(programDirectory.GetFiles("ErrLog*.bellatro", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Rip
                    logsToFetch.AddRange(programDirectory.GetFiles("*.RIP", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // InstallLogs
                    logsToFetch.AddRange(programDirectory.GetFiles("install*.log", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(programDirectory.GetFiles("diagnostic.txt", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(programDirectory.GetFiles("log.txt", SearchOption.AllDirectories));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(programDirectory.GetFiles("state.xml", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Update tools
                    logsToFetch.AddRange(programDirectory.GetFiles("UpdaterParameters.xml", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Config files
                    logsToFetch.AddRange(programDirectory.GetFiles("*.Config", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // AutoInst file
                    logsToFetch.AddRange(programDirectory.GetFiles("AutoInst.ini", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Dir file
                    logsToFetch.AddRange(programDirectory.GetFiles("DirInfo.bellatro", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    // Diag file
                    logsToFetch.AddRange(programDirectory.GetFiles("LayerDescription.xml", SearchOption.AllDirectories));
                    waiting.ProgressOne();

                    DirectoryInfo tempDirectory = new DirectoryInfo(Path.GetTempPath());

                    // TempLog files
                    logsToFetch.AddRange(tempDirectory.GetFiles("*.yfl*", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();

                    // Rip files
                    logsToFetch.AddRange(tempDirectory.GetFiles("*.RIP", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();

                    // Sql
                    logsToFetch.AddRange(tempDirectory.GetFiles("SqlSetup.log", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(tempDirectory.GetFiles("SQLServer*_log.txt", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();

                    // Dir files
                    try
                    {
                        // on lance le process dir sur le dossier temporaire
                        System.Diagnostics.Process.Start("cmd", "/c dir %temp% /s > %temp%/dir_temp.txt");

                        waiting.ProgressOne();

                        // The program path is quoted so a path with spaces stays one argument;
                        // both listings are redirected into the temporary folder as dir_temp.txt
                        // and dir_install.txt. An exception from starting cmd is only traced, and
                        // collection goes on.
                        System.Diagnostics.Process.Start("cmd", "/c dir \"" + InfosApplication.ProgramDirectoryPath + "\" /s > %temp%/dir_install.txt");

                        waiting.ProgressOne();
                    }
                    catch (Exception ex)
                    {
                        Trace.Write("FetchLogFiles: Exception on dir command :", TraceLevel.Verbose);
                        Trace.Write(ex, TraceLevel.Verbose);
                    }

                    // The two listing files are then searched like any other; if one is absent,
                    // nothing is added for it.
                    logsToFetch.AddRange(tempDirectory.GetFiles("dir_install.txt", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();
                    logsToFetch.AddRange(tempDirectory.GetFiles("dir_temp.txt", SearchOption.TopDirectoryOnly));
                    waiting.ProgressOne();
                }
                finally
                {
                    waiting.Stop();
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }

            // An empty collection ends with a warning before any Logs folder or zip is created.
            if (logsToFetch.Count <= 0)
            {
                Trace.WriteLine("FetchLogFiles: No log file found.", TraceLevel.Verbose);
                DialogBox.Warning(ApplicationResources.Instance.GetString("Main.NoLogsToFetchWarning"));
                return;
            }

            DirectoryInfo appliDirectory = new DirectoryInfo(InfosApplication.InstallDirectoryPath);
            // The Logs subfolder of the install directory is created on demand.
            DirectoryInfo logsDirectory = new DirectoryInfo(Path.Combine(appliDirectory.FullName, "Logs"));
            if (!logsDirectory.Exists)
            {
                logsDirectory.Create();
            }

            // The name follows logs_yyyy-MM-dd_HH-mm-ss.zip with the invariant culture, so it does
            // not depend on the user's regional settings.
            string zippedLogFile = Path.Combine(logsDirectory.FullName, string.Format(CultureInfo.InvariantCulture, "logs_{0}.zip", DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture)));
            using (ZipArchive zipArchive = ZipFile.Open(zippedLogFile, ZipArchiveMode.Create))
            {
                foreach (FileInfo fileToFetch in logsToFetch)
                {
                    // On actualise les informations du fichier
                    fileToFetch.Refresh();

                    // Si un fichier avait été supprimé entre l'établissement de la liste et la zippage
                    if (fileToFetch.Exists)
                    {
                        // The entry name is the full path with ":" replaced by "_", so
                        // C:\Data\log.txt becomes C_\Data\log.txt and files sharing a name in
                        // different folders get distinct entries.
                        ZipFileExtensions.CreateEntryFromFile(zipArchive, fileToFetch.FullName, fileToFetch.FullName.Replace(":", "_"), CompressionLevel.Optimal);
                    }
                }
            }

            try
            {
                // Opens the folder holding the zip through the shell; a failure is traced and
                // rethrown to the caller after the zip has already been written.
                System.Diagnostics.Process.Start(Path.GetDirectoryName(zippedLogFile));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to open the folder containing the file.", TraceLevel.Verbose);
                Trace.Write(ex, TraceLevel.Verbose);
                throw;
            }
        }

        /// <summary>
        /// Supplied as the CanExecute delegate of AdminSwitchCommand in Start.
        /// </summary>
        private static bool OnAdminSwitchCommandCanExecute(object parameter)
        {
            // Admin switching is offered only while the admin function is not already at
            // RightType.Admin.
            return Functions.AdminFunction.RightType != RightType.Admin;
        }

        private static void OnAdminSwitchCommandExecute(object parameter)
        {
            // A valid support code grants RightType.Admin; any other answer resets the function to the
            // non-admin right, which can take admin rights away.
            bool isAdmin = Lanlavik.Progiciel.Windows.Controls.SavCodeForm.AskSavCode();
            if (isAdmin)
            {
                Functions.AdminFunction.RightType = RightType.Admin;
            }
            else
            {
                Functions.AdminFunction.RightType = Functions.NonAdminRight;
            }
        }

        private void OnDiagnosticFormCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // false selects the modeless path of DiagnosticFormManager.Show, which reuses its
            // cached form while one is still open.
            DiagnosticFormManager.Show(false);
        }

        private void OnDiagnoticFormCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnDebugAppliCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            InfosApplication.LaunchDebugApplication();
        }

        private void OnDebugAppliCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #region Closing

        /// <summary>
        /// Called when application closing is starting.
        /// </summary>
        /// <returns>If <value>true</value> then application closing is taken in account.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override bool Closing()
        {
            // One plugin failing to dispose does not stop the others, nor the closing.
            var result = base.Closing();
            // When the base refuses to close, plugins are left undisposed and false is returned;
            // they are disposed only once closing is accepted.
            if (!result)
            {
                return false;
            }

            // dispose all plugins
            foreach (var plugin in MaintPluginManager.Plugins)
            {
                try
                {
                    plugin.Dispose();
                }
                catch (Exception ex)
                {
                    // Disposal errors are traced here and do not keep the application open.
                    Trace.Write(ex, TraceLevel.Verbose);
                }
            }

            // result is true at this point, whatever the plugins' disposal did.
            return result;
        }

        #endregion Closing

        /// <summary>
        /// Évite d'utiliser un CheckPointDataBase
        /// </summary>
        protected override bool IsCheckPointDataBaseEnabled
        {
            get
            {
                // Returning false turns off the base class's checkpoint database for this
                // application.
                return false;
            }
        }
    }
}
