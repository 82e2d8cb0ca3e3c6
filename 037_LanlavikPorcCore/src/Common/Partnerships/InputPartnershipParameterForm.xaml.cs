/*
 * Builds the form's visual components, then gets an InputPartnershipParameterModule from
 * UIModuleFactory and stores it in the inherited InternalModule field. The Module property casts
 * that field back to the concrete module type for typed access.
 */
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    public partial class InputPartnershipParameterForm : UIForm
    {
        public InputPartnershipParameterForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPartnershipParameterModule>();
        }

        public InputPartnershipParameterModule Module
        {
            // An explicit cast, so this throws InvalidCastException if InternalModule holds any
            // other module type, and returns null if it was never set.
            get { return (InputPartnershipParameterModule)InternalModule; }
        }
    }
}
