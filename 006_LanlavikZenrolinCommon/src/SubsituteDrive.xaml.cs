/*
 * Lists the drive letters D to Z that are free or already substituted, and lets the user either
 * mount a folder on a free letter or remove an existing substitution. The constructor fills
 * DriveList through Reset. If the parameter directory sits on a different drive root than the
 * install directory, it then preselects that letter and proposes the install path. Selection
 * changes go through RefreshButtons, which sets the action button label and folder text from the
 * drive's IsAlreadyMapped flag. xUpdate_Click calls SubstituteDriveHelper to map or unmap,
 * rebuilds the list with Reset and reselects the same letter by name. Two converters turn a bool
 * into a red or black brush and a bold or regular weight.
 */
namespace Lanlavik.Zenrolin.Common {

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.IO;
    using Lanlavik.Windows;

    /// <summary>
    /// SubsituteDrive.
    /// </summary>
    public partial class SubsituteDrive {
        /// <summary>
        /// Use as source for DP or binding.
        /// </summary>
        public static readonly DependencyProperty DriveListProperty = DependencyProperty.Register("DriveList", typeof(ObservableCollection<Drive>), typeof(SubsituteDrive), new FrameworkPropertyMetadata(new ObservableCollection<Drive>()));
        
        /// <summary>
        /// Candidate letters, each in the root form "X:\" so they compare directly with
        /// DriveInfo.Name. A:, B: and C: are not candidates. Reset copies this list and filters it,
        /// and never changes the list itself.
        /// </summary>
        private List<string> driveList = new List<string>
                                             {
                                                 "D:\\",
                                                 "E:\\",
                                                 "F:\\",
                                                 "G:\\",
                                                 "H:\\",
                                                 "I:\\",
                                                 "J:\\",
                                                 "K:\\",
                                                 "L:\\",
                                                 "M:\\",
                                                 "N:\\",
                                                 "O:\\",
                                                 "P:\\",
                                                 "Q:\\",
                                                 "R:\\",
                                                 "S:\\",
                                                 "T:\\",
                                                 "U:\\",
                                                 "V:\\",
                                                 "W:\\",
                                                 "X:\\",
                                                 "Y:\\",
                                                 "Z:\\"
                                             };

        /// <summary>
        /// Root of the parameter directory, set only by the constructor and only when it differs
        /// from the install root. While it stays empty, RefreshButtons never pre-fills the install
        /// path.
        /// </summary>
        private string _applicationDrive = string.Empty;
        
        /// <summary>
        /// Get DriveList.
        /// </summary>
        public ObservableCollection<Drive> DriveList => (ObservableCollection<Drive>)this.GetValue(DriveListProperty);

        /// <summary>
        /// Initializes a new instance of the SubsituteDrive class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Gestion par le visuel.")]
        public SubsituteDrive()
            : base() {
            this.InitializeComponent();
            // Any exception while scanning drives or reading the two paths is shown in an error
            // dialog. The form still opens, with whatever DriveList and selection were reached.
            try {
                this.Reset();

                string paramDirectoryPath = InfosApplication.ParamDirectoryPath;
                if (!string.IsNullOrEmpty(paramDirectoryPath)) {
                    string targetedDrive = new DirectoryInfo(paramDirectoryPath).Root.Name.FirstCharToUpper();
                    string installedDrive = new DirectoryInfo(InfosApplication.InstallDirectoryPath).Root.Name.FirstCharToUpper();

                    // Si le dossier targeté et le dossier d'installation sont différent, on propose de créer un DSN
                    if (!string.Equals(installedDrive, targetedDrive, StringComparison.Ordinal)) {
                        // Keeps the targeted root so RefreshButtons can offer the install path
                        // again if the user picks this letter after choosing another.
                        this._applicationDrive = targetedDrive;
                        this.xDriveCombo.SelectedItem = this.DriveList.FirstOrDefault(drive => string.Equals(drive.Name.FirstCharToUpper(), targetedDrive, StringComparison.Ordinal));
                        this.RefreshButtons((Drive)this.xDriveCombo.SelectedItem);
                        this.xFolderPath.Text = InfosApplication.InstallDirectoryPath;
                    }
                }
            } catch (Exception exception) {
                DialogBox.Error(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("Application.SubstitutedDrive.ScanErrorMessage"), exception.Message));
            }
        }

        /// <summary>
        /// Rebuilds DriveList from scratch, so existing Drive objects are replaced and callers must
        /// reselect by Name. A letter is kept when no DriveInfo reports it, or when IsMappedTo
        /// returns a non-empty target for it. Example: a DVD drive on E:\ is dropped; a substituted
        /// S:\ is kept with IsAlreadyMapped true.
        /// </summary>
        private void Reset() {
            var standardDrives = new List<string>(this.driveList);
            var usedDrives = DriveInfo.GetDrives().Select(drive => drive.Name);
            this.DriveList.Clear();
            foreach (var drive in standardDrives) {
                // Only the bare letter is passed, for example "S" from "S:\".
                var isMapped = !string.IsNullOrEmpty(SubstituteDriveHelper.IsMappedTo(drive[0].ToString()));
                // Case-insensitive, so a drive that DriveInfo reports in another case still hides
                // the letter.
                if (!usedDrives.Any(d => string.Equals(d, drive, StringComparison.OrdinalIgnoreCase)) || isMapped) {
                    this.DriveList.Add(new Drive() { Name = drive, IsAlreadyMapped = isMapped });
                }
            }
        }
        
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Controls.TextBlock.set_Text(System.String)", Justification = "Resources non traductibles.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Gestion par le visuel")]
        private void xUpdate_Click(object sender, RoutedEventArgs e) {
            // With nothing selected the cast yields null, and the click does nothing at all.
            Drive selectedDrive = this.xDriveCombo.SelectedItem as Drive;

            try {
                if (selectedDrive != null) {
                    string letter = selectedDrive.Name[0].ToString();
                    // A substituted letter makes the button a delete action. Unmapping does not
                    // look at the folder text.
                    if (selectedDrive.IsAlreadyMapped) {
                        var result = SubstituteDriveHelper.UnMapDrive(letter);
                        // A non-Ok result is turned into an exception so that the catch block
                        // below reports it in xResult.
                        if (result != DriveMappingResult.Ok) {
                            throw new NotSupportedException("An error occured : " + result);
                        }

                        // After unmapping, the letter comes back from Reset only as a free letter
                        // with IsAlreadyMapped false. Matching by Name finds that new object.
                        this.Reset();
                        this.xDriveCombo.SelectedItem = this.DriveList.FirstOrDefault(drive => string.Equals(drive.Name, selectedDrive.Name, StringComparison.Ordinal));

                        this.xResult.Foreground = new SolidColorBrush(Colors.DarkOliveGreen);
                        this.xResult.Text = ApplicationResources.Instance.GetString("Application.SubstitutedDrive.DriveDeletedLabel");
                    } else if (System.IO.Directory.Exists(this.xFolderPath.Text)) {
                        // Mapping is attempted only when the typed folder exists on disk.
                        var result = SubstituteDriveHelper.MapFolderToDrive(letter, this.xFolderPath.Text, true);
                        if (result != DriveMappingResult.Ok) {
                            throw new NotSupportedException("An error occured : " + result);
                        }

                        // After mapping, Reset lists the letter again as substituted, so the
                        // reselected item switches the button to its delete label.
                        this.Reset();
                        this.xDriveCombo.SelectedItem = this.DriveList.FirstOrDefault(drive => string.Equals(drive.Name, selectedDrive.Name, StringComparison.Ordinal));

                        this.xResult.Foreground = new SolidColorBrush(Colors.DarkOliveGreen);
                        this.xResult.Text = ApplicationResources.Instance.GetString("Application.SubstitutedDrive.DriveMappedLabel");
                        // xRestartLabel is coloured only after a successful mapping, never after a
                        // removal.
                        this.xRestartLabel.Foreground = new SolidColorBrush(Colors.Green);
                    } else {
                        // A folder path that does not exist gives a red message, and
                        // SubstituteDriveHelper is not called.
                        this.xResult.Foreground = new SolidColorBrush(Colors.Red);
                        this.xResult.Text = ApplicationResources.Instance.GetString("Application.SubstitutedDrive.IncorrectFolderPathLabel");
                    }
                }
            } catch (Exception exception) {
                // Every failure ends here, including non-Ok mapping results, and shows the full
                // exception text in red instead of leaving the click.
                this.xResult.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 00, 00));
                this.xResult.Text = "Error : " + exception.ToString() + Environment.NewLine + "Source : " + exception.Message.ToString();
            }
        }

        /// <summary>
        /// Only the first added item is used. An empty selection skips RefreshButtons but still
        /// clears the message.
        /// </summary>
        private void xDriveCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            if (e.AddedItems.Count > 0) {
                var drive = (Drive)e.AddedItems[0];
                this.RefreshButtons(drive);
            }

            // A transparent foreground hides the previous result message without clearing its
            // text.
            this.xResult.Foreground = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// A null drive is ignored. A substituted letter shows the delete label and its current
        /// target from IsMappedTo. A free letter shows the mount label, with the install path
        /// pre-filled only when its name starts with _applicationDrive (for example "E:\" against
        /// "E:\"); otherwise the path is cleared.
        /// </summary>
        private void RefreshButtons(Drive selectedDrive) {
            if (selectedDrive == null) {
                return;
            }

            if (selectedDrive.IsAlreadyMapped) {
                this.xUpdate.Content = ApplicationResources.Instance.GetString("Application.SubstitutedDrive.DeleteDriveButtonLabel");
                this.xFolderPath.Text = SubstituteDriveHelper.IsMappedTo(selectedDrive.Name[0].ToString());
            } else {
                this.xUpdate.Content = ApplicationResources.Instance.GetString("Application.SubstitutedDrive.MountDriveButtonLabel");
                if (!string.IsNullOrEmpty(this._applicationDrive) && selectedDrive.Name.StartsWith(this._applicationDrive, StringComparison.OrdinalIgnoreCase)) {
                    this.xFolderPath.Text = InfosApplication.InstallDirectoryPath;
                } else {
                    this.xFolderPath.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The picker opens at the install directory. The text is replaced only on success with a
        /// non-null folder, so cancelling keeps the current path.
        /// </summary>
        private void xBrowseButton_Click(object sender, RoutedEventArgs e) {
            var folder = FileDialog.SelectFolder(InfosApplication.InstallDirectoryPath);
            if (folder.IsSuccess && folder.Value != null) {
                this.xFolderPath.Text = folder.Value.FullName;
            }
        }
    }

    /// <summary>
    /// BoolToColorConverter.
    /// </summary>
    public class BoolToColorConverter : IValueConverter {
        /// <summary>
        /// Méthode de conversion.
        /// </summary>
        /// <param name="value">Valeur à convertir.</param>
        /// <param name="targetType">Type de l'objet cible.</param>
        /// <param name="parameter">Paramètre de la méthode.</param>
        /// <param name="culture">Information de culture.</param>
        /// <returns>Couleur.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Unboxes the value as bool, so a null or non-bool value throws. true gives a red
            // brush and false a black one.
            if ((bool)value) {
                return new SolidColorBrush(Colors.Red);
            } else {
                return new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        /// <param name="value">Non utilisé.</param>
        /// <param name="targetType">Non utilisé.</param>
        /// <param name="parameter">Non utilisé.</param>
        /// <param name="culture">Non utilisé.</param>
        /// <returns>Non utilisé.</returns>
        /// <exception cref="NotSupportedException">Est Not Supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // One-way converter: converting back always throws.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// BoolToFontWeightConverter.
    /// </summary>
    public class BoolToFontWeightConverter : IValueConverter {
        /// <summary>
        /// Méthode de conversion.
        /// </summary>
        /// <param name="value">Valeur à convertir.</param>
        /// <param name="targetType">Type de l'objet cible.</param>
        /// <param name="parameter">Paramètre de la méthode.</param>
        /// <param name="culture">Information de culture.</param>
        /// <returns>Poinds de la police.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Unboxes the value as bool: true gives Bold and false gives Regular.
            if ((bool)value) {
                return FontWeights.Bold;
            } else {
                return FontWeights.Regular;
            }
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        /// <param name="value">Non utilisé.</param>
        /// <param name="targetType">Non utilisé.</param>
        /// <param name="parameter">Non utilisé.</param>
        /// <param name="culture">Non utilisé.</param>
        /// <returns>Non utilisé.</returns>
        /// <exception cref="NotSupportedException">Est Not Supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // One-way converter: converting back always throws.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Item type of DriveList. Name is a root such as "S:\" taken from driveList. IsAlreadyMapped
    /// records whether IsMappedTo reported a target when Reset built the item.
    /// </summary>
    public class Drive {
        public string Name { get; set; }

        public bool IsAlreadyMapped { get; set; }
    }
}
