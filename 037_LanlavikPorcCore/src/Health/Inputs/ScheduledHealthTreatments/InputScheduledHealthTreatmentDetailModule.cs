using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Classe représentant le module de vue détaillée de la saisie des traitements programmés de santé.
    /// </summary>
    public class InputScheduledHealthTreatmentDetailModule : POInputListModule<ScheduledHealthTreatment, ScheduledHealthTreatmentView>
    {
        /// <summary>
        /// Description du module d'ajout de la vue détaillée de la saisie des traitements programmés de santé.
        /// </summary>
        public static readonly ObjectDescription<InputScheduledHealthTreatmentDetailModule> InputScheduledHealthTreatmentDetailModuleDescription = new ObjectDescription<InputScheduledHealthTreatmentDetailModule>(ObjectScope.Module);


        #region Constantes

        /// <summary>
        /// Description de la propriété "ShowOnlySelectedItems"
        /// </summary>
        public static readonly ViewBase<ListOfEntities<ScheduledHealthTreatment>>.ViewValueProperty<InputScheduledHealthTreatmentDetailModule, bool> ShowOnlySelectedItemsProperty =
            new ViewBase<ListOfEntities<ScheduledHealthTreatment>>.ViewValueProperty<InputScheduledHealthTreatmentDetailModule, bool>("ShowOnlySelectedItems");

        #endregion Constantes

        #region Propriétés

        /// <summary>
        /// Gets the preference input farm.
        /// </summary>
        /// <value>The preference input farm.</value>
        public PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
            }
        }


        /// <summary>
        /// Gets the preference input production unit.
        /// </summary>
        /// <value>The preference input production unit.</value>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Throws when the navigation context has no production unit, since Value is read
                // on a null ProductionUnitId; the lookup module uses GetValueOrDefault instead.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }


        /// <summary>
        /// Gets the preference batches management.
        /// </summary>
        /// <value>The preference batches management.</value>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }


        /// <summary>
        /// Gets the preference health production unit.
        /// </summary>
        /// <value>The preference health production unit.</value>
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                return PreferenceHealthContext.DefaultContext.GetPreferenceHealthProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }


        /// <summary>
        /// Retourne true si la gestion des bandes est activée sinon valeur false.
        /// </summary>
        /// <value>Le drapeau activation/désactivation gestion des bandes.</value>
        public RightType BatchRightType
        {
            get
            {
                // Any batch mode other than Unmanaged counts as active, so the batch columns are
                // shown for every managed mode.
                bool batchActive = this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Unmanaged;
                return RightTypeHelper.VisibilityToRightType(batchActive);
            }
        }


        /// <summary>
        /// Retourne ou définit le drapeau spécifiant si la liste des reproducteurs ne doit contenir que les reproducteurs sélectionnés.
        /// </summary>
        /// <value>Le drapeau définissant si la liste des reproducteurs ne doit contenir que les reproducteurs sélectionnés.</value>
        public bool ShowOnlySelectedItems
        {
            get
            {
                return this.GetValue<bool>(ShowOnlySelectedItemsProperty);
            }
            set
            {
                this.SetValue(ShowOnlySelectedItemsProperty, value);
            }
        }


        #endregion Propriétés

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="InputScheduledHealthTreatmentDetailModule"/> class.
        /// </summary>
        public InputScheduledHealthTreatmentDetailModule()
            : base(POModuleOptions.CannotAdd, UIModuleBaseOptions.ReadOnly)
        {
        }


        #endregion

        #region Méthodes

        private void BreedersProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ScheduledHealthTreatmentDetailView> e)
        {
            // With the flag off every breeder passes; with it on only rows whose IsSelected is
            // true stay in the list.
            e.Accept = ShowOnlySelectedItems ? e.EntityView.IsSelected : true;
        }


        /// <summary>
        /// Appelée lors du changement de valeur de la propriété ShowOnlySelectedItemsProperty.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">L'objet représentant les données passées par l'évènement.</param>
        private void ShowOnlySelectedItemsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<ScheduledHealthTreatment>, InputScheduledHealthTreatmentDetailModule, bool> e)
        {
            // The selected ids are captured before Refresh because refreshing the list can rebuild
            // the detail views and lose their IsSelected state.
            var itemsSelected = e.EntityView.CurrentItems.CurrentItem.Breeders.Where(item => item.IsSelected).Select(item => item.BreederId).ToList();
            e.EntityView.CurrentItems.CurrentItem.Breeders.Refresh();

            // Selection is restored by BreederId, so a breeder keeps its tick across the refresh
            // even when its view instance changes.
            foreach (ScheduledHealthTreatmentDetailView detailView in e.EntityView.CurrentItems.CurrentItem.Breeders)
            {
                // Only sets IsSelected to true; rows that were not selected are left as the
                // refresh produced them.
                if (itemsSelected.Any(item => GuidHelper.IsEqual(item, detailView.BreederId)))
                {
                    detailView.IsSelected = true;
                }
            }
        }


        /// <summary>
        /// Lors de l'initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Subscribed before the filter and notifier handlers; Manager_SaveExecuted reads
            // CurrentItems.CurrentItem without a null check, so a save needs a current item.
            Manager.SaveExecuted += this.Manager_SaveExecuted;

            // The PreviewFilter handler is attached to the static BreedersProperty, so it fires
            // for every ScheduledHealthTreatmentView list, not only this module's.
            ScheduledHealthTreatmentView.BreedersProperty.PreviewFilter += this.BreedersProperty_PreviewFilter;
            ShowOnlySelectedItemsProperty.Changed += ShowOnlySelectedItemsProperty_Changed;

            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription)
                          .Notified += AddThird_Notified;
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription)
                .Notified += AddHealthReason_Notified;
        }


        /// <summary>
        /// Appelée lors de la sauvegarde des données du module.
        /// </summary>
        /// <param name="addedEntities">Les entités ajoutées.</param>
        /// <param name="updatedEntities">Les entités modifiées.</param>
        /// <param name="deletedEntities">Les entités supprimées.</param>
        /// <returns>Le résutat de l'opération.</returns>
        protected override Lanlavik.Data.BusinessResult<IList<ScheduledHealthTreatment>> Save(IList<ScheduledHealthTreatment> addedEntities, IList<ScheduledHealthTreatment> updatedEntities, IList<ScheduledHealthTreatment> deletedEntities)
        {
            Lanlavik.Data.BusinessResult<IList<ScheduledHealthTreatment>> result = new Lanlavik.Data.BusinessResult<IList<ScheduledHealthTreatment>>()
            {
                Value = new List<ScheduledHealthTreatment>()
            };

            // All five reference lists are loaded and merged first, so any load failure marks the
            // result as failed and the treatment check below is skipped.
            var veterinaryProducts = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
            result.Merge(veterinaryProducts);
            var therapeuticClasses = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClasses();
            result.Merge(therapeuticClasses);
            var healthReasons = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
            result.Merge(healthReasons);
            Lanlavik.Data.BusinessResult thirdResult;
            // Contacts are limited to the current farm; FarmId.Value throws when the navigation
            // context has no farm.
            var thirdBusinessResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(new ThirdParam() { FarmId = this.CurrentNavigationContext.FarmId.Value }, out thirdResult);
            result.Merge(thirdResult);
            var healthUnits = InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnits();
            result.Merge(healthUnits);

            // Only the first added entity is checked; with no added entities, or after a load
            // failure, the result holds just the merged load outcomes.
            if (result.IsSuccess
                && addedEntities.IsNotNullOrEmpty())
            {
                // The treatment date is set to the scheduled date before the check, so the rule
                // validates the treatment as if given on its scheduled day.
                addedEntities[0].TreatmentDate = addedEntities[0].ScheduledDate;
                var loadResult = HealthTreatmentRule.CheckHealthTreatment(addedEntities[0], veterinaryProducts.Value.ToList(), therapeuticClasses.Value.ToList(), healthReasons.Value.ToList(), thirdBusinessResult.ToList(), healthUnits.Value.ToList());
                result.Merge(loadResult);
            }

            // Checked before returning so the caller gets the same result whether it succeeded or
            // failed.
            this.CheckBusinessResult(result);
            return result;
        }


        /// <summary>
        /// Méthode event d'ajout d'un tiers.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">L'objet représentant les données passées par l'évènement.</param>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (this.CurrentItems.CurrentItem != null
                  && e.PropertyCaller != null)
            {
                // An added contact is placed in the field that opened the creation screen, and
                // only when its type fits that field.
                if (e.PropertyCaller == ScheduledHealthTreatmentView.OperatorThirdIdProperty)
                {
                    // The operator may be a breeder or a non-breeding contact.
                    if (e.Value.ThirdType == ThirdType.Breeder || e.Value.ThirdType == ThirdType.NonBreedingThird)
                    {
                        // BeginEdit comes before the assignment so the change is tracked and can
                        // be saved or cancelled.
                        this.CurrentItems.CurrentItem.BeginEdit();
                        this.CurrentItems.CurrentItem.OperatorThirdId = e.Value.Id;
                    }
                }
                else if (e.PropertyCaller == ScheduledHealthTreatmentView.PrescriberThirdIdProperty)
                {
                    // The prescriber must be a breeder contact that also holds the veterinarian
                    // function; otherwise the new contact is not assigned.
                    if (e.Value.ThirdType == ThirdType.Breeder
                        && e.Value.ThirdFunctions.Contains(ThirdFunction.Veterinarian))
                    {
                        this.CurrentItems.CurrentItem.BeginEdit();
                        this.CurrentItems.CurrentItem.PrescriberThirdId = e.Value.Id;
                    }
                }
            }
        }


        /// <summary>
        /// Evènement notifiant qu'un motif a été ajouté.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">Les données liées à l'évènement.</param>
        private void AddHealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
        {
            if (this.CurrentItems.CurrentItem != null
                && e.PropertyCaller != null)
            {
                // Unlike contacts, any added reason is applied to HealthReasonId whatever property
                // opened the creation screen.
                this.CurrentItems.CurrentItem.BeginEdit();
                this.CurrentItems.CurrentItem.HealthReasonId = e.Value.Id;
            }
        }


        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            foreach (var breeder in this.CurrentItems.CurrentItem.Breeders)
            {
                breeder.BeginEdit();
                // Copies the on-screen selection flag into IsSelect after saving so the stored
                // flag matches what the user ticked.
                breeder.IsSelect = breeder.IsSelected;
            }
        }


        public string TitleList
        {
            get
            {
                if (this.CurrentItems != null && this.CurrentItems.CurrentItem != null)
                {
                    // A null IsBreeder counts as false, so the title falls back to the piglet
                    // list.
                    if (this.CurrentItems.CurrentItem.IsBreeder.GetValueOrDefault())
                    {
                        return ApplicationResources.Instance.GetString("Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.BreederList");
                    }
                }
                return ApplicationResources.Instance.GetString("Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.PigletList");
            }
        }


        #endregion
    }
}
