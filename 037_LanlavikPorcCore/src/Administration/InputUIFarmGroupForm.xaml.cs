using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Administration.InputPortFolio;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Interaction logic for InputUIFarmGroupForm.xaml
    /// </summary>
    public partial class InputUIFarmGroupForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputUIFarmGroupModule>();
        }

        /// <summary>
        /// Surcharge du module interne pour avoir le module concret directement
        /// </summary>
        public new InputUIFarmGroupModule Module
        {
            // Casts InternalModule; the cast fails if a module of another type was assigned.
            get { return (InputUIFarmGroupModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public InputUIFarmGroupForm()
        {
            InitializeComponent();
            // The module is created after InitializeComponent, so the named grids exist before the
            // module is attached.
            InitializeModule();
        }
    }
}
