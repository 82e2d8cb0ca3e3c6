/*
 * Lets the user move selected sows from a source batch into another batch of a production unit.
 * When the manager first runs, it loads the production units the user may pick from. These are the
 * farm's units that also appear in the user's portfolio, are active and have a batch management
 * mode other than None. It then chooses the navigation bar's unit if that unit is in the list,
 * otherwise the first one. The batch change command works out which batches every selected sow
 * could join and opens the target dialog with them. After OK, it reloads the source batch's sows
 * into a fresh current item. A navigation change switches the production unit and empties the
 * source batch and sow list.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Screen module whose current item is a UIToolsBatchChange holding the production unit, the
	/// source batch and its sows.
	/// </summary>
	public class ToolsBatchChangeModule : POInputItemModule<UIToolsBatchChange, ToolsBatchChange.UIToolsBatchChangeView>
	{
        /// <summary>
        /// Navigation bar commande
        /// </summary>
        public BatchNavigationManager CurrentNavigationManager { get; set; }

        /// <summary>
        /// Gets the preference indicator.
        /// </summary>
        /// <value>The preference indicator.</value>
        public PreferenceAverageValue PreferenceAverageValue { get { return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentItem.ProductionUnitId.Value); } }

        /// <summary>
        /// Gets the preference batches management.
        /// </summary>
        /// <value>The preference batches management.</value>
        public PreferenceBatchesManagement PreferenceBatchesManagement { get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId.Value); } }

		/// <summary>Initializes a new instance of the <see cref="ToolsBatchChangeModule"/> class.</summary>
		public ToolsBatchChangeModule()
		{
            // Holds the batches computed by the last command run; its contents are replaced on
            // each run and handed to the target dialog item.
            _batchesIntersect = new List<Batch>();

            CurrentNavigationManager = new BatchNavigationManager();
            // The navigation bar offers a production unit list only when the navigation context
            // has several breeding production units; otherwise it gets no right.
            CurrentNavigationManager.NavigationRightType = InstanceFor <NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit ?
                Lanlavik.Rights.RightType.List : Lanlavik.Rights.RightType.None;
            // Production unit changes made in the navigation bar are routed to
            // NavigationManager_ChangeExecute, which resets the current item.
            CurrentNavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);

            // The first execution of the manager builds the initial entity and picks its
            // production unit.
            Manager.FirstExecuted += new EventHandler<Windows.Data.ExecutedEventArgs>(Manager_FirstExecuted);
            Manager.MoveCurrentToFirst();
		}
		#region Properties
		public static readonly ViewCommandProperty<ToolsBatchChangeModule> BatchChangeCommandProperty =
			new ViewCommandProperty<ToolsBatchChangeModule>("BatchChangeCommand", BatchChangeCommandProperty_Execute, BatchChangeCommandProperty_CanExecute, Lanlavik.Windows.Input.CanExecuteTrigger.DependOn, new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

		/// <summary>
		/// With the DependOn trigger, these paths name the properties whose changes make the
		/// command re-evaluate CanExecute.
		/// </summary>
		[DependOn("CurrentItem.BatchIdSource")]
		[DependOn("CurrentItem.BatchSows.SelectionState")]
        public Lanlavik.Windows.Input.ViewCommand BatchChangeCommand
		{
			get { return GetValue(BatchChangeCommandProperty); }
		}
		#endregion
		#region Commands

		private static void BatchChangeCommandProperty_CanExecute(object sender, Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ToolsBatchChangeModule> e)
		{
            // Enabled only when a source batch is chosen and at least one sow is selected.
            e.CanExecute = !e.EntityView.CurrentItem.BatchIdSource.IsNullOrEmpty() && !e.EntityView.CurrentItem.BatchIdSource.IsNullOrEmpty()
                && e.EntityView.CurrentItem.BatchSows.SelectedItems.Count > 0;
		}

		private static void BatchChangeCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ToolsBatchChangeModule> e)
		{
            // Stays empty when no sow is selected or the schedule fails to load, which leads to
            // the "no target batch" message below.
            List<Batch> possibleBatchList = new List<Batch>();

            if (e.EntityView.CurrentItem.BatchSows.SelectedItems.Count > 0)
            {
                BatchDataProvider provider = e.EntityView.InstanceFor<BatchDataProvider>();

                // Recherche des batch possible pour les IO sélectionnée
                BusinessResult<BatchSchedule> brBatchSchedule = provider.LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.CurrentItem.ProductionUnitId.GetValueOrDefault());
                if (brBatchSchedule.IsSuccess)
                {
                    possibleBatchList.AddRange(brBatchSchedule.Value.Batches);

                    // The source batch is removed so it is never offered as a target.
                    possibleBatchList.RemoveAll(item => item.Id.IsEqual(e.EntityView.CurrentItem.BatchIdSource.Value));

                    foreach (ToolsBatchChange.BatchSowView item in e.EntityView.CurrentItem.BatchSows.SelectedItems)
                    {
                        List<Batch> possibleBatchs = BatchRule.LoadPossibleBatchesBreedingEvent(
                            new BatchBreedingEventParams()
                            {
                                Id = item.BreedingEventId,
                                BatchId = item.BatchId,
                                CoveringDate = item.CoveringDate,
                                FarrowingDate = item.FarrowingDate,
                                WeaningDate = item.WeaningDate
                            },
                            brBatchSchedule.Value);

                        // Each selected sow narrows the list to batches allowed for all sows so
                        // far, using Batch equality. For example, with candidates A, B, C, where
                        // sow 1 allows A and B and sow 2 allows B and C, only B remains.
                        possibleBatchList = possibleBatchList.Intersect(possibleBatchs).ToList();
                    }

                    // Stores the result on the module so the dialog item can carry it.
                    e.EntityView._batchesIntersect.Clear();
                    e.EntityView._batchesIntersect.AddRange(possibleBatchList);
                }
            }

            // With no common target batch, a message is shown and the dialog is not opened.
            if (possibleBatchList.Count == 0)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Core.Breeding.Batches.ToolsBatchChangeForm.NotBatchIdTarget"),
                     System.Windows.MessageBoxButton.OK);
                return;
            }

            // The dialog item carries the unit, the source batch, the candidate batches and,
            // below, the entities of the selected sows.
            UIToolsBatchChangeTarget targetItem = new UIToolsBatchChangeTarget { ProductionUnitId = e.EntityView.CurrentItem.ProductionUnitId.GetValueOrDefault(), BatchIdSource = e.EntityView.CurrentItem.BatchIdSource.Value, BatchesIntersect = e.EntityView._batchesIntersect };

            foreach (ToolsBatchChange.BatchSowView sow in e.EntityView.CurrentItem.BatchSows.SelectedItems)
            {
                targetItem.BatchSows.Add(sow.Entity);
            }

            // Opens the target batch dialog modally; only an OK result triggers the refresh.
            var result = ToolsBatchChangeTargetFormProxy.Instance.ShowDialog(targetItem);
            if (result == Windows.DialogResult.OK)
            {
                // Reloads the source batch's sows from the batch service so the screen reflects
                // the state after the change.
                BusinessResult<List<BatchSow>> brBatchSow = ServiceProviderHelper<IBatchService>.Instance.LoadBatchSow(e.EntityView.CurrentItem.ProductionUnitId.GetValueOrDefault(), e.EntityView.CurrentItem.BatchIdSource.GetValueOrDefault());
                // If the reload fails, the current item is left as it was.
                if (e.EntityView.CheckBusinessResult(brBatchSow))
                {
                    UIToolsBatchChange uiTool = new UIToolsBatchChange();
                    uiTool.ProductionUnitId = e.EntityView.CurrentItem.ProductionUnitId.GetValueOrDefault();
                    uiTool.BatchIdSource = e.EntityView.CurrentItem.BatchIdSource;
                    uiTool.BatchSows = brBatchSow.Value;
                    // A new item replaces the current one rather than editing it, and its sow list
                    // is then positioned on its first row.
                    e.EntityView.Manager.MoveCurrentTo(uiTool);
                    e.EntityView.CurrentItem.BatchSows.MoveCurrentToFirst();
                }
            }
		}

        #endregion

        #region Commands Navigation

        private List<Batch> _batchesIntersect;

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
            // The flag is toggled rather than set, so every change flips its value.
            ProductionUnitChanged = !ProductionUnitChanged;

            // Met l'item courant en mode "édition" de manière à empêcher l'initialisation des données de l'item courant dans la méthode OnCurrentItemChanged
            CurrentItem.BeginEdit();
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // The source batch and sows belong to the previous unit, so they are cleared. This
            // also disables the batch change command until a new batch and selection are made.
            CurrentItem.BatchIdSource = null;
            CurrentItem.BatchSows.Clear();
        }

        /// <summary>
        /// If loading fails or returns no unit, the new entity keeps its default production unit.
        /// The navigation manager is still synced with it.
        /// </summary>
        private void Manager_FirstExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            BusinessResult<List<ProductionUnit>> br = this.LoadProductionUnits();

            CurrentEntity = new UIToolsBatchChange();
            // Le choix de l'élevage dans la barre de navigation est pris en compte
            if (br.IsSuccess && br.Value != null && br.Value.Count > 0)
            {
                if (br.Value.FindAll(item => item.Id.IsEqual(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault())).Count > 0)
                {
                    CurrentEntity.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
                }
                else
                {
                    CurrentEntity.ProductionUnitId = br.Value[0].Id;
                }
            }

            CurrentNavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;
        }

        /// <summary>
        /// Returns the farm's production unit result, narrowed in place to portfolio members that
        /// are active and batch-managed. A failed farm load is returned unchanged.
        /// </summary>
        private BusinessResult<List<ProductionUnit>> LoadProductionUnits()
        {
            BusinessResult<List<ProductionUnit>> br = base.InstanceFor<FarmDataProvider>().LoadProductionUnits(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext);
            if (br.IsSuccess)
            {
                BusinessResult<List<ProductionUnit>> brPU = InstanceFor<PortFolioDataProvider>().LoadProductionUnitsOfPortFolio(
                    InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext,
                    UserContext.Current.Id,
                    UserContext.Current.Profile.Id);
                
                // The portfolio result is merged into the farm result. The list is filtered to
                // portfolio units only when the portfolio load succeeded with a value.
                br.Merge(brPU);
                // Merge le portefeuille avec la liste des élevages de l'exploitation
                if (brPU.IsSuccess && brPU.Value != null)
                    br.Value = br.Value.Where(item => brPU.Value.Exists(portFolioItem => portFolioItem.Id.IsEqual(item.Id))).ToList();

                // Suppression  des PU qui ne sont pas gerées en lot
                List<ProductionUnit> result = new List<ProductionUnit>();
                PreferenceBatchesManagement preferenceBatchesManagement = new PreferenceBatchesManagement();
                foreach (ProductionUnit pu in br.Value)
                {
                    preferenceBatchesManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(pu.Id);
                    // Units without batch preferences, or with mode None, are dropped, as are
                    // inactive ones.
                    if (pu.IsActive && preferenceBatchesManagement != null && preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
                        result.Add(pu);
                }
                // The filtered units replace the list contents inside the same result object that
                // is returned.
                br.Value.Clear();
                br.Value.AddRange(result);
            }
            return br;
        }

		#endregion
	}
}
