/*
 * Drives an input form for default covering values, binding a DefaultValueBreedingCovering entity
 * to its view and keeping the view's fields consistent. Static handlers are registered once for
 * the view type, and each one forwards the event to the module instance that owns the view that
 * raised it, so per-module state such as CurrentNavigationContext comes from the right module.
 * Entering any boar clears the boar breed. A covering date change is first checked and then used
 * to compute the default batch. A localization with a single place is refused. Initialize must
 * receive the entity before the "added" notifiers can write into CurrentItem, and the rights
 * properties derive field visibility from production-unit preferences and the current values.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Porc.Core.Common.Modules;



using iw = Lanlavik.Windows;
using bo = Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using twi = Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputDefaultValueBreedingCovering;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	/// <summary>
	/// CurrentItem, CurrentEntity, CurrentNavigationContext, InstanceFor and CheckBusinessResult
	/// are not declared here, so they come from the POInputItemModule base chain, which is typed on
	/// the entity and its view.
	/// </summary>
	public class InputDefaultValueBreedingCoveringModule : POInputItemModule<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView>
	{
        #region Construction

	    /// <summary>
        /// Description of <see cref="InputDefaultValueBreedingCoveringModule"/> class.
        /// </summary>
        public static readonly ObjectDescription<InputDefaultValueBreedingCoveringModule> InputDefaultValueBreedingCoveringModuleDescription = new ObjectDescription<InputDefaultValueBreedingCoveringModule>(ObjectScope.New);

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InputDefaultValueBreedingCoveringModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static InputDefaultValueBreedingCoveringModule()
        {
            // These handlers are attached in the static constructor, so they are registered once
            // for the type and are shared by every instance. They need only the view that raised
            // the event.
            LookupBreedModule.LookupEvents[twi.DefaultValueBreedingCoveringView.BoarBreedIdProperty].Initialize += BoarBreedLookup_Initialize;

            //Boar
            twi.DefaultValueBreedingCoveringView.BoarId1Property.Changed += BoarIdProperty_Changed;
            // All four boar slots share one handler, so selecting a boar in any slot clears the
            // breed in the same way.
            twi.DefaultValueBreedingCoveringView.BoarId2Property.Changed += BoarIdProperty_Changed;
            twi.DefaultValueBreedingCoveringView.BoarId3Property.Changed += BoarIdProperty_Changed;
            twi.DefaultValueBreedingCoveringView.BoarId4Property.Changed += BoarIdProperty_Changed;

            // These lookups, the view's initialization and the checks below read this module's
            // CurrentNavigationContext, so each is handed to the module that holds the view.
            LookupThirdModule.LookupEvents[twi.DefaultValueBreedingCoveringView.ThirdIdProperty].Initialize += OnThirdLookup_Initialize;
            // The localization lookup's production unit and sub-stage filter come from the owning
            // module's navigation context, so this event is forwarded like the third-party lookup.
            LookupHierarchicalLocalizationModule.LookupEvents[twi.DefaultValueBreedingCoveringView.LocalizationIdProperty].Initialize += OnInputLocalizationLookup_Initialize;

            // When a view instance is initialized, the owning module copies its navigation context
            // onto the view, so code that runs on the view sees the same farm and production unit.
            twi.DefaultValueBreedingCoveringView.DefaultValueBreedingCoveringViewInstance.Initialized += OnDefaultValueBreedingCoveringViewInstance_Initialized;


            //Règle
            twi.DefaultValueBreedingCoveringView.CoveringDateProperty.Changing += OnCoveringDateProperty_Changing;
            // Changing runs on the proposed date, before it is stored, and only validates it.
            // Changed runs on the stored date and assigns the batch. Both make the same
            // GetDefaultBatch call.
            twi.DefaultValueBreedingCoveringView.CoveringDateProperty.Changed += OnCoveringDateProperty_Changed;

            //Localization
            twi.DefaultValueBreedingCoveringView.LocalizationIdProperty.Changing += OnLocalizationIdProperty_Changing;
        }

        /// <summary>
        /// The sender is the view the lookup is bound to. If it is not this view type, or its
        /// module is another class, nothing is forwarded and the lookup keeps its default
        /// parameters.
        /// </summary>
        private static void OnThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as twi.DefaultValueBreedingCoveringView;
            var module = view == null ? null : view.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.ThirdLookup_Initialize(sender, e);
        }

        private static void OnInputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            var view = sender as twi.DefaultValueBreedingCoveringView;
            var module = view == null ? null : view.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.InputLocalizationLookup_Initialize(sender, e);
        }

        /// <summary>
        /// This handler resolves the module from e.EntityView rather than from the sender, as the
        /// other property handlers below also do.
        /// </summary>
        private static void OnDefaultValueBreedingCoveringViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView> e)
        {
            var module = e.EntityView.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.DefaultValueBreedingCoveringViewInstance_Initialized(sender, e);
        }

        private static void OnCoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, DateTime?> e)
        {
            var module = e.EntityView.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.CoveringDateProperty_Changing(sender, e);
        }

        private static void OnCoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, DateTime?> e)
        {
            var module = e.EntityView.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.CoveringDateProperty_Changed(sender, e);
        }

        private static void OnLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, Guid?> e)
        {
            var module = e.EntityView.Module as InputDefaultValueBreedingCoveringModule;
            if (module != null)
                module.LocalizationIdProperty_Changing(sender, e);
        }

        // vide la race du verrat dès qu'un verrat est saisi
        private static void BoarIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, Guid?> e)
        {
            // The breed is cleared only when at least one slot holds a boar. For example, setting
            // BoarId2 while BoarBreedId holds a breed sets BoarBreedId to null. Clearing every
            // slot does not restore a breed, and BoarBreedRightType keeps the breed field
            // forbidden while any boar is present, so a breed and a boar are never kept together.
            if (e.EntityView.BoarId1.HasValue ||
                e.EntityView.BoarId2.HasValue ||
                e.EntityView.BoarId3.HasValue ||
                e.EntityView.BoarId4.HasValue)
            {
                e.EntityView.BoarBreedId = null;
            }
        }

        private static void BoarBreedLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            // The breed lookup offers only visible breeds; no other parameter is changed.
            e.Params.OnlyVisible = true;
        }

        private void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, DateTime?> e)
        {
            // The default batch is computed from the newly stored date, the current BatchId, the
            // specification, the production-unit preferences and the licence country. Every read
            // of CurrentNavigationContext.ProductionUnitId.Value needs a production unit, because
            // Value on a null Nullable throws InvalidOperationException.
            BusinessResult<Guid?> result = BatchHelper.GetDefaultBatch(this,
                                                                       UserContext.Current.Specification.Id,
                                                                       CurrentNavigationContext.ProductionUnitId.Value,
                                                                       e.CurrentValue,
                                                                       null,
                                                                       null,
                                                                       BreedingEventKind.Other,
                                                                       BreedingEventNature.Other,
                                                                       e.EntityView.BatchId,
                                                                       null,
                                                                       PreferenceBatchesManagement.BatchesManagementMode,
                                                                       PreferenceAverageValue,
                                                                       ClientContext.Current.InstalledLicence.Country);
            // On failure BatchId keeps its previous value and nothing is reported here. Errors are
            // reported by the Changing step, which ran the same call on the proposed date.
            if (result.IsSuccess)
            {
                e.EntityView.BatchId = result.Value;
            }
        }

        private void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, DateTime?> e)
        {
            // The result's value is discarded. Only its success or errors matter, and they are
            // passed to the view's CheckBusinessResult, so a date that yields no valid default
            // batch is flagged before it is stored.
            e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(this,
                                                                        UserContext.Current.Specification.Id,
                                                                        CurrentNavigationContext.ProductionUnitId.Value,
                                                                        e.ProposedValue,
                                                                        null,
                                                                        null,
                                                                        BreedingEventKind.Other,
                                                                        BreedingEventNature.Other,
                                                                        e.EntityView.BatchId,
                                                                        null,
                                                                        PreferenceBatchesManagement.BatchesManagementMode,
                                                                        PreferenceAverageValue,
                                                                        ClientContext.Current.InstalledLicence.Country));
        }

        private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView, Guid?> e)
        {
            // A null proposed value, which clears the localization, skips every check and is
            // accepted as is.
            if (e.ProposedValue.HasValue)
            {
                BusinessResult businessResult = new BusinessResult();
                //on charge les fiches selon la localisation
                BusinessResult<Localization> localizationResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                // The load result is merged before its value is inspected, so a failed load also
                // reaches the change event as an error.
                businessResult.Merge(localizationResult);
                if (localizationResult != null && localizationResult.IsSuccess)
                {
                    // A localization whose PlaceNumber is exactly 1 gets an error carrying its
                    // full path code as the message argument. PlaceNumber 2 or more adds nothing,
                    // so the change is accepted if the load succeeded.
                    if (localizationResult.Value.PlaceNumber == 1)
                    {
                        businessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", LocalizationFullPathCode(e.ProposedValue.Value));
                    }
                }
                // The errors are merged into the event's own BusinessResult, so the property
                // machinery that raised Changing receives them with the proposed value.
                e.BusinessResult.Merge(businessResult);
            }
        }

        /// <summary>
        /// Renvoie le code local complet d'une localisation à partir de son ID.
        /// </summary>
        /// <param name="localizationId">ID de la localisation.</param>
        /// <returns>code local complet de la localisation.</returns>
        private String LocalizationFullPathCode(Guid localizationId)
        {
            // The full path code serves only as the argument of the single-place error message.
            BusinessResult<String> res = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
            // Any failure is reported through the module. The method then returns null, so the
            // error message is built with a null argument instead of throwing.
            this.CheckBusinessResult(res);
            if (!res.IsSuccess)
            {
                return null;
            }
            return res.Value;
        }

        private void DefaultValueBreedingCoveringViewInstance_Initialized(
            object sender,
            EntityInstancePropertyInitializedEventArgs<DefaultValueBreedingCovering, twi.DefaultValueBreedingCoveringView> e)
        {
            // This is the module-side half of the static Initialized forwarder registered in the
            // static constructor.
            e.EntityView.CurrentNavigationContext = this.CurrentNavigationContext;
        }

        #endregion

        /// <summary>
        /// The three preference properties are fetched again on every read for the current
        /// production unit, so a change of navigation context is seen at once.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// CurrentEntity must be set first, because each notifier handler writes into CurrentItem.
        /// The four subscriptions let dialogs that create a third, a covering type, an AI boar or a
        /// breeding entry push the new record straight into the form.
        /// </summary>
        public void Initialize(DefaultValueBreedingCovering entity)
        {
            CurrentEntity = entity;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified +=
                AddThird_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription).Notified +=
                AddCoveringType_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<BoarAI>>>(UINotifierDescriptions.BoarAIAddedUINotifierDescription).Notified +=
                AddBoarAI_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<BreedingEntry>>>(UINotifierDescriptions.BreederAddedUINotifierDescription).Notified +=
                AddBreeder_Notified;
        }

        /// <summary>
        /// The lookup lists thirds of the current farm, only providers and vets, and only visible
        /// ones. This matches the type filter in AddThird_Notified. FarmId.Value needs a farm in
        /// the navigation context.
        /// </summary>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Provider);
            e.Params.ThirdTypes.Add(ThirdType.Veto);
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            // Only localizations of the current production unit that have no sub-stage are
            // offered. A new list replaces whatever SubStageTypes held.
            e.Params.SubStageTypes = new System.Collections.Generic.List<SubStageType> { SubStageType.NoSubStage };
        }

        #region Rights

        /// <summary>
        /// DependOn makes the right re-evaluate when the covering date changes. With mode Without
        /// the batch is Hidden whatever the date. Otherwise it stays Forbidden until a date is
        /// entered, which matches the Changed handler that fills the batch from that date.
        /// </summary>
        [DependOn("CurrentItem.CoveringDate")]
        public RightType BatchRightType
        {
            get
            {
                if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Without)
                {
                    return RightType.Hidden;
                }
                else if (!CurrentItem.CoveringDate.HasValue)
                {
                    return RightType.Forbidden;
                }
                return RightType.Allowed;
            }
        }

        [DependOn("CurrentItem.BoarId1")]
        [DependOn("CurrentItem.BoarId2")]
        [DependOn("CurrentItem.BoarId3")]
        [DependOn("CurrentItem.BoarId4")]
        public RightType BoarBreedRightType
        {
            get
            {
                // Hidden is the default, kept when the production unit does not enable breed
                // input. With breed input enabled the field is Allowed, and Forbidden as soon as
                // any of the four boar slots has a value. For example, IsInputBreed true with
                // BoarId3 set gives Forbidden.
                RightType rightType = RightType.Hidden;

                // This reads the same preference that PreferenceProductionUnit returns.
                if (BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(
                                                               CurrentNavigationContext.ProductionUnitId.Value).IsInputBreed)
                {
                    rightType = RightType.Allowed;

                    if (CurrentItem.BoarId1.HasValue || CurrentItem.BoarId2.HasValue ||
                        CurrentItem.BoarId3.HasValue || CurrentItem.BoarId4.HasValue)
                    {
                        rightType = RightType.Forbidden;
                    }
                }

                return rightType;
            }
        }

        [DependOn("BoarBreedRightType")]
        public Boolean BoarBreedToolTipEnabled
        {
            get
            {
                // The tooltip is enabled exactly when the breed field is Forbidden, that is when
                // breed input is on and a boar has been entered.
                return this.BoarBreedRightType == RightType.Forbidden ? true : false;
            }
        }

        #endregion

        #region Notifications

        /// <summary>
        /// BeginEdit is called before the assignment, so the item is in edit mode when the newly
        /// created covering type is selected.
        /// </summary>
        private void AddCoveringType_Notified(object sender, UINotifierAddedEventArgs<CoveringType> e)
        {
            CurrentItem.BeginEdit();
            CurrentItem.CoveringTypeId = e.Value.Id;
        }

        /// <summary>
        /// A newly created third is selected only if it is a provider or a vet. Other types are
        /// ignored, since the lookup could not offer them.
        /// </summary>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // Les vétérinaires et les correspondant IA seulement.
            if (e.Value.ThirdType == ThirdType.Provider || e.Value.ThirdType == ThirdType.Veto)
            {
                CurrentItem.BeginEdit();
                CurrentItem.ThirdId = e.Value.Id;
            }
        }

        private void AddBoarAI_Notified(object sender, UINotifierAddedEventArgs<BoarAI> e)
        {
            CurrentItem.BeginEdit();
            // PropertyCaller identifies which boar field opened the creation dialog, and only that
            // slot receives the new id. If it matches none of the four, the item is put in edit
            // mode but nothing is assigned.
            if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId1Property) // 'tete de liste' dans le cas des saillies naturelles
            {
                CurrentItem.BoarId1 = e.Value.Id;
            }
            if(e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId2Property) // 2 eme verrat dans les saillies naturelles
            {
                CurrentItem.BoarId2 = e.Value.Id;
            }
            if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId3Property) // 3 eme verrat dans les saillies naturelles
            {
                CurrentItem.BoarId3 = e.Value.Id;
            }
            if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId4Property) // 4 eme verrat dans les saillies naturelles
            {
                CurrentItem.BoarId4 = e.Value.Id;
            }
        }

        private void AddBreeder_Notified(object sender, UINotifierAddedEventArgs<BreedingEntry> e)
        {
            // Only male breeders are used. Female entries are ignored entirely, and BeginEdit is
            // not called for them.
            if (e.Value.Breeder.Sex == Sex.Male)
            {
                // The entry is converted and added to the boar farm lookup cache before it is
                // assigned, so the boar lookup can resolve the new id when it is set on the item.
                InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).AddToCache(BreedingEntryRule.ConvertEntryToBoarFarmLookup(e.Value));
                
                CurrentItem.BeginEdit();
                if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId1Property) // 'tete de liste' dans le cas des saillies naturelles
                {
                    CurrentItem.BoarId1 = e.Value.Breeder.Id;
                }
                if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId2Property) // 2 eme verrat dans les saillies naturelles
                {
                    CurrentItem.BoarId2 = e.Value.Breeder.Id;
                }
                if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId3Property) // 3 eme verrat dans les saillies naturelles
                {
                    CurrentItem.BoarId3 = e.Value.Breeder.Id;
                }
                if (e.PropertyCaller == twi.DefaultValueBreedingCoveringView.BoarId4Property) // 4 eme verrat dans les saillies naturelles
                {
                    CurrentItem.BoarId4 = e.Value.Breeder.Id;
                }
            }
        }


        #endregion
	}
}
