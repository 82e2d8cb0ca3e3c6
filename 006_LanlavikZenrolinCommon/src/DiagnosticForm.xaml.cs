/*
 * Shows the application's complete diagnostic text in a form that binds to itself and offers a
 * command to copy that text to the clipboard. The text is generated once in the constructor and
 * stored in a dependency property; the copy command is created on first access and is enabled only
 * while the text is non-empty.
 */
using System;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using System.Windows;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Interaction logic for DiagnosticForm.xaml
    /// </summary>
    public partial class DiagnosticForm : UIForm
    {
        #region Champs
        /// <summary>
        /// Registered with an empty-string default, so the copy command stays disabled until a
        /// diagnostic is set.
        /// </summary>
        public static readonly DependencyProperty DiagnosticProperty = DependencyProperty.Register("Diagnostic", typeof(string), typeof(DiagnosticForm),
            new UIPropertyMetadata(String.Empty));


        /// <summary>
        /// Copie du diagnostique dans le presse-papiers.
        /// </summary>
        private System.Windows.Input.ICommand _diagnosticClipboardCopy;
        #endregion
        #region Constructeurs
        public DiagnosticForm()
        {
            this.InitializeComponent();

            this.DataContext = this;
            // Generated once here; the text is not refreshed while the form stays open.
            this.Diagnostic = InfosApplication.GenereCompleteDiagnostic();
        }
        #endregion

        #region Overrides of UIForm

        /// <summary>
        /// On n'a pas besoin d'ascenseurs vertical et horizontal.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region ViewModel
        /// <summary>
        /// Diagnostique lié.
        /// </summary>
        public string Diagnostic
        {
            get { return (string)this.GetValue(DiagnosticProperty); }
            set { base.SetValue(DiagnosticProperty, value); }
        }

        public System.Windows.Input.ICommand DiagnosticClipboardCopy
        {
            get {
                // Created on first read and then reused, so every binding gets the same command
                // instance.
                if (_diagnosticClipboardCopy == null)
                    _diagnosticClipboardCopy = new Lanlavik.Windows.Input.UIDelegateCommand(
                        DiagnosticCopyExecute
                        , DiagnosticCopyCanExecute);

                return _diagnosticClipboardCopy;
            }
        }

        private void DiagnosticCopyExecute(object parameter)
        {
            Clipboard.SetText(this.Diagnostic);
        }

        private bool DiagnosticCopyCanExecute(object parameter)
        {
            // Null or empty text disables the command and any control bound to it.
            return (!string.IsNullOrEmpty(this.Diagnostic));
        }
        #endregion


    }
}
