using System;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Adds a static sows group to a production unit from the sows group lookup's add button. Its module is taken
    /// from the lookup's objects, so the group created is notified to the screen of the lookup, which selects it.
    /// </summary>
    public partial class InputAddStaticSowsGroupForm : UIForm
    {
        public InputAddStaticSowsGroupForm(LookupSowsGroupModule lookupModule, Guid productionUnitId)
        {
            InitializeComponent();

            this.InternalModule = lookupModule.InstanceFor<InputAddStaticSowsGroupModule>(InputAddStaticSowsGroupModule.Description);
            Module.Load(productionUnitId);
        }

        public InputAddStaticSowsGroupModule Module
        {
            get { return (InputAddStaticSowsGroupModule)this.InternalModule; }
        }
    }
}
