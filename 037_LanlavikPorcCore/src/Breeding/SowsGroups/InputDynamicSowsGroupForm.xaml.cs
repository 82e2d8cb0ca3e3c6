using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Input form of the dynamic sows groups, whose sows follow their criteria; the general sows group form shows it in its content area.
    /// </summary>
    public partial class InputDynamicSowsGroupForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputDynamicSowsGroupModule>();
        }

        public InputDynamicSowsGroupModule Module
        {
            get { return (InputDynamicSowsGroupModule)this.InternalModule; }
        }

        public InputDynamicSowsGroupForm()
        {
            InitializeComponent();

            InitializeModule();
        }
    }
}
