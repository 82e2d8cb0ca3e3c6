/*
 * Lets the user pick one file through a Windows Forms open dialog and exposes the chosen path as
 * the two-way FileName property. AuthorizedExtensions is used as the dialog's filter. Before the
 * dialog's result is assigned, FileNameChanging is raised so a handler can veto it. After FileName
 * changes by any route, its property callback raises FileNameChanged.
 * SelectFileControlBindingBehavior, registered from the static constructor, handles both events:
 * it cancels the change when EditOnBindingExpression refuses it, and it pushes an accepted value
 * to the binding source.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Reporting;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using TextBox = System.Windows.Controls.TextBox;
using Lanlavik.Rights;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Common.Controls
{
    /// <summary>
    /// Interaction logic for SelectFileControl.xaml
    /// </summary>
    public partial class SelectFileControl : UIControl
    {

        #region Declarations
        /// <summary>
        /// Defaults to an empty string; its change callback, FileChanged, raises FileNameChanged.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty;
        /// <summary>
        /// Passed unchanged to OpenFileDialog.Filter, so it must use that filter syntax, such as
        /// "Text|*.txt|All|*.*". A malformed value makes the dialog throw. An empty value shows all
        /// files.
        /// </summary>
        public static readonly DependencyProperty AuthorizedExtensionsProperty;

        /// <summary>
        /// Created on the first read of SelectFileCommand and reused after that.
        /// </summary>
        private DelegateCommand _selectFileCommand;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes static members of the <see cref="SelectFileControl" /> class.
        /// </summary>
        static SelectFileControl()
        {
            FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(SelectFileControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(FileChanged)));
            AuthorizedExtensionsProperty = DependencyProperty.Register("AuthorizedExtensions", typeof(string), typeof(SelectFileControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            // Runs once per type, so the behavior is registered a single time for all instances.
            BindingBehavior.RegisterBehavior(new SelectFileControlBindingBehavior());
        }


        public SelectFileControl()
        {
            InitializeComponent();
            // Makes the path "FileName" below resolve to this control's property.
            this.xSelectFileControl.DataContext = this;
            this.CreateDataLink(this.xFileName, TextBox.TextProperty, "FileName");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the extensions of authorized files
        /// </summary>
        public string AuthorizedExtensions
        {
            get { return (string)GetValue(AuthorizedExtensionsProperty); }
            set { SetValue(AuthorizedExtensionsProperty, value); }
        }

        /// <summary>
        /// Gets the command to select the file
        /// </summary>
        public DelegateCommand SelectFileCommand
        {
            get
            {
                if (this._selectFileCommand == null)
                {
                    // The command parameter reaches the handler but is ignored there.
                    this._selectFileCommand = new DelegateCommand(new Action<object>(this.SelectFileCommand_Executed));
                }

                return this._selectFileCommand;
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Method for SelectFileCommand_Executed used by Execute of command SelectFileCommand
        /// </summary>
        /// <param name="sender">The sender of the command.</param>
        private void SelectFileCommand_Executed(object sender)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = ApplicationResources.Instance.GetString("Core.Common.Controls.SelectFileControl.OpenFileDialogTitle");
                ofd.Multiselect = false;
                ofd.DefaultExt = string.Empty;
                ofd.Filter = AuthorizedExtensions;
                // Restores the process's current directory after the dialog closes.
                ofd.RestoreDirectory = true;
                // Picks the starting folder. For "C:\Data\in.csv", it starts in C:\Data when that
                // folder exists and in Documents when it does not. A bare "in.csv" has an empty
                // directory part, which fails Directory.Exists, so the dialog also starts in
                // Documents.
                if (!string.IsNullOrEmpty(this.FileName))
                {
                    if (Directory.Exists(Path.GetDirectoryName(this.FileName)))
                    {
                        ofd.InitialDirectory = Path.GetDirectoryName(this.FileName);
                    }
                    else
                    {
                        ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else
                {
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                // Only an OK result with a non-empty path that differs from the current one goes
                // further. Picking the same file again raises no events.
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(ofd.FileName) && this.FileName != ofd.FileName)
                {
                    // If a handler vetoes the change, FileName keeps its old value.
                    if (this.OnFileNameChanging())
                    {
                        this.FileName = ofd.FileName;
                    }
                }
            }

        }

        #endregion

        #region Events

        /// <summary>
        /// This event is raised when the FileNameProperty is changing.
        /// </summary>
        public event EventHandler<CancelEventArgs> FileNameChanging;

        /// <summary>
        /// Called when FileNameChanging.
        /// </summary>
        /// <returns>True if the change is allowed, else false.</returns>
        private bool OnFileNameChanging()
        {
            // With no subscribers, the change is allowed. All handlers share one CancelEventArgs,
            // so a later handler can overwrite the Cancel value set by an earlier one.
            if (FileNameChanging != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                this.FileNameChanging(this, e);
                return !e.Cancel;
            }
            return true;
        }

        /// <summary>
        /// WPF calls this on every effective change of FileName, including changes from bindings or
        /// code, not only from the dialog.
        /// </summary>
        private static void FileChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SelectFileControl)d).OnFileNameChanged();
        }

        /// <summary>
        /// This event is raised when the FileNameProperty is changed.
        /// </summary>
        public event EventHandler<EventArgs> FileNameChanged;

        /// <summary>
        /// Called when FileNameChanged.
        /// </summary>
        /// <returns>Returns true.</returns>
        private bool OnFileNameChanged()
        {
            if (this.FileNameChanged != null)
            {
                EventArgs e = new EventArgs();
                this.FileNameChanged(this, e);
            }
            // The result is discarded by FileChanged.
            return true;
        }
        #endregion
    }


    #region Lookup

    /// <summary>
    /// This class is the binding behavior applied on the SelectFileControl.
    /// </summary>
    public class SelectFileControlBindingBehavior : ControlBindingBehavior
    {
        #region Overrides

        #region ControlBindingBehavior Members

        /// <summary>
        /// Tells the base behavior which control type it handles.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(SelectFileControl);
        }
        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                // FileName is the property whose binding this behavior drives.
                return new DependencyProperty[] { SelectFileControl.FileNameProperty };
            }
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            SelectFileControl control = (SelectFileControl)frameworkElement;
            // Two-step flow: the changing handler checks whether an edit is allowed, and the
            // changed handler writes the accepted value back to the source.
            control.FileNameChanging += new EventHandler<CancelEventArgs>(this.Control_FileNameChanging);
            control.FileNameChanged += new EventHandler<EventArgs>(this.Control_FileNameChanged);
        }

        private void Control_FileNameChanged(object sender, EventArgs e)
        {
            SelectFileControl control = (SelectFileControl)sender;
            // When the call yields null, nothing is pushed to a source.
            BindingExpression[] uses = GetInternalBindingExpressions(control);
            if (uses != null)
            {
                this.UpdateSourceOfBindingExpression(uses, control);
            }


        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            SelectFileControl control = (SelectFileControl)frameworkElement;
            // A new delegate built from the same target and method compares equal to the one
            // added, so this removes the handler attached in OnAttach.
            control.FileNameChanging -= new EventHandler<CancelEventArgs>(this.Control_FileNameChanging);
        }


        private void Control_FileNameChanging(object sender, CancelEventArgs e)
        {
            // Cancels the change whenever EditOnBindingExpression returns false, which leaves
            // FileName unchanged in SelectFileCommand_Executed.
            e.Cancel = !base.EditOnBindingExpression((SelectFileControl)sender);
        }
        #endregion
        #endregion
    }

    #endregion

}
