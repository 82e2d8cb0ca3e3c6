using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.Controls
{
    /// <summary>Fenêtre de filtrage d'une truie; le module <see cref="SowFilterResultModule"/> fait le travail.</summary>
    public partial class SowFilterResultForm : UIForm
    {
        /// <summary>Crée le module associé à la fenêtre</summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SowFilterResultModule>();
        }

        /// <summary>Module associé à la fenêtre</summary>
        public SowFilterResultModule Module
        {
            get { return (SowFilterResultModule)InternalModule; }
        }

        /// <summary>Initialise une nouvelle instance de la classe <see cref="SowFilterResultForm" />.</summary>
        public SowFilterResultForm()
        {
            InitializeComponent();

            InitializeModule();
        }
    }
}
