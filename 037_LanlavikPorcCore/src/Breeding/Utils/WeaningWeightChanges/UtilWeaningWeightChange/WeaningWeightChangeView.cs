using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Breeding.Batches;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.UtilWeaningWeightChange
{
    /// <summary>
    /// Vue de l'entité WeaningWeightChange
    /// </summary>
    public class WeaningWeightChangeView : EntityViewBase<WeaningWeightChange>
    {
        #region Description

        /// <summary>
        /// Instance de type WeaningWeightChangeView
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WeaningWeightChange, WeaningWeightChangeView> WeaningWeightChangeViewInstance = new EntityInstanceProperty<WeaningWeightChange, WeaningWeightChangeView>();

        /// <summary>
        /// Propriété ProductionUnitId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Guid> ProductionUnitIdProperty = new EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Guid>("ProductionUnitId");

        /// <summary>
        /// Propriété BatchIds.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WeaningWeightChange, WeaningWeightChangeView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<WeaningWeightChange, WeaningWeightChangeView, Guid>("BatchIds");

        /// <summary>
        /// Propriété DateStart.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<DateTime>> DateStartProperty = new EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<DateTime>>("DateStart");

        /// <summary>
        /// Propriété DateEnd.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<DateTime>> DateEndProperty = new EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<DateTime>>("DateEnd");

        /// <summary>
        /// Propriété WeanedWeight.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<decimal>> WeanedWeightProperty = new EntityValueProperty<WeaningWeightChange, WeaningWeightChangeView, Nullable<decimal>>("WeanedWeight");

        /// <summary>
        /// Constructeur statique de WeaningWeightChangeView
        /// </summary>
        static WeaningWeightChangeView()
        {
            WeanedWeightProperty.FixedInteger = true;
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedWeightProperty, POPropertyType.PositiveDecimalTwoDecimalValue);

            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            LookupBatchResultModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
            ProductionUnitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<WeaningWeightChange, WeaningWeightChangeView, Guid>>(ProductionUnitIdProperty_Changed);
        }

        /// <summary>
        /// Traite le changement de l'unité de production
        /// </summary>
        /// <param name="sender">Objet source</param>
        /// <param name="e">Evènement survenu</param>
        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<WeaningWeightChange, WeaningWeightChangeView, Guid> e)
        {
            e.EntityView.BatchIds.Clear();
            e.EntityView.DateStart = null;
            e.EntityView.DateEnd = null;
            e.EntityView.WeanedWeight = null;
        }

        #endregion

        #region Cycle de vie de l'object

        /// <summary>
        /// Constructeur de la vue WeaningWeightChangeView
        /// </summary>
        public WeaningWeightChangeView()
        {
        }

        /// <summary>
        /// Initialisation du lookup des unités de production.
        /// </summary>
        /// <param name="sender">Emmetteur de l'événement.</param>
        /// <param name="e">Garde les informations d'initialisation du module lookup.</param>
        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Company.ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        /// <summary>
        /// Initialisation du lookup des lots.
        /// </summary>
        /// <param name="sender">Emmetteur de l'événement.</param>
        /// <param name="e">Garde les informations d'initialisation du module lookup.</param>
        private static void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            // Le lookup est ouvert par la vue qui l'émet.
            var view = sender as WeaningWeightChangeView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.Sort = true;
            e.Params.Used = true; 
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.WeanedUsed = true;
            e.Params.BatchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(view.ProductionUnitId).BatchesManagementMode;
        }

        #endregion

        #region Propriétées

        /// <summary>
        /// Obtient ou définit la valeur de la propriété ProductionUnitId de l'objet
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété BatchIds de l'objet
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue(BatchIdsProperty); }
            set { SetValue(BatchIdsProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DateStart de l'objet
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> DateStart
        {
            get { return GetValue(DateStartProperty); }
            set { SetValue(DateStartProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DateEnd de l'objet
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> DateEnd
        {
            get { return GetValue(DateEndProperty); }
            set { SetValue(DateEndProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété WeanedWeight de l'objet
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> WeanedWeight
        {
            get { return GetValue(WeanedWeightProperty); }
            set { SetValue(WeanedWeightProperty, value); }
        }
        #endregion

        #region Tooltips

        /// <summary>
        /// Obtient le infos bulle pour la propriété ProductionUnitId
        /// </summary>
        [DependOn("ProductionUnitId")]
        public string ProductionUnitIdToolTip
        {
            get
            {
                POContext poContext = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                var unitResult = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, ProductionUnitId);
                if (unitResult.IsSuccess == false || unitResult.Value == null)
                {
                    return String.Empty;
                }

                return ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", unitResult.Value.SiteNumber, unitResult.Value.Name);
            }
        }

        #endregion
    }
}
