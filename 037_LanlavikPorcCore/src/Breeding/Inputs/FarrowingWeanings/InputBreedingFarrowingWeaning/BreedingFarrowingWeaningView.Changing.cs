/*
 * Validates proposed edits to a combined farrowing-and-weaning record and keeps dependent values
 * in step once edits land. Most Changing handlers ignore a null proposal, run a rule from the
 * breeding rule classes against PreferenceLimit or a freshly loaded preference specification, and
 * report the result through the entity view's CheckBusinessResult. The weaning-date handler always
 * recomputes the default batch, even when the date is cleared. The piglet mortality handlers read
 * the view's current farrowing and weaning dates. Initialization and a farrowing-date change both
 * reset each mortality row's default date from FarrowingDate, falling back to FarrowingDateInit.
 * Validating a mortality row can raise DeadNumber, and a committed farrowing date recomputes
 * PigletsAge.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Markup;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
	public partial class BreedingFarrowingWeaningView
	{
		private void PigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
		{
			// Mortality dates are checked only once a farrowing date exists; before that any
			// proposed date passes unchecked.
			if (this.FarrowingDate != null)
			{
				if (e.ProposedValue != null)
				{
					// The proposed date is written into UpdatingEntity before the check because
					// the rule receives the entity, not the value; the write stays even if the
					// check then reports an error.
					e.EntityView.UpdatingEntity.Date = e.ProposedValue;
					// With a weaning date the row is checked against the farrowing-to-weaning
					// span; otherwise against the farrowing date with WeaningPigletsAgeMax as
					// bound, where a missing maximum becomes 0.
					if (this.WeaningDate != null)
					{
						e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtWeaning(e.EntityView.UpdatingEntity, (this.FarrowingDate ?? default(DateTime)), this.WeaningDate));
					}
					else
					{
						e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtFarrowing(e.EntityView.UpdatingEntity, (this.FarrowingDate ?? default(DateTime)), (PreferenceLimit.WeaningPigletsAgeMax ?? default(int))));
					}
				}
			}
		}

		private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
			// New mortality rows default to the farrowing date, or to FarrowingDateInit while no
			// farrowing date is entered.
			e.EntityView.PigletMortalityValueDateInit = this.FarrowingDate != null ? (this.FarrowingDate ?? default(DateTime)) : this.FarrowingDateInit;
		}

		private void PigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
			if (this.FarrowingDate != null)
			{
				// The rule sees the entity's full mortality list plus farrowing counts, with
				// missing counts coalesced to 0; the return value of CheckBusinessResult serves as
				// the pass flag, so DeadNumber is touched only on success.
				if (e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityValueAtWeaning(e.EntityView.Id, this.UpdatingEntity.PigletMortalityValues, PreferenceLimit, this.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode, (this.FarrowingDate ?? default(DateTime)), (this.LivebornNumber ?? default(int)), (this.AdoptedNumber ?? default(int)), (this.RemovedNumber ?? default(int)), default(DateTime?), default(int?), this.WeaningDate, true)))
				{
                    // Enumerable.Sum over nullable ints ignores null numbers, so rows of 2, null
                    // and 3 give 5.
                    int? sumPigletNumber = this.PigletMortalityValues.Sum(item => item.Number);
                    if (sumPigletNumber != null)
                    {
                        // DeadNumber only grows: at 4 with rows totalling 5 it becomes 5, at 7 it
                        // stays 7, and when null the lifted comparison is false so it stays null.
                        if (this.DeadNumber < sumPigletNumber)
					    {
						    this.DeadNumber = sumPigletNumber;
					    }
                    }
				}
			}
		}

		private static void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, Guid> e)
		{
		    if (!e.ProposedValue.IsNullOrEmpty())
		    {
			    // The sow is loaded for the current production unit, so a production unit must be
			    // set in the navigation context because its Value is read directly.
			    var sow = e.EntityView.Module.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).LoadSow(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue);
                // An id that loads no sow yields no check and no error here.
                if (sow != null)
                {
				    e.EntityView.CheckBusinessResult(BreedingFarrowingWeaningRule.CheckSow(sow));
                }
		    }
		}

		private static void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, DateTime?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    var businessResult = new BusinessResult();
                var preferenceSpecificationRes = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
			    // Merging the load result first lets a failed preference load skip both date
			    // checks and still be reported by the single call at the end.
			    businessResult.Merge(preferenceSpecificationRes);
			    if (businessResult.IsSuccess)
			    {
                    // The farrowing date is measured against the current date, with separate
                    // tolerances for an error and for a warning.
                    businessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecificationRes.Value.FarrowingDateToleranceMax, preferenceSpecificationRes.Value.FarrowingDateToleranceMaxWarning));
			    }
				// Sow-based checks need a selected sow and read Parity.Value, so a parity must
				// already be set.
				if (businessResult.IsSuccess && !e.EntityView.SowId.IsNullOrEmpty())
				{
					var fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
					var previousFarrowing = BreedingFarrowingWeaningRule.GetPreviousFarrowing(e.EntityView.UpdatingEntity, e.EntityView.Sow);
					// The covering constraint is passed as enforced only when the covering date is
					// not recalculated from the farrowing date; previous farrowing is null when
					// none is found.
					businessResult.Merge(BreedingFarrowingRule.CheckFarrowingDate(e.ProposedValue.Value, e.EntityView.Parity.Value, e.EntityView.Sow.BirthDate, fertilizeCovering, (previousFarrowing != null ? previousFarrowing.EventDate : default(DateTime?)), PreferenceLimit, !e.EntityView.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate, e.EntityView.PreferenceInputProductionUnit.IsInputCoveringEvent, true));
				}
				e.EntityView.CheckBusinessResult(businessResult);
		    }	
		}

		private static void LivebornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckLivebornNumber(e.ProposedValue.Value, PreferenceLimit, true));
		    }
		}

		private static void StillbornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckStillbornNumber(e.ProposedValue.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, true));
		    }
		}

		private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckAdoptedNumber(e.ProposedValue.Value, PreferenceLimit));
		    }
		}

		private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckRemovedNumber(e.ProposedValue.Value, PreferenceLimit));
		    }
		}

		private static void KeptNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
			    if (PreferenceLimit.TotalBornAndMummifiedNumberMax != null)
			    {
				    // With a maximum of 20, a proposed 21 raises the error carrying 20; with no
				    // maximum configured any kept number passes.
				    if (e.ProposedValue > PreferenceLimit.TotalBornAndMummifiedNumberMax)
					    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.Farrowing.KeptNumberTotalBornAndMummifiedMax, "Core.Breeding.Inputs.Farrowings.Errors.KeptNumberTotalBornAndMummifiedMax", PreferenceLimit.TotalBornAndMummifiedNumberMax.Value);
			    }
		    }
		}

		private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    if (e.ProposedValue != null)
		    {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDeadNumber(e.ProposedValue.Value, PreferenceLimit));		
		    }
		}

		private static void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, DateTime?> e)
		{
			// The fertilizing covering is looked up only when a sow is loaded; otherwise the batch
			// lookup gets no covering date or covering batch.
			BreedingEvent fertilizeCovering = null;
			if (e.EntityView.Sow != null)
			{
				fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
			}
		    var driContextSpecif = UserContext.Current.Specification;
		    var driConnectContext = e.EntityView.Module;
            // The default batch is rechecked on every weaning date change, including clearing it.
            // The covering date is passed only when it is not recalculated from the farrowing
            // date, while the covering's batch is passed whenever a covering exists.
            e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(driConnectContext, driContextSpecif.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, (fertilizeCovering != null && !e.EntityView.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate ? fertilizeCovering.EventDate : default(DateTime?)), e.EntityView.FarrowingDate, e.ProposedValue, BreedingEventKind.FarrowingWeaning, BreedingEventNature.ParturitionWeaning, e.EntityView.BatchId, (fertilizeCovering != null ? fertilizeCovering.BatchId : default(Guid?)), BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value), ClientContext.Current.InstalledLicence.Country));
		    // The current-date tolerance check applies only to a non-null date, after the
		    // specification loads successfully.
		    if (e.ProposedValue != default(DateTime?))
		    {
                var preferenceSpecificationRes = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
			    if (e.EntityView.CheckBusinessResult(preferenceSpecificationRes))
			    {
                    e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate((DateTime)e.ProposedValue, preferenceSpecificationRes.Value.WeaningDateToleranceMax, preferenceSpecificationRes.Value.WeaningDateToleranceMaxWarning));
			    }
		    }
		}

		private static void WeanedByNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
		    // Only manual edits are checked, so values set by code are not validated here.
		    if (e.ProposedValue != null && e.PropertyChangeTrigger == PropertyChangeTrigger.Manual)
		    {
			    e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckWeanedByNumber(e.ProposedValue.Value, PreferenceLimit, true));		
		    }
		}

		private static void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, DateTime?> e)
		{
		    // Runs after the new farrowing date is committed, so every existing mortality row gets
		    // its default date refreshed from it.
		    if (!e.EntityView.PigletMortalityValues.IsNullOrEmpty())
		    {
				foreach (var item in e.EntityView.PigletMortalityValues)
				{
					item.PigletMortalityValueDateInit = e.EntityView.FarrowingDate.HasValue ? e.EntityView.FarrowingDate.Value : e.EntityView.FarrowingDateInit;
				}
		    }
		    if (e.CurrentValue != null)
		    {
			    if (e.EntityView.WeaningDate != null)
			    {
				    // PigletsAge counts whole days because TimeSpan.Days truncates: a weaning 21
				    // days and 12 hours after farrowing gives 21. A cleared farrowing date, or one
				    // with no weaning date, leaves PigletsAge unchanged.
				    e.EntityView.PigletsAge = e.EntityView.WeaningDate.Value.Subtract(e.CurrentValue.Value).Days;
			    }
		    }
		}

    }
}
