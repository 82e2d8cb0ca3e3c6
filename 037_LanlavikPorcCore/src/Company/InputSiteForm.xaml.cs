using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Interaction logic for InputSiteForm.xaml
    /// </summary>
    public partial class InputSiteForm : UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputSiteForm"/> class.
        /// </summary>
        public InputSiteForm()
        {
            InitializeComponent();

            InitializeModule();

        }

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            // The Module property casts InternalModule to InputSiteModule, so the module created
            // here must be of that type.
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputSiteModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public InputSiteModule Module
        {
            get
            {
                // A direct cast, so an InternalModule of another type throws InvalidCastException
                // here rather than returning null.
                return (InputSiteModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is scrollable default.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Always false, so by default this form does not scroll.
                return false;
            }
        }
    }
}
