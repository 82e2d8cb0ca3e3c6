using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery
{
    public class DeliveryView : EntityViewBase<Delivery>
    {
        private DateTime? _deliveryDateInitFake;

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public DeliveryView()
        {

            DeliveryNoProperty.SetInputProperty(POPropertyType.DeliveryNo);
            CommentProperty.SetInputProperty(POPropertyType.Comment);
            TotalWeightProperty.SetInputProperty(POPropertyType.PositiveFiveDigitsIntegerValue);

            DeliveryDateProperty.Changing += DeliveryDateProperty_Changing;

            LoadingTimeProperty.Changing += LoadingTimeProperty_Changing;
            CarrierThirdIdProperty.Changed += CarrierThirdIdProperty_Changed;

            IsUsedForExportProperty.Changed += IsUsedForExportProperty_Changed;

            LookupThirdModule.LookupEvents[RecipientThirdIdProperty].Initialize += InitializeRecipientLookup;
            LookupThirdModule.LookupEvents[CarrierThirdIdProperty].Initialize += InitializeCarrierLookup;

            DeliveryViewInstance.Validating += DeliveryViewInstance_Validating;
        }

        public DateTime DeliveryDateInit
        {
            get
            {
                return DateTime.Today;
            }
        }

        public DateTime? DeliveryDateInitFake
        {
            get
            {
                if (!_deliveryDateInitFake.HasValue)
                {
                    return DeliveryDateInit;
                }
                return _deliveryDateInitFake;
            }
            set
            {
                _deliveryDateInitFake = value;
            }
        }

        private void IsUsedForExportProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Delivery, DeliveryView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.RecipientThirdId = null;
            }
        }

        private static void EarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, string> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                var result = DeliveryRule.CheckEarTagNo(e.ProposedValue, e.EntityView.Id, deliveryView.Tattooings.Select(t => t.UpdatingEntity).ToList());
                if (result.HasViolations(BusinessErrorKindsCore.InputDelivery.NumberNotUnique) && result.Violations.Count == 1 && DialogBox.Confirm("Core.Genetic.Inputs.Deliveries.InputDeliveryForm.AskClearEarTag") == MessageBoxResult.OK)
                {
                    result.Clear(BusinessErrorKindsCore.InputDelivery.NumberNotUnique);
                    var temp = deliveryView.Tattooings.FirstOrDefault(t => String.Equals(t.EarTagNo, e.ProposedValue, StringComparison.CurrentCultureIgnoreCase));
                    if (temp != null)
                    {
                        temp.BeginEdit();
                        temp.EarTagNo = null;
                    }
                }
                if (e.EntityView.CheckBusinessResult(result))
                {
                    Guid productionUnitId = ((IObjectProvider)deliveryView.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();

                    BusinessResult resultCheckEarTag = ServiceProviderHelper<IDeliveryService>.Instance.CheckTattooingEarTagNo(productionUnitId, e.EntityView.Id, e.ProposedValue, deliveryView.Id);
                    if (resultCheckEarTag.HasViolations(BusinessErrorKindsCore.InputDelivery.NumberNotUnique) && resultCheckEarTag.Violations.Count == 1 && DialogBox.Confirm("Core.Genetic.Inputs.Deliveries.InputDeliveryForm.AskClearEarTag") == MessageBoxResult.OK)
                    {
                        resultCheckEarTag.Clear(BusinessErrorKindsCore.InputDelivery.NumberNotUnique);
                        e.EntityView.CheckBusinessResult(ServiceProviderHelper<IDeliveryService>.Instance.ClearEarTagNo(productionUnitId, e.ProposedValue));
                    }
                    e.EntityView.CheckBusinessResult(resultCheckEarTag);
                }
            }
        }

        private static void SpecificNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, string> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                BusinessResult result = DeliveryRule.CheckSpecificNo(e.ProposedValue, e.EntityView.Id, deliveryView.Tattooings.Select(t => t.UpdatingEntity).ToList());
                if (e.EntityView.CheckBusinessResult(result))
                {
                    e.EntityView.CheckBusinessResult(ServiceProviderHelper<IDeliveryService>.Instance.CheckTattooingSpecificNo(e.EntityView.Id, e.ProposedValue, deliveryView.Id));
                }
            }
        }

        private static void RegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, string> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                BusinessResult result = DeliveryRule.CheckRegisterNo(e.ProposedValue, e.EntityView.Id, deliveryView.Tattooings.Select(t => t.UpdatingEntity).ToList());
                e.EntityView.CheckBusinessResult(result);
            }
        }

        private static void DeliveryTattooingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DeliveryTattooing, DeliveryTattooingView> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            e.EntityView.CheckBusinessResult(DeliveryRule.CheckTattooing(e.EntityView.UpdatingEntity, deliveryView.Tattooings.Select(t => t.UpdatingEntity).ToList(), BreedingPreferenceContext.DefaultContext.PreferenceLimit.TattooingTeatsNumberMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind));
        }

        private void DeliveryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Delivery, DeliveryView> e)
        {
            Guid farmId = ((IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();

            BusinessResult result;

            var thirds = ((IObjectProvider)this.Module).InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(new ThirdParam { FarmId = farmId }, out result);

            if (e.EntityView.CheckBusinessResult(result))
            {
                e.EntityView.CheckBusinessResult(DeliveryRule.CheckDelivery(e.EntityView.UpdatingEntity, thirds.ToList(), BreedingPreferenceContext.DefaultContext.PreferenceLimit.TattooingTeatsNumberMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind));
            }
        }

        private static void InitializeDriverLookup(object sender, InitializeLookupModuleEventArgs<ThirdDriverParams> e)
        {
            DeliveryView deliveryView = sender as DeliveryView;
            if (deliveryView != null)
            {
                e.Params.ThirdId = deliveryView.CarrierThirdId.GetValueOrDefault();
            }
        }

        private static void InitializeRegistrationNoLookup(object sender, InitializeLookupModuleEventArgs<ThirdRegistrationParams> e)
        {
            DeliveryView deliveryView = sender as DeliveryView;
            if (deliveryView != null)
            {
                e.Params.ThirdId = deliveryView.CarrierThirdId.GetValueOrDefault();
            }
        }

        private static void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeliveryTattooing, DeliveryTattooingView, Guid> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (!GuidHelper.IsEqual(e.CurrentValue, e.OldValue) && !e.CurrentValue.IsNullOrEmpty())
            {
                BusinessResult<DeliveryTattooing> tattooing = ServiceProviderHelper<IDeliveryService>.Instance.LoadDeliveryTattooing(e.CurrentValue);
                if (deliveryView.CheckBusinessResult(tattooing))
                {
                    e.EntityView.Entity.Id = tattooing.Value.Id;

                    BusinessResult<List<PreviewedRemarkValue>> resultPreviewedRemarkValues = ((IObjectProvider)e.EntityView.Module).InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.DeliveryTattooing, Porc.Core.Common.Remarks.RemarkSubConceptKind.DeliveryTattooing);

                    if (deliveryView.CheckBusinessResult(resultPreviewedRemarkValues))
                    {
                        RemarkValuesView.CompleteRemarkValues(tattooing.Value.RemarkValues, resultPreviewedRemarkValues.Value);
                    }

                    e.EntityView.SetValues(tattooing.Value, true);

                    e.EntityView.UpdatePreviewedRemarkValuesRightTypes();

                    if (deliveryView.DeliveryDate.IsGreaterThan(e.EntityView.BirthDate, DateComparisonType.Day))
                    {
                        e.EntityView.LeavingAge = (deliveryView.DeliveryDate - e.EntityView.BirthDate).Value.Days;
                    }
                    else
                    {
                        e.EntityView.LeavingAge = null;
                    }
                }
            }
        }

        private static void LookupTattooingSelectionModule_Initialize(object sender, InitializeLookupModuleEventArgs<TattooingSelectionParams> e)
        {
            DeliveryTattooingView tattooingView = sender as DeliveryTattooingView;
            DeliveryView deliveryView = tattooingView != null ? tattooingView.ParentView as DeliveryView : sender as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            e.Params.DeliveryDate = deliveryView.DeliveryDate.GetValueOrDefault(DateTime.Today);
            e.Params.DeliveryTattooingIds.AddRange(deliveryView.Tattooings.Select(item => item.Id));
        }

        private void DeliveryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Delivery, DeliveryView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(DeliveryRule.CheckDeliveryDate(e.ProposedValue));
        }

        private static void DeliveryDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Delivery, DeliveryView, DateTime?> e)
        {
            if (e.EntityView.IsAdded || e.EntityView.IsAdding)
            {
                if (e.CurrentValue.HasValue && !(e.OldValue.HasValue && e.CurrentValue.Value.Year == e.OldValue.Value.Year))
                {
                    var result = ServiceProviderHelper<IDeliveryService>.Instance.GetNextDeliveryNo(((IObjectProvider)e.EntityView.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue.Value.Year);
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        e.EntityView.DeliveryNo = result.Value ?? String.Empty;
                        e.EntityView.NextDeliveryNoComputed = !e.EntityView.NextDeliveryNoComputed;
                    }
                }
            }
            foreach (var item in e.EntityView.Tattooings)
            {
                if (e.CurrentValue.IsGreaterThan(item.BirthDate, DateComparisonType.Day))
                {
                    item.LeavingAge = (e.CurrentValue.Value - item.BirthDate.Value).Days;
                }
                else
                {
                    item.LeavingAge = null;
                }
            }
        }

        private void LoadingTimeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Delivery, DeliveryView, decimal?> e)
        {
            e.EntityView.CheckBusinessResult(DeliveryRule.CheckLoadingTime(e.ProposedValue));
        }

        private void CarrierThirdIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Delivery, DeliveryView, Guid?> e)
        {
            e.EntityView.ThirdDriverId = null;
            e.EntityView.ThirdRegistrationId = null;
        }

        [DependOn("RecipientThirdId")]
        public string RecipientName
        {
            get
            {
                string recipientName = null;
                if (!this.RecipientThirdId.IsNullOrEmpty())
                {
                    Guid farmId = NavigationDataProvider.GlobalNavigationContext.FarmId.GetValueOrDefault();

                    BusinessResult<Third> third = ((IObjectProvider)this.Module).InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(farmId, this.RecipientThirdId.GetValueOrDefault());
                    if (CheckBusinessResult(third))
                    {
                        recipientName = ThirdRule.GetDisplayedName(third.Value.ThirdType, third.Value.Name, null);
                    }
                }
                return recipientName;
            }
        }

        [DependOn("CarrierThirdId")]
        public string ApprovalNo
        {
            get
            {
                string approvalNo = null;
                if (this.CarrierThirdId != null)
                {
                    Guid farmId = NavigationDataProvider.GlobalNavigationContext.FarmId.GetValueOrDefault();

                    BusinessResult<Third> third = ((IObjectProvider)this.Module).InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(farmId, this.CarrierThirdId.Value);
                    if (CheckBusinessResult(third))
                    {
                        approvalNo = third.Value.ApprovalNumber;
                    }
                }
                return approvalNo;
            }
        }

        private static void BirthDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DeliveryTattooing, DeliveryTattooingView, DateTime?> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (deliveryView.DeliveryDate.IsGreaterThan(e.CurrentValue, DateComparisonType.Day))
            {
                e.EntityView.LeavingAge = (deliveryView.DeliveryDate - e.CurrentValue).Value.Days;
            }
            else
            {
                e.EntityView.LeavingAge = null;
            }
        }

        [DependOn("TotalWeight")]
        [DependOn("Tattooings.Count")]
        public string AverageWeight
        {
            get
            {
                if (this.TotalWeight.GetValueOrDefault() > 0 && this.Tattooings.Any())
                {
                    return ((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, this.TotalWeight.Value / this.Tattooings.Count, 0)).ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    return null;
                }
            }
        }

        [DependOn("CarrierThirdId")]
        public RightType DriverRightType
        {
            get
            {
                if (!this.CarrierThirdId.HasValue)
                {
                    return RightType.Ignored;
                }
                else
                {
                    return RightType.Write;
                }
            }
        }

        [DependOn("CarrierThirdId")]
        public RightType RegistrationNoRightType
        {
            get
            {
                if (!this.CarrierThirdId.HasValue)
                {
                    return RightType.Ignored;
                }
                else
                {
                    return RightType.Write;
                }
            }
        }

        [DependOn("IsUsedForExport")]
        public RightType RecipientRightType
        {
            get
            {
                if (this.IsUsedForExport.GetValueOrDefault())
                {
                    return RightType.Ignored;
                }
                else
                {
                    return RightType.Write;
                }
            }

        }

        #region Gestion du numéro de bon

        public readonly static Lanlavik.Windows.Data.Internal.ViewBase<Delivery>.ViewValueProperty<DeliveryView, bool> NextDeliveryNoComputedProperty
        = new Lanlavik.Windows.Data.Internal.ViewBase<Delivery>.ViewValueProperty<DeliveryView, bool>("NextDeliveryNoComputed");


        /// <summary>
        /// Indique si le numéro doit être calculé ou non
        /// </summary>
        public bool NextDeliveryNoComputed
        {
            get
            {
                return this.GetValue<bool>(NextDeliveryNoComputedProperty);
            }
            set
            {
                this.SetValue<bool>(NextDeliveryNoComputedProperty, value);
            }
        }

        [DependOn("NextDeliveryNoComputed")]
        public RightType DeliveryNoRightType
        {
            get
            {
                var result = RightType.Write;

                if (FunctionManager.Instance.GetFunction("Partnership_DeliveryNoReadOnly").RightType == RightType.Write)
                {
                    result = RightType.Ignored;
                    if (string.IsNullOrEmpty(this.DeliveryNo))
                    {
                        result = RightType.Write;
                    }
                }
                return result;
            }
        }

        private static void DeliveryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Delivery, DeliveryView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DeliveryDate = DateTime.Today;
            var result = ServiceProviderHelper<IDeliveryService>.Instance.GetNextDeliveryNo(((IObjectProvider)e.EntityView.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, e.NewEntity.DeliveryDate.Value.Year);
            if (e.EntityView.CheckBusinessResult(result))
            {
                e.NewEntity.DeliveryNo = result.Value ?? String.Empty;
                e.EntityView.NextDeliveryNoComputed = !e.EntityView.NextDeliveryNoComputed;
            }
        }
        #endregion

        private void InitializeRecipientLookup(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = ((IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            e.Params.ThirdTypes = new List<ThirdType>
                {ThirdType.Site};
            e.Params.ThirdFunctions = new List<ThirdFunction>
                {ThirdFunction.ConventionalSlaughterhouse, ThirdFunction.OrganicSlaughterhouse};
            e.Params.OnlyUsed = false;
            e.Params.DisplaySiteNumber = true;
            e.Params.ShowCenterAINumber = true;
        }

        private void InitializeCarrierLookup(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = ((IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            e.Params.ThirdTypes = new List<ThirdType>
                {ThirdType.Site};
            e.Params.ThirdFunctions = new List<ThirdFunction>
                {ThirdFunction.DeliveryCompany};
            e.Params.OnlyUsed = false;
            e.Params.ShowSiteNumber = false;
        }

        private static void DeliveryTattooingViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DeliveryTattooing, DeliveryTattooingView> e)
        {
            DeliveryView deliveryView = e.EntityView.ParentView as DeliveryView;
            if (deliveryView == null)
            {
                return;
            }
            if (deliveryView.DeliveryDate.IsGreaterThan(e.EntityView.BirthDate, DateComparisonType.Day))
            {
                e.EntityView.LeavingAge = (deliveryView.DeliveryDate - e.EntityView.BirthDate).Value.Days;
            }
            else
            {
                e.EntityView.LeavingAge = null;
            }
        }

        #region Generated

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Delivery, DeliveryView> DeliveryViewInstance = new EntityInstanceProperty<Delivery, DeliveryView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, Guid> IdProperty = new EntityValueProperty<Delivery, DeliveryView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, string> DeliveryNoProperty = new EntityValueProperty<Delivery, DeliveryView, string>("DeliveryNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, bool?> IsUsedForExportProperty = new EntityValueProperty<Delivery, DeliveryView, bool?>("IsUsedForExport");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, bool?> IsEditedProperty = new EntityValueProperty<Delivery, DeliveryView, bool?>("IsEdited");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, bool?> IsExportedProperty = new EntityValueProperty<Delivery, DeliveryView, bool?>("IsExported");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, DateTime?> DeliveryDateProperty = new EntityValueProperty<Delivery, DeliveryView, DateTime?>("DeliveryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, decimal?> LoadingTimeProperty = new EntityValueProperty<Delivery, DeliveryView, decimal?>("LoadingTime");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, Guid?> RecipientThirdIdProperty = new EntityValueProperty<Delivery, DeliveryView, Guid?>("RecipientThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, Guid?> CarrierThirdIdProperty = new EntityValueProperty<Delivery, DeliveryView, Guid?>("CarrierThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, Guid?> ThirdDriverIdProperty = new EntityValueProperty<Delivery, DeliveryView, Guid?>("ThirdDriverId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, Guid?> ThirdRegistrationIdProperty = new EntityValueProperty<Delivery, DeliveryView, Guid?>("ThirdRegistrationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, string> CommentProperty = new EntityValueProperty<Delivery, DeliveryView, string>("Comment");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Delivery, DeliveryView, decimal?> TotalWeightProperty = new EntityValueProperty<Delivery, DeliveryView, decimal?>("TotalWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Delivery, DeliveryView, DeliveryTattooing, DeliveryTattooingView> TattooingsProperty = new EntityListProperty<Delivery, DeliveryView, DeliveryTattooing, DeliveryTattooingView>("Tattooings");

        static DeliveryView()
        {
            DeliveryViewInstance.SetDefaultValues += DeliveryViewInstance_SetDefaultValues;

            DeliveryDateProperty.Changed += DeliveryDateProperty_Changed;

            DeliveryTattooingView.IdProperty.Changed += IdProperty_Changed;
            DeliveryTattooingView.BirthDateProperty.Changed += BirthDateProperty_Changed;

            DeliveryTattooingView.DeliveryTattooingViewInstance.Initialized += DeliveryTattooingViewInstance_Initialized;

            LookupThirdDriverModule.LookupEvents[ThirdDriverIdProperty].Initialize += InitializeDriverLookup;
            LookupThirdRegistrationModule.LookupEvents[ThirdRegistrationIdProperty].Initialize += InitializeRegistrationNoLookup;
            LookupTattooingSelectionModule.LookupEvents[DeliveryTattooingView.IdProperty].Initialize += LookupTattooingSelectionModule_Initialize;

            DeliveryTattooingView.DeliveryTattooingViewInstance.Validating += DeliveryTattooingViewInstance_Validating;

            DeliveryTattooingView.EarTagNoProperty.Changing += EarTagNoProperty_Changing;
            DeliveryTattooingView.SpecificNoProperty.Changing += SpecificNoProperty_Changing;
            DeliveryTattooingView.RegisterNoProperty.Changing += RegisterNoProperty_Changing;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                return this.GetValue<Guid>(IdProperty);
            }
            set
            {
                this.SetValue<Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string DeliveryNo
        {
            get
            {
                return this.GetValue<string>(DeliveryNoProperty);
            }
            set
            {
                this.SetValue<string>(DeliveryNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForExport
        {
            get
            {
                return this.GetValue<bool?>(IsUsedForExportProperty);
            }
            set
            {
                this.SetValue<bool?>(IsUsedForExportProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsEdited
        {
            get
            {
                return this.GetValue<bool?>(IsEditedProperty);
            }
            set
            {
                this.SetValue<bool?>(IsEditedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsExported
        {
            get
            {
                return this.GetValue<bool?>(IsExportedProperty);
            }
            set
            {
                this.SetValue<bool?>(IsExportedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DeliveryDate
        {
            get
            {
                return this.GetValue<DateTime?>(DeliveryDateProperty);
            }
            set
            {
                this.SetValue<DateTime?>(DeliveryDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LoadingTime
        {
            get
            {
                return this.GetValue<decimal?>(LoadingTimeProperty);
            }
            set
            {
                this.SetValue<decimal?>(LoadingTimeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? RecipientThirdId
        {
            get
            {
                return this.GetValue<Guid?>(RecipientThirdIdProperty);
            }
            set
            {
                this.SetValue<Guid?>(RecipientThirdIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CarrierThirdId
        {
            get
            {
                return this.GetValue<Guid?>(CarrierThirdIdProperty);
            }
            set
            {
                this.SetValue<Guid?>(CarrierThirdIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ThirdDriverId
        {
            get
            {
                return this.GetValue<Guid?>(ThirdDriverIdProperty);
            }
            set
            {
                this.SetValue<Guid?>(ThirdDriverIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ThirdRegistrationId
        {
            get
            {
                return this.GetValue<Guid?>(ThirdRegistrationIdProperty);
            }
            set
            {
                this.SetValue<Guid?>(ThirdRegistrationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get
            {
                return this.GetValue<string>(CommentProperty);
            }
            set
            {
                this.SetValue<string>(CommentProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalWeight
        {
            get
            {
                return this.GetValue<decimal?>(TotalWeightProperty);
            }
            set
            {
                this.SetValue<decimal?>(TotalWeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<DeliveryTattooingView> Tattooings
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<DeliveryTattooingView>>(TattooingsProperty);
            }
        }

        #endregion
    }
}
