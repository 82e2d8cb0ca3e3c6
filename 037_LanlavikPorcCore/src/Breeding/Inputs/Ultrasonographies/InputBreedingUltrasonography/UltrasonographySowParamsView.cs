using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography
{
    public class UltrasonographySowParamsView : EntityViewBase<UltrasonographySowParams>
    {
        #region Shortcuts
        public NavigationContext CurrentNavigationContext
        {
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }
        #endregion

        #region Static Properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UltrasonographySowParams, UltrasonographySowParamsView> UltrasonographySowParamsViewInstance = new EntityInstanceProperty<UltrasonographySowParams, UltrasonographySowParamsView>();
        /// <summary>Référence à la propriété BatchId</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<System.Guid>>("BatchId");
        /// <summary>Référence à la propriété SowsGroupIds</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Guid>("SowsGroupIds");
        /// <summary>Référence à la propriété HasNoUltrasonography</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<bool>> HasNoUltrasonographyProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<bool>>("HasNoUltrasonography");
        /// <summary>Référence à la propriété IsUltrasonographyDoubtFul</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<bool>> IsUltrasonographyDoubtFulProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<bool>>("IsUltrasonographyDoubtFul");
        /// <summary>Référence à la propriété CoveringUltrasonographyMin</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<int>> CoveringUltrasonographyMinProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<int>>("CoveringUltrasonographyMin");
        /// <summary>Référence à la propriété CoveringUltrasonographyMax</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<int>> CoveringUltrasonographyMaxProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<int>>("CoveringUltrasonographyMax");
        /// <summary>Référence à la propriété DateFrom</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<DateTime>> DateFromProperty = new EntityValueProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Nullable<DateTime>>("DateFrom");
        /// <summary>Référence à la propriété LocalizationIds</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<UltrasonographySowParams, UltrasonographySowParamsView, System.Guid>("LocalizationIds");

        #endregion

        #region Constructors

        static UltrasonographySowParamsView()
        {
            UltrasonographySowParamsViewInstance.Validating += UltrasonographySowParamsViewInstance_Validating;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupModuleLookup_Initialize;
            CoveringUltrasonographyMinProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);
            CoveringUltrasonographyMaxProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);
        }

        public UltrasonographySowParamsView()
        {
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += LookupBatchResult_Initialize;
            //Mise à jour des valeurs mini / maxi des propriétés à valider
            CoveringUltrasonographyMinProperty.MinValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin;
            CoveringUltrasonographyMinProperty.MaxValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax;
            CoveringUltrasonographyMaxProperty.MinValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin;
            CoveringUltrasonographyMaxProperty.MaxValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax;
        }

        static void SowsGroupModuleLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }
        #endregion

        #region Properties

        #region Event Handlers
        private void LookupBatchResult_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.Sort = true;
            e.Params.Used = true;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        static void UltrasonographySowParamsViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UltrasonographySowParams, UltrasonographySowParamsView> e)
        {
            //Controle de coherence entre Min et Max
            if (e.EntityView.CoveringUltrasonographyMax.HasValue &&
                e.EntityView.CoveringUltrasonographyMin.HasValue)
            {
                BusinessResult result = CheckRule.IsGreater(e.EntityView.CoveringUltrasonographyMin, e.EntityView.CoveringUltrasonographyMax);
                e.EntityView.CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.CoveringUltrasonographyMax, result));
            }
        }
        #endregion
        /// <summary>Référence à la propriété BatchId</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }
        /// <summary>Référence à la propriété SowsGroupIds</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }
        /// <summary>Référence à la propriété HasNoUltrasonography</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> HasNoUltrasonography
        {
            get { return GetValue(HasNoUltrasonographyProperty); }
            set { SetValue(HasNoUltrasonographyProperty, value); }
        }
        /// <summary>Référence à la propriété IsUltrasonographyDoubtFul</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsUltrasonographyDoubtFul
        {
            get { return GetValue(IsUltrasonographyDoubtFulProperty); }
            set { SetValue(IsUltrasonographyDoubtFulProperty, value); }
        }
        /// <summary>Référence à la propriété CoveringUltrasonographyMin</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringUltrasonographyMin
        {
            get { return GetValue(CoveringUltrasonographyMinProperty); }
            set { SetValue(CoveringUltrasonographyMinProperty, value); }
        }
        /// <summary>Référence à la propriété CoveringUltrasonographyMax</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringUltrasonographyMax
        {
            get { return GetValue(CoveringUltrasonographyMaxProperty); }
            set { SetValue(CoveringUltrasonographyMaxProperty, value); }
        }
        /// <summary>Référence à la propriété DateFrom</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<DateTime> DateFrom
        {
            get { return GetValue(DateFromProperty); }
            set { SetValue(DateFromProperty, value); }
        }
        /// <summary>Référence à la propriété LocalizationIds</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue(LocalizationIdsProperty); }
            set { SetValue(LocalizationIdsProperty, value); }
        }

        #endregion
    }
}
