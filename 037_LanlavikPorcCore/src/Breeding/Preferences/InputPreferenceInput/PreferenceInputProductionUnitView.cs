using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
{
    public class PreferenceInputProductionUnitView : EntityViewBase<PreferenceInputProductionUnit>
    {
        #region Properties Description

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView> PreferenceInputProductionUnitViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, int?> RegisterNoCreationModeValueProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, RegisterNoCreationMode> RegisterNoCreationModeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, int?> RegisterNoLengthProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputBirthDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputStockFarmOfBirthProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputStockFarmOfOriginProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputBreedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputGenealogyProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputFullSowAtEntryProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputParityAtEntryProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputDeliveryInformationProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputLocalizationProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputSowGroupProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputBreederWeightProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputDepartureInformationProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputGeneticWeanedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputCoveringEventProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputEventOperatorProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsCoveringDateRecalculateFromFarrowingDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputCoveringMomentProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputHeatManagingProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputMummifiedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputKeptProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputStillbornValueProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputStillbornProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputTotalBornProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputMaleLivebornValueProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputMaleLivebornProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputFemaleLivebornProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, int?> AdoptedRemovedDeadInputModeValueProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, AdoptedRemovedDeadInputMode> AdoptedRemovedDeadInputModeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputLivebornWeightProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsInputDeadPigletsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> IsTattooingWithoutCrossBreedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, PreferenceInputFormTattooingKind> InputFormTattooingsProperty;

        static PreferenceInputProductionUnitView()
        {
            PreferenceInputProductionUnitViewInstance = new EntityInstanceProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView>();
            
            RegisterNoCreationModeValueProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Int32?>("RegisterNoCreationModeValue");
            RegisterNoCreationModeProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, RegisterNoCreationMode>("RegisterNoCreationMode");
            RegisterNoLengthProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Int32?>("RegisterNoLength");
            IsInputBirthDateProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputBirthDate");
            IsInputStockFarmOfBirthProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputStockFarmOfBirth");
            IsInputStockFarmOfOriginProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputStockFarmOfOrigin");
            IsInputBreedProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputBreed");
            IsInputGenealogyProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputGenealogy");
            IsInputFullSowAtEntryProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputFullSowAtEntry");
            IsInputParityAtEntryProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputParityAtEntry");
            IsInputDeliveryInformationProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputDeliveryInformation");
            IsInputLocalizationProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputLocalization");
            IsInputSowGroupProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputSowGroup");
            IsInputBreederWeightProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputBreederWeight");
            IsInputDepartureInformationProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputDepartureInformation");
            IsInputGeneticWeanedProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputGeneticWeaned");
            IsInputCoveringEventProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputCoveringEvent");
            IsInputEventOperatorProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputEventOperator");
            IsCoveringDateRecalculateFromFarrowingDateProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsCoveringDateRecalculateFromFarrowingDate");
            IsInputCoveringMomentProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputCoveringMoment");
            IsInputHeatManagingProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputHeatManaging");
            IsInputMummifiedProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputMummified");
            IsInputKeptProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputKept");
            IsInputStillbornValueProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputStillbornValue");
            IsInputStillbornProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputStillborn");
            IsInputTotalBornProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputTotalBorn");
            IsInputMaleLivebornValueProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputMaleLivebornValue");
            IsInputMaleLivebornProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputMaleLiveborn");
            IsInputFemaleLivebornProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputFemaleLiveborn");
            AdoptedRemovedDeadInputModeValueProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Int32?>("AdoptedRemovedDeadInputModeValue");
            AdoptedRemovedDeadInputModeProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, AdoptedRemovedDeadInputMode>("AdoptedRemovedDeadInputMode");
            IsInputLivebornWeightProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputLivebornWeight");
            IsInputDeadPigletsProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsInputDeadPiglets");
            IsTattooingWithoutCrossBreedProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Boolean?>("IsTattooingWithoutCrossBreed");
            InputFormTattooingsProperty = new EntityValueProperty<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, PreferenceInputFormTattooingKind>("InputFormTattooings");
            PreferenceInputProductionUnitViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView>>(PreferenceInputProductionUnitViewInstance_Validating);

            IsInputTotalBornProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputTotalBornProperty_Changed);
            IsInputStillbornProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputStillbornProperty_Changed);
            IsInputFullSowAtEntryProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputFullSowAtEntryProperty_Changed);
            IsInputMaleLivebornProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputMaleLivebornProperty_Changed);
            IsInputFemaleLivebornProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputFemaleLivebornProperty_Changed);
            IsInputCoveringEventProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsInputCoveringEventProperty_Changed);
            RegisterNoCreationModeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, RegisterNoCreationMode>>(RegisterNoCreationModeProperty_Changed);
            IsTattooingWithoutCrossBreedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<Boolean>>>(IsTattooingWithoutCrossBreedProperty_Changed);
        }

        private static void IsTattooingWithoutCrossBreedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            if ((e.CurrentValue.Value == false))
                e.EntityView.IsInputBreed = true;
        }

        private static void IsInputStillbornProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            e.EntityView.IsInputTotalBorn = !e.CurrentValue;
        }

        private static void IsInputTotalBornProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            e.EntityView.IsInputStillborn = !e.CurrentValue;
        }

        private static void IsInputFemaleLivebornProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value == true)
                    e.EntityView.IsInputMaleLiveborn = false;
            }
        }

        private static void IsInputMaleLivebornProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value == true)
                    e.EntityView.IsInputFemaleLiveborn = false;
            }
        }

        private static void RegisterNoCreationModeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, RegisterNoCreationMode> e)
        {
            if (e.CurrentValue == RegisterNoCreationMode.None)
                e.EntityView.RegisterNoLength = null;
            else
                e.EntityView.RegisterNoLength = 5;
        }

        private static void IsInputCoveringEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            if (e.CurrentValue == false)
            {
                e.EntityView.IsInputCoveringMoment = false;
                e.EntityView.IsCoveringDateRecalculateFromFarrowingDate = false;
            }
        }

        private static void PreferenceInputProductionUnitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView> e)
        {

            BusinessResult<List<PreferenceDefinition>> businessResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();
            if (e.EntityView.CheckBusinessResult(businessResult))
            {
                e.EntityView.CheckBusinessResult(PreferenceRule.ValidateEntityMandatory(businessResult.Value, e.EntityView.UpdatingEntity));
            }

            if (e.EntityView.RegisterNoCreationMode != RegisterNoCreationMode.None)
            {
                if (e.EntityView.RegisterNoLength == null)
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.RegisterNoLength, BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "//Core.Common.Errors.MandatoryField");
                }
            }
        }

        private static void IsInputFullSowAtEntryProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, Nullable<bool>> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.IsInputParityAtEntry = true;
            }
        }

        [DependOn("IsInputCoveringEvent")]
        public RightType IsCoveringDateRecalculateFromFarrowingDateRightType
        {
            get
            {
                PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
                BusinessResult<PreferenceDefinition> definition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Preference.IS_COVERINGDT_RECALC_FROM_FARROWDT);
                if (CheckBusinessResult(definition) && definition.Value != null)
                {
                    preferenceDefinition = definition.Value;
                }
                if (IsInputCoveringEvent.Value && !preferenceDefinition.ReadOnly)
                    return RightType.ReadWrite;
                else
                    return RightType.Masked;
            }
        }

        [DependOn("IsInputCoveringEvent")]
        public RightType IsInputCoveringMomentRightType
        {
            get
            {
                PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
                BusinessResult<PreferenceDefinition> definition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Preference.IS_INPUT_COVERING_MOMENT);
                if (CheckBusinessResult(definition) && definition.Value != null)
                {
                    preferenceDefinition = definition.Value;
                }
                if (IsInputCoveringEvent.Value && !preferenceDefinition.ReadOnly)
                    return RightType.ReadWrite;
                else
                    return RightType.Masked;
            }
        }

        [DependOn("RegisterNoCreationMode")]
        public string RegisterNoCreationModeToolTip
        {
            get { return PreferenceInputProductionUnitRule.GetRegisterNoCreationModeLongString(RegisterNoCreationMode); }
        }

        [DependOn("RegisterNoCreationMode")]
        public RightType RegisterNoLengthVisibleRightType
        {
            get
            {
                PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
                BusinessResult<PreferenceDefinition> definition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Preference.DEFAULT_REGNO_MODE);
                if (CheckBusinessResult(definition) && definition.Value != null)
                {
                    preferenceDefinition = definition.Value;
                }
                if (RegisterNoCreationMode != RegisterNoCreationMode.None)
                {
                    if (!preferenceDefinition.ReadOnly)
                        return RightType.ReadWrite;
                    else
                        return RightType.Masked;
                }
                else
                    return RightType.NoRight;
            }
        }

        [DependOn("AdoptedRemovedDeadInputMode")]
        public string AdoptedRemovedDeadInputModeToolTip
        {
            get { return PreferenceInputProductionUnitRule.GetAdoptedRemovedDeadInputModeLongString(AdoptedRemovedDeadInputMode); }
        }

        public static RightType GeneticWeanedRightType
        {
            get
            {
                return RightType.NoRight;
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? RegisterNoCreationModeValue 
        {
            get { return GetValue(RegisterNoCreationModeValueProperty); }
            set { SetValue(RegisterNoCreationModeValueProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RegisterNoCreationMode RegisterNoCreationMode 
        {
            get { return GetValue(RegisterNoCreationModeProperty); }
            set { SetValue(RegisterNoCreationModeProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? RegisterNoLength 
        {
            get { return GetValue(RegisterNoLengthProperty); }
            set { SetValue(RegisterNoLengthProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputBirthDate 
        {
            get { return GetValue(IsInputBirthDateProperty); }
            set { SetValue(IsInputBirthDateProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputStockFarmOfBirth 
        {
            get { return GetValue(IsInputStockFarmOfBirthProperty); }
            set { SetValue(IsInputStockFarmOfBirthProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputStockFarmOfOrigin 
        {
            get { return GetValue(IsInputStockFarmOfOriginProperty); }
            set { SetValue(IsInputStockFarmOfOriginProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputBreed 
        {
            get { return GetValue(IsInputBreedProperty); }
            set { SetValue(IsInputBreedProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputGenealogy 
        {
            get { return GetValue(IsInputGenealogyProperty); }
            set { SetValue(IsInputGenealogyProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputFullSowAtEntry 
        {
            get { return GetValue(IsInputFullSowAtEntryProperty); }
            set { SetValue(IsInputFullSowAtEntryProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputParityAtEntry 
        {
            get { return GetValue(IsInputParityAtEntryProperty); }
            set { SetValue(IsInputParityAtEntryProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputDeliveryInformation 
        {
            get { return GetValue(IsInputDeliveryInformationProperty); }
            set { SetValue(IsInputDeliveryInformationProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputLocalization 
        {
            get { return GetValue(IsInputLocalizationProperty); }
            set { SetValue(IsInputLocalizationProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputSowGroup 
        {
            get { return GetValue(IsInputSowGroupProperty); }
            set { SetValue(IsInputSowGroupProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputBreederWeight 
        {
            get { return GetValue(IsInputBreederWeightProperty); }
            set { SetValue(IsInputBreederWeightProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputDepartureInformation 
        {
            get { return GetValue(IsInputDepartureInformationProperty); }
            set { SetValue(IsInputDepartureInformationProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputGeneticWeaned 
        {
            get { return GetValue(IsInputGeneticWeanedProperty); }
            set { SetValue(IsInputGeneticWeanedProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputCoveringEvent 
        {
            get { return GetValue(IsInputCoveringEventProperty); }
            set { SetValue(IsInputCoveringEventProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputEventOperator 
        {
            get { return GetValue(IsInputEventOperatorProperty); }
            set { SetValue(IsInputEventOperatorProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCoveringDateRecalculateFromFarrowingDate 
        {
            get { return GetValue(IsCoveringDateRecalculateFromFarrowingDateProperty); }
            set { SetValue(IsCoveringDateRecalculateFromFarrowingDateProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputCoveringMoment 
        {
            get { return GetValue(IsInputCoveringMomentProperty); }
            set { SetValue(IsInputCoveringMomentProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputHeatManaging 
        {
            get { return GetValue(IsInputHeatManagingProperty); }
            set { SetValue(IsInputHeatManagingProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputMummified 
        {
            get { return GetValue(IsInputMummifiedProperty); }
            set { SetValue(IsInputMummifiedProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputKept 
        {
            get { return GetValue(IsInputKeptProperty); }
            set { SetValue(IsInputKeptProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputStillbornValue 
        {
            get { return GetValue(IsInputStillbornValueProperty); }
            set { SetValue(IsInputStillbornValueProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputStillborn 
        {
            get { return GetValue(IsInputStillbornProperty); }
            set { SetValue(IsInputStillbornProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputTotalBorn 
        {
            get { return GetValue(IsInputTotalBornProperty); }
            set { SetValue(IsInputTotalBornProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputMaleLivebornValue 
        {
            get { return GetValue(IsInputMaleLivebornValueProperty); }
            set { SetValue(IsInputMaleLivebornValueProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputMaleLiveborn 
        {
            get { return GetValue(IsInputMaleLivebornProperty); }
            set { SetValue(IsInputMaleLivebornProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputFemaleLiveborn 
        {
            get { return GetValue(IsInputFemaleLivebornProperty); }
            set { SetValue(IsInputFemaleLivebornProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AdoptedRemovedDeadInputModeValue 
        {
            get { return GetValue(AdoptedRemovedDeadInputModeValueProperty); }
            set { SetValue(AdoptedRemovedDeadInputModeValueProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public AdoptedRemovedDeadInputMode AdoptedRemovedDeadInputMode 
        {
            get { return GetValue(AdoptedRemovedDeadInputModeProperty); }
            set { SetValue(AdoptedRemovedDeadInputModeProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputLivebornWeight 
        {
            get { return GetValue(IsInputLivebornWeightProperty); }
            set { SetValue(IsInputLivebornWeightProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsInputDeadPiglets 
        {
            get { return GetValue(IsInputDeadPigletsProperty); }
            set { SetValue(IsInputDeadPigletsProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsTattooingWithoutCrossBreed 
        {
            get { return GetValue(IsTattooingWithoutCrossBreedProperty); }
            set { SetValue(IsTattooingWithoutCrossBreedProperty, value); }
        } 

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceInputFormTattooingKind InputFormTattooings 
        {
            get { return GetValue(InputFormTattooingsProperty); }
            set { SetValue(InputFormTattooingsProperty, value); }
        } 

        #endregion
    }
}
