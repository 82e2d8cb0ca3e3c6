using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Preferences.InputPreferenceHealthInput
{
    /// <summary>
    /// Représente la vue de saisie des préférences santé d'une unité de production.
    /// </summary>
    public class PreferenceHealthProductionUnitView : Lanlavik.Windows.Data.EntityViewBase<PreferenceHealthProductionUnit>
    {
        #region Champ(s)
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView> PreferenceHealthProductionUnitViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?> IsInputPrescriberProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?> IsInputPrescriptionNoProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?> IsInputChineWithdrawalPeriodProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, int?> VaccineDayValueProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, HealthProtocolTreatmentDay> VaccineDayProperty;
        #endregion

        #region Constructeur
        static PreferenceHealthProductionUnitView()
        {
            PreferenceHealthProductionUnitViewInstance = new EntityInstanceProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView>();
            IsInputPrescriberProperty = new EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?>("IsInputPrescriber");
            IsInputPrescriptionNoProperty = new EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?>("IsInputPrescriptionNo");
            IsInputChineWithdrawalPeriodProperty = new EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, bool?>("IsInputChineWithdrawalPeriod");
            VaccineDayValueProperty = new EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, int?>("VaccineDayValue");
            VaccineDayProperty = new EntityValueProperty<PreferenceHealthProductionUnit, PreferenceHealthProductionUnitView, HealthProtocolTreatmentDay>("VaccineDay");
        }
        #endregion

        #region Propriété(s)
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputPrescriber
        {
            get { return GetValue(IsInputPrescriberProperty); }
            set { SetValue(IsInputPrescriberProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputPrescriptionNo
        {
            get { return GetValue(IsInputPrescriptionNoProperty); }
            set { SetValue(IsInputPrescriptionNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputChineWithdrawalPeriod
        {
            get { return GetValue(IsInputChineWithdrawalPeriodProperty); }
            set { SetValue(IsInputChineWithdrawalPeriodProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? VaccineDayValue
        {
            get { return GetValue(VaccineDayValueProperty); }
            set { SetValue(VaccineDayValueProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public HealthProtocolTreatmentDay VaccineDay
        {
            get { return GetValue(VaccineDayProperty); }
            set { SetValue(VaccineDayProperty, value); }
        }
        #endregion
    }
}
