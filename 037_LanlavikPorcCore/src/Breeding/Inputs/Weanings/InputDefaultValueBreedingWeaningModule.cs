/*
 * Edits the default values used for a weaning entry. The constructor opens the base in read-only
 * mode and wires lookup initializers and property-changing validators. Initialize must then supply
 * the entity and subscribe to third-added notifications. The validators run on proposed values and
 * report problems through business results: the weaned weight is checked against the preference
 * limit, and a localization whose PlaceNumber is 1 is refused. Lookups are scoped to the current
 * navigation context, and a newly added breeder or team is assigned as the weaning operator.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputDefaultValueBreedingWeaning;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	public class InputDefaultValueBreedingWeaningModule : POInputItemModule<DefaultValueBreedingWeaning, InputDefaultValueBreedingWeaning.DefaultValueBreedingWeaningView>
	{
		#region ObjectDescription

		public static readonly ObjectDescription<InputDefaultValueBreedingWeaningModule> InputDefaultValueBreedingWeaningModuleDescription = new ObjectDescription<InputDefaultValueBreedingWeaningModule>(ObjectScope.Dependency);

		#endregion

		#region Propriétés

		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
                // Reading .Value on the nullable ProductionUnitId throws if no production unit is
                // selected in the navigation context.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		#endregion

		public void Initialize(DefaultValueBreedingWeaning entity)
		{
			CurrentEntity = entity;

			this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
		}

		public InputDefaultValueBreedingWeaningModule()
			: base(UIModuleBaseOptions.ReadOnly)
		{
			// These registrations are keyed by the view's property descriptors, so each lookup and
			// validator applies only to its matching field.
			LookupThirdModule.LookupEvents[DefaultValueBreedingWeaningView.WeaningOperatorIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(ThirdLookup_Initialize);
			LookupHierarchicalLocalizationModule.LookupEvents[DefaultValueBreedingWeaningView.LocalizationIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(InputLocalizationLookup_Initialize);
			DefaultValueBreedingWeaningView.WeanedAverageWeightProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, decimal?>>(WeanedAverageWeightProperty_Changing);
			DefaultValueBreedingWeaningView.LocalizationIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, Guid?>>(LocalizationIdProperty_Changing);
		}

		#region UI Events

		private void WeanedAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, decimal?> e)
		{
			e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckWeanedWeight(
				e.ProposedValue,
                BreedingPreferenceContext.DefaultContext.PreferenceLimit,
				true));
		}

		private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, Guid?> e)
		{
			// Clearing the localization to null is not checked at all. Only a concrete id is
			// loaded and validated.
			if (e.ProposedValue.HasValue)
			{
				BusinessResult result = new BusinessResult();
				BusinessResult<Localization> loadResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
				// The load result is merged before the place test, so a failed load still reports
				// its own errors on the proposed change.
				result.Merge(loadResult);
				// The null and success checks guard the Value access. A successful load with
				// PlaceNumber 1 adds the unique-place error, with the full path code as its
				// message argument.
				if (loadResult != null && loadResult.IsSuccess == true && loadResult.Value.PlaceNumber == 1)
				{
					result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Localization.LocalizationUniquePlace,
						"Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden",
						LocalizationFullPathCode(e.ProposedValue.Value));
				}
				e.BusinessResult.Merge(result);
			}
		}
		/// <summary>Obtient le chemin complet du code de localisation. Juste pour Affichage du Code et Libellé localisation en cas d'erreur.</summary>
		/// <param name="localizationId">Id de la localisation rechercheé.</param>
		/// <returns>Retourne null en cas d'erreur lors de la recherche.</returns>
		private string LocalizationFullPathCode(Guid localizationId)
		{
			BusinessResult<string> resultFullPath = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
				.GetFullPathCode(localizationId, null);
			// A failure here is reported through the module, and null is returned. The error
			// message at 130 is then built with a null argument.
			CheckBusinessResult(resultFullPath);
			if (resultFullPath.IsSuccess == false)
			{
				return null;
			}
			return resultFullPath.Value;
		}

		private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
		{
			// Reacts only to visible breeders or teams, the same restrictions the operator lookup
			// applies at 168–170. Any other added third leaves the item untouched.
			if (e.Value.ThirdType == ThirdType.Breeder ||
				e.Value.ThirdType == ThirdType.Team)
			{
				if (e.Value.Visible)
				{
					// Edit mode is opened before the operator id is assigned, so the change is
					// made inside an edit of the current item.
					CurrentItem.BeginEdit();
					CurrentItem.WeaningOperatorId = e.Value.Id;
				}
			}
		}

		private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
            // Throws if the navigation context has no farm, because FarmId is read through .Value.
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new System.Collections.Generic.List<ThirdType>
				{ ThirdType.Breeder, ThirdType.Team};
			e.Params.OnlyVisible = true;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}

		private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
			e.Params.SubStageTypes = new System.Collections.Generic.List<SubStageType>
				{ SubStageType.Reproduction};
		}

		#endregion
	}
}
