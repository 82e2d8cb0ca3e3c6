/*
 * Edits the average-value breeding preference, chiefly the average weaning age, of the current
 * production unit. The form wraps a navigation-enabled module. The module loads the value from the
 * preference service when its manager runs the first-record command. On save it writes the value
 * back and pushes it into a copy of the shared breeding preference context. The form also raises a
 * weaning-age business warning and focuses that field when a parameter change carries true.
 */
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Interaction logic for InputBatchShedulePreferenceAverageValueForm.xaml
    /// </summary>
    public partial class InputBatchShedulePreferenceAverageValueForm : UIForm
    {
        #region Methods

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputBatchShedulePreferenceAverageValueModule>();
        }

        #endregion

        #region Properties

        public InputBatchShedulePreferenceAverageValueModule Module
        {
            get { return (InputBatchShedulePreferenceAverageValueModule)InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault { get { return false; } }

        #endregion

        #region Constructor

        public InputBatchShedulePreferenceAverageValueForm()
        {
            InitializeComponent();
            InitializeModule();
            ParamChanged += CheckExpectedValue;
        }

        #endregion

        #region Events

        private void CheckExpectedValue(object sender, ParamChangeEventArgs e)
        {
            // A null parameter does not compare equal to true, so the warning runs only for an
            // explicit true; a non-boolean parameter would make the cast throw.
            if ((bool?)e.Param == true)
            {
                Module.CheckBusinessWarning(() => Module.CurrentItem.AverageAgeInTheWeaning,
                    BusinessErrorKindsCore.AverageAgeInTheWeaningChanged,
                    "Core.Breeding.Batches.InputBatchShedulePreferenceAverageValueForm.AverageAgeInTheWeaningChanged");
                // Focus moves to the weaning-age field after the warning check.
                xAverageAgeInTheWeaning.Focus();
            }
        }

        #endregion
    }

    #region InputBatchShedulePreferenceAverageValueModule Class

    public class InputBatchShedulePreferenceAverageValueModule
        : POInputItemModule<PreferenceAverageValue, InputBatchShedulePreferenceAverageValue.PreferenceAverageValueView>
    {
        #region Constructor

        public InputBatchShedulePreferenceAverageValueModule()
            : base(POModuleOptions.EnableNavigation)
        {
            // Handlers are attached before MoveCurrentToFirst, so any first-record execution
            // raised by that call already reaches the load handler.
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.MoveCurrentToFirst();
        }

        #endregion

        #region Events

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Saves for the current user's specification and the navigation context's production
            // unit; ProductionUnitId.Value throws if no unit is set.
            var res = ServiceProviderHelper<Common.Preferences.IPreferenceService>.Instance.UpdatePreferenceAverageValue(
                UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value,
                CurrentEntity);
            if (CheckBusinessResult(res))
            {
                // The default context is cloned and only the copy is updated here; the copy is
                // then offered through TryChange instead of editing the shared instance directly.
                BreedingPreferenceContext updatedContext = UIContextBase<BreedingPreferenceContext>.DefaultContext.Clone();
                updatedContext.SetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value, CurrentEntity);
                UIContextBase<BreedingPreferenceContext>.TryChange(updatedContext);
            }
        }

        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            var result = ServiceProviderHelper<Common.Preferences.IPreferenceService>.Instance
                .LoadPreferenceAverageValue(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);

            if (CheckBusinessResult(result))
            {
                CurrentEntity = result.Value;
            }
            else
            {
                // A failed load clears the entity, so no value from an earlier unit stays current.
                CurrentEntity = null;
            }
        }
        #endregion
    }

    #endregion
}
