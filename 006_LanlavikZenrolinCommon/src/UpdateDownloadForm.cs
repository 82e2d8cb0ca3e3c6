namespace Lanlavik.Zenrolin.Common
{
    public partial class UpdateDownloadForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initialize the module for the current form.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new UpdateDownloadModule();
        }

        /// <summary>
        /// Get or set the current Module of this instance.
        /// </summary>
        public UpdateDownloadModule Module
        {
            get
            {
                // Throws InvalidCastException if InternalModule holds a module of any other type;
                // only an UpdateDownloadModule assigned through this property reads back.
                return (UpdateDownloadModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        public UpdateDownloadForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the module is attached once the XAML-defined
            // content exists.
            this.InitializeModule();
        }
    }
}
