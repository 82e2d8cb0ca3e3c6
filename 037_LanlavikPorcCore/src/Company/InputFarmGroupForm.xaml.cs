using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Farm group input form (opened through <see cref="InputFarmGroupFormProxy"/>); the module does the work.
    /// </summary>
    public partial class InputFarmGroupForm : UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputFarmGroupForm"/> class.
        /// </summary>
        public InputFarmGroupForm()
        {
            InitializeComponent();

            InitializeModule();
        }

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputFarmGroupModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public InputFarmGroupModule Module
        {
            get { return (InputFarmGroupModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Gets a value indicating whether is scrollable default.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
    }
}
