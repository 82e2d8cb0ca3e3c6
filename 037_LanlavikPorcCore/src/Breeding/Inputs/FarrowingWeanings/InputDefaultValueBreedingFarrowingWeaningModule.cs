using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputDefaultValueBreedingFarrowingWeaning;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Module UI métier pour le module de la saisie [InputDefaultValueBreedingFarrowingWeaning].
    /// Gère les interactions entre la couche métier et la saisie de la valeur par défaut des mises-bas.
    /// </summary>
    public class InputDefaultValueBreedingFarrowingWeaningModule : POInputItemModule<DefaultValueBreedingFarrowingWeaning, InputDefaultValueBreedingFarrowingWeaning.DefaultValueBreedingFarrowingWeaningView>
    {
        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ObjectDescription<InputDefaultValueBreedingFarrowingWeaningModule> Description = new ObjectDescription<InputDefaultValueBreedingFarrowingWeaningModule>(ObjectScope.Instance);

        /// <summary>
        /// Préférences de saisies paramétrique
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Throws if no production unit is selected in the navigation context, because of
                // the .Value on a nullable.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }    

        /// <summary>
        /// Initialiser le module de la saisie des valeurs par défaut des mises-bas
        /// </summary>
        /// <param name="entity">entité des valeurs par défaut des mises-bas chargées</param>
        public void Initialize(DefaultValueBreedingFarrowingWeaning entity)
        {
            // The entity is required; a null here would leave the screen with no current item to
            // show or edit.
            if (entity == null) throw new ArgumentNullException("entity");
            CurrentEntity = entity;

            // Subscribes on each call, so initializing the same module twice would assign an added
            // third party twice.
            InstanceFor(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
        }

        /// <summary>
        /// Initialise une nouvelle instance du module en lecture seule et abonne les évènements des lookups et des propriétés
        /// </summary>
        public InputDefaultValueBreedingFarrowingWeaningModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly })
        {
            // Handlers are keyed by view property, so each of the two operator lookups and the two
            // location lookups gets its own filter setup.
            LookupThirdModule.LookupEvents[DefaultValueBreedingFarrowingWeaningView.FarrowingOperatorIdProperty].Initialize += FarrowingThirdLookup_Initialize;
            LookupThirdModule.LookupEvents[DefaultValueBreedingFarrowingWeaningView.WeaningOperatorIdProperty].Initialize += WeaningThirdLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[DefaultValueBreedingFarrowingWeaningView.FarrowingLocalizationIdProperty].Initialize += FarrowingLocalizationLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[DefaultValueBreedingFarrowingWeaningView.WeaningLocalizationIdProperty].Initialize += WeaningLocalizationLookup_Initialize;

            // Changing handlers run before a new location is accepted, letting them attach errors
            // that refuse the value.
            DefaultValueBreedingFarrowingWeaningView.FarrowingLocalizationIdProperty.Changing += FarrowingLocalizationIdProperty_Changing;
            DefaultValueBreedingFarrowingWeaningView.WeaningLocalizationIdProperty.Changing += WeaningLocalizationIdProperty_Changing;
        }

        #region Gestion des lookups et du wizard

        /// <summary>
        /// Evènement de notification d'un tier ajouté au niveau du module
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement contenant les informations du tier ajouté </param>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            var thirdType = e.Value.ThirdType;
            // Only thirds of the two operator types are taken, matching the types the operator
            // lookups offer; any other added third is ignored.
            if (thirdType == ThirdType.Adviser || thirdType == ThirdType.Advisor)
            {
                // Cast to object so the comparison is by reference, telling which of the two
                // lookups triggered the add.
                var propertyCaller = (object)e.PropertyCaller;

                // Affecter le tier à la propriété Responsable qui a appelé l'ajout
                if (propertyCaller == (object)DefaultValueBreedingFarrowingWeaningView.FarrowingOperatorIdProperty)
                {
                    // On bloc sinon le IsCurrentItemBlocked n'est pas appelé. Le IsCurrentItemBlocked étant un appel interne ( public override bool IsCurrentItemBlocked => IsInEdit; )
                    CurrentItem.BeginEdit();
                    CurrentItem.FarrowingOperatorId = e.Value.Id;
                }
                else if (propertyCaller == (object)DefaultValueBreedingFarrowingWeaningView.WeaningOperatorIdProperty)
                {
                    // BeginEdit must come before the assignment so the item counts as blocked
                    // while it is being edited.
                    CurrentItem.BeginEdit();
                    CurrentItem.WeaningOperatorId = e.Value.Id;
                }
            }
        }



        #endregion

        #region Initialisation de lookups

        /// <summary>
        /// Evènement d'initialisation du lookup sur l'intervenant à l'origine de la mise-bas
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement du module de lookup</param>
        private void FarrowingThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Throws if no farm is selected. Only visible operators of the current farm are
            // listed, shown with first name and without site number.
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Adviser, ThirdType.Advisor };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Evènement d'initialisation du lookup sur l'intervenant à l'origine du sevrage
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement du module de lookup</param>
        private void WeaningThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Adviser, ThirdType.Advisor };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }


    

        /// <summary>
        /// Evènement d'initialisation du lookup sur la localisation des mises-bas
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement du module de lookup</param>
        private void FarrowingLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Limits the choice to supply-stage locations of the current production unit; throws
            // if no unit is selected.
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.SupplyStage };
        }

        /// <summary>
        /// Evènement d'initialisation du lookup sur la localisation des sevrages
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement du module de lookup</param>
        private void WeaningLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.SupplyStage };
        }

        #endregion

        #region Evènements de propriétés

        /// <summary>
        /// Evènement de changement de la localisation des mises-bas
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Données de l'évènement</param>
        private void FarrowingLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> e)
        {
            // Clearing the location (null) is always accepted with no check.
            if (e.ProposedValue.HasValue)
            {
                var result = new BusinessResult();
                // Charge la localisation
                var localizationResult = this.InstanceFor(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                // A failed load is merged too, so its errors also reach the caller and block the
                // change.
                result.Merge(localizationResult);

                // A location whose place number is 1 holds a single place and is refused as a
                // default farrowing location.
                if (localizationResult != null && localizationResult.IsSuccess && 
                localizationResult.Value.PlaceNumber == 1 )
                {
                    result.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", LocalizationFullPathCode(e.ProposedValue.Value));
                }
                // Merging into the event result is what refuses the change; the local result only
                // gathers the errors.
                e.BusinessResult.Merge(result);
            }
        }

        /// <summary>
        /// Evenement de changement de la localisation de sevrage
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Données de l'événement</param>
        private void WeaningLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                var result = new BusinessResult();

                // Charge la localisation
                var localizationResult = this.InstanceFor(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                result.Merge(localizationResult);

                // The place check needs a successful load; a failed load already carries its own
                // errors.
                if (localizationResult != null && localizationResult.IsSuccess)
                {
                    //si l'emplacement demandé a pour numéro 1, alors l'emplacement demandé contient une seule et unique localisation
                    if (localizationResult.Value.PlaceNumber == 1)
                    {
                        // Same refusal as for the farrowing location, so both defaults follow one
                        // rule.
                        result.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", LocalizationFullPathCode(e.ProposedValue.Value));
                    }

                }
                e.BusinessResult.Merge(result);
            }
        }

        /// <summary>
        /// Evènement d'initialisation du lookup sur la localisation de la mise-bas
        /// </summary>
        /// <param name="sender">objet appelant</param>
        /// <param name="e">Evénement du module de lookup</param>
        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.SupplyStage };
        }
        #endregion

        private string LocalizationFullPathCode(Guid localizationId)
        {
            // Gives the location's full path code used in the refusal message.
            var pathCodeResult = this.InstanceFor(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
            this.CheckBusinessResult(pathCodeResult);

            // On failure the errors are reported through CheckBusinessResult and the message gets
            // a null code instead of an exception.
            if (!pathCodeResult.IsSuccess)
            {
                return null;
            }

            return pathCodeResult.Value;
        }


    }
}
