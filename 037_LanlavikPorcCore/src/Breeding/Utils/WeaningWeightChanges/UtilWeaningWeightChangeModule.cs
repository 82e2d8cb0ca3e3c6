using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.UtilWeaningWeightChange;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Module d'interface utilisateur UtilWeaningWeightChangeModule
    /// </summary>
    public class UtilWeaningWeightChangeModule : POInputItemModule<Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.WeaningWeightChange, WeaningWeightChangeView>
    {
        //==========================================
        // Constructeur
        //==========================================

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static UtilWeaningWeightChangeModule()
        {
            // These are static view properties, so the handlers are added once for every module
            // and work on the view that raised the event.
            WeaningWeightChangeView.WeanedWeightProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.WeaningWeightChange, WeaningWeightChangeView, System.Nullable<decimal>>>(WeanedWeightProperty_Changing);

            WeaningWeightChangeView.WeaningWeightChangeViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.WeaningWeightChange, WeaningWeightChangeView>>(WeaningWeightChangeViewInstance_Validating);
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public UtilWeaningWeightChangeModule()
        {
            // The handlers are wired before MoveCurrentToFirst so that the first execution already
            // creates the entity and sets its production unit.
            Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
            ((UIModuleManager)Manager).SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
            Manager.MoveCurrentToFirst();
        }

        /// <summary>
        /// Evénement survenant lors d'une modification de la propriété WeanedWeightProperty
        /// </summary>
        static void WeanedWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.WeaningWeightChange, WeaningWeightChangeView, System.Nullable<decimal>> e)
        {
            // The proposed weight is checked against the configured preference limits before it is
            // accepted; true is passed to the rule as a flag whose meaning lies in
            // CheckWeanedWeight.
            e.EntityView.CheckBusinessResult(Breeding.Inputs.Weanings.BreedingWeaningRule.CheckWeanedWeight(e.ProposedValue,
                                                                                               UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit, true));
        }

        /// <summary>
        /// Evénement survenant lors d'une validation de l'instance de la entity view WeaningWeightChangeView
        /// </summary>
        static void WeaningWeightChangeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.WeaningWeightChange, WeaningWeightChangeView> e)
        {
            var module = e.EntityView.Module as UtilWeaningWeightChangeModule;
            if (module == null)
                return;

            // Whole-entity validation depends on whether batches are managed, because the batch
            // field only applies then.
            e.EntityView.CheckBusinessResult(WeaningWeightChangeRule.Check(e.EntityView.UpdatingEntity, module.BatchesManagement));
        }

        /// <summary>
        /// Préférence de gestion des batches
        /// </summary>
        private Preferences.PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                // With no current item or no production unit there are no batch preferences to
                // look up, so null stands for unavailable.
                if (this.CurrentItem == null || Lanlavik.GuidHelper.IsNullOrEmpty(this.CurrentItem.ProductionUnitId))
                {
                    return null;
                }
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitId);
            }
        }
        //==========================================
        // Events
        //==========================================  

        #region Manager

        /// <summary>
        /// Evénement survenant lors de la première exécution 
        /// </summary>
        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            //Ajout de la production
            this.CurrentEntity = new WeaningWeightChange();
            
            // Reads Value directly, so this throws if the navigation context has no production
            // unit when the module first runs.
            this.CurrentEntity.ProductionUnitId = this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
        }

        /// <summary>
        /// Evénement survenant lors de la fonction Manager.Save
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Save reports failure unless the user confirms and the service call succeeds, so
            // cancelling the dialog leaves the save unsuccessful.
            e.Success = false;

            BusinessResult businessResultUpdateBreedingWeaningWeight = new BusinessResult();
            // Only an OK answer runs the update; any other result skips the service call and keeps
            // e.Success false.
            if (Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.Utils.WeaningWeightChanges.UtilWeaningWeightChangeForm.ConfirmChangeWeanedWeight") == System.Windows.MessageBoxResult.OK)
            {
                    // On modifie la table Production des sisonnés sur laquelle est stockés le poids de sevrage
                    businessResultUpdateBreedingWeaningWeight = Lanlavik.ServiceModel.ServiceProviderHelper<IWeaningWeightChangeService>.Instance.UpdateBreedingWeaningWeight(this.CurrentEntity);           

                // Errors from the service are surfaced to the user before the success flag is
                // copied.
                this.CheckBusinessResult(businessResultUpdateBreedingWeaningWeight);

                // The save succeeds exactly when the service's business result does.
                e.Success = businessResultUpdateBreedingWeaningWeight.IsSuccess;
            }      
        }

        /// <summary>
        /// Rubrique productionUnit : Droit d'accès au champ
        /// </summary>
        public Lanlavik.Rights.RightType ProductionUnitIdRightType
        {
            get
            {
                // The production unit field is editable only when navigation offers several
                // breeding production units; with one, it stays fixed to the navigation value.
                if (!this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
                {
                    return RightType.Denied;
                }
                return RightType.Update;
            }
        }

        /// <summary>
        /// Rubrique batchId : Droit d'accès au champ
        /// </summary>
        [DependOn("CurrentItem.ProductionUnitId")]
        public Lanlavik.Rights.RightType BatchIdRightType
        {
            get
            {
                // The batch field is denied both when preferences are unavailable and when the
                // mode is NotSupported; DependOn refreshes this whenever the production unit
                // changes.
                if (this.PreferenceBatchesManagement == null || this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NotSupported)
                {
                    return RightType.Denied;
                }
                return RightType.Update;
            }
        }

        /// <summary>
        /// Indique si la gestion des batches est activée pour la production configurée
        /// </summary>
        /// <returns>true si la gestion des batches est activée. false sinon</returns>
        public bool BatchesManagement
        {
            // Mirrors the rule of BatchIdRightType: true exactly when the batch field is editable.
            get { return this.PreferenceBatchesManagement != null && this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NotSupported; }
        }        
        #endregion
    }
}
