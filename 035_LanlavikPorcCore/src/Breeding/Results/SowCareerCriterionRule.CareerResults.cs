/*
 * Turns a list of aggregated sums and counts, one entry per breeder and parity, into finished
 * career result criteria keyed by breeder and parity. Each input entry is read once, in list
 * order; the first entry for a key creates and fills a result, and any later entry with an equal
 * key is skipped entirely. Most figures are a sum divided by a count, a ratio scaled by 100, or a
 * difference of counts, and each is set only when the inputs it tests have values. Parity 0
 * entries get the averaged and per-parity figures, while other parities get the single-litter form
 * of the same measures, with the other form set to null. Yearly rates and ages in months are
 * scaled with Constants.NbDayInYear, and the filled dictionary is the only state the method
 * builds.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results
{
	public static partial class SowCareerCriterionRule
	{
		#region CalculationCareerResults
		/// <summary>
		/// Constrcution des résultat de carrière d'après la liste des résultats de carrière semi-elaboré
		/// </summary>
		/// <param name="semiElaboratedCriteria">le résultat de carrière semi-elaboré </param>
		/// <returns>un dictionnaire contient le résultat de carrière </returns>
		public static Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion>
			CalculationCareerResults(List<SowCareerResultSemiElaboratedCriterion> semiElaboratedCriteria)
		{
			// Scale factor used only for the fertility rate below; the other percentages multiply
			// by a literal 100.
			int percentage = 100;
			// A null list is rejected before any work is done, while an empty list simply skips
			// the loop and returns an empty dictionary.
			if (semiElaboratedCriteria == null)
			{
				throw new ArgumentNullException("semiElaboratedCriteria");
			}
			Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion> result = new Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion>();
			// Entries are handled by index in list order, which decides which entry wins when two
			// share a breeder and parity.
			for (int i = 0; i < semiElaboratedCriteria.Count; i++)
			{
				SowCareerResultCriterion criterion = new SowCareerResultCriterion();
				SowCareerResultSemiElaboratedCriterion semiElaboratedCriterion = semiElaboratedCriteria[i];
				// The key is built from BreederId and Parity only, so production unit and
				// AdditionalNo play no part in detecting duplicates; an entry whose key is already
				// present adds nothing to the result.
				if (!result.ContainsKey(new SowCareerResultCriterionKey { BreederId = semiElaboratedCriterion.BreederId, Parity = semiElaboratedCriterion.Parity }))
				{
					result.Add(new SowCareerResultCriterionKey { BreederId = semiElaboratedCriterion.BreederId, Parity = semiElaboratedCriterion.Parity }, criterion);
					criterion.ProductionUnitId = semiElaboratedCriterion.ProductionUnitId;
					criterion.BreederId = semiElaboratedCriterion.BreederId;
					criterion.AdditionalNo = semiElaboratedCriterion.AdditionalNo;
					criterion.Parity = semiElaboratedCriterion.Parity;
					// CoveringNumber is copied only when the source has a value; otherwise the
					// criterion's field is left as the new object holds it.
					if (semiElaboratedCriterion.CoveringNumber.HasValue)
					{
						criterion.CoveringNumber = (decimal?)semiElaboratedCriterion.CoveringNumber;
					}

					// Coverings per parity exists only for the parity 0 entry and needs a positive
					// count of parities with a covering, so a zero or missing count leaves it
					// unset. Example: 12 coverings over 4 parities gives 3.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.ParityWithCoveringNumber.HasValue)
						{
							if (semiElaboratedCriterion.ParityWithCoveringNumber > 0)
							{
								decimal coveringNumber = (decimal)semiElaboratedCriterion.CoveringNumber.GetValueOrDefault();
								decimal? parityWithCoveringNumber = (decimal?)semiElaboratedCriterion.ParityWithCoveringNumber;
								criterion.CoveringNumberByParity = parityWithCoveringNumber.HasValue ? (coveringNumber / parityWithCoveringNumber) : null;
							}
						}
					}
					// Fertility rate = fertilizing coverings / qualified coverings * percentage. A
					// missing fertilizing count counts as 0, and the positive check on the
					// qualified count keeps the division off zero. Example: 9 fertilizing over 10
					// qualified gives 0.9, then 90.
					if (semiElaboratedCriterion.QualifiedCoveringNumber.HasValue)
					{
						if (semiElaboratedCriterion.QualifiedCoveringNumber > 0)
						{
							decimal fertilizingCoveringNumber = semiElaboratedCriterion.FertilizingCoveringNumber.GetValueOrDefault(0);
							decimal? qualifiedCoveringNumber = (decimal?)semiElaboratedCriterion.QualifiedCoveringNumber;
							decimal? temp = qualifiedCoveringNumber.HasValue ? (fertilizingCoveringNumber / qualifiedCoveringNumber) : null;
							decimal percentageValue = (decimal)percentage;
							criterion.FertilityRate = temp.HasValue ? (temp * percentageValue) : null;
						}
					}

					#region IntervalWeaning

					// Weaning-to-covering intervals: parity 0 gets the Average fields and the
					// per-parity fields are cleared, while other parities get the reverse. Both
					// forms are the interval sum over its count, e.g. 50 days over 10 weanings
					// gives 5.
					if (criterion.Parity == 0)
					{
						// Both the sum and its count must have values; the count was already
						// checked before it reaches Nvl, so the fallback of 1 is not what guards a
						// zero count here.
						if (semiElaboratedCriterion.IntervalISS1Sum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalISS1Number.HasValue)
							{
								criterion.AverageIntervalWeaningFirstCovering = (decimal)semiElaboratedCriterion.IntervalISS1Sum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalISS1Number, 1);
							}
						}

						if (semiElaboratedCriterion.IntervalISSFSum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalISSFNumber.HasValue)
							{
								criterion.AverageIntervalWeaningFertilizingCovering = semiElaboratedCriterion.IntervalISSFSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.IntervalISSFNumber, 1M);
							}
						}

						criterion.IntervalWeaningFirstCovering = null;

						criterion.IntervalWeaningFertilizingCovering = null;
					}
					else
					{
						criterion.AverageIntervalWeaningFirstCovering = null;

						criterion.AverageIntervalWeaningFertilizingCovering = null;

						// Same sum-over-count arithmetic as the parity 0 branch, written to the
						// single-parity fields instead.
						if (semiElaboratedCriterion.IntervalISS1Sum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalISS1Number.HasValue)
							{
								criterion.IntervalWeaningFirstCovering = (decimal)semiElaboratedCriterion.IntervalISS1Sum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalISS1Number, 1);
							}
						}

						if (semiElaboratedCriterion.IntervalISSFSum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalISSFNumber.HasValue)
							{
								criterion.IntervalWeaningFertilizingCovering = semiElaboratedCriterion.IntervalISSFSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.IntervalISSFNumber, 1M);
							}
						}
					}

					#endregion IntervalWeaning

					#region IntervalEntry

					// Entry-to-covering intervals and first covering age are computed the same way
					// whatever the parity: each is a sum divided by its count, set only when both
					// have values.
					if (semiElaboratedCriterion.IntervalEntryFirstCoveringSum.HasValue)
					{

						if (semiElaboratedCriterion.IntervalEntryFirstCoveringNumber.HasValue)
						{
							criterion.IntervalEntryFirstCoveringFirstParity = (decimal)semiElaboratedCriterion.IntervalEntryFirstCoveringSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalEntryFirstCoveringNumber, 1);
						}
					}

					if (semiElaboratedCriterion.IntervalEntryFertilizingCoveringSum.HasValue)
					{

						if (semiElaboratedCriterion.IntervalEntryFertilizingCoveringNumber.HasValue)
						{
							criterion.IntervalEntryFertilizingCoveringFirstParity = (decimal)semiElaboratedCriterion.IntervalEntryFertilizingCoveringSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalEntryFertilizingCoveringNumber, 1); 
						}
					}

					if (semiElaboratedCriterion.FirstCoveringAgeSum.HasValue)
					{

						if (semiElaboratedCriterion.FirstCoveringAgeNumber.HasValue)
						{
							criterion.FirstCoveringFirstParityAge = (decimal)semiElaboratedCriterion.FirstCoveringAgeSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.FirstCoveringAgeNumber, 1);
						}
					}

					// Late abortion and farrowing counts are copied as they stand, null included.
					criterion.LateAbortionParityNumber = (decimal?)semiElaboratedCriterion.LateAbortionParityNumber;

					criterion.FarrowingParityNumber = (decimal?)semiElaboratedCriterion.FarrowingParityNumber;

					// Farrowing rate = ParityTMBNumber / CoveringTMBNumber * 100, set only when
					// both counts have values. Example: 8 over 10 gives 80.
					if (semiElaboratedCriterion.ParityTMBNumber.HasValue)
					{
						if (semiElaboratedCriterion.CoveringTMBNumber.HasValue)
						{
							criterion.FarrowingRate = ((decimal)semiElaboratedCriterion.ParityTMBNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.CoveringTMBNumber, 1)) * 100;
						}
					}

					#endregion IntervalEntry

					#region PregnancyLactation
					// Pregnancy and lactation figures follow the same split as the weaning
					// intervals: the parity 0 entry gets first-farrowing age and the Average
					// durations, other parities get farrowing age and the single durations, and
					// each branch nulls the fields owned by the other.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.FirstFarrowingAgeSum.HasValue)
						{
							if (semiElaboratedCriterion.FirstFarrowingAgeNumber.HasValue)
							{
								criterion.FarrowingFirstParityAge = (decimal)semiElaboratedCriterion.FirstFarrowingAgeSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.FirstFarrowingAgeNumber, 1);
							}
						}

						criterion.FarrowingParityAge = null;

						if (semiElaboratedCriterion.PregnancyDurationSum.HasValue)
						{
							if (semiElaboratedCriterion.PregnancyDurationNumber.HasValue)
							{
								criterion.AveragePregnancyDuration = (decimal)semiElaboratedCriterion.PregnancyDurationSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.PregnancyDurationNumber, 1);
							}
						}

						criterion.PregnancyDuration = null;

						// Lactation length is the total lactation days divided by the number of
						// weaned parities, gated on both having values.
						if (semiElaboratedCriterion.PeriodLactationDays.HasValue)
						{
							if (semiElaboratedCriterion.WeaningParityNumber.HasValue)
							{
								criterion.AverageLactationDuration = semiElaboratedCriterion.PeriodLactationDays.Value / PONumericHelper.Nvl(semiElaboratedCriterion.WeaningParityNumber, 1);
							}
						}

						criterion.LactationDuration = null;

						if (semiElaboratedCriterion.IntervalIMBSum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalIMBNumber.HasValue)
							{
								criterion.AverageIntervalBetweenFarrowings = (decimal)semiElaboratedCriterion.IntervalIMBSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalIMBNumber, 1);
							}
						}

						criterion.IntervalBetweenFarrowings = null;
					}
					else
					{
						criterion.FarrowingFirstParityAge = null;

						if (semiElaboratedCriterion.FarrowingAgeSum.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingAgeNumber.HasValue)
							{
								criterion.FarrowingParityAge = ((decimal)semiElaboratedCriterion.FarrowingAgeSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingAgeNumber, 1));
							}
						}

						criterion.AveragePregnancyDuration = null;

						if (semiElaboratedCriterion.PregnancyDurationSum.HasValue)
						{
							if (semiElaboratedCriterion.PregnancyDurationNumber.HasValue)
							{
								criterion.PregnancyDuration = ((decimal)semiElaboratedCriterion.PregnancyDurationSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.PregnancyDurationNumber, 1));
							}
						}

						criterion.AverageLactationDuration = null;

						if (semiElaboratedCriterion.PeriodLactationDays.HasValue)
						{
							if (semiElaboratedCriterion.WeaningParityNumber.HasValue)
							{
								criterion.LactationDuration = semiElaboratedCriterion.PeriodLactationDays.Value / PONumericHelper.Nvl(semiElaboratedCriterion.WeaningParityNumber, 1);
							}
						}

						criterion.AverageIntervalBetweenFarrowings = null;

						if (semiElaboratedCriterion.IntervalIMBSum.HasValue)
						{
							if (semiElaboratedCriterion.IntervalIMBNumber.HasValue)
							{
								criterion.IntervalBetweenFarrowings = (decimal)semiElaboratedCriterion.IntervalIMBSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalIMBNumber, 1);
							}
						}

					}
					#endregion PregnancyLactation

					// The raw live-born count is copied for every parity; the per-parity average
					// below is only for parity 0.
					criterion.LivebornNumber = (decimal?)semiElaboratedCriterion.LiveBornNumber;

					#region LiveBorn
					// Live born per parity = live born / farrowings, parity 0 only. Example: 24
					// live born over 2 farrowings gives 12.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.LiveBornNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
							{
								criterion.LivebornByParity = ((decimal)semiElaboratedCriterion.LiveBornNumber.GetValueOrDefault() / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1));
							}
						}

					}
					else
					{
						criterion.LivebornByParity = null;
					}

					// Share of live born that were weighed, as a percentage of all live born.
					// Example: 45 weighed out of 50 gives 90.
					if (semiElaboratedCriterion.LiveBornWithWeightNumber.HasValue)
					{
						if (semiElaboratedCriterion.LiveBornNumber.HasValue)
						{
							criterion.PercentageOfLiveBornWithWeight = ((decimal)semiElaboratedCriterion.LiveBornWithWeightNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.LiveBornNumber, 1)) * 100;
						}
					}

					// Mean birth weight divides the weight sum by the number of weighed piglets,
					// not by all live born.
					if (semiElaboratedCriterion.LiveBornWeightSum.HasValue)
					{
						if (semiElaboratedCriterion.LiveBornWithWeightNumber.HasValue)
						{
							criterion.LiveBornWeightAverageValue = semiElaboratedCriterion.LiveBornWeightSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.LiveBornWithWeightNumber, 1);
						}
					}

					// Sex recording rate = farrowings with a male live-born count / all farrowings
					// * 100. Example: 3 of 4 farrowings gives 75.
					if (semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber.HasValue)
					{
						if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
						{
							criterion.RecordingRateLiveBornSex = ((decimal)semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1)) * 100;
						}
					}

					criterion.MaleLiveBornNumber = (decimal?)semiElaboratedCriterion.MaleLiveBornNumber;

					// Male live born per parity divides by the farrowings where the male count was
					// recorded rather than by all farrowings. Example: 30 males over 5 such
					// farrowings gives 6.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.MaleLiveBornNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber.HasValue)
							{
								criterion.MaleLiveBornByParity = ((decimal)semiElaboratedCriterion.MaleLiveBornNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber, 1));
							}
						}
					}
					else
					{
						criterion.MaleLiveBornByParity = null;
					}


					criterion.FemaleLiveBornNumber = (decimal?)semiElaboratedCriterion.FemaleLiveBornNumber;

					// Female live born per parity uses the same divisor as the male figure,
					// FarrowingWithMaleLiveBornNumber, and is likewise only for parity 0.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.FemaleLiveBornNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber.HasValue)
							{
								criterion.FemaleLiveBornByParity = ((decimal)semiElaboratedCriterion.FemaleLiveBornNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber, 1));
							}
						}
					}
					else
					{
						criterion.FemaleLiveBornByParity = null;
					}

					// Kept recording rate = farrowings with a kept count / all farrowings * 100,
					// computed for every parity.
					if (semiElaboratedCriterion.FarrowingWithKeptNumber.HasValue)
					{
						if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
						{
							criterion.RecordingRateKept = ((decimal)semiElaboratedCriterion.FarrowingWithKeptNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1)) * 100;
						}
					}

					criterion.KeptNumber = (decimal?)semiElaboratedCriterion.KeptNumber;

					// Kept per parity divides by the farrowings where kept was recorded, parity 0
					// only. Example: 22 kept over 2 such farrowings gives 11.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.KeptNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingWithKeptNumber.HasValue)
							{
								criterion.KeptByParity = ((decimal)semiElaboratedCriterion.KeptNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingWithKeptNumber, 1));
							}
						}
					}
					else
					{
						criterion.KeptByParity = null;
					}

					criterion.StillBornNumber = (decimal?)semiElaboratedCriterion.StillBornNumber;

					// Stillborn per parity divides by all farrowings, parity 0 only; other
					// parities get null.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.StillBornNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
							{
								criterion.StillBornByParity = (decimal)semiElaboratedCriterion.StillBornNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1);
							}
						}
					}
					else
					{
						criterion.StillBornByParity = null;
					}

					// Mummified recording rate = farrowings with a mummified count / all
					// farrowings * 100.
					if (semiElaboratedCriterion.FarrowingWithMummifiedNumber.HasValue)
					{
						if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
						{
							criterion.RecordingRateMummified = ((decimal)semiElaboratedCriterion.FarrowingWithMummifiedNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1)) * 100;
						}
					}

					criterion.MummifiedNumber = (decimal?)semiElaboratedCriterion.MummifiedNumber;

					// Mummified per parity divides by the farrowings where mummified was recorded,
					// not by all farrowings.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.MummifiedNumber.HasValue)
						{
							if (semiElaboratedCriterion.FarrowingWithMummifiedNumber.HasValue)
							{
								criterion.MummifiedByParity = (decimal)semiElaboratedCriterion.MummifiedNumber.Value / (decimal)PONumericHelper.Nvl((semiElaboratedCriterion.FarrowingWithMummifiedNumber), 1);
							}
						}
					}
					else
					{
						criterion.MummifiedByParity = null;
					}

					// Total born needs both live born and stillborn to have values; if either is
					// missing the field stays unset. Example: 10 + 1 gives 11.
					if (semiElaboratedCriterion.LiveBornNumber.HasValue)
					{
						if (semiElaboratedCriterion.StillBornNumber.HasValue)
						{
							criterion.TotalBornNumber = (decimal)semiElaboratedCriterion.LiveBornNumber.Value + (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.StillBornNumber, 0);
						}
					}

					// Unlike the total above, total born per parity needs only one of the two
					// counts, the missing one counting as 0. Example: (20 + 2) over 2 farrowings
					// gives 11.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.LiveBornNumber != null || semiElaboratedCriterion.StillBornNumber != null)
						{
							if (semiElaboratedCriterion.FarrowingParityNumber.HasValue)
							{
								criterion.TotalBornByParity = (decimal)((semiElaboratedCriterion.LiveBornNumber.GetValueOrDefault() + semiElaboratedCriterion.StillBornNumber.GetValueOrDefault())) / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingParityNumber, 1);
							}
						}
					}
					else
					{
						criterion.TotalBornByParity = null;
					}

					// The outer test already requires a stillborn value, so the inner either-or
					// test always passes. Stillborn share = stillborn / (live born + stillborn) *
					// 100, with missing live born as 0. Example: 1 over 11 gives about 9.09.
					if (semiElaboratedCriterion.StillBornNumber.HasValue)
					{
						if (semiElaboratedCriterion.LiveBornNumber != null || semiElaboratedCriterion.StillBornNumber != null)
						{
							decimal stillBornNumber = (decimal)semiElaboratedCriterion.StillBornNumber.GetValueOrDefault();
							decimal liveBornNumber = (decimal)semiElaboratedCriterion.LiveBornNumber.GetValueOrDefault();
							decimal? stillBornNumber1 = (decimal?)semiElaboratedCriterion.StillBornNumber;
							criterion.PercentageOfStillBornOnTotalBorn = (stillBornNumber / PONumericHelper.Nvl((liveBornNumber + stillBornNumber1), decimal.One)) * 100;
						}
					}

					#endregion LiveBorn

					#region Weaning
					// The last weaned litter parity is copied only for the parity 0 entry and only
					// when at least one parity was weaned.
					if (criterion.Parity == 0)
					{
						if (semiElaboratedCriterion.WeaningParityNumber.HasValue)
						{
							if (semiElaboratedCriterion.WeaningParityNumber > 0)
							{
								criterion.LastWeanedLitterParity = semiElaboratedCriterion.LastWeanedLitterParity;
							}
						}
					}

					criterion.WeaningParityNumber = (decimal?)semiElaboratedCriterion.WeaningParityNumber;

					// Weaning balance = adopted - removed at the weaning, missing side as 0, set
					// when either is present. Example: 3 adopted, 1 removed gives 2.
					if (semiElaboratedCriterion.WeaningAdoptedNumber.HasValue || semiElaboratedCriterion.WeaningRemovedNumber.HasValue)
					{
						criterion.WeaningAdoptedRemovedBalance = (decimal)semiElaboratedCriterion.WeaningAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.WeaningRemovedNumber.GetValueOrDefault();
					}

					// Adoptive balance is what all weanings add beyond this weaning: (all adopted
					// - weaning adopted) - (all removed - weaning removed). Example: 5 - 3 - 4 + 1
					// gives -1.
					if (semiElaboratedCriterion.AllWeaningsAdoptedNumber != null || semiElaboratedCriterion.WeaningAdoptedNumber != null
						|| semiElaboratedCriterion.AllWeaningsRemovedNumber != null || semiElaboratedCriterion.WeaningRemovedNumber != null)
					{
						criterion.AdoptiveWeaningAdoptedRemovedBalance = (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.WeaningAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.WeaningRemovedNumber.GetValueOrDefault();
					}

					// Total balance covers all weanings: all adopted - all removed, missing side
					// as 0.
					if (semiElaboratedCriterion.AllWeaningsAdoptedNumber.HasValue || semiElaboratedCriterion.AllWeaningsRemovedNumber.HasValue)
					{
						criterion.AdoptedRemovedTotalBalance = (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault();
					}

					criterion.WeaningDeadNumber = (decimal?)semiElaboratedCriterion.WeaningDeadNumber;

					// Deaths outside this weaning = all deaths - weaning deaths; the subtraction
					// is done before the cast to decimal.
					if (semiElaboratedCriterion.AllWeaningsDeadNumber != null || semiElaboratedCriterion.WeaningDeadNumber != null)
					{
						criterion.AdoptiveWeaningDeadNumber = (decimal)(semiElaboratedCriterion.AllWeaningsDeadNumber.GetValueOrDefault() - semiElaboratedCriterion.WeaningDeadNumber.GetValueOrDefault());
					}

					criterion.DeadTotalNumber = (decimal?)semiElaboratedCriterion.AllWeaningsDeadNumber;

					// Deaths per weaned parity = all deaths / weaned parity count. Example: 6
					// deaths over 3 parities gives 2.
					if (semiElaboratedCriterion.AllWeaningsDeadNumber.HasValue)
					{
						if (semiElaboratedCriterion.WeaningParityNumber.HasValue)
						{
							criterion.DeadByParity = ((decimal)semiElaboratedCriterion.AllWeaningsDeadNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.WeaningParityNumber, 1));
						}
					}

					criterion.WeaningWeanedByNumber = (decimal?)semiElaboratedCriterion.WeaningWeanedByNumber;

					// Weaned outside this weaning = all weaned - weaning weaned, set when either
					// count is present.
					if (semiElaboratedCriterion.AllWeaningsWeanedByNumber != null || semiElaboratedCriterion.WeaningWeanedByNumber != null)
					{
						criterion.AdoptiveWeaningWeanedByNumber = (decimal)semiElaboratedCriterion.AllWeaningsWeanedByNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.WeaningWeanedByNumber.GetValueOrDefault();
					}

					criterion.WeanedByTotalNumber = (decimal?)semiElaboratedCriterion.AllWeaningsWeanedByNumber;


					// Weaned per weaned parity = all weaned / weaned parity count, computed for
					// every parity.
					if (semiElaboratedCriterion.AllWeaningsWeanedByNumber.HasValue)
					{
						if (semiElaboratedCriterion.WeaningParityNumber.HasValue)
						{
							criterion.WeanedByByParity = ((decimal)semiElaboratedCriterion.AllWeaningsWeanedByNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.WeaningParityNumber, 1));
						}
					}

					// A lifted comparison with a null nullable is false, so a null or zero weaned
					// count leaves the mean weaning age unset.
					if (semiElaboratedCriterion.AllWeaningsWeanedByAgeSum.HasValue)
					{
						if (semiElaboratedCriterion.AllWeaningsWeanedByNumber > 0)
						{
							criterion.WeanedByAgeAverageValue = (decimal)semiElaboratedCriterion.AllWeaningsWeanedByAgeSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.AllWeaningsWeanedByNumber, 1);
						}
					}

					// Mean weaning weight divides by the number weighed, with the same
					// positive-count test as the age above.
					if (semiElaboratedCriterion.AllWeaningsWeanedByWeightSum.HasValue)
					{
						if (semiElaboratedCriterion.AllWeaningsWeanedByWithWeightNumber > 0)
						{
							criterion.WeanedByWeightAverageValue = semiElaboratedCriterion.AllWeaningsWeanedByWeightSum.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.AllWeaningsWeanedByWithWeightNumber, 1);
						}
					}

					// Early loss = (potential kept - kept) / potential kept * 100; a zero
					// potential count is excluded and a negative result, when kept exceeds
					// potential, is stored as null. Example: 12 potential, 9 kept gives 25.
					if (semiElaboratedCriterion.PotentialKeptNumber != null || semiElaboratedCriterion.KeptNumber != null)
					{
						if (semiElaboratedCriterion.PotentialKeptNumber.HasValue && semiElaboratedCriterion.PotentialKeptNumber.Value != 0)
						{
							decimal? earlyLossRateOnLiveBorn = ((decimal)semiElaboratedCriterion.PotentialKeptNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.KeptNumber.GetValueOrDefault()) / PONumericHelper.Nvl(semiElaboratedCriterion.PotentialKeptNumber, 1) * 100;
							criterion.EarlyLossRateOnLiveBorn = earlyLossRateOnLiveBorn.HasValue && earlyLossRateOnLiveBorn >= 0 ? earlyLossRateOnLiveBorn : null;
						}
					}

					// Entered when any of the four counts has a value; each missing one is treated
					// as 0 in both parts of the ratio.
					if (semiElaboratedCriterion.WeaningLiveBornNumber != null || semiElaboratedCriterion.AllWeaningsAdoptedNumber != null
						|| semiElaboratedCriterion.AllWeaningsRemovedNumber != null || semiElaboratedCriterion.AllWeaningsWeanedByNumber != null)
					{
						// Loss rate = (live born + adopted - removed - weaned) / (live born +
						// adopted - removed) * 100. The numerator's Nvl never substitutes because
						// it gets a non-null decimal. A zero denominator leaves the rate empty.
						// Example: 10 + 2 - 1 - 9 = 2 over 11
						// gives 18.18.
						if ((decimal)semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault()
							- (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault() != 0)
						{
							criterion.LossRateOnLiveBorn = PONumericHelper.Nvl((decimal)semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault()
								- (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsWeanedByNumber.GetValueOrDefault(), 0) / PONumericHelper.Nvl((decimal)semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault()
								- (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault(), 1) * 100;
						}
					}

					// Total-born loss rate adds the weaning stillborn to both numerator and
					// denominator of the live-born formula. Example: 10 + 1 + 2 - 1 - 9 = 3 over
					// 12 gives 25.
					if (semiElaboratedCriterion.WeaningLiveBornNumber != null || semiElaboratedCriterion.WeaningStillBornNumber != null
						|| semiElaboratedCriterion.AllWeaningsAdoptedNumber != null || semiElaboratedCriterion.AllWeaningsRemovedNumber != null || semiElaboratedCriterion.AllWeaningsWeanedByNumber != null)
					{
						criterion.LossRateOnTotalBorn = PONumericHelper.Nvl((decimal)semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.WeaningStillBornNumber.GetValueOrDefault()
							+ (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsWeanedByNumber.GetValueOrDefault(), 0)
							/ PONumericHelper.Nvl((decimal)semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.WeaningStillBornNumber.GetValueOrDefault() + (decimal)semiElaboratedCriterion.AllWeaningsAdoptedNumber.GetValueOrDefault() - (decimal)semiElaboratedCriterion.AllWeaningsRemovedNumber.GetValueOrDefault(), decimal.One) * 100;
					}

					// Parities per year = NbDayInYear / mean interval between farrowings, where
					// the mean is sum / count. It is 0 when the count is not positive or the sum
					// is 0. Example: a 300-day sum over 2 intervals gives a mean of 150 and
					// NbDayInYear / 150.
					if (semiElaboratedCriterion.IntervalIMBSum.HasValue)
					{
						if (semiElaboratedCriterion.IntervalIMBNumber.HasValue)
						{
							if (semiElaboratedCriterion.IntervalIMBNumber.HasValue)
							{
								criterion.ParitysByYear = (semiElaboratedCriterion.IntervalIMBNumber.GetValueOrDefault() > 0 && semiElaboratedCriterion.IntervalIMBSum.GetValueOrDefault() != 0)
									? (Constants.NbDayInYear / PONumericHelper.Nvl(((decimal)semiElaboratedCriterion.IntervalIMBSum.GetValueOrDefault() / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalIMBNumber, 1)), decimal.One)) * ((semiElaboratedCriterion.IntervalIMBNumber.GetValueOrDefault() > 0) ? 1 : 0)
									: 0;
							}
						}
					}

					// Live born per year scales the career live-born count by NbDayInYear over the
					// days from first covering to last farrowing.
					if (semiElaboratedCriterion.LiveBornCareerNumber.HasValue)
					{
						if (semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays.HasValue)
						{
							criterion.LiveBornByYear = (Constants.NbDayInYear * (decimal)semiElaboratedCriterion.LiveBornCareerNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays, 1));
						}
					}

					// Total born per year adds career stillborn to career live born, either
					// missing as 0, over the same day span.
					if (semiElaboratedCriterion.LiveBornCareerNumber != null || semiElaboratedCriterion.StillBornCareerNumber != null)
					{
						if (semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays.HasValue)
						{
							criterion.TotalBornByYear = (Constants.NbDayInYear * (decimal)(semiElaboratedCriterion.LiveBornCareerNumber.GetValueOrDefault() + semiElaboratedCriterion.StillBornCareerNumber.GetValueOrDefault()) / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays, 1));
						}
					}

					// Weaned per year uses the span from first covering to last weaning rather
					// than to last farrowing.
					if (semiElaboratedCriterion.WeanedByCareerNumber.HasValue)
					{
						if (semiElaboratedCriterion.IntervalFirstCoveringLastWeaningDays.HasValue)
						{
							criterion.WeanedByByYear = (Constants.NbDayInYear * (decimal)semiElaboratedCriterion.WeanedByCareerNumber.Value / (decimal)PONumericHelper.Nvl(semiElaboratedCriterion.IntervalFirstCoveringLastWeaningDays, 1));
						}
					}

					// Output age is the mean age in days turned into months by * 12 / NbDayInYear;
					// a mean age of exactly NbDayInYear days gives 12.
					if (semiElaboratedCriterion.OutputAgeSum.HasValue)
					{
						if (semiElaboratedCriterion.OutputNumber.HasValue)
						{
							criterion.OutputAge = (decimal)semiElaboratedCriterion.OutputAgeSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.OutputNumber, 1) * 12 / Constants.NbDayInYear;
						}
					}

					// Mean parity at output and mean interval from last weaning to output are sums
					// over their counts, both needing values.
					if (semiElaboratedCriterion.OutputParitySum.HasValue)
					{
						if (semiElaboratedCriterion.OutputNumber.HasValue)
						{
							criterion.OutputParity = (decimal)semiElaboratedCriterion.OutputParitySum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.OutputNumber, 1);
						}
					}

					if (semiElaboratedCriterion.IntervalLastWeaningOutputSum.HasValue)
					{
						if (semiElaboratedCriterion.IntervalLastWeaningOutputNumber.HasValue)
						{
							criterion.IntervalLastWeaningOutput = (decimal)semiElaboratedCriterion.IntervalLastWeaningOutputSum.Value / PONumericHelper.Nvl(semiElaboratedCriterion.IntervalLastWeaningOutputNumber, 1);
						}
					}
					#endregion Weaning

					#region prodctionperiod

					// The eight period totals are copied unchanged so the day counts below can be
					// read next to them.
					criterion.PeriodBeforeFirstCoveringDays = semiElaboratedCriterion.PeriodBeforeFirstCoveringDays;
					criterion.PeriodBeforeFertilizingCoveringDays = semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays;
					criterion.PeriodAbortionPregnancyDays = semiElaboratedCriterion.PeriodAbortionPregnancyDays;
					criterion.PeriodPregnancyDays = semiElaboratedCriterion.PeriodPregnancyDays;
					criterion.PeriodLactationDays = semiElaboratedCriterion.PeriodLactationDays;
					criterion.PeriodWaitingCoveringDays = semiElaboratedCriterion.PeriodWaitingCoveringDays;
					criterion.PeriodBeforeOutPutDays = semiElaboratedCriterion.PeriodBeforeOutPutDays;
					criterion.PeriodProductionDays = semiElaboratedCriterion.PeriodProductionDays;

					// Productive days = pregnancy + lactation days, missing side as 0. Example:
					// 114 + 28 gives 142.
					if (semiElaboratedCriterion.PeriodPregnancyDays != null || semiElaboratedCriterion.PeriodLactationDays != null)
					{
						criterion.ProductiveDaysNumber = (decimal)semiElaboratedCriterion.PeriodPregnancyDays.GetValueOrDefault() + (decimal)semiElaboratedCriterion.PeriodLactationDays.GetValueOrDefault();
					}

					// Unproductive days add the five non-productive periods, each missing one
					// counting as 0, and are set when any one is present.
					if (semiElaboratedCriterion.PeriodBeforeFirstCoveringDays != null || semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays != null
						|| semiElaboratedCriterion.PeriodAbortionPregnancyDays != null || semiElaboratedCriterion.PeriodWaitingCoveringDays != null
						|| semiElaboratedCriterion.PeriodBeforeOutPutDays != null)
					{
						criterion.UnproductiveDaysNumber = (decimal)semiElaboratedCriterion.PeriodBeforeFirstCoveringDays.GetValueOrDefault()
							+ (decimal)semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + (decimal)semiElaboratedCriterion.PeriodAbortionPregnancyDays.GetValueOrDefault()
							+ (decimal)semiElaboratedCriterion.PeriodWaitingCoveringDays.GetValueOrDefault() + (decimal)semiElaboratedCriterion.PeriodBeforeOutPutDays.GetValueOrDefault();
					}

					// The same five-period sum divided by the parities with a covering, for parity
					// 0 only, and only when that count is positive. Example: 60 days over 3 gives
					// 20.
					if (semiElaboratedCriterion.Parity == 0 &&
						 semiElaboratedCriterion.ParityWithCoveringNumber.GetValueOrDefault(0) > 0)
					{
						criterion.UnproductiveDaysByParity =
							 ((decimal)semiElaboratedCriterion.PeriodBeforeFirstCoveringDays.GetValueOrDefault()
							 + (decimal)semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault()
							 + (decimal)semiElaboratedCriterion.PeriodAbortionPregnancyDays.GetValueOrDefault()
							 + (decimal)semiElaboratedCriterion.PeriodWaitingCoveringDays.GetValueOrDefault()
							 + (decimal)semiElaboratedCriterion.PeriodBeforeOutPutDays.GetValueOrDefault()
							 ) / PONumericHelper.Nvl(semiElaboratedCriterion.ParityWithCoveringNumber, 1);
					}

					// Breeder age in months = age in days * 12 / NbDayInYear, truncated toward
					// zero to a whole number by decimal.ToInt32; parity 0 only.
					if (semiElaboratedCriterion.Parity == 0)
					{
						if (semiElaboratedCriterion.BreederAgeDays.HasValue)
						{
							criterion.BreederAge = decimal.ToInt32((decimal)semiElaboratedCriterion.BreederAgeDays.Value * 12 / Constants.NbDayInYear);
						}
					}
					#endregion prodctionperiod
				}
			}
			// The dictionary holds one criterion per distinct key met in the list.
			return result;
		}

		#endregion CalculationCareerResults
	}
}
