#pragma warning disable 1591

namespace  Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSow
{
    #region Usings

    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using System.Windows;
    
    #endregion

    /// <summary>
    /// Filter pour l'état des résultats des bandes
    /// </summary>
    public class FilterWorkSheetBreedingBatchSowView : EntityViewBase<FilterWorkSheetBreedingBatchSow> 
    {
        #region Fields
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView> 
            FilterWorkSheetBreedingBatchSowViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, System.Guid>
            ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, System.Guid>("ProductionUnitId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, System.Nullable<System.Guid>>
            BatchIdProperty = new EntityValueProperty<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, System.Nullable<System.Guid>>("BatchId");

        #endregion

        #region Constructors

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        static FilterWorkSheetBreedingBatchSowView()
        {
            ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
            FilterWorkSheetBreedingBatchSowViewInstance.Validating += FilterWorkSheetBreedingBatchSowViewInstance_Validating;
        }

        public FilterWorkSheetBreedingBatchSowView()
        {
        }

        #endregion

        #region Public properties

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }

        #endregion

        #region Eventhandlers

        private static void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            // The lookup is raised by the view that opens it.
            var view = sender as FilterWorkSheetBreedingBatchSowView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow= true;
            e.Params.ShowWeanedSow=true;
            e.Params.OnlyLastBatches = true;
            e.Params.BatchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(view.ProductionUnitId).BatchesManagementMode;
        }

        private static void FilterWorkSheetBreedingBatchSowViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView> e)
        {
            var result = WorkSheetBreedingBatchSowRule.Check(e.EntityView.UpdatingEntity);
            e.EntityView.CheckBusinessResult(result);
        }

        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, Guid> e)
        {
            e.EntityView.BatchId = null;
        }

        #endregion
    }
}
#pragma warning restore 1591
