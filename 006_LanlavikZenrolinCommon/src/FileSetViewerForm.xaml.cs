#region Import

using System.Windows;
using LanlavikWindows = Lanlavik.Windows;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

#endregion Import

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Interaction logic for FileSetViewerForm.xaml
    /// </summary>
    public partial class FileSetViewerForm
    {
        #region Properties

        /// <summary>
        /// Permet de caster la propriete InternalModule en FileSetViewerModule.
        /// </summary>
        public FileSetViewerModule Module
        {
            get
            {
                return (FileSetViewerModule)this.InternalModule;
            }

            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Determines whether IsScrollable property should be at True of False by default.
        /// </summary>
        /// <returns>
        /// True if IsScrollable is true by default, otherwise False.
        /// </returns>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetViewerForm"/> class.
        /// </summary>
        public FileSetViewerForm()
        {
            InitializeComponent();
            this.InitializeModule();
            this.ParamChanged += FileSetViewerForm_ParamChanged;
        }

        #endregion Ctor

        /// <summary>
        /// Initialise le module.
        /// </summary>
        private void InitializeModule()
        {
            Module = new FileSetViewerModule();
        }

        /// <summary>
        /// Gestion du parametre.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.ParamChangeEventArgs"/> instance containing the event data.</param>
        private void FileSetViewerForm_ParamChanged(object sender, LanlavikWindows.ParamChangeEventArgs e)
        {
            var pathFile = e.Param as string;

            // Only a non-empty string parameter resizes the form and loads the file; any other
            // parameter is ignored.
            if (!string.IsNullOrEmpty(pathFile))
            {
                this.Height = 500;
                this.Width = 750;

                Module.PathFile = pathFile;
            }
        }

        /// <summary>
        /// Gestion du clic de recherche pour modifier l'arbre.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SearchPackage_Click(object sender, RoutedEventArgs e)
        {
            FileDialog openFileDialog = new OpenFileDialog();

            if (!string.IsNullOrEmpty(this.Module.PathFile))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(this.Module.PathFile);
                openFileDialog.FileName = Path.GetFileName(this.Module.PathFile);
            }
            else
            {
                // Used when no path has been set yet, so the dialog opens at the root of the C
                // drive.
                openFileDialog.InitialDirectory = "C:\\";
            }

            Lanlavik.Resources.ResourceHelper applicationResource = Lanlavik.ApplicationResources.Instance;
            openFileDialog.Filter = string.Format(CultureInfo.CurrentUICulture, "{0} (*.*)|*.*|{1} (*.svgx)|*.svgx|{2} (*.xdp)|*.xdp|{3} (*.dplx)|*.dplx", applicationResource.GetString("Application.FileSetViewerForm.AllFilesFilter"), applicationResource.GetString("Application.FileSetViewerForm.BackupFilesFilter"), applicationResource.GetString("Application.FileSetViewerForm.ReportFilesFilter"), applicationResource.GetString("Application.FileSetViewerForm.DeploymentFilesFilter"));
            // FilterIndex is 1-based; 0 falls back to the first filter, "all files".
            openFileDialog.FilterIndex = 0;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Module.PathFile = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Gestion du clic de rafraichissement pour recharger l'arbre.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void RefreshPackage_Click(object sender, RoutedEventArgs e)
        {
            var pathFile = this.Module.PathFile;
            try
            {
                // Clears the path and then puts the same value back, so that setting PathFile
                // triggers a reload even though the file has not changed.
                this.Module.PathFile = string.Empty;
            }
            finally
            {
                // Runs in finally so the original path comes back even if the clearing step
                // throws.
                this.Module.PathFile = pathFile;
            }
        }
    }
}
