using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Farm input form (opened through <see cref="InputFarmFormProxy"/>); the module does the work.
    /// </summary>
    public partial class InputFarmForm : UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputFarmForm"/> class.
        /// </summary>
        public InputFarmForm()
        {
            InitializeComponent();

            InitializeModule();
        }

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputFarmModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public InputFarmModule Module
        {
            get { return (InputFarmModule)InternalModule; }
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
