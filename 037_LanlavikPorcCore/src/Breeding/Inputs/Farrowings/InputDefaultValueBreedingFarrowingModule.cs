/*
 * This is the module behind the default-value farrowing input view. Initialize sets the edited
 * entity and subscribes to third-added notifications, so a newly created breeder or worker becomes
 * the operator. The static constructor hooks type-wide lookup and property-changing events, and
 * static dispatchers forward each one to the module of the view that raised it. Those lookups are
 * scoped to the current farm or production unit. A proposed localization that has exactly one
 * place gets a business error that quotes its full code path.
 */
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputDefaultValueBreedingFarrowing;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    public class InputDefaultValueBreedingFarrowingModule : POInputItemModule<DefaultValueBreedingFarrowing, InputDefaultValueBreedingFarrowing.DefaultValueBreedingFarrowingView>
    {
        #region Properties

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // This is read again on every access, so it follows whatever production unit is
            // current in the navigation context.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize le module avec les paramètres de DefaultValueBreedingFarrowing passé en paramètre
        /// </summary>
        public void Initialize(DefaultValueBreedingFarrowing entity)
        {
            // A null entity is rejected before any state changes, so a failed call leaves no
            // subscription behind.
            if (entity == null)
                throw new ArgumentNullException("entity");

            CurrentEntity = entity;
            // The subscription is made here rather than in the constructor, so only a module that
            // has been given an entity reacts to newly added thirds.
            InstanceFor<Lanlavik.ComponentModel.UINotifier<Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs<Lanlavik.Porc.Core.Thirds.Third>>>(Lanlavik.Porc.Core.Common.UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// The form passes this key to InstanceFor to obtain the module, and its scope is
        /// InputView.
        /// </summary>
        static public readonly ObjectDescription<InputDefaultValueBreedingFarrowingModule> Description = new ObjectDescription<InputDefaultValueBreedingFarrowingModule>(ObjectScope.InputView);

        /// <summary>
        /// The three handlers below are attached once for the type, to the static lookup events and
        /// property description, and each runs on the module of the view that raises it.
        /// </summary>
        static InputDefaultValueBreedingFarrowingModule()
        {
            LookupThirdModule.LookupEvents[DefaultValueBreedingFarrowingView.OperatorIdProperty].Initialize += OnThirdLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[DefaultValueBreedingFarrowingView.LocalizationIdProperty].Initialize += OnInputLocalizationLookup_Initialize;
            InputDefaultValueBreedingFarrowing.DefaultValueBreedingFarrowingView.LocalizationIdProperty.Changing += OnLocalizationIdProperty_Changing;
        }

        /// <summary>
        /// The module is built read-only.
        /// </summary>
        public InputDefaultValueBreedingFarrowingModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
        }

        private static void OnThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as DefaultValueBreedingFarrowingView;
            var module = view == null ? null : view.Module as InputDefaultValueBreedingFarrowingModule;
            if (module != null)
                module.ThirdLookup_Initialize(sender, e);
        }

        private static void OnInputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            var view = sender as DefaultValueBreedingFarrowingView;
            var module = view == null ? null : view.Module as InputDefaultValueBreedingFarrowingModule;
            if (module != null)
                module.InputLocalizationLookup_Initialize(sender, e);
        }

        /// <summary>
        /// This property event carries the entity view in its arguments, so the dispatcher reads
        /// the module from e.EntityView instead of casting sender the way the two lookup
        /// dispatchers do.
        /// </summary>
        private static void OnLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, Guid?> e)
        {
            var module = e.EntityView.Module as InputDefaultValueBreedingFarrowingModule;
            if (module != null)
                module.LocalizationIdProperty_Changing(sender, e);
        }

        #endregion

        #region Methodes de Notification

        /// <summary>
        /// Quand un tiers est créé on met la propriété OperatorId à celui-ci s'il est un éleveur ou un salarié
        /// </summary>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // This uses the same two third types as the operator lookup filter, so a new third is
            // only assigned if the lookup could also have offered it.
            if (e.Value.ThirdType == ThirdType.Breeder || e.Value.ThirdType == ThirdType.Worker)
            {
                // The current item is put into edit mode before OperatorId is assigned.
                CurrentItem.BeginEdit();
                CurrentItem.OperatorId = e.Value.Id;
            }
        }

        #endregion

        #region Méthode de Lookup

        /// <summary>
        /// Tiers disponibles
        /// </summary>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Only thirds of the current farm are offered, and of those only visible breeders and
            // workers, shown with first name and without site number.
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new System.Collections.Generic.List<ThirdType> { ThirdType.Breeder, ThirdType.Worker };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Refuse une localisation à place unique
        /// </summary>
        private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, Guid?> e)
        {
            // Clearing the localization (a null proposed value) is accepted without any load or
            // check.
            if (e.ProposedValue.HasValue)
            {
                // The load result is merged first, so a failed load also reaches e.BusinessResult
                // even when no place check can be made.
                var breturn = new BusinessResult();
                var locResult = InstanceFor<LocalizationDataProvider>().LoadLocalization(e.ProposedValue.Value);
                breturn.Merge(locResult);

                // For example, a localization with PlaceNumber 1 gets the error, one with
                // PlaceNumber 4 passes, and a failed load adds only the load's own errors.
                if (locResult != null && locResult.IsSuccess && locResult.Value.PlaceNumber == 1)
                {
                    // The message argument is the code path from LocalizationFullPathCode, and it
                    // is null if that lookup fails.
                    breturn.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", LocalizationFullPathCode(e.ProposedValue.Value));
                }
                e.BusinessResult.Merge(breturn);
            }
        }

        /// <summary>
        /// Retourne le chemin des codes (ex : 01 - 02 - A001)
        /// </summary>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            var fullPathCode =
             InstanceFor<LocalizationDataProvider>().GetFullPathCode(localizationId);

            // Any errors from the path query go through CheckBusinessResult, and on failure the
            // method then returns null instead of throwing.
            CheckBusinessResult(fullPathCode);

            if (!fullPathCode.IsSuccess)
            {
                return null;
            }
            return fullPathCode.Value;
        }

        /// <summary>
        /// InputLocalization lookup initialize
        /// </summary>
        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Only Breeding sub-stage localizations of the current production unit are offered,
            // the same scope the sows-to-farrow lookup uses.
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new System.Collections.Generic.List<SubStageType> { SubStageType.Breeding };
        }

        #endregion
    }
}
