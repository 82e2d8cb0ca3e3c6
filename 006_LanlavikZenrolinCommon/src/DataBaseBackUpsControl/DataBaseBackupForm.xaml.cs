/*
 * Displays the results of a SQL Server backup check in a list whose columns are built at
 * construction by reflecting over the public properties of DataBaseBackupResult. Each known
 * property gets a fixed width, a localized header and a tooltip, and the date, severity and size
 * columns also get a display converter. The server box is prefilled from the first configured SQL
 * instance. The check handler splits that text into server and instance, tests the instance, then
 * refills the observable BackUpsResults collection in place. The copy handler writes the rows of
 * that collection to the clipboard as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using ApplicationResources = Lanlavik.ApplicationResources;

namespace Lanlavik.Zenrolin.Common.DataBaseBackUpsControl
{
    /// <summary>
    /// Logique d'interaction pour DataBaseBackUpForm.xaml
    /// </summary>
    public partial class DataBaseBackUpForm
    {
        /// <summary>
        /// Read-only and never replaced, only cleared and refilled, so anything bound to
        /// BackUpsResults follows the changes through collection notifications.
        /// </summary>
        private readonly ObservableCollection<DataBaseBackupResult> _backUpsResults = new ObservableCollection<DataBaseBackupResult>();

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Controls.TextBox.set_Text(System.String)")]
        public DataBaseBackUpForm()
        {
            InitializeComponent();
            // Makes the form its own binding source, so its properties such as BackUpsResults can
            // be bound by name.
            this.DataContext = this;
            // Prefills the server field, e.g. server SRV01 with instance SQLEXPRESS gives
            // SRV01\SQLEXPRESS, the shape the check handler later splits on its last backslash;
            // with no configured instance the field is left untouched.
            SqlInstance sqlInstance = InfosApplication.SqlServerInstances.FirstOrDefault();
            if (sqlInstance != null)
            {
                xTextBox.Text = sqlInstance.ServerName + "\\" + sqlInstance.InstanceName;
            }

            // One column is added per public property, in the order reflection returns them, which
            // .NET does not guarantee to be declaration order; a renamed property falls through to
            // the default branch and loses its width, header and converter.
            foreach (var propertyInfo in typeof(DataBaseBackupResult).GetProperties())
            {
                switch (propertyInfo.Name)
                {
                    case "BackupDate":
                        // The converter shows the string 1900-01-01 as an empty cell; other dates
                        // display unchanged.
                        GridViewColumn dateColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 80 };
                        if (dateColumn.DisplayMemberBinding != null)
                            ((Binding)dateColumn.DisplayMemberBinding).Converter = new InvalidDateToNothingConverter();
                        dateColumn.Header = new TextBlock
                                                {
                                                    Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpDateHeader"),
                                                    ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpDateHeader")
                                                };
                        xGrid.Columns.Add(dateColumn);
                        break;
                    case "BackUpFile":
                        GridViewColumn pathColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 170 };
                        pathColumn.Header = new TextBlock
                                                {
                                                    Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpFileHeader"),
                                                    ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpFileToolTip")
                                                };
                        xGrid.Columns.Add(pathColumn);
                        break;
                    case "BddName":
                        GridViewColumn bddNameColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 108 };
                        bddNameColumn.Header = new TextBlock
                                                   {
                                                       Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BddNameHeader"),
                                                       ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BddNameToolTip")
                                                   };
                        xGrid.Columns.Add(bddNameColumn);
                        break;
                    case "Note":
                        GridViewColumn noteColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 300 };
                        noteColumn.Header = new TextBlock
                                                {
                                                    Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.NoteHeader"),
                                                    ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.NoteToolTip")
                                                };
                        xGrid.Columns.Add(noteColumn);
                        break;
                    case "Severity":
                        // Severity strings 0, 1 and 2 are shown as words by the converter;
                        // anything else shows as an empty cell.
                        GridViewColumn severityColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 55 };
                        if (severityColumn.DisplayMemberBinding != null)
                        {
                            ((Binding)severityColumn.DisplayMemberBinding).Converter = new SeverityIndexToSeverityWordConverter();
                        }
                        severityColumn.Header = new TextBlock
                                                    {
                                                        Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.SeverityHeader"),
                                                        ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.SeverityToolTip")
                                                    };
                        xGrid.Columns.Add(severityColumn);
                        break;
                    case "TechnicalNote":
                        GridViewColumn techNoteColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 250 };
                        techNoteColumn.Header = new TextBlock
                                                    {
                                                        Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.TechnicalNoteHeader"),
                                                        ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.TechnicalNoteToolTip")
                                                    };
                        xGrid.Columns.Add(techNoteColumn);
                        break;
                    case "BackupSizeMb":
                        // The converter shows the string -1 as an empty cell; other sizes display
                        // unchanged.
                        GridViewColumn sizeColumn = new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Width = 50};
                        if (sizeColumn.DisplayMemberBinding != null)
                        {
                            ((Binding)sizeColumn.DisplayMemberBinding).Converter = new InvalidSizeToNothingConverter();
                        }
                        sizeColumn.Header = new TextBlock
                                                {
                                                    Text = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpSizeMbHeader"),
                                                    ToolTip = ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.BackUpSizeMbToolTip")
                                                };
                        xGrid.Columns.Add(sizeColumn);
                        break;
                    default:
                        // Properties not listed above still get a column, headed by the raw
                        // property name and without a tooltip; a width of NaN lets WPF size the
                        // column to its content.
                        xGrid.Columns.Add(new GridViewColumn { DisplayMemberBinding = new Binding(propertyInfo.Name), Header = propertyInfo.Name, Width = double.NaN });
                        break;
                }
                
            }
        }

        public ObservableCollection<DataBaseBackupResult> BackUpsResults
        {
            get { return this._backUpsResults; }
        }

        private void ControlScriptButtonClick(object sender, RoutedEventArgs e)
        {
            // An empty field does nothing, and text without any backslash is also ignored without
            // a message, because the split below needs one.
            if (!string.IsNullOrEmpty(xTextBox.Text))
            {
                string serverName = xTextBox.Text;
                // The last backslash separates server from instance, so SRV01\SQLEXPRESS gives
                // SRV01 and SQLEXPRESS, a\b\c gives a\b and c, and a trailing backslash leaves an
                // empty instance name.
                int index = serverName.LastIndexOf('\\');
                
                if (index != -1)
                {
                    string servername = serverName.Substring(0, index);
                    string instanceName = serverName.Substring(index + 1, serverName.Length - index - 1);

                    // When the instance does not answer, the previous results stay in the list and
                    // only a localized warning is shown.
                    if (SqlHelper.TestInstance(servername, instanceName))
                    {
                        // The whole field text, not the split parts, is passed to the check; an
                        // unset three-state checkbox counts as unchecked for the consistency
                        // option.
                        var result = SqlHelper.ControlDataBaseBackups(serverName, xCheckBoxConsistency.IsChecked ?? false);
                        // Clearing first replaces the old results instead of appending to them;
                        // rows keep the order in which the helper returned them.
                        this.BackUpsResults.Clear();
                        foreach (DataBaseBackupResult dataBaseBackupResult in result)
                        {
                            this.BackUpsResults.Add(dataBaseBackupResult);
                        }
                    }
                    else
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Application.DataBaseBackUpForm.InstanceError"));
                    }
                }
            }
        }

        private void CopyButtonClick(object sender, RoutedEventArgs e)
        {
            // Selecting all first puts every row into the selection, so the copy covers the whole
            // list, and every row stays selected afterwards.
            xListView.SelectAll();

            if (xListView.SelectedItems.Count != 0)
            {
                // Membership relies on DataBaseBackupResult's own equality; iterating
                // BackUpsResults below instead of the selection keeps the copied lines in list
                // order.
                HashSet<DataBaseBackupResult> itemSelected = new HashSet<DataBaseBackupResult>();
                foreach (DataBaseBackupResult selected in xListView.SelectedItems)
                {
                    itemSelected.Add(selected);
                }

                var stringToClip = new StringBuilder();
                // The copied text starts with an empty line, followed by one line per row built
                // from that row's ToString.
                stringToClip.AppendLine();
                foreach (DataBaseBackupResult ob in this.BackUpsResults)
                {
                    if (itemSelected.Contains(ob))
                    {
                        stringToClip.AppendLine(ob.ToString());
                    }
                }

                try
                {
                    // Setting the clipboard can throw a COMException when another process holds it
                    // open; the user is only told to try again, with no automatic retry.
                    Clipboard.SetData(DataFormats.Text, stringToClip.ToString());
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    MessageBox.Show("Sorry, unable to copy surveys to the clipboard. Try again.");
                }
            }
        }

        /// <summary>
        /// Shows the exact string 1900-01-01, ignoring surrounding spaces, as an empty string;
        /// every other value, including non-string ones, passes through unchanged.
        /// </summary>
        private class InvalidDateToNothingConverter : IValueConverter
        {
            #region Implementation of IValueConverter

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string date = value as string;
                if (date != null && date.Trim().Equals("1900-01-01"))
                {
                    return string.Empty;
                }

                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            #endregion
        }

        /// <summary>
        /// Maps severity strings to literal words, not localized resources: 0 to OK, 1 to
        /// Attention, 2 to Danger; any other string, null or non-string value becomes an empty
        /// string.
        /// </summary>
        private class SeverityIndexToSeverityWordConverter : IValueConverter
        {
            #region Implementation of IValueConverter

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string index = value as string;
                if (index != null)
                {
                    switch (index)
                    {
                        case ("0"):
                            return "OK";
                        case ("1"):
                            return "Attention";
                        case ("2"):
                            return "Danger";
                        default:
                            return string.Empty;
                    }
                }

                return string.Empty;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            #endregion
        }

        /// <summary>
        /// Blanks the string -1 after trimming, compared ordinally, so " -1 " shows empty while
        /// "-1.0" and non-string values pass through unchanged.
        /// </summary>
        private class InvalidSizeToNothingConverter : IValueConverter
        {
            #region Implementation of IValueConverter

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string size = value as string;
                if (size != null && string.Equals(size.Trim(), "-1", StringComparison.Ordinal))
                {
                    return string.Empty;
                }

                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            #endregion
        }
    }
}
