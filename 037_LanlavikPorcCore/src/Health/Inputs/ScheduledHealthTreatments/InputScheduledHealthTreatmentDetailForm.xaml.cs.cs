/*
 * Shows a scheduled health treatment in a modal edit dialog backed by a detail module. The
 * constructor either creates its own module or takes one from the given provider. ShowModal loads
 * the passed treatment into the module's current items, selects the first item and returns the
 * edited entity only when the dialog closes with Ok.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Host;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments {
    public partial class InputScheduledHealthTreatmentDetailForm : UIForm {
        private void InitializeModule() {
            InternalModule = UIModuleFactory.CreateModule<InputScheduledHealthTreatmentDetailModule>();
        }

        public InputScheduledHealthTreatmentDetailModule Module {
            // The cast to the concrete module type throws InvalidCastException if InternalModule
            // holds any other non-null module.
            get { return (InputScheduledHealthTreatmentDetailModule)(object)InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault {
            get { return false; }
        }

        public InputScheduledHealthTreatmentDetailForm()
            : this((IUIModule)null) {
        }

        public InputScheduledHealthTreatmentDetailForm(IUIModule objectProvider) {
            InitializeComponent();

            if (objectProvider == null) {
                InitializeModule();
            } else {
                // The module instance comes from the provider, looked up by this module's
                // description, rather than being created here.
                Module = objectProvider.InstanceFor(InputScheduledHealthTreatmentDetailModule.InputScheduledHealthTreatmentDetailModuleDescription);
            }
        }


        public ScheduledHealthTreatment ShowModal(object scheduledHealthTreatment) {
            // A null argument or one of another type is not added, so the dialog shows whatever
            // items the module already holds.
            if (scheduledHealthTreatment is ScheduledHealthTreatment) {
                Module.CurrentItems.AddEntity((ScheduledHealthTreatment)scheduledHealthTreatment);
            }
            Module.CurrentItems.MoveCurrentToFirst();
            if (ShowDialog(DialogHostButton.Ok) == DialogResult.Ok) {
                // Returns the current item's UpdatingEntity rather than the object passed in, and
                // any result other than Ok returns null.
                return Module.CurrentItems.CurrentItem.UpdatingEntity;
            }
            return null;
        }
    }
}
