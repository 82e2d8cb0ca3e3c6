using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Input form of the static (manual) sows groups; the general sows group form shows it in its content area.
    /// </summary>
    public partial class InputStaticSowsGroupForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputStaticSowsGroupModule>();
        }

        public InputStaticSowsGroupModule Module
        {
            get { return (InputStaticSowsGroupModule)this.InternalModule; }
        }

        public InputStaticSowsGroupForm()
        {
            InitializeComponent();

            InitializeModule();
        }
    }
}
