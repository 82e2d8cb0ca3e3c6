/*
 * Code-behind for the preference body-condition class input form. It creates the form's module and
 * then listens for parameter preparation. On each parameter it selects the passed class in the
 * module's manager, opens it for editing and loads the body-condition remarks into the module. It
 * then sets a display format text on each of the four preference measures: backfat thickness,
 * muscle thickness, note and weight.
 */
#region Using directives

using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Interaction logic for InputPreferenceBodyConditionClassForm.xaml
    /// </summary>
    public partial class InputPreferenceBodyConditionClassForm
    {
        #region Initialize

        private void InitializeModule()
        {
            // The Module property casts InternalModule back to this type, so the factory must
            // create exactly this module type.
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceBodyConditionClassModule>();
        }

        #endregion

        #region Properties

        public InputPreferenceBodyConditionClassModule Module
        {
            // A standard C# cast, so an InternalModule of another type throws
            // InvalidCastException, while a null one yields null.
            get { return (InputPreferenceBodyConditionClassModule)InternalModule; }
        }

        #endregion

        #region Constructors

        public InputPreferenceBodyConditionClassForm()
        {
            InitializeComponent();
            // The module must exist before the handler is attached, because the handler reads
            // Module as soon as a parameter is prepared.
            InitializeModule();

            PrepareParamChanged += InputPreferenceBodyConditionClassForm_PrepareParamChanged;
        }

        #endregion

        #region Private Methods
        private void InputPreferenceBodyConditionClassForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Renseignement du paramètre
            if (e.Param is UIPreferenceBodyConditionClass)
            {
                // Only a UIPreferenceBodyConditionClass parameter moves the selection; any other
                // parameter leaves the manager on whatever item is already current.
                Module.Manager.MoveCurrentTo((UIPreferenceBodyConditionClass)e.Param);
            }

            // Editing starts before the format texts are written below, so those changes happen
            // inside the open edit of the current item.
            Module.CurrentItem.BeginEdit();

            var loadRemarks = Module.InstanceFor<Porc.Core.Common.Remarks.RemarkDataProvider>(Common.Remarks.RemarkDataProvider.Description).LoadRemarks(
               Common.Remarks.RemarkConceptKind.BodyCondition, Common.Remarks.RemarkSubConceptKind.None);

            // A failed load is reported here, but Remarks is replaced only on a successful,
            // non-empty result; otherwise the previous list (null if never loaded) reaches
            // GetFormatText.
            Module.CheckBusinessResult(loadRemarks);

            if (loadRemarks.IsSuccess && loadRemarks.Value.IsNotNullOrEmpty())
            {
                Module.Remarks = loadRemarks.Value.ToList();
            }

            // For each measure, the current entity's remarks are filtered to that measure's kind
            // and passed with the full remark list; the four calls differ only in the kind and
            // target property.
            Module.CurrentItem.PreferenceBackfatThickness.FormatText = BodyConditionRule.GetFormatText(
                BodyConditionKind.BackfatThickness
                , null
                , Module.CurrentEntity.PreferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness).ToList()
                , Module.Remarks);

            Module.CurrentItem.PreferenceMuscleThickness.FormatText = BodyConditionRule.GetFormatText(
                BodyConditionKind.MuscleThickness
                , null
                , Module.CurrentEntity.PreferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness).ToList()
                , Module.Remarks);

            Module.CurrentItem.PreferenceNote.FormatText = BodyConditionRule.GetFormatText(
                BodyConditionKind.Note
                , null
                , Module.CurrentEntity.PreferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == BodyConditionKind.Note).ToList()
                , Module.Remarks);

            Module.CurrentItem.PreferenceWeight.FormatText = BodyConditionRule.GetFormatText(
                BodyConditionKind.Weight
                , null
                , Module.CurrentEntity.PreferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == BodyConditionKind.Weight).ToList()
                , Module.Remarks);
        }


        #endregion
    }
}
