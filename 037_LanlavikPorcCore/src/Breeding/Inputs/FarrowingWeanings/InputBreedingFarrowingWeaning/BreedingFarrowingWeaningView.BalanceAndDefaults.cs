/*
 * Keeps the weaned count of a combined farrowing-and-weaning entry in balance, and sets up new
 * entries. A change to the dead, removed or adopted count recomputes WeanedByNumber through the
 * shared weaning balance rule. The new value comes from the event and the other counts come from
 * the view. This only happens for entries being added or already added, and only under the
 * liveborn/weaned/total input mode. New entities get fresh ids and zeroed counts before the
 * preference fills in the farrowing numbers, and initialization registers the mortality total.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
	using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using System;

	public partial class BreedingFarrowingWeaningView : EntityViewBase<BreedingFarrowingWeaning>
	{
		/// <summary>
		/// The new dead count comes from e.CurrentValue. Missing liveborn, adopted or removed
		/// counts count as 0, so null liveborn gives a balance of zero liveborn, and the last two
		/// balance arguments are always 0.
		/// </summary>
		private static void DeadNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
			if (e.CurrentValue.HasValue && (e.EntityView.IsAdded || e.EntityView.IsAdding))
			{
				if (e.EntityView.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.LivebornWeanedTotal)
				{
					int weanedByNumber = BreedingWeaningRule.CalculateBalanceStandardWeaning(e.EntityView.LivebornNumber.GetValueOrDefault(), e.CurrentValue.Value, e.EntityView.AdoptedNumber.GetValueOrDefault(), e.EntityView.RemovedNumber.GetValueOrDefault(), 0, 0);
					// A negative balance leaves WeanedByNumber untouched, so inconsistent counts
					// never write a negative weaned figure.
					if (weanedByNumber >= 0)
					{
						e.EntityView.WeanedByNumber = weanedByNumber;
					}
				}
			}
		}

		/// <summary>
		/// Same recalculation as for the dead count, with the new removed count from the event in
		/// the removed position.
		/// </summary>
		private static void RemovedNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
			if (e.CurrentValue.HasValue && (e.EntityView.IsAdded || e.EntityView.IsAdding))
			{
				if (e.EntityView.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.LivebornWeanedTotal)
				{
					int weanedByNumber = BreedingWeaningRule.CalculateBalanceStandardWeaning(e.EntityView.LivebornNumber.GetValueOrDefault(), e.EntityView.DeadNumber.GetValueOrDefault(), e.EntityView.AdoptedNumber.GetValueOrDefault(), e.CurrentValue.Value, 0, 0);
					if (weanedByNumber >= 0)
					{
						e.EntityView.WeanedByNumber = weanedByNumber;
					}
				}
			}
		}

		/// <summary>
		/// Same recalculation, with the new adopted count from the event in the adopted position.
		/// </summary>
		private static void AdoptedNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
			if (e.CurrentValue.HasValue && (e.EntityView.IsAdded || e.EntityView.IsAdding))
			{
				if (e.EntityView.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.LivebornWeanedTotal)
				{
					int weanedByNumber = BreedingWeaningRule.CalculateBalanceStandardWeaning(e.EntityView.LivebornNumber.GetValueOrDefault(), e.EntityView.DeadNumber.GetValueOrDefault(), e.CurrentValue.Value, e.EntityView.RemovedNumber.GetValueOrDefault(), 0, 0);
					if (weanedByNumber >= 0)
					{
						e.EntityView.WeanedByNumber = weanedByNumber;
					}
				}
			}
		}

		private static void BreedingFarrowingWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView> e)
		{
			// Each new entry gets its own distinct farrowing and weaning ids.
			e.NewEntity.FarrowingId = Guid.NewGuid();
			e.NewEntity.WeaningId = Guid.NewGuid();
			// KeptNumber is zeroed only when kept input is enabled and an initial kept number
			// exists; otherwise it keeps its value.
			if (e.EntityView.PreferenceInputProductionUnit.IsInputKept)
			{
				if (e.EntityView.InitialKeptNumber.HasValue)
				{
					e.NewEntity.KeptNumber = 0;
				}
			}
			e.NewEntity.WeanedOfNumber = 0;
			// Runs after the zeroing above, so the rule sees these defaults.
			BreedingFarrowingWeaningRule.InitializeFarrowingNumbers(e.NewEntity, e.EntityView.PreferenceInputProductionUnit);
		}

		private static void BreedingFarrowingWeaningViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView> e)
		{
			// The guard stops the sum column from being added again when a total already exists.
			if (!e.EntityView.PigletMortalityValues.HasDataTotal)
			{
				e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
				e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
			}

			e.EntityView.InitializeValuesWithPreference();
		}
	}
}
