using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health.Preferences;

namespace Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol
{
    public class HealthProtocolView : EntityViewBase<HealthProtocol>
    {
        public static readonly ViewValueProperty<HealthProtocolView, Boolean> ListProductsChangedProperty =
            new ViewValueProperty<HealthProtocolView, Boolean>("ListProductsChanged");
        #region Attributes
#pragma warning disable 1591
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<HealthProtocol, HealthProtocolView> HealthProtocolViewInstance =
            new EntityInstanceProperty<HealthProtocol, HealthProtocolView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, Guid> IdProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, String> NameProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, String>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, String> ShortNameProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, String>("ShortName");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>> IsVaccineProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>>("IsVaccine");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Guid>> HealthReasonIdProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Guid>>("HealthReasonId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, HealthProtocolPopulation> PopulationProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, HealthProtocolPopulation>("Population");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<HealthProtocol, HealthProtocolView, HealthProtocolParity> ParityListProperty =
            new EntityListPrimitiveProperty<HealthProtocol, HealthProtocolView, HealthProtocolParity>("ParityList");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<HealthProtocolTreatmentDay>> TreatmentDayProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<HealthProtocolTreatmentDay>>("TreatmentDay");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>> IsBatchTreatmentProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>>("IsBatchTreatment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Guid>> PrescriberThirdIdProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Guid>>("PrescriberThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, String> PrescriptionNoProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, String>("PrescriptionNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, String> CommentProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, String>("Comment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>> VisibleProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<Boolean>>("Visible");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<DateTime>> SaveDateProperty =
            new EntityValueProperty<HealthProtocol, HealthProtocolView, System.Nullable<DateTime>>("SaveDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<HealthProtocol, HealthProtocolView, HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> ProtocolVeterinaryProductsProperty =
            new EntityListProperty<HealthProtocol, HealthProtocolView, HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView>("ProtocolVeterinaryProducts");
#pragma warning restore 1591
        #endregion

        #region Constructors

        static HealthProtocolView()
        {
            ((ValuePropertyDescriptor<HealthProtocol, HealthProtocolView, String>)NameProperty).MaxLength = 200;
            ((ValuePropertyDescriptor<HealthProtocol, HealthProtocolView, String>)ShortNameProperty).MaxLength = 10;
            ((ValuePropertyDescriptor<HealthProtocol, HealthProtocolView, String>)PrescriptionNoProperty).MaxLength = 20;
            POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocol, HealthProtocolView, String>(CommentProperty, POPropertyType.Comment);
            LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
            PopulationProperty.Changed += PopulationProperty_Changed;
            IsBatchTreatmentProperty.Changed += IsBatchTreatmentProperty_Changed;
            IsVaccineProperty.Changed += IsVaccineProperty_Changed;
            HealthProtocolViewInstance.Validating += HealthProtocolViewInstance_Validating;
            HealthProtocolViewInstance.SetDefaultValues += HealthProtocolViewInstance_SetDefaultValues;
        }

        public HealthProtocolView()
            : base()
        {
            HealthProtocolVeterinaryProductView.HealthProtocolVeterinaryProductViewInstance.Delete += HealthProtocolVeterinaryProductViewInstance_Delete;
            HealthProtocolVeterinaryProductView.HealthProtocolVeterinaryProductViewInstance.Validated += HealthProtocolVeterinaryProductViewInstance_Validated;
            HealthProtocolVeterinaryProductView.HealthProtocolVeterinaryProductViewInstance.SetDefaultValues += HealthProtocolVeterinaryProductViewInstance_SetDefaultValues;
            Porc.Core.Thirds.LookupThirdModule.LookupEvents[PrescriberThirdIdProperty].Initialize += PrescriberLookupInitialize;
            LookupVeterinaryProductModule.LookupEvents[HealthProtocolVeterinaryProductView.VeterinaryProductIdProperty].Initialize += VeterinaryProductLookupInitialize;
            LookupHealthProtocolEventKindModule.LookupEvents[HealthProtocolVeterinaryProductView.ScheduleEventKindProperty].Initialize += ProtocolEventKindLookupInitialize;
        }

        #endregion

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        /// <value>The current navigation context.</value>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }


        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                return PreferenceHealthContext.DefaultContext.GetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #region Events Handlers

        private void ProtocolEventKindLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthProtocolEventKindParams> e)
        {
            e.Params.Population = Population;
        }

        private static void IsVaccineProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocol, HealthProtocolView, Nullable<Boolean>> e)
        {
            e.EntityView.TreatmentDay = HealthProtocolRule.GetTreatmentDay(
                    e.EntityView.Population,
                    e.EntityView.IsBatchTreatment.Value,
                    e.CurrentValue.Value,
                    e.EntityView.PreferenceHealthProductionUnit.VaccineDay);
        }

        private static void IsBatchTreatmentProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocol, HealthProtocolView, Nullable<Boolean>> e)
        {
            e.EntityView.TreatmentDay = HealthProtocolRule.GetTreatmentDay(
                    e.EntityView.Population,
                    e.CurrentValue.Value,
                    e.EntityView.IsVaccine.Value,
                    e.EntityView.PreferenceHealthProductionUnit.VaccineDay);
        }


        private static void PopulationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocol, HealthProtocolView, HealthProtocolPopulation> e)
        {
            e.EntityView.IsBatchTreatment = e.CurrentValue == HealthProtocolPopulation.SowParity || e.CurrentValue == HealthProtocolPopulation.SowReplacements;

            e.EntityView.TreatmentDay = HealthProtocolRule.GetTreatmentDay(
                e.CurrentValue,
                e.EntityView.IsBatchTreatment.Value,
                e.EntityView.IsVaccine.Value,
                e.EntityView.PreferenceHealthProductionUnit.VaccineDay);

            if (e.CurrentValue != HealthProtocolPopulation.SowParity)
            {
                e.EntityView.ParityList.Clear();
            }

            List<HealthProtocolEventKind> eventKinds = HealthProtocolRule.GetEventKinds(e.CurrentValue);
            foreach (HealthProtocolVeterinaryProductView item in e.EntityView.ProtocolVeterinaryProducts)
            {
                if (item.ScheduleEventKind != null && !eventKinds.Contains(item.ScheduleEventKind.Value))
                {
                    item.BeginEdit();
                    item.ScheduleEventKind = null;
                    item.ScheduleEventDayNumber = null;
                }

                if (e.CurrentValue == HealthProtocolPopulation.SowReplacements &&
                    (!String.IsNullOrEmpty(item.ScheduleAnnual) || item.ScheduleDate != null))
                {
                    item.BeginEdit();
                    item.ScheduleAnnual = null;
                    item.ScheduleAnnualDate = null;
                    item.ScheduleDate = null;
                }
            }
        }

        private static void HealthProtocolViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthProtocol, HealthProtocolView> e)
        {
            var result = HealthProtocolRule.CheckProtocol(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.BreedingPreference.PreferenceLimit);
            if (result.HasViolations(BusinessErrorKindsCore.Health.ProtocolParityEventsIncompatibility))
            {
                e.EntityView.ParityList.Clear();
            }
            e.EntityView.CheckBusinessResult(result);
        }

        private static void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void HealthProtocolViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<HealthProtocol, HealthProtocolView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.IsVaccine = true;
            e.NewEntity.Population = HealthProtocolPopulation.SowParity;
            e.NewEntity.IsBatchTreatment = true;
            e.NewEntity.TreatmentDay = e.EntityView.PreferenceHealthProductionUnit.VaccineDay;
            e.NewEntity.Visible = true;
        }

        #endregion

        #region view level

        /// <summary>
        /// Prescriber lookup Initialize.
        /// </summary>
        private void PrescriberLookupInitialize(object sender, InitializeLookupModuleEventArgs<Porc.Core.Thirds.ThirdParam> e)
        {
            e.Params.FarmId = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes = new List<Porc.Core.Thirds.ThirdType>() { Porc.Core.Thirds.ThirdType.Contact };
            e.Params.ThirdFunctions = new List<Porc.Core.Thirds.ThirdFunction>() { Porc.Core.Thirds.ThirdFunction.Veterinarian };
        }

        private void VeterinaryProductLookupInitialize(object sender, InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
        {
            e.Params.IsVaccine = IsVaccine.Value;
            e.Params.IsNoVaccine = !IsVaccine.Value;
            e.Params.OnlyVisible = true;
            e.Params.DateOfUse = DateTime.Today;
            e.Params.AddRepository = true;
        }


        public String VaccineLabel
        {
            get
            {
                if (IsVaccine == true)
                {
                    return Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthProtocolForm.IsVaccine");
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        #endregion

        #region HealthProtocolVeterinaryProducts

        public Boolean ListProductsChanged
        {
            get { return GetValue(ListProductsChangedProperty); }
            set { SetValue(ListProductsChangedProperty, value); }
        }

        [DependOn("ListProductsChanged")]
        public String ProtocolVeterinaryProductsLabel
        {
            get { return HealthProtocolRule.GetProtocolVeterinaryProductsLabel(ProtocolVeterinaryProducts.Select(item => item.UpdatingEntity).ToList()); }
        }

        [DependOn("Population")]
        public Rights.RightType ParityRightType
        {
            get
            {
                return Population == HealthProtocolPopulation.SowParity ? Rights.RightType.Modifiable : Rights.RightType.NotApplicable;
            }
        }

        [DependOn("Population")]
        public Rights.RightType IsBatchTreatmentRightType
        {
            get
            {
                return Population == HealthProtocolPopulation.SowParity || Population == HealthProtocolPopulation.SowReplacements ? Rights.RightType.Modifiable : Rights.RightType.NotApplicable;
            }
        }

        [DependOn("ProtocolVeterinaryProducts.Count")]
        [DependOn("ProtocolVeterinaryProducts[AnyItems].VeterinaryProductId")]
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public Rights.RightType IsVaccineRightType
        {
            get
            {
                return ProtocolVeterinaryProducts.Count == 0 || GuidHelper.IsNullOrEmpty(ProtocolVeterinaryProducts[0].VeterinaryProductId) ?
                    Rights.RightType.Modifiable :
                    Rights.RightType.NotApplicable;
            }
        }

        private void HealthProtocolVeterinaryProductViewInstance_SetDefaultValues(
            object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> e)
        {
            e.NewEntity.Id = ProtocolVeterinaryProducts.Max(item => item.Id).GetValueOrDefault() + 1;
        }

        private void HealthProtocolVeterinaryProductViewInstance_Validated(
            object sender,
            EntityInstancePropertyValidatedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> e)
        {
            ListProductsChanged = !ListProductsChanged;
        }

        private void HealthProtocolVeterinaryProductViewInstance_Delete(
            object sender,
            EntityInstancePropertyBaseEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> e)
        {
            ListProductsChanged = !ListProductsChanged;
        }

        #endregion

        #region Attributes

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Name
        {
            get { return this.GetValue<String>(NameProperty); }
            set { this.SetValue<String>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String ShortName
        {
            get { return this.GetValue<String>(ShortNameProperty); }
            set { this.SetValue<String>(ShortNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Boolean> IsVaccine
        {
            get { return this.GetValue<System.Nullable<Boolean>>(IsVaccineProperty); }
            set { this.SetValue<System.Nullable<Boolean>>(IsVaccineProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Guid> HealthReasonId
        {
            get { return this.GetValue<System.Nullable<Guid>>(HealthReasonIdProperty); }
            set { this.SetValue<System.Nullable<Guid>>(HealthReasonIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public HealthProtocolPopulation Population
        {
            get { return this.GetValue<HealthProtocolPopulation>(PopulationProperty); }
            set { this.SetValue<HealthProtocolPopulation>(PopulationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<HealthProtocolParity> ParityList
        {
            get { return this.GetValue<IList<HealthProtocolParity>>(ParityListProperty); }
            set { this.SetValue<IList<HealthProtocolParity>>(ParityListProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<HealthProtocolTreatmentDay> TreatmentDay
        {
            get { return this.GetValue<System.Nullable<HealthProtocolTreatmentDay>>(TreatmentDayProperty); }
            set { this.SetValue<System.Nullable<HealthProtocolTreatmentDay>>(TreatmentDayProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Boolean> IsBatchTreatment
        {
            get { return this.GetValue<System.Nullable<Boolean>>(IsBatchTreatmentProperty); }
            set { this.SetValue<System.Nullable<Boolean>>(IsBatchTreatmentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Guid> PrescriberThirdId
        {
            get { return this.GetValue<System.Nullable<Guid>>(PrescriberThirdIdProperty); }
            set { this.SetValue<System.Nullable<Guid>>(PrescriberThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String PrescriptionNo
        {
            get { return this.GetValue<String>(PrescriptionNoProperty); }
            set { this.SetValue<String>(PrescriptionNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Comment
        {
            get { return this.GetValue<String>(CommentProperty); }
            set { this.SetValue<String>(CommentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Boolean> Visible
        {
            get { return this.GetValue<System.Nullable<Boolean>>(VisibleProperty); }
            set { this.SetValue<System.Nullable<Boolean>>(VisibleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<DateTime> SaveDate
        {
            get { return this.GetValue<System.Nullable<DateTime>>(SaveDateProperty); }
            set { this.SetValue<System.Nullable<DateTime>>(SaveDateProperty, value); }
        }

        #endregion

        #region Collections

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<HealthProtocolVeterinaryProductView> ProtocolVeterinaryProducts
        {
            get { return this.GetValue<ListView<HealthProtocolVeterinaryProductView>>(ProtocolVeterinaryProductsProperty); }
        }

        #endregion
    }
}
