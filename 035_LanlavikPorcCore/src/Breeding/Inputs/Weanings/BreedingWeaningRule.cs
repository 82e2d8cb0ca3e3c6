/*
 * Validates a sow weaning record, either a standard weaning or an adoptive weaning, against
 * production-unit limits and input preferences, and collects errors and warnings in one
 * BusinessResult. Check is the entry point: it runs the mandatory-field checks first, then the
 * date, age, count, weight and balance checks, merging each helper's result under the property it
 * concerns. The balance helpers can write corrected DeadNumber, RemovedNumber or AdoptedNumber
 * values back into the weaning, so checks that run after them see the adjusted counts. Later
 * checks run only while no error has been recorded, so one early failure hides the dependent ones.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	#region Using Directives

	using System;
	using System.Linq.Expressions;
	using System.Runtime.InteropServices;
	using Entities = Lanlavik.Porc.Core.Breeding;
	using System.Collections.Generic;

	#endregion
	/// <summary>
	/// Class BreedingWeaningRule
	/// </summary>
	public static class BreedingWeaningRule
	{
		/// <summary>
		/// Checks the specified weaning.
		/// </summary>
		/// <param name="weaning">The weaning.</param>
		/// <param name="isAdded">if set to <c>true</c> [is added].</param>
		/// <param name="preferenceInput">The preference input.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <param name="checkWarning">if set to <c>true</c> [check warning].</param>
		/// <returns>BusinessResult</returns>
		/// <exception cref="ArgumentNullException">
		/// weaning
		/// or
		/// preferenceInput
		/// or
		/// preferenceLimit
		/// </exception>
		public static Lanlavik.Data.BusinessResult Check(BreedingWeaning weaning, bool isAdded, Preferences.PreferenceInputProductionUnit preferenceInput, Preferences.PreferenceLimit preferenceLimit, bool checkWarning = true)
		{
			if (weaning == null) throw new ArgumentNullException("weaning");
			if (preferenceInput == null) throw new ArgumentNullException("preferenceInput");
			if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");
			// A weaning with no nature is not validated at all; the caller gets a fresh result
			// with nothing added.
			if (weaning.WeaningNature == Entities.BreedingEventNature.None) return new Data.BusinessResult();

			// Everything below depends on these checks passing. In particular, a missing
			// WeaningDate makes this fail, which is why the later code can read WeaningDate.Value
			// inside this branch without a null check.
			Data.BusinessResult ret = CheckMandatoryValues(weaning);
			if (ret.IsSuccess)
			{
				// A standard weaning must be tied to a farrowing; without one the remaining checks
				// are skipped, because the next block only runs while the result is still
				// successful.
				if (weaning.WeaningNature == Entities.BreedingEventNature.Weaning)
				{
					if (!weaning.FarrowingId.HasValue)
						ret.AddError<Guid>(() => weaning.SowId, Core.BusinessErrorKindsCore.Weaning.WeaningFarrowingInvalid, "Core.Breeding.Inputs.Weanings.Errors.WeaningFarrowingInvalid");
				}

				if (ret.IsSuccess)
				{
					if (GuidHelper.IsNullOrEmpty(weaning.SowId))
						ret.AddError<Guid>(() => weaning.SowId, Core.BusinessErrorKindsCore.Weaning.RegisterNoMandatory, "Core.Breeding.Inputs.Weanings.Errors.RegisterNoMandatory");

					// The date rules come back as a separate result and are merged under
					// WeaningDate, so the caller sees them against the date field rather than as
					// general errors.
					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeaningDate, CheckWeaningDate(weaning.WeaningDate.Value, weaning.WeaningNature, weaning.FarrowingDate, weaning.PreviousEventKind, weaning.PreviousEventNature, weaning.PreviousEventDate, preferenceLimit)));

					// Because this adds an error whenever a standard weaning has no farrowing
					// date, the FarrowingDate.Value read in the mortality check further down is
					// only reached when a farrowing date exists.
					if (weaning.WeaningNature == Entities.BreedingEventNature.Weaning && weaning.FarrowingDate == null)
					{
						ret.AddError<Guid>(() => weaning.SowId, Core.BusinessErrorKindsCore.Weaning.CannotAddWeaningSow, "Core.Breeding.Inputs.Weanings.Errors.CantAddWeaning1", weaning.RegisterNo);
					}

					// An adoptive weaning may follow an adopted farrowing or an abortion. When an
					// existing record is being edited (isAdded false), it may also follow a
					// weaning or another adoptive weaning. For example, adding an adoptive weaning
					// right after a plain Farrowing fails, and so does adding one after a Weaning.
					if (weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning && !(weaning.PreviousEventKind == Entities.BreedingEventKind.FarrowingAdopted || weaning.PreviousEventKind == Entities.BreedingEventKind.Abortion || (!isAdded && (weaning.PreviousEventKind == Entities.BreedingEventKind.AdoptiveWeaning || weaning.PreviousEventKind == Entities.BreedingEventKind.Weaning))))
					{
						ret.AddError<Guid>(() => weaning.SowId, Core.BusinessErrorKindsCore.Weaning.CannotAddWeaningSow, "Core.Breeding.Inputs.Weanings.Errors.CantAddWeaning1", weaning.RegisterNo);
					}

					// The comparison ignores the time of day, so an abortion and a weaning on the
					// same calendar day pass.
					if (weaning.AbortionDate != null && Lanlavik.DateHelper.IsGreaterThan(weaning.AbortionDate, weaning.WeaningDate.Value, Lanlavik.DateComparisonType.DateOnly))
					{
						ret.AddError<DateTime?>(() => weaning.WeaningDate, Core.BusinessErrorKindsCore.Weaning.WeaningDateInvalid, "Core.Breeding.Inputs.Weanings.Errors.WeaningDateBeforeAbortionDate");
					}

					// For a standard weaning the age-max violation is reported on WeaningDate. A
					// missing PigletsAge counts as 0, so weaning any piglets with no age, or with
					// age 0, fails the minimum-age rule.
					if (weaning.WeaningNature != Entities.BreedingEventNature.AdoptiveWeaning)
					{
						ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeaningDate, CheckPigletsAgeMax(weaning.PigletsAge.GetValueOrDefault(), preferenceLimit)));
						if (weaning.WeanedByNumber > 0 && weaning.PigletsAge.GetValueOrDefault() < 1)
						{
							ret.AddError<DateTime?>(() => weaning.WeaningDate, Core.BusinessErrorKindsCore.Weaning.WeaningPigletsAgeMin, "Core.Breeding.Inputs.Weanings.Errors.WeaningPigletsAgeMin");
						}
					}
					else
					{
						// For an adoptive weaning the age-max violation is reported on PigletsAge
						// instead. The minimum age is the number of whole days since a reference
						// event: the previous event when this weaning is the sow's last event,
						// otherwise the last event. For example, a weaning on the 20th with the
						// reference event on the 5th needs an age of at least 15; an age of 12
						// fails and 15 is passed to the message.
						ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.PigletsAge, CheckPigletsAgeMax(weaning.PigletsAge.GetValueOrDefault(), preferenceLimit)));
						if (GuidHelper.IsEqual(weaning.Id, weaning.LastEventId))
						{
							// PreviousEventDate may be missing here, so the minimum age is only
							// checked when it is set.
							if (weaning.WeanedByNumber > 0 && weaning.PigletsAge.HasValue && weaning.PreviousEventDate.HasValue && weaning.PigletsAge.Value < weaning.WeaningDate.Value.Subtract(weaning.PreviousEventDate.Value).Days)
							{
								ret.AddError<int?>(() => weaning.PigletsAge, Core.BusinessErrorKindsCore.Weaning.WeaningPigletsAgeMin, "Core.Breeding.Inputs.Weanings.Errors.AdoptiveWeaningPigletsAgeMin", weaning.WeaningDate.Value.Subtract(weaning.PreviousEventDate.Value).Days);
							}
						}
						else if (weaning.WeanedByNumber > 0 && weaning.PigletsAge.HasValue && weaning.LastEventDate.HasValue && weaning.PigletsAge.Value < weaning.WeaningDate.Value.Subtract(weaning.LastEventDate.Value).Days)
						{
							ret.AddError<int?>(() => weaning.PigletsAge, Core.BusinessErrorKindsCore.Weaning.WeaningPigletsAgeMin, "Core.Breeding.Inputs.Weanings.Errors.AdoptiveWeaningPigletsAgeMin", weaning.WeaningDate.Value.Subtract(weaning.LastEventDate.Value).Days);
						}
					}

					// Only new records are blocked, and only when the counter equals the constant
					// exactly; edits of an existing record skip this check.
					if (isAdded && weaning.AdoptiveWeanedNumber == Core.Common.Constants.AdoptiveWeaningParityNumberMax)
					{
						ret.AddError(Core.BusinessErrorKindsCore.Weaning.AdoptiveWeanedNumberMax, "Core.Breeding.Inputs.Weanings.Errors.AdoptiveWeanedNumberMax");
					}

					if (weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning)
					{
						// The weaning date moved back by LactationDurationMax days must not be
						// later than the farrowing. For example, with a limit of 35 days, a
						// farrowing on March 1 and a weaning on April 10 give March 6, which is
						// later, so the check fails. An unset limit counts as 0 days, so the
						// weaning must then be no later than the farrowing date and time.
						if (weaning.FarrowingDate.HasValue && weaning.WeaningDate.GetValueOrDefault().AddDays(-preferenceLimit.LactationDurationMax.GetValueOrDefault()) > weaning.FarrowingDate.Value) ret.AddError<DateTime?>(() => weaning.WeaningDate, Core.BusinessErrorKindsCore.Weaning.LactationDurationMax, "Core.Breeding.Inputs.Weanings.Errors.LactationDurationMax", preferenceLimit.LactationDurationMax.GetValueOrDefault());
					}

					// An abortion with no farrowing is accepted only when a covering date exists
					// and the abortion came at least CoveringAbortionForAdoptionIntervalMin days
					// after it. For example, covering on January 1 with a 40-day minimum needs an
					// abortion on or after February 10; February 5 fails. An unset interval counts
					// as 0.
					if (weaning.AbortionDate != null && weaning.FarrowingDate == null && !(weaning.CoveringDate != null && weaning.CoveringDate.Value.AddDays(preferenceLimit.CoveringAbortionForAdoptionIntervalMin.GetValueOrDefault()) <= weaning.AbortionDate))
					{
						ret.AddError<DateTime?>(() => weaning.WeaningDate, Core.BusinessErrorKindsCore.Weaning.AbortionWithoutAdoption, "Core.Breeding.Inputs.Weanings.Errors.AbortionWithoutAdoption");
					}

					// These balance checks may rewrite DeadNumber, RemovedNumber or AdoptedNumber
					// on the weaning itself. The later adopted-number and dead-number checks
					// therefore validate the corrected values, so this call must stay before them.
					if (weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning)
					{
						ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeanedByNumber, CheckBalanceAdoptiveWeaning(weaning, preferenceInput)));
					}
					else
					{
						ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeanedByNumber, CheckBalance(weaning, preferenceInput)));
					}

					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeanedByNumber, CheckWeanedByNumber(weaning.WeanedByNumber, preferenceLimit, checkWarning)));

					// The average is the total divided by the head count, for example 60 kg over
					// 10 piglets gives 6. It is null when nothing was weaned or no total was
					// entered, and the weight check then adds nothing.
					decimal? weanedAverageWeight = GetWeanedAverageWeight(weaning.WeanedByNumber, weaning.WeanedTotalWeight);
					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.WeanedTotalWeight, CheckWeanedWeight(weanedAverageWeight, preferenceLimit, checkWarning)));
					// A non-zero total weight recorded against zero weaned piglets has no average
					// to check, so it is rejected here instead.
					if (weaning.WeanedByNumber == 0 && weaning.WeanedTotalWeight != null && weaning.WeanedTotalWeight != 0)
					{
						ret.AddError<decimal?>(() => weaning.WeanedTotalWeight, Core.BusinessErrorKindsCore.Weaning.WeanedTotalWeightInvalid, "Core.Breeding.Inputs.Weanings.Errors.WeanedTotalWeightInvalid");
					}

					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.AdoptedNumber, CheckAdoptedNumber(weaning.KeptNumber, weaning.LivebornNumber, weaning.AdoptedNumber, preferenceLimit)));
					// An adoptive weaning needs at least one adopted piglet. A zero count fails
					// here even if CheckAdoptedNumber accepted it.
					if (weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning && weaning.AdoptedNumber == 0)
					{
						ret.AddError<int>(() => weaning.AdoptedNumber, Core.BusinessErrorKindsCore.Weaning.AdoptedNumberInvalid, "Core.Breeding.Inputs.Weanings.Errors.AdoptedNumberInvalid");
					}
					// The dead-number range check runs only when nothing has failed yet. The
					// removed-number and mortality-total checks below always run.
					if (ret.IsSuccess)
					{
						ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.DeadNumber, CheckDeadNumber(weaning, preferenceLimit)));
					}
					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.RemovedNumber, Farrowings.BreedingFarrowingRule.CheckRemovedNumber(weaning.RemovedNumber, preferenceLimit)));
					ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.DeadNumber, PigletMortalityValues.PigletMortalityValueRule.CheckPigletMortalityValuesTotalDeadNumber(weaning.PigletMortalityValues, weaning.DeadNumber)));

					// This is reached only for a standard weaning with no errors so far, so
					// FarrowingDate is known to be set (see the farrowing-date check above). A
					// missing liveborn count is passed as 0, and no abortion date is passed.
					if (ret.IsSuccess && weaning.WeaningNature == Entities.BreedingEventNature.Weaning)
					{
						ret.Merge(PigletMortalityValues.PigletMortalityValueRule.CheckPigletMortalityValuesAtWeaning(weaning.PigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode,
						 weaning.FarrowingDate.Value, weaning.LivebornNumber.GetValueOrDefault(0), weaning.AdoptedNumber, weaning.RemovedNumber, null, weaning.PartialWeanedByNumber, weaning.WeaningDate.Value));
					}

					// An error-free adoptive weaning has passed the previous-event check above, so
					// PreviousEventKind holds one of the accepted kinds. The mortality rule is
					// told to compare against the Weaning nature.
					if (ret.IsSuccess && weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning)
					{
						ret.Merge(PigletMortalityValues.PigletMortalityValueRule.CheckPigletMortalityValuesAtAdoptedWeaning(weaning.PigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode,
						 weaning.AdoptedNumber, weaning.RemovedNumber, weaning.PreviousEventDate.Value, weaning.PreviousEventKind.Value, Entities.BreedingEventNature.Weaning, weaning.WeaningDate));
					}
				}
			}

			return ret;
		}
		#region Validation Methods

		/// <summary>
		/// Checks the dead number.
		/// </summary>
		/// <param name="weaning">The weaning.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="ArgumentNullException">weaning</exception>
		public static Lanlavik.Data.BusinessResult CheckDeadNumber(BreedingWeaning weaning, Preferences.PreferenceLimit preferenceLimit)
		{
			// Applies the farrowing rule's dead-number limits to the weaning's dead count, so the
			// two events share one set of limits.
			if (weaning == null) throw new ArgumentNullException("weaning");
			return Farrowings.BreedingFarrowingRule.CheckDeadNumber(weaning.DeadNumber, preferenceLimit);
		}
		/// <summary>
		/// Checks the weight of the weaned.
		/// </summary>
		/// <param name="weight">The weight.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <param name="checkWarning">if set to <c>true</c> [check warning].</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">preferenceLimit</exception>
		public static Lanlavik.Data.BusinessResult CheckWeanedWeight(decimal? weight, Preferences.PreferenceLimit preferenceLimit, bool checkWarning = true)
		{
			// With no weight there is nothing to check. preferenceLimit is only required, and only
			// null-checked, when a weight is given.
			Data.BusinessResult ret = new Data.BusinessResult();

			if (weight != null)
			{
				if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");
				// An unset maximum becomes decimal.MaxValue, which no weight can exceed, so the
				// check is skipped in that case.
				if (weight.Value > preferenceLimit.WeanedWeightMax.GetValueOrDefault(decimal.MaxValue))
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.WeanedAverageWeightMax, "Core.Breeding.Inputs.Weanings.Errors.WeanedAverageWeightMax", preferenceLimit.WeanedWeightMax.Value);
				}
				// Warnings are added only when the hard maximum passed, so a weight above the
				// maximum reports the error alone and never also the warning.
				if (ret.IsSuccess)
				{
					if (checkWarning)
					{
						if (weight.Value > preferenceLimit.WeanedWeightMaxWarning.GetValueOrDefault(decimal.MaxValue))
						{
							ret.AddWarning(Core.BusinessErrorKindsCore.Weaning.WeanedAverageWeightMaxWarning, "Core.Breeding.Inputs.Weanings.Errors.WeanedAverageWeightMaxWarning", preferenceLimit.WeanedWeightMaxWarning.Value);
						}
					}
					if (checkWarning)
					{
						// The low warning fires only for a weight strictly below the minimum. With
						// a 5 kg minimum warning, 4.9 warns and 5 does not. An unset minimum
						// becomes decimal.MinValue and never fires.
						if (weight.Value < preferenceLimit.WeanedWeightMinWarning.GetValueOrDefault(decimal.MinValue))
						{
							ret.AddWarning(Core.BusinessErrorKindsCore.Weaning.WeanedAverageWeightMinWarning, "Core.Breeding.Inputs.Weanings.Errors.WeanedAverageWeightMinWarning", preferenceLimit.WeanedWeightMinWarning.Value);
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Checks the parameters the default value Breeding Weaning.
		/// </summary>
		/// <param name="entity">The parameters.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">entity</exception>
		public static Lanlavik.Data.BusinessResult CheckDefaultValueBreedingWeaning(DefaultValueBreedingWeaning entity, Preferences.PreferenceLimit preferenceLimit)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			Data.BusinessResult ret = new Data.BusinessResult();
			// A default average weight is held to the same limits as a weighed weaning, always
			// with warnings enabled.
			ret.Merge(Common.POBusinessResultHelper.MergeViolationsOnProperty(() => entity.WeanedAverageWeight, CheckWeanedWeight(entity.WeanedAverageWeight, preferenceLimit)));
			return ret;
		}

		/// <summary>
		/// Checks the number of the weaned by.
		/// </summary>
		/// <param name="weanedByNumber">The farrowing live born number.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <param name="checkWarning">if set to <c>true</c> [check warning].</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">preferenceLimit</exception>
		public static Lanlavik.Data.BusinessResult CheckWeanedByNumber(int weanedByNumber, Preferences.PreferenceLimit preferenceLimit, bool checkWarning = true)
		{
			// preferenceLimit is required even when neither limit is set, in which case the result
			// stays empty.
			if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");

			Data.BusinessResult ret = new Data.BusinessResult();

			if (preferenceLimit.WeanedByMaxNumber != null)
			{
				// Both limits are strict. For example, with a maximum of 16 and a warning at 14, a
				// count of 15 gives only a warning, 17 gives only the error, and 16 passes the
				// hard limit but warns.
				if (weanedByNumber > preferenceLimit.WeanedByMaxNumber.Value)
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.WeanedByNumberMax, "Core.Breeding.Inputs.Weanings.Errors.WeanedByNumberMax", preferenceLimit.WeanedByMaxNumber.Value);
				}
			}
			if (ret.IsSuccess)
			{
				if (checkWarning)
				{
					if (preferenceLimit.WeanedByMaxNumberWarning != null)
					{
						if (weanedByNumber > preferenceLimit.WeanedByMaxNumberWarning.Value)
						{
							ret.AddWarning(Core.BusinessErrorKindsCore.Weaning.WeanedByNumberMaxWarning, "Core.Breeding.Inputs.Weanings.Errors.WeanedByNumberMaxWarning", preferenceLimit.WeanedByMaxNumberWarning.Value);
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Checks the mandatory values.
		/// </summary>
		/// <param name="weaning">The weaning.</param>
		/// <returns>BusinessResult.</returns>
		public static Lanlavik.Data.BusinessResult CheckMandatoryValues(BreedingWeaning weaning)
		{
			// Every missing field is reported, not just the first, so the caller can flag all of
			// them at once.
			Data.BusinessResult ret = new Data.BusinessResult();

			if (GuidHelper.IsNullOrEmpty(weaning.SowId))
				ret.AddError<Guid>(() => weaning.SowId, Core.BusinessErrorKindsCore.Weaning.RegisterNoMandatory, "Core.Breeding.Inputs.Weanings.Errors.RegisterNoMandatory");
			if (weaning.WeaningDate == null)
				ret.AddError<DateTime?>(() => weaning.WeaningDate, Core.BusinessErrorKindsCore.Weaning.WeaningDateMandatory, "Core.Breeding.Inputs.Weanings.Errors.WeaningDateMandatory");
			// PigletsAge is mandatory only for an adoptive weaning. A standard weaning without it
			// is treated as age 0 by Check.
			if (weaning.WeaningNature == Entities.BreedingEventNature.AdoptiveWeaning)
			{
				if (weaning.PigletsAge == null)
					ret.AddError<int?>(() => weaning.PigletsAge, Core.BusinessErrorKindsCore.Weaning.PigletsAgeMandatory, "Core.Breeding.Inputs.Weanings.Errors.PigletsAgeMandatory");
			}
			return ret;
		}

		/// <summary>
		/// Checks the adopted number.
		/// </summary>
		/// <param name="keptNumber">The weaning kept number.</param>
		/// <param name="liveBornNumber">The weaning live born number.</param>
		/// <param name="adoptedNumber">The weaning adopted number.</param>
		/// <param name="preferenceLimit">The preference limit.</param>
		/// <returns>BusinessResult.</returns>
		public static Lanlavik.Data.BusinessResult CheckAdoptedNumber(int? keptNumber, int? liveBornNumber, int? adoptedNumber, Preferences.PreferenceLimit preferenceLimit)
		{
			Data.BusinessResult ret = new Data.BusinessResult();

			if (adoptedNumber != null)
			{
				// The adopted count's own range comes from the farrowing rule. The
				// kept-versus-available test below runs only when all three counts are present.
				ret.Merge(Farrowings.BreedingFarrowingRule.CheckAdoptedNumber(adoptedNumber.Value, preferenceLimit));
			}
			// Piglets kept cannot exceed those born alive plus those adopted. For example, kept
			// 14, liveborn 12 and adopted 1 gives 14 > 13, so the check fails, and the message
			// receives the shortfall 14 - 12 = 2 followed by 14 and 12.
			if (liveBornNumber != null && adoptedNumber != null && keptNumber != null && keptNumber.Value > liveBornNumber.Value + adoptedNumber.Value)
			{
				ret.AddError(Core.BusinessErrorKindsCore.Weaning.AdoptiveWeanedNumberMax, "Core.Breeding.Inputs.Weanings.Errors.AdoptedNumberMax", (keptNumber.Value - liveBornNumber.Value), keptNumber.Value, liveBornNumber.Value);
			}
			return ret;
		}

		/// <summary>
		/// Gets the average weight of the weaned.
		/// </summary>
		/// <param name="weanedByNumber">The weaned by number.</param>
		/// <param name="weanedTotalWeight">The weaned total weight.</param>
		/// <returns>System.Nullable&lt; decimal &gt;.</returns>
		public static decimal? GetWeanedAverageWeight(int weanedByNumber, decimal? weanedTotalWeight)
		{
			// Dividing only when the count is non-zero avoids a DivideByZeroException. The result
			// keeps full decimal precision and is not rounded.
			return (weanedByNumber == 0 || weanedTotalWeight == null ? (decimal?)null : weanedTotalWeight.Value / weanedByNumber);
		}
		/// <summary>
		/// Checks the balance.
		/// </summary>
		/// <param name="weaning">The weaning.</param>
		/// <param name="preferenceInput">The preference input.</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// weaning
		/// or
		/// preferenceInput
		/// </exception>
		public static Lanlavik.Data.BusinessResult CheckBalance(BreedingWeaning weaning, Preferences.PreferenceInputProductionUnit preferenceInput)
		{
			if (weaning == null) throw new ArgumentNullException("weaning");
			if (preferenceInput == null) throw new ArgumentNullException("preferenceInput");

			Data.BusinessResult ret = new Data.BusinessResult();
			// The balance is the number of piglets not yet accounted for. For example, liveborn
			// 12, adopted 2, removed 1, dead 1, weaned 10 and partial 0 give 12 + 2 - 1 - 1 - 10 -
			// 0 = 2. A balance of 0 means the counts agree and nothing is changed.
			int balance = CalculateBalanceStandardWeaning(weaning.LivebornNumber.GetValueOrDefault(), weaning.DeadNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.WeanedByNumber, weaning.PartialWeanedByNumber);
			if (balance != 0)
			{
				switch (preferenceInput.AdoptedRemovedDeadInputMode)
				{
					// In Dead mode the gap is absorbed into DeadNumber, which is recomputed so the
					// balance becomes 0; in the example above it goes from 1 to 3. A negative gap
					// is absorbed only if the existing dead count covers it, because DeadNumber
					// must not go below 0; otherwise an error is added.
					case Preferences.AdoptedRemovedDeadInputMode.Dead:
						if (balance > 0 || weaning.DeadNumber >= Math.Abs(balance))
						{
							weaning.DeadNumber = weaning.LivebornNumber.GetValueOrDefault(0) + weaning.AdoptedNumber - weaning.RemovedNumber - weaning.WeanedByNumber - weaning.PartialWeanedByNumber;
						}
						else if (weaning.PartialWeanedByNumber == 0)
						{
							// The last message argument is the balance plus the weaned count,
							// which is the number of piglets actually available to wean.
							ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceWithoutPartialWeaning", weaning.WeanedByNumber, weaning.LivebornNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);
						}
						else
						{
							ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceWithPartialWeaning", weaning.WeanedByNumber, weaning.PartialWeanedByNumber, weaning.LivebornNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);
						}
						break;
					// In Removed mode a surplus is written into RemovedNumber. A shortfall (the
					// balance is non-zero, so it is negative) is instead covered by raising
					// AdoptedNumber to the count that makes the balance 0. This mode never adds an
					// error.
					case Preferences.AdoptedRemovedDeadInputMode.Removed:
						if (balance > 0)
						{
							weaning.RemovedNumber = weaning.LivebornNumber.GetValueOrDefault(0) + weaning.AdoptedNumber - weaning.DeadNumber - weaning.WeanedByNumber - weaning.PartialWeanedByNumber;
						}
						else
						{
							weaning.AdoptedNumber = weaning.RemovedNumber + weaning.DeadNumber + weaning.WeanedByNumber + weaning.PartialWeanedByNumber - weaning.LivebornNumber.GetValueOrDefault(0);
						}
						break;
					// Any other mode cannot correct the counts, so any imbalance is an error. The
					// message variant depends on whether a partial weaning took place.
					default:
						if (weaning.PartialWeanedByNumber == 0)
						{
							ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceWithoutPartialWeaning", weaning.WeanedByNumber, weaning.LivebornNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);
						}
						else
						{
							ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceWithPartialWeaning", weaning.WeanedByNumber, weaning.PartialWeanedByNumber, weaning.LivebornNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);
						}
						break;
				}
			}
			return ret;
		}

		private static Lanlavik.Data.BusinessResult CheckBalanceAdoptiveWeaning(BreedingWeaning weaning, Preferences.PreferenceInputProductionUnit preferenceInput)
		{
			Data.BusinessResult ret = new Data.BusinessResult();

			if (preferenceInput == null) throw new ArgumentNullException("preferenceInput");

			// An adoptive weaning has no liveborn count, so the balance starts from the adopted
			// piglets. For example, adopted 10, removed 0, dead 1 and weaned 8 leave 1.
			int balance = CalculateBalanceAdoptiveWeaning(weaning.DeadNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.WeanedByNumber);
			if (balance > 0)
			{
				// Only Dead mode can absorb a surplus. Unlike the standard balance, Removed mode
				// also ends in an error here.
				if (preferenceInput.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Dead)
				{
					weaning.DeadNumber += balance;
				}
				else
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceAdoptiveWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceAdoptiveWeaning", weaning.WeanedByNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);

				}
			}
			else if (balance < 0)
			{
				// A shortfall is taken off the dead count only if that count covers it. For
				// example, a balance of -2 needs at least 2 dead; otherwise an error is added.
				if (preferenceInput.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Dead && (weaning.DeadNumber >= -balance))
				{
					weaning.DeadNumber += balance;
				}
				else
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.IncorrectBalanceAdoptiveWeaning, "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceAdoptiveWeaning", weaning.WeanedByNumber, weaning.AdoptedNumber, weaning.RemovedNumber, weaning.DeadNumber, balance + weaning.WeanedByNumber);

				}
			}

			return ret;

		}

		/// <summary>
		/// Calculates the balance standard weaning.
		/// </summary>
		/// <param name="liveBornNumber">The farrowing live born number.</param>
		/// <param name="deadNumber">The weaning dead number.</param>
		/// <param name="adoptedNumber">The weaning adopted number.</param>
		/// <param name="removedNumber">The weaning removed number.</param>
		/// <param name="weanedByNumber">The weaning weaned by number.</param>
		/// <param name="partialWeanedNumber">The enterprise evolution weaned partial.</param>
		/// <returns>System.Int32.</returns>
		public static int CalculateBalanceStandardWeaning(int liveBornNumber, int deadNumber, int adoptedNumber, int removedNumber, int weanedByNumber, int partialWeanedNumber)
		{
			// Pure arithmetic with no bounds checks, so the result can be negative, meaning more
			// piglets are accounted for than were available.
			return (liveBornNumber + adoptedNumber - removedNumber - deadNumber - weanedByNumber - partialWeanedNumber);
		}

		/// <summary>
		/// Calculates the balance adoptive weaning.
		/// </summary>
		/// <param name="deadNumber">The weaning dead number.</param>
		/// <param name="adoptedNumber">The weaning adopted number.</param>
		/// <param name="removedNumber">The weaning removed number.</param>
		/// <param name="weanedByNumber">The weaning weaned by number.</param>
		/// <returns>System.Int32.</returns>
		public static int CalculateBalanceAdoptiveWeaning(int deadNumber, int adoptedNumber, int removedNumber, int weanedByNumber)
		{
			// Same arithmetic as the standard balance, but starting from the adopted piglets
			// instead of the piglets born alive.
			return (adoptedNumber - removedNumber - deadNumber - weanedByNumber);
		}

		/// <summary>
		/// Determines whether this instance [can add weaning] the specified weaning sow.
		/// </summary>
		/// <param name="weaningSow">The weaning sow.</param>
		/// <returns><c>true</c> if this instance [can add weaning] the specified weaning sow; else, <c>false</c>.</returns>
		public static bool CanAddWeaning(WeaningSow weaningSow)
		{
			// Dans le metier on a le droit d'ajouter un sevrage tant que la truie n'est pas sortie
			// S'il y a eu un sevrage alors il y a eu soit une portée soit une tombe soit un avortement
			if (weaningSow != null && weaningSow.OutputDate == null)
			{
				// A sow that is still present may receive a weaning if she has no last parity
				// event, or her last one was an abortion or a farrowing. After an adopted
				// farrowing she may receive one only while fewer than 2 adoptive weanings are
				// recorded. A null sow returns false.
				if (weaningSow.LastEventLastParityKind == null
					|| weaningSow.LastEventLastParityKind == Entities.BreedingEventKind.Abortion
					|| weaningSow.LastEventLastParityKind == Entities.BreedingEventKind.Farrowing
					|| (weaningSow.LastEventLastParityKind == Entities.BreedingEventKind.FarrowingAdopted && weaningSow.AdoptiveWeanedNumber < 2)
					)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Vérifie si la date de sevrage est valide.
		/// </summary>
		/// <param name="weaningDate">Date du sevrage.</param>
		/// <param name="farrowingDate">Date de la mise-bas.</param>
		/// <param name="preferenceLimit">limits de la conduite</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">preferenceLimit</exception>
		public static Lanlavik.Data.BusinessResult CheckWeaningDate(DateTime? weaningDate, Entities.BreedingEventNature weaningNature, DateTime? farrowingDate, Entities.BreedingEventKind? previousKind, Entities.BreedingEventNature? previousNature, DateTime? previousDate, Preferences.PreferenceLimit preferenceLimit)
		{
			if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");

			Data.BusinessResult ret = new Data.BusinessResult();

			if (weaningNature != Entities.BreedingEventNature.AdoptiveWeaning)
			{
				// For a standard weaning the farrowing must not fall on a later calendar day than
				// the weaning. The time of day is ignored, so a same-day weaning passes. Adoptive
				// weanings skip this rule.
				if (farrowingDate != null && weaningDate != null && Lanlavik.DateHelper.IsGreaterThan(farrowingDate.Value, weaningDate.Value, Lanlavik.DateComparisonType.DateOnly))
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.WeaningDateFarrowingInvalide, "Core.Breeding.Inputs.Weanings.Errors.WeaningDateFarrowingInvalide");
				}
			}

			// The previous-event rule is checked only when the farrowing rule passed and both
			// dates are present.
			if (ret.IsSuccess && weaningDate != null && previousDate != null)
			{
				// The label is only used in the message: an adoptive weaning is named by its
				// form-tab resource, while any other event uses the resource string of its kind.
				string previousEventKind = (previousNature == Entities.BreedingEventNature.AdoptiveWeaning ? Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.AdoptiveWeaningTabHeader") : Data.EnumHelper.GetResourceString(previousKind));
				// This comparison includes the time of day, unlike the farrowing check above, so a
				// weaning earlier on the same day as the previous event fails.
				if (weaningDate.Value.CompareTo(previousDate.Value) < 0)
				{
					ret.AddError(Core.BusinessErrorKindsCore.Weaning.WeaningDatePreviousEventInvalide, "Core.Breeding.Inputs.Weanings.Errors.WeaningDatePreviousEventInvalide", previousEventKind, previousDate);
				}
			}

			return ret;
		}

		/// <summary>
		/// Vérifie si l'age des porcelet est valide.
		/// </summary>
		/// <param name="pigletsAge">Age des porcelets.</param>
		/// <param name="preferenceLimit">limits de la conduite</param>
		/// <returns>BusinessResult.</returns>
		/// <exception cref="System.ArgumentNullException">preferenceLimit</exception>
		public static Lanlavik.Data.BusinessResult CheckPigletsAgeMax(int pigletsAge, Preferences.PreferenceLimit preferenceLimit)
		{
			if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");

			Data.BusinessResult ret = new Data.BusinessResult();

			// An unset maximum becomes int.MaxValue and never fails. Otherwise the limit is
			// strict: with a maximum of 35, an age of 36 fails and 35 passes.
			if (pigletsAge > preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(int.MaxValue))
			{
				ret.AddError(Core.BusinessErrorKindsCore.Weaning.WeaningDateRGREPSV010, "Core.Breeding.Inputs.Weanings.Errors.WeaningDate_RGREPSV010", preferenceLimit.WeaningPigletsAgeMax);
			}

			return ret;
		}
		#endregion

	}
}
