/*
 * A read-only module that lets the user pick a production unit and reallocate the events of all
 * its batches through the batch service. LoadProductionUnits is the shared filter: it keeps the
 * context's production units that are in the user's portfolio, are active and have a batch
 * management mode other than None. AccessProductionUnit and Manager_FirstExecuted both use that
 * list, the first to show the unit picker only when there is a choice, the second to preselect a
 * unit. ReallocateAllEvents then checks that batches exist, asks for confirmation, calls the
 * service and clears the cached batches of that unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChange;
using Lanlavik.Porc.Core.Breeding.Batches.ToolsReallocatedAllEvents;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	public class ToolsReallocatedAllEventsModule : POInputItemModule<UIToolsReallocatedAllEvents, UIToolsReallocatedAllEventsView>
    {
        /// <summary>
        /// Recomputed on every read, so each read goes back through LoadProductionUnits and its
        /// data providers.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public RightType AccessProductionUnit
        {
            get
            {
                bool isMultiProductionUnit = false;
                BusinessResult<List<ProductionUnit>> resultLoadFarmPorductUnit = this.LoadProductionUnits();

                if (resultLoadFarmPorductUnit.IsSuccess)
                {
                    // For example, two eligible units give Enabled, while one unit, none or a
                    // failed load give Hidden.
                    isMultiProductionUnit = resultLoadFarmPorductUnit.Value.Count > 1;
                }

                return isMultiProductionUnit ? RightType.Enabled : RightType.Hidden;
            }
        }

        public ToolsReallocatedAllEventsModule()
            : base(UIModuleBaseOptions.ReadOnly, UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handler is attached here so the current entity gets its initial production unit
            // once the manager first executes.
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
            this.Manager.MoveCurrentToFirst();
        }

        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult<List<ProductionUnit>> br = this.LoadProductionUnits();

            // The entity is replaced even when loading fails, which leaves ProductionUnitId null;
            // ReallocateAllEvents then returns without doing anything.
            this.CurrentEntity = new UIToolsReallocatedAllEvents();

            if (br.IsSuccess && br.Value != null && br.Value.Count > 0)
            {
                // GetValueOrDefault gives Guid.Empty when the context has no unit. If the
                // context's unit was filtered out, for example because it is not batch-managed,
                // the first eligible unit is used instead.
                if (br.Value.FindAll(item => GuidHelper.IsEqual(item.Id, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault())).Count > 0)
                {
                    this.CurrentEntity.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
                }
                else
                {
                    this.CurrentEntity.ProductionUnitId = br.Value[0].Id;
                }
            }
        }

        public void ReallocateAllEvents()
        {
            // With no unit selected, the method returns silently, with no message.
            if (!this.CurrentItem.ProductionUnitId.HasValue)
            {
                return;
            }

            BusinessResult<List<Batch>> br = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, this.CurrentItem.ProductionUnitId.Value);

            if (br.IsSuccess)
            {
                // A null or empty batch list shows a message and stops before any confirmation or
                // service call.
                if (br.Value.IsNullOrEmpty())
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Core.Breeding.Batches.ToolsReallocatedAllEventsForm.NoBatch"), MessageBoxButton.OK);
                    return;
                }

                var productionUnitResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, this.CurrentItem.ProductionUnitId.Value);

                // Only a Yes answer goes on. If the unit cannot be loaded, nothing happens and no
                // message is shown. The unit's name and site number fill the confirmation text.
                if (br.IsSuccess && productionUnitResult.Value != null && DialogBox.ShowCancelingWarning(ApplicationResources.Instance.GetString("Core.Breeding.Batches.ToolsReallocatedAllEventsForm.ConfirmReallocation", productionUnitResult.Value.Name, productionUnitResult.Value.SiteNumber)) == MessageBoxResult.Yes)
                {
                    Wait.ShowWaitStatus();
                    // The result of the service call is not checked before the cache is cleared.
                    ServiceProviderHelper<IBatchService>.Instance.ReallocateAllEvents(UserContext.Current.Specification.Id, this.CurrentItem.ProductionUnitId.Value);
                    // On recharge les lots en raison de possibles modifications sur les dates des lots
                    this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).Clear(this.CurrentItem.ProductionUnitId.Value);
                }
            }
        }

        /// <summary>
        /// Récupérer les unité de production du portfeuille actif 
        /// </summary>
        /// <returns> Renvoyer la liste de unité de production avec le résultat de la fonction</returns>
        private BusinessResult<List<ProductionUnit>> LoadProductionUnits()
        {
            BusinessResult<List<ProductionUnit>> br = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnits(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);

            if(br.IsSuccess)
            {
                var brPortfolio = this.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);

                br.Merge(brPortfolio);
                IEnumerable<ProductionUnit> productionUnits = null;

                // If the portfolio load fails or returns null, portfolio filtering is skipped and
                // every unit of the context goes on to the next filter.
                if (brPortfolio.IsSuccess && brPortfolio.Value != null)
                { 
                    // Keeps units whose Id is in the portfolio; context units A, B, C with
                    // portfolio B, C, D give B, C.
                    productionUnits = br.Value.Where((ProductionUnit item) => brPortfolio.Value.Exists((ProductionUnit portFolioItem) => GuidHelper.IsEqual(portFolioItem.Id, item.Id)));

                    if (!productionUnits.IsNullOrEmpty())
                    {
                        br.Value = productionUnits.ToList();
                    }
                    else
                    {
                        br.Value = new List<ProductionUnit>();
                    }
                }
               
                // The preference lookup runs twice for each item, once for the null check and once
                // for the mode.
                productionUnits = br.Value.Where(
                        item => UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(item.Id) != null
                        && UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(item.Id).BatchesManagementMode != BatchesManagementMode.None
                        && item.IsActive);

                // An empty result is replaced by a new list, so a successful result always carries
                // a non-null list.
                if (!productionUnits.IsNullOrEmpty())
                {
                    br.Value = productionUnits.ToList();
                }
                else
                {
                    br.Value = new List<ProductionUnit>();
                }



            }

            // On a failed first load, br is returned unfiltered with its failure.
            return br;
        }
    }
}
