/*
 * Drives the gestation-flow results filter, switching its fields between batch-based and
 * batch-free filtering according to the batch-management preference of the selected production
 * unit. A private lookup reads that preference from the current item's production unit, and two
 * public rights derive opposing Modify/Nothing values from it. When navigation selects another
 * unit, a handler asks the gestation-flow service for initial values and copies covering-period or
 * batch fields depending on whether the mode flipped. Validation passes the edited filter and
 * current mode to a business rule, and the navigation handler is attached only by Initialize.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    public class FilterGestationFlowModule : POFilterBreedingNavigationModule<FilterGestationFlow, FilterGestationFlowView>
    {
        #region Dependency properties

        /// <summary>
        /// Yields null when there is no current item or its unit id is empty; the two rights treat
        /// that null as no right.
        /// </summary>
        [DependOn("CurrentItem.ProductionUnitId")]
        private PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                if (CurrentItem == null || CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return null;

                return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId);
            }
        }

        /// <summary>
        /// Droit pour la gestion des lots
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchManagementRightType
        {
            get
            {
                // Modify only when a preference exists with a mode other than NoBatchManagement,
                // so both rights are Nothing until a unit with a preference is chosen.
                if (PreferenceBatchesManagement == null || PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NoBatchManagement)
                    return RightType.Nothing;

                return RightType.Modify;
            }
        }

        /// <summary>
        /// Droit pour la gestion sans lot
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType NoBatchManagementRightType
        {
            get
            {
                // Mirror of the batch right: with a known preference exactly one of the two rights
                // is Modify.
                if (PreferenceBatchesManagement == null || PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NoBatchManagement)
                    return RightType.Nothing;

                return RightType.Modify;
            }
        }

        #endregion Dependency properties

        #region Object description

        /// <summary>
        /// Object description.
        /// </summary>
        public static readonly ObjectDescription<FilterGestationFlowModule> Description = new ObjectDescription<FilterGestationFlowModule>(ObjectScope.Session);

        #endregion Object description

        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public FilterGestationFlowModule()
        {
            // Treatment of the Validating event for the FilterGestationFlow instance
            FilterGestationFlowView.FilterGestationFlowViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterGestationFlow, FilterGestationFlowView>>(FilterGestationFlowViewInstance_Validating);
        }

        #endregion Constructors

        #region Events methods

        /// <summary>
        /// Treatment of the Validating event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Instance concerned.</param>
        private void FilterGestationFlowViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterGestationFlow, FilterGestationFlowView> e)
        {
            // The rule receives the entity being edited and the current unit's mode, and its
            // result is reported back through the entity view.
            e.EntityView.CheckBusinessResult(GestationFlowRule.CheckFilterGestationFlow(e.EntityView.UpdatingEntity, PreferenceBatchesManagement.BatchesManagementMode));
        }

        #endregion Events methods

        #region Initialize methods

        /// <summary>
        /// Initialize the module.
        /// </summary>
        /// <param name="module">Module to initialize.</param>
        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);
            // From here on, each production-unit change made through navigation reconfigures the
            // filter through the handler below.
            NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
        }

        /// <summary>
        /// Treatment of the Navigation Manager ChangeExecute event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event parameters</param>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // Begin modification
            CurrentItem.BeginEdit();

            //Store the current batch management mode
            bool previousBatchManagement = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NoBatchManagement;

            // Modification of the production unit
            CurrentItem.ProductionUnitId = (Guid)e.ProductionUnit;
            // Flipping the flag always changes its value, so properties declared DependOn
            // ProductionUnitChanged are reevaluated; the previous mode had to be read before
            // ProductionUnitId was assigned, because the preference is looked up from that id.
            ProductionUnitChanged = !ProductionUnitChanged;

            // Initialize the filter for the new production unit
            FilterGestationFlow filter = CloneableManager.DeepCopy<FilterGestationFlow>(CurrentItem.UpdatingEntity);
            // The service works on a deep copy, so the current item keeps its values until fields
            // are copied below; the preference passed is the one for the event's unit.
            BusinessResult<FilterGestationFlow> result = ServiceProviderHelper<IGestationFlowService>.Instance.InitFilter(UserContext.Current.Specification.Id,
                                                            BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value), filter);

            CheckBusinessResult(result);

            // Example: the old unit managed batches (previous true) and the new one uses
            // NoBatchManagement (false); the values differ, so covering-period fields are loaded
            // and batch fields cleared.
            if (previousBatchManagement != (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NoBatchManagement))
            {
                //Mettre les valeurs par defaut sur la periode et l'année reprise par le gestionnaire de lot
                if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NoBatchManagement)
                {
                    //Mise à jour des periodes, lot, année de campagne
                    CurrentItem.LastCoveringDate = result.Value.LastCoveringDate;
                    CurrentItem.CoveringGroupNumber = result.Value.CoveringGroupNumber;
                    CurrentItem.BatchId = null;
                    CurrentItem.BatchesNumber = null;
                }
                else
                {
                    //Mise à jour des periodes, lot, année de campagne
                    CurrentItem.LastCoveringDate = null;
                    CurrentItem.CoveringGroupNumber = null;
                    // Reverse switch: covering-period fields are emptied and BatchId and
                    // BatchesNumber come from the service result.
                    CurrentItem.BatchId = result.Value.BatchId;
                    CurrentItem.BatchesNumber = result.Value.BatchesNumber;
                }
            }
            else
            {
                // Same mode as before: BatchId is cleared and LastCoveringDate refreshed, while
                // CoveringGroupNumber and BatchesNumber keep their values.
                CurrentItem.BatchId = null;
                CurrentItem.LastCoveringDate = result.Value.LastCoveringDate;
            }
        }

        /// <summary>
        /// Clear filters.
        /// </summary>
        protected override void OnClearFilters()
        {
            // The entity's production unit goes back to the navigation manager, and the flag is
            // flipped so the dependent rights are reevaluated before the base clears the filters.
            NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;
            ProductionUnitChanged = !ProductionUnitChanged;
            base.OnClearFilters();
        }

        #endregion Initialize methods
    }
}
