#region using

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion using

//<doc:uiview type="class" file="UIPreferenceInputView.cs" namespace="Lanlavik.Porc.Core.Breeding">
namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
    
{
    //</doc:uiview>
    public class UIPreferenceInputView : EntityViewBase<UIPreferenceInput>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIPreferenceInput, UIPreferenceInputView> UIPreferenceInputViewInstance = new EntityInstanceProperty<UIPreferenceInput, UIPreferenceInputView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputFarm, PreferenceInputFarmView> PreferenceInputFarmProperty = new EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputFarm, PreferenceInputFarmView>("PreferenceInputFarm");
        //<doc:property file="UIPreferenceInputView.cs" name="PreferenceInputFarm" type="PreferenceInputFarmView" policy="PrivateSet" hasToString="true" meta="true" />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceInputFarmView PreferenceInputFarm
        {
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            get
            {
                return this.GetValue(PreferenceInputFarmProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputProductionUnit, PreferenceInputProductionUnitView> PreferenceInputProductionUnitProperty = new EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputProductionUnit, PreferenceInputProductionUnitView>("PreferenceInputProductionUnit");
        //<doc:property file="UIPreferenceInputView.cs" name="PreferenceInputProductionUnit" type="PreferenceInputProductionUnitView" policy="PrivateSet" hasToString="true" meta="true" />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceInputProductionUnitView PreferenceInputProductionUnit
        {
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            get
            {
                return this.GetValue(PreferenceInputProductionUnitProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceBatchesManagement, PreferenceBatchesManagementView> PreferenceBatchesManagementProperty = new EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceBatchesManagement, PreferenceBatchesManagementView>("PreferenceBatchesManagement");
        //<doc:property file="UIPreferenceInputView.cs" name="PreferenceBatchesManagement" type="PreferenceBatchesManagementView" policy="PrivateSet" hasToString="true" meta="true" />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceBatchesManagementView PreferenceBatchesManagement
        {
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            get
            {
                return this.GetValue(PreferenceBatchesManagementProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceTargetAlert, PreferenceTargetAlertView> PreferenceTargetAlertProperty = new EntityReferenceProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceTargetAlert, PreferenceTargetAlertView>("PreferenceTargetAlert");
        //<doc:property file="UIPreferenceInputView.cs" name="PreferenceTargetAlert" type="PreferenceTargetAlertView" policy="PrivateSet" hasToString="true" meta="true" />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceTargetAlertView PreferenceTargetAlert
        {
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            get
            {
                return this.GetValue(PreferenceTargetAlertProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputFormTattooingKind> InputFormTattooingsProperty = new EntityListPrimitiveProperty<UIPreferenceInput, UIPreferenceInputView, PreferenceInputFormTattooingKind>("InputFormTattooings");
        //<doc:property file="UIPreferenceInputView.cs" name="InputFormTattooings" type="IList&lt;PreferenceInputFormTattooingKind&gt;" policy="PropertyDirect" hasToString="false" meta="true" />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<PreferenceInputFormTattooingKind> InputFormTattooings
        {
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            get
            {
                return this.GetValue(InputFormTattooingsProperty);
            }
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
            set
            {
                this.SetValue(InputFormTattooingsProperty, value);
            }
        }

        /// <summary>
        /// Attaches the handlers once for the type; the farm handlers work on the view that holds the changed farm.
        /// </summary>
        static UIPreferenceInputView()
        {
            UIPreferenceInputViewInstance.Validating += UIPreferenceInputViewInstance_Validating;
            PreferenceInputFarmView.IsInputAdditionalNoProperty.Changed += IsInputAdditionalNoProperty_Changed;
            PreferenceInputFarmView.IdentificationKindProperty.Changed += IdentificationKindProperty_Changed;
        }

        #region Methods

        /// <summary>
        /// Raised when [business resultuiview invalidating].
        /// </summary>
        private static void UIPreferenceInputViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIPreferenceInput, UIPreferenceInputView> e)
        {
            #region Post-validation: 'IdentificationKind' must be filled if option 'Non additional identification' is checked in 'Preference 312 : Type d'identification en saisie libre
            
            if (e.EntityView.UpdatingEntity.PreferenceInputFarm.IsInputAdditionalNo
                && e.EntityView.UpdatingEntity.PreferenceInputFarm.IdentificationKind == default(IdentificationKind))
            {
                BusinessResult result = new BusinessResult();
                result.AddError(() => e.EntityView.PreferenceInputFarm.IdentificationKind, BusinessErrorKindsCore.PreferenceError, "Core.Breeding.Preferences.Errors.IdentificationKindMandatory");
                e.EntityView.CheckBusinessResult(result);
            }
            #endregion
        }

        /// <summary>
        /// If the user clicks on "No" in the preference 311, we need to reinit the IdentificationKind with the value set in the preference 312 
        /// </summary>
        private static void IsInputAdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputFarm, PreferenceInputFarmView, bool?> e)
        {
            var view = e.EntityView.ParentView as UIPreferenceInputView;
            if (view == null || !object.ReferenceEquals(e.EntityView, view.PreferenceInputFarm))
            {
                return;
            }
            bool? newValue = e.CurrentValue;
            if (newValue == false)
            {
                view.PreferenceInputFarm.BeginEdit();
                view.PreferenceInputProductionUnit.BeginEdit();
                view.PreferenceInputFarm.IdentificationKind = IdentificationKind.Random;
                view.PreferenceInputProductionUnit.IsInputGenealogy = false;
            }
            else
            {
                // The preferece required for the farm
                BusinessResult<IdentificationKind> res = ServiceProviderHelper<IPreferenceService>.Instance.LoadDefaultIdentificationKind(UserContext.Current.Specification.Id, Preference.IdentificationInputModeForSpecification);
                e.EntityView.CheckBusinessResult(res);

                if (res != null && res.Value != IdentificationKind.None)
                {
                    view.PreferenceInputFarm.BeginEdit();
                    view.PreferenceInputFarm.IdentificationKind = res.Value;
                }
                else
                {
                    view.CheckBusinessError(BusinessErrorKindsCore.PreferenceError, "Core.Breeding.Preferences.Errors.IdentificationKindForSpecificationUnknown", UserContext.Current.Specification.Id);
                }
            }
        }

        private static void IdentificationKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceInputFarm, PreferenceInputFarmView, IdentificationKind> e)
        {
            var view = e.EntityView.ParentView as UIPreferenceInputView;
            if (view == null || !object.ReferenceEquals(e.EntityView, view.PreferenceInputFarm))
            {
                return;
            }
            IdentificationKind newValue = e.CurrentValue;
            if (newValue == IdentificationKind.Registration)
            {
                // we want to take inputs from birth date because it's impossible to have EID type with old registration IW
                view.PreferenceInputProductionUnit.BeginEdit();
                view.PreferenceInputProductionUnit.IsInputBirthDate = true;
            }
            else
            {
                view.PreferenceInputProductionUnit.BeginEdit();
                view.PreferenceInputProductionUnit.RegisterNoCreationMode = default(RegisterNoCreationMode);
                view.PreferenceInputProductionUnit.RegisterNoLength = default(int?);
            }
        }
        #endregion Methods
    }
}
