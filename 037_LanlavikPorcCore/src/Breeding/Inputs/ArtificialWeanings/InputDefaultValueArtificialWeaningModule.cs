using System;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputDefaultValueArtificialWeaning;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Module class for InputDefaultValueArtificialWeaningModule.
    /// </summary>
    public class InputDefaultValueArtificialWeaningModule
        : POInputItemModule<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView>
    {
        #region Rights

        /// <summary>
        /// Gets the BatchRightType right.
        /// </summary>
        /// <value></value>
        [DependOn("CurrentItem.WeaningDate")]
        public RightType BatchRightType
        {
            get
            {
                //On évite d'exécuter les contrôles lorsqu'on n'utilise pas les lots.
                if (this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                    return RightType.None;

                // Batch management is on but there is no weaning date yet, so the batch is shown
                // but cannot be edited.
                if (!this.CurrentItem.WeaningDate.HasValue)
                    return RightType.ReadOnly;

                return RightType.Full;
            }
        }
        #endregion Rights

        #region Preferences

        /// <summary>
        /// Gets the input production unit preference.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // The Value access throws if the navigation context has no production unit. All
                // three preference getters need one.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Gets the Batches common preference.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Gets the AverageValue preference.
        /// </summary>
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #endregion Preferences

        #region Methodes

        /// <summary>
        /// Initializes the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Initialize(DefaultValueArtificialWeaning entity)
        {
            // This swaps in the entity supplied by the parent module instead of the one loaded by
            // this module.
            this.CurrentEntity = entity;
        }

        #endregion Methodes

        #region IProvider<T> Members

        /// <summary>The object description of the module.</summary>
        public static readonly ObjectDescription<InputDefaultValueArtificialWeaningModule> InputDefaultValueArtificialWeaningModuleDescription = new ObjectDescription<InputDefaultValueArtificialWeaningModule>(ObjectScope.SingleByType);

        #endregion IProvider<T>

        #region Constructors

        // The module whose handlers are currently attached to the static view descriptors.
        private static InputDefaultValueArtificialWeaningModule lastInstance;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDefaultValueArtificialWeaningModule"/> class.
        /// </summary>
        public InputDefaultValueArtificialWeaningModule()
            : base(Windows.Data.UIModuleBaseOptions.ReadOnly)
        {
            // These handlers are attached to static view descriptors, so the handlers of the
            // previously constructed module are detached before this instance adds its own.
            InputDefaultValueArtificialWeaningModule previous = lastInstance;
            if (previous != null)
            {
                DefaultValueArtificialWeaningView.DefaultValueArtificialWeaningViewInstance.Initialized -= previous.DefaultValueArtificialWeaningViewInstance_Initialized;
                DefaultValueArtificialWeaningView.WeaningDateProperty.Changing -= previous.WeaningDateProperty_Changing;
                DefaultValueArtificialWeaningView.WeaningDateProperty.Changed -= previous.WeaningDateProperty_Changed;
                DefaultValueArtificialWeaningView.WeanedAverageWeightProperty.Changing -= previous.WeanedAverageWeightProperty_Changing;
            }
            lastInstance = this;
            DefaultValueArtificialWeaningView.DefaultValueArtificialWeaningViewInstance.Initialized += this.DefaultValueArtificialWeaningViewInstance_Initialized;
            DefaultValueArtificialWeaningView.WeaningDateProperty.Changing += this.WeaningDateProperty_Changing;
            DefaultValueArtificialWeaningView.WeaningDateProperty.Changed += this.WeaningDateProperty_Changed;
            DefaultValueArtificialWeaningView.WeanedAverageWeightProperty.Changing += this.WeanedAverageWeightProperty_Changing;
        }

        #endregion Constructors

        #region Private delegates

        #region EntityInstancePropertyInitialized

        // <summary>Handles the Initialized event of the DefaultValueArtificialWeaningViewInstance control.</summary>
        // <param name="sender">The source of the event.</param>
        // <param name="e">The event data.</param>
        private void DefaultValueArtificialWeaningViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView> e)
        {
            // Each view created for this module shares the module's navigation context, which the
            // batch lookups depend on.
            e.EntityView.CurrentNavigationContext = CurrentNavigationContext;
        }

        #endregion EntityInstancePropertyInitialized

        #region WeaningDateProperty

        // <summary>Handles the Changing event of the WeaningDateProperty control.</summary>
        // <param name="sender">The source of the event.</param>
        // <param name="e">The event data.</param>
        // <remarks>Seule la valeur par défaut du lot est récupérée. Donc, en cas de changement de lot, après la saisie d'une date de sevrage, il faut re-saisir la date de sevrage pour mettre à jour la valeur par défaut du lot.</remarks>
        private void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> e)
        {
            // This validates the proposed date before it is accepted. It asks for the default
            // batch with the proposed value, not the current one, so a date with no valid batch
            // can be refused. Only the batch default is looked up. If the batch changes after the
            // date is entered, the date must be entered again to refresh it.
            e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(
                this,
                UserContext.Current.Specification.Id,
                this.CurrentNavigationContext.ProductionUnitId.Value,
                null,
                null,
                e.ProposedValue,
                BreedingEventKind.Transaction,
                BreedingEventNature.ArtificialWeaning,
                e.EntityView.BatchId,
                null,
                this.PreferenceBatchesManagement.BatchesManagementMode,
                this.PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country)
                );
        }

        // <summary>Handles the Changed event of the WeaningDateProperty control.</summary>
        // <param name="sender">The source of the event.</param>
        // <param name="e">The event data.</param>
        private void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> e)
        {
            // After the change, the same lookup runs again with the accepted date to get the batch
            // to assign. Its arguments must stay in step with the Changing handler, or the check
            // and the assignment could disagree.
            BusinessResult<Guid?> batchId = BatchHelper.GetDefaultBatch(
                this,
                UserContext.Current.Specification.Id,
                this.CurrentNavigationContext.ProductionUnitId.Value,
                null,
                null,
                e.CurrentValue,
                BreedingEventKind.Transaction,
                BreedingEventNature.ArtificialWeaning,
                e.EntityView.BatchId,
                null,
                this.PreferenceBatchesManagement.BatchesManagementMode,
                this.PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country);
            // The batch is overwritten only on success. A failed lookup keeps the batch that was
            // already there, which could be null.
            if (batchId.IsSuccess)
            {
                e.EntityView.BatchId = batchId.Value;
            }
        }

        #endregion WeaningDateProperty

        #region WeanedAverageWeightProperty

        // <summary>Handles the Changing event of the WeanedAverageWeightProperty control.</summary>
        // <param name="sender">The source of the event.</param>
        // <param name="e">The event data.</param>
        private void WeanedAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, decimal?> e)
        {
            // This checks the proposed weight against the configured limit preference before it is
            // stored.
            e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckWeanedWeight(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceLimit, true));
        }

        #endregion WeanedAverageWeightProperty

        #endregion Private delegates
    }
}
