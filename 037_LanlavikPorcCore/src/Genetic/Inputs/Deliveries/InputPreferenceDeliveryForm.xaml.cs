using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Input form of the delivery notes' preferences (opened through <see cref="InputPreferenceDeliveryFormProxy"/>); the module does the work.
    /// </summary>
    public partial class InputPreferenceDeliveryForm : UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputPreferenceDeliveryForm"/> class.
        /// </summary>
        public InputPreferenceDeliveryForm()
        {
            InitializeComponent();

            InitializeModule();
        }

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceDeliveryModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public InputPreferenceDeliveryModule Module
        {
            get { return (InputPreferenceDeliveryModule)InternalModule; }
            set { InternalModule = value; }
        }
    }
}
