/*
 * Lets the user pick a .svgx or .bak backup file and shows its path, backup kind and SQL Server
 * version in the form's text fields. The click handler opens a single-file dialog, shows the wait
 * status, then passes the chosen path to RefreshDescription, which branches on the file extension.
 * Package files are read for their stored description, while .bak files are queried for an
 * internal database version that SetVersion formats with the same resource pattern.
 */
using System;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Package;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Interaction logic for BackupInfoForm.xaml
    /// </summary>
    public partial class BackupInfoForm
    {
        public BackupInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ouvre un fichier pour obtenir ses informations afin de les réstorer.
        /// </summary>
        /// <param name="sender">Control qui a envoyé l'event.</param>
        /// <param name="e">Paramètre.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.FileDialog.set_Filter(System.String)")]
        private void xOpenFileDialog_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms dialog is disposed when the block ends, after the chosen file name has
            // already been handed on.
            using (System.Windows.Forms.OpenFileDialog openFileDial = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDial.CheckFileExists = true;
                openFileDial.Multiselect = false;

                // The part before the pipe is the label shown in the dialog, taken from resources;
                // the part after is the pattern that filters the listed files.
                openFileDial.Filter = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} (*.svgx;*.bak)|*.svgx;*.bak",
                    ApplicationResources.Instance.GetString("Main.SaveFiles"));

                // Cancelling the dialog skips loading, so every field keeps its earlier value.
                if (openFileDial.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Wait.ShowWaitStatus();
                    this.RefreshDescription(openFileDial.FileName);
                }
            }
        }

        /// <summary>
        /// Récupere les informations du fichier.
        /// </summary>
        /// <param name="fileName">Nom du fichier.</param>
        private void RefreshDescription(string fileName)
        {
            // If the file does not exist, nothing is changed, including the displayed path.
            if (File.Exists(fileName))
            {
                this.xFilePath.Text = fileName;

                // Suffix checks ignore case; a file ending in neither suffix only updates the
                // path, leaving the type and version text from any earlier file.
                if (fileName.EndsWith("svgx", StringComparison.OrdinalIgnoreCase))
                {
                    ContainerRootDescription description = ContainerRootHelper.LoadDescriptionFromPackage(fileName);

                    // A null or non-backup description fails this test; the else branch then sets
                    // only the type text, so the version field keeps its previous content.
                    if (description is BackupDescription)
                    {
                        BackupDescription backupDescription = description as BackupDescription;
                        this.xBackupType.Text = ApplicationResources.Instance.GetString("Common.BackupInfo.Convergence");

                        // The resource pattern takes the version label as {0} and the raw number
                        // as {1}.
                        this.xVersion.Text = string.Format(
                            CultureInfo.InvariantCulture,
                            ApplicationResources.Instance.GetString("Common.BackupInfo.SaveInfoVersionResult"),
                            SqlServerVersionHelper.GetSqlServerVersionLabel(backupDescription.VersionSqlServer),
                            backupDescription.VersionSqlServer);
                    }
                    else
                    {
                        this.xBackupType.Text = ApplicationResources.Instance.GetString("Common.BackupInfo.ConvergenceWithoutValidBackup");
                    }
                }
                else if (fileName.EndsWith("bak", StringComparison.OrdinalIgnoreCase))
                {
                    // On failure the type label is the same as on success, and only the version
                    // text changes to the unknown marker.
                    BusinessResult<int> result = SqlHelper.GetBackupDatabaseSqlVersion(fileName);

                    if (result.IsSuccess)
                    {
                        this.xBackupType.Text = ApplicationResources.Instance.GetString("Common.BackupInfo.Technical");
                        // Casting any int to the enum always succeeds, even for values with no
                        // named member; SetVersion handles that case.
                        this.SetVersion((SqlDataBaseInternalVersion)result.Value);
                    }
                    else
                    {
                        this.xBackupType.Text = ApplicationResources.Instance.GetString("Common.BackupInfo.Technical");
                        this.xVersion.Text = ApplicationResources.Instance.GetString("Common.BackupInfo.UnknownVersion");
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString", Justification = "Enum.ToString() --> pas un entier dans ce cas (if(Enum.IsDefined)) (et Enum.ToString est obselete)")]
        private void SetVersion(SqlDataBaseInternalVersion result)
        {
            // A defined value is shown by its member name, while an undefined one shows the
            // unknown label; in both cases the plain number fills the second slot.
            this.xVersion.Text = string.Format(
                CultureInfo.InvariantCulture,
                ApplicationResources.Instance.GetString("Common.BackupInfo.SaveInfoVersionResult"),
                Enum.IsDefined(typeof(SqlDataBaseInternalVersion), result) ? result.ToString() : ApplicationResources.Instance.GetString("Common.BackupInfo.UnknownVersion"),
                ((int)result).ToString());
        }
    }
}
