/*
 * Backs a dialog that copies an application's stored components from an existing version into the
 * currently running version. The constructor reads the application name and current version from
 * VisualTreeAnalyzer, loads that application's known versions from MappingRepositoryAccessor and
 * preselects the first one. ValidateCommand runs Validate, which asks the repository to duplicate
 * the selected version into the new one and then confirms it in a message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Common;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.DataAccess;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI {
    /// <summary>
    /// ViewModel for Create a new application version
    /// </summary>
    public class ViewModelCreateNewVersion {

        /// <summary>
        /// The same instance is cleared and refilled rather than replaced.
        /// </summary>
        readonly Collection<String> _applicationVersionsList = new Collection<String>();

        private readonly string _applicationName;
        /// <summary>
        ///Get the application name
        /// </summary>
        public string ApplicationName { get { return _applicationName; } }

        /// <summary>
        ///Get the application versions list
        /// </summary>
        public Collection<string> ApplicationVersionsList { get { return _applicationVersionsList; } }

        /// <summary>
        /// Set by the caller, or by UpdateApplicationVersion to the first loaded version.
        /// </summary>
        private string _applicationVersionSelected;
        /// <summary>
        /// Get or set the selected application version
        /// </summary>
        public string ApplicationVersionSelected
        {
            get { return _applicationVersionSelected; }
            set { _applicationVersionSelected = value; }
        }

        private readonly string _newVersion;
        /// <summary>
        /// Get the new version
        /// </summary>
        public string NewVersion { get { return _newVersion; } }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public ViewModelCreateNewVersion() {
            _applicationName = VisualTreeAnalyzer.ApplicationName;
            // Must run after _applicationName is assigned, because the repository query uses it.
            UpdateApplicationVersion();
            _newVersion = VisualTreeAnalyzer.ApplicationVersion;
            ValidateCommand = new CommandBase(Validate);

        }

        private void UpdateApplicationVersion() {
            if (_applicationVersionsList != null) {
                _applicationVersionsList.Clear();
            }
            var versionList = MappingRepositoryAccessor.GetAllApplicationVersions(_applicationName);
            foreach (string appVersion in versionList) {
                _applicationVersionsList.Add(appVersion);
            }
            // With no stored versions the selection stays null, so Validate later does nothing.
            if (_applicationVersionsList.Count > 0) {
                _applicationVersionSelected = _applicationVersionsList.ElementAt(0);
            }
        }

        /// <summary>
        /// Get the Validate Command
        /// </summary>
        public CommandBase ValidateCommand { get; private set; }

        /// <summary>
        /// Create the new version in database
        /// </summary>
        private void Validate()
        {
            // Without a selected source version there is nothing to copy.
            if (String.IsNullOrEmpty(_applicationVersionSelected)) {
                return;
            }
            // Copying a version onto itself is skipped. The comparison is ordinal and
            // case-sensitive, so "1.0" against "1.0" does nothing and shows no message.
            if (String.Equals(_applicationVersionSelected, _newVersion) == false) {
                MappingRepositoryAccessor.CreateNewApplicationVersion(_applicationName, _applicationVersionSelected, _newVersion);
                // Shown only after CreateNewApplicationVersion has returned.
                MessageBox.Show("Les composants de l'application " + _applicationName + " " + _applicationVersionSelected + " ont été dupliquées dans la version " + _newVersion);
            }
        }
    }
}
