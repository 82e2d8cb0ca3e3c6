/*
 * Builds one PeriodResultCriterion per input row, for a production unit, class and period, holding
 * counts, averages, rates and status flags, and returns them in input order. A single loop walks
 * the rows once. For each row it copies the identity fields, then runs a series of class-tested
 * blocks: class "XX" gets the herd-size, productivity and first-parity figures, class "00" has
 * most reproduction figures nulled, and class "01" loses the weaning-to-covering intervals. The
 * only state carried from one row to the next is the weaning count of the latest "XX" row; it is
 * written back into the later input rows and becomes the denominator of their RankNWeaningsRate.
 * The specification supplies the calculation kind that decides whether early abortions and
 * covering counts are included, and the optional thresholds behind two recording statuses and the
 * productivity-gap status. Each finished result goes through UpdateElaboratedCriterionWithStatus
 * before it is added to the list.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	public static partial class PeriodResultCriterionRule
	{

		#region G3T

		/// <summary>
		/// Calculation of Periodic results from elaborated criteria 
		/// </summary>
		/// <param name="semiElaboratedCriteria">List of G3T elaborated criteria</param>
		/// <param name="specification">G3T salient points parameters</param>
		public static List<PeriodResultCriterion> CalculationG3TPeriodResults(List<PeriodResultSemiElaboratedCriterion> semiElaboratedCriteria, Specification specification)
		{
			// 100 for obtain a result in percentage
			const int percentageFactor = 100;
		  
			// Check input
			if (semiElaboratedCriteria == null)
			{
				// A null list throws here and is never treated as an empty one. Only the null case
				// is rejected, so an empty list still passes and reaches the loop.
				throw new ArgumentNullException("semiElaboratedCriteria");
			}
			// Both arguments are checked before the loop starts. The loop writes back into the
			// input rows, so checking the specification first means a null specification fails
			// before any row has been changed.
			if (specification == null)
			{
				throw new ArgumentNullException("specification");
			}

			// This counter is shared by all iterations and starts at 0. A zero stored count later
			// means a divisor of 1 for RankNWeaningsRate, so a non-"XX" row that comes before any
			// "XX" row gets its own weaning count times 100. For example, 30 weanings give 3000.
			int weaningDefaultParityNumber = 0;
		    // One result is added per input row. Nothing filters, merges or sorts the list
		    // afterwards, so its count always equals the input count.
		    var list = new List<PeriodResultCriterion>();
            // This first instance is replaced at the top of every iteration. An empty input list
            // returns an empty list.
            PeriodResultCriterion elaboratedCriterion = new PeriodResultCriterion();

			// Transform each semi-elaborated criteria in elaborated criteria
          
            foreach (PeriodResultSemiElaboratedCriterion s in semiElaboratedCriteria)
            {
                // A new instance is created on each pass, so any field that a branch below doesn't
                // assign keeps its default and nothing carries over from the previous class.
                elaboratedCriterion = new PeriodResultCriterion();
                // The identity and period fields are copied for every class, before any class
                // test. The day-count divisions further down read StartDate and EndDate from the
                // input row s, not from these copies.
                elaboratedCriterion.ProductionUnitId = s.ProductionUnitId;
                elaboratedCriterion.Classe = s.Classe;
                elaboratedCriterion.StartDate = s.StartDate;
                elaboratedCriterion.EndDate = s.EndDate;

                // A row of class "XX" stores its weaning count so that the rows after it in the
                // list can use it as the denominator of RankNWeaningsRate. The input order
                // matters: a row that comes before any "XX" row gets 0, and a later "XX" row
                // replaces the stored value for every row after it.
                if (s.Classe == "XX")
                {
                    // A null weaning count on an "XX" row resets the stored value to 0 rather than
                    // keeping the earlier count, so the rows after it fall back to a divisor of 1
                    // again. The "XX" row's own WeaningAllParitysNumber is never written.
                    weaningDefaultParityNumber = s.WeaningParityNumber ?? 0;
                }
                else
                {
                    // This writes into the caller's input object. After the loop, every non-"XX"
                    // row's WeaningAllParitysNumber holds the last "XX" weaning count seen before
                    // it.
                    s.WeaningAllParitysNumber = weaningDefaultParityNumber;
                }
              

                // The class is tested again in each block that follows instead of once. Every
                // block owns a separate group of fields and usually has both a computing branch
                // and a nulling branch. A block can be changed on its own, provided both branches
                // still cover the same fields.
                if (s.Classe == "XX")
                {
                    // The entry counts are copied as they are, nulls included. For classes other
                    // than "XX" the else branch sets them to null.
                    elaboratedCriterion.NumberEntriesFemale = s.EntryFemaleNumber;
                    elaboratedCriterion.NumberEntriesGilt = s.EntryGiltNumber;
                    // Sow entries are female entries minus gilt entries. For example, 50 females
                    // and 20 gilts give 30. The lifted subtraction on nullable values gives null
                    // when either count is null.
                    elaboratedCriterion.NumberEntriesSow = s.EntryFemaleNumber - s.EntryGiltNumber;

                    // Both the entry count and the female-day total must be present. If either is
                    // null, the turnover rate is not assigned and keeps whatever the fresh
                    // instance holds.
                    if (s.EntryFemaleNumber != null)
                    {
                        if (s.DaysPresentFemaleNumber != null)
                        {
                            // Entries per female-day, scaled to a year and to a percentage. For
                            // example, taking NbDayInYear as 365, 50 entries over 36500
                            // female-days gives 50.
                            elaboratedCriterion.AnnualTurnoverRate = (decimal)s.EntryFemaleNumber / PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1) * Constants.NbDayInYear * 100;
                        }
                    }

                    // The cast to decimal comes before the division, so the average keeps its
                    // fraction. For example, 3000 female-days over a 31-day period give about
                    // 96.77, not 96.
                    if (s.DaysPresentFemaleNumber != null)
                    {
                        // The period is counted inclusively: 1 to 31 January gives 31 days, and
                        // 3100 female-days over it gives 100 females. StartDate and EndDate must
                        // both be set, because .Value throws on a null.
                        elaboratedCriterion.NumberOfFemalesPresent = (decimal)s.DaysPresentFemaleNumber / ((s.EndDate.Value).Subtract(s.StartDate.Value).Days + 1);
                    }

                    // The outer test lets the block run when any one of the three day totals
                    // exists, and a missing total counts as 0 in the subtraction. The inner test
                    // also requires the productive-female count, which is the divisor. For
                    // example, 36500 productive-presence days minus 20000 pregnancy and 10000
                    // feeding days, over 100 females, give 65.
                    if (s.DaysFemaleProductivePresenceNumber != null || s.DaysPregnancyNumber != null || s.DaysFeedingNumber != null)
                    {
                        if (s.FemaleProductivePresenceNumber != null)
                        {
                            // Unproductive days are the productive-presence days minus pregnancy
                            // and feeding days. This version divides them by the count of
                            // productive females.
                            elaboratedCriterion.NumberOfUnproductiveDaysPerSow =
                                (decimal)(PONumericHelper.Nvl(s.DaysFemaleProductivePresenceNumber, 0) -
                                 PONumericHelper.Nvl(s.DaysPregnancyNumber, 0) -
                                 PONumericHelper.Nvl(s.DaysFeedingNumber, 0))
                                /
                                PONumericHelper.Nvl(s.FemaleProductivePresenceNumber, 1);
                        }
                    }

                    // The outer condition is the same as in the previous block. Only the inner
                    // test differs: it requires the productive-presence day total, because that
                    // total is the divisor of this figure.
                    if (s.DaysFemaleProductivePresenceNumber != null || s.DaysPregnancyNumber != null || s.DaysFeedingNumber != null)
                    {
                        if (s.DaysFemaleProductivePresenceNumber != null)
                        {
                            // Here the unproductive days are divided by the productive-presence
                            // days themselves and scaled to a year. For example, taking
                            // NbDayInYear as 365, 3650 unproductive days out of 36500 gives 36.5
                            // days per year.
                            elaboratedCriterion.NumberOfUnproductiveDaysPerSowPerYear =
                                (decimal)(PONumericHelper.Nvl(s.DaysFemaleProductivePresenceNumber, 0) -
                                 PONumericHelper.Nvl(s.DaysPregnancyNumber, 0) -
                                 PONumericHelper.Nvl(s.DaysFeedingNumber, 0))
                                /
                                PONumericHelper.Nvl(s.DaysFemaleProductivePresenceNumber, 1) * Constants.NbDayInYear;
                        }
                    }

                    // The strict > 0 test keeps the division on line 110 away from a zero weaning
                    // count. A null or zero count leaves the result null.
                    if (PONumericHelper.Nvl(s.WeaningParityNumber, 0) > 0)
                    {
                        // The same unproductive-day difference is averaged per weaning here. For
                        // example, 6500 unproductive days over 250 weanings give 26. The divisor
                        // is the nullable weaning count itself, and the guard above has already
                        // shown it is positive.
                        elaboratedCriterion.NumberOfUnproductiveDaysPerWeaning
                            = (decimal)(PONumericHelper.Nvl(s.DaysFemaleProductivePresenceNumber, 0) -
                                        PONumericHelper.Nvl(s.DaysPregnancyNumber, 0) -
                                        PONumericHelper.Nvl(s.DaysFeedingNumber, 0))
                              /
                              s.WeaningParityNumber;
                    }
                    else
                    {
                        // This explicit null makes the per-weaning figure null whenever the guard
                        // fails, even though the instance is new on every pass.
                        elaboratedCriterion.NumberOfUnproductiveDaysPerWeaning = null;
                    }

                    // The production-start status is copied unchanged. It is read again further
                    // down, where only a true value allows the per-sow-in-production status.
                    elaboratedCriterion.StatusNumberOfSowsInProduction = s.StartProductionStatus;

                    // Only the sow-day total is checked. For example, 2700 sow-days from 1 to 30
                    // June, counted inclusively as 30 days, give 90 sows.
                    if (s.DaysPresentSowNumber != null)
                    {
                      // Sow-days divided by the inclusive day count of the period give the average
                      // number of sows present.
                      elaboratedCriterion.NumberOfSowsInProduction = (decimal)s.DaysPresentSowNumber.Value / ((s.EndDate.Value).Subtract(s.StartDate.Value).Days + 1);                    

                    }

                    // Three nested tests guard this rate: both day totals must exist, and the
                    // female-day total must be positive. If either total is null, the rate is not
                    // assigned at all. A present but zero female-day total sets it to null
                    // explicitly.
                    if (s.DaysPresentFemaleNumber != null)
                    {
                        if (s.DaysPresentSowNumber != null)
                        {
                            // The inner test repeats the non-null check and adds > 0, so a zero
                            // female-day total gives a null rate instead of a division by zero.
                            if (s.DaysPresentFemaleNumber != null && s.DaysPresentFemaleNumber > 0)
                            {
                                // Sow-days as a percentage of female-days. For example, 2700 over
                                // 3000 gives 90. The nullable cast keeps the division in decimal.
                                elaboratedCriterion.SowsInProductionOnFemalesPresentRate = 
                                    (s.DaysPresentSowNumber.Value / ((decimal?)s.DaysPresentFemaleNumber))* (decimal)percentageFactor;
                            }
                            else
                            {
                                elaboratedCriterion.SowsInProductionOnFemalesPresentRate = null;
                            }
                        }
                    }
                    // This runs when either day total exists. For example, 3000 female-days minus
                    // 2700 sow-days over a 30-day period give 10 gilts. When only sow-days are
                    // present, the female side counts as 0 and the result is negative.
                    if (s.DaysPresentFemaleNumber != null || s.DaysPresentSowNumber != null)
                    {
                        // Gilts are female-days minus sow-days over the inclusive period. A
                        // missing side counts as 0.
                        elaboratedCriterion.NumberOfGiltsPresent =
                            (decimal)(PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 0) -
                             PONumericHelper.Nvl(s.DaysPresentSowNumber, 0)) /
                            ((s.EndDate.Value).Subtract(s.StartDate.Value).Days + 1);
                    }

                    // The male entry count is copied as it is. Males present uses male-days over
                    // the same inclusive day count as females and sows.
                    elaboratedCriterion.NumberEntriesMale = s.EntryMaleNumber;
                    if (s.DaysPresentMaleNumber != null)
                    {
                      // For example, 150 male-days over a 30-day period give 5 males. As with the
                      // other averages, both period dates must be set.
                      elaboratedCriterion.NumberOfMalesPresent = (decimal)s.DaysPresentMaleNumber.Value / ((s.EndDate.Value).Subtract(s.StartDate.Value).Days + 1);
                    }
                }
                else
                {
                    // The explicit nulls keep the herd-size fields empty for every class other
                    // than "XX".
                    elaboratedCriterion.NumberEntriesFemale = null;
                    // Every field that the "XX" branch may set is listed here, so another class
                    // never carries a herd-size figure. A field added to the "XX" branch needs a
                    // matching null here.
                    elaboratedCriterion.NumberEntriesGilt = null;
                    elaboratedCriterion.NumberEntriesSow = null;
                    elaboratedCriterion.AnnualTurnoverRate = null;
                    elaboratedCriterion.NumberOfFemalesPresent = null;
                    elaboratedCriterion.NumberOfUnproductiveDaysPerSow = null;
                    elaboratedCriterion.NumberOfUnproductiveDaysPerSowPerYear = null;
                    elaboratedCriterion.NumberOfUnproductiveDaysPerWeaning = null;
                    elaboratedCriterion.StatusNumberOfSowsInProduction = null;
                    elaboratedCriterion.NumberOfSowsInProduction = null;
                    elaboratedCriterion.SowsInProductionOnFemalesPresentRate = null;
                    elaboratedCriterion.NumberOfGiltsPresent = null;
                    elaboratedCriterion.NumberEntriesMale = null;
                    elaboratedCriterion.NumberOfMalesPresent = null;
                }

                // This block runs for every class except "00", the opposite test to the "XX" block
                // above. An "XX" row therefore gets both the herd figures and these productivity
                // figures, while a class such as "01" gets only these.
                if (s.Classe != "00")
                {
                    if (s.WeaningIMBNumber != null)
                    {
                        // The status is true only when the weaning count used for this rate is
                        // above zero.
                        elaboratedCriterion.StatusNumberWeanedByPerProductiveSowPerYear = PONumericHelper.Nvl(s.WeaningIMBNumber, 0) > 0;
                    }
                    // The figure is computed when any one of the weaning counts exists, but the
                    // interval sum must always be present. The expression is evaluated left to
                    // right: weaned per weaning comes first, is multiplied by WeaningIMBNumber,
                    // then divided by WeaningIMBSum. When WeaningIMBNumber is missing, its Nvl
                    // default of 0 gives 0 rather than null.
                    if ((s.WeaningWeanedByNumber != null || s.AdoptiveWeaningWeanedByNumber != null || s.ArtificialWeaningWeanedByNumber != null || s.WeaningParityNumber != null || s.WeaningIMBNumber != null) && s.WeaningIMBSum != null)
                    {
                        // Total weaned per weaning, multiplied by weanings per day of the summed
                        // interval, scaled to a year. For example, with 11 weaned per weaning, 100
                        // weanings over a sum of 15000 days, and NbDayInYear taken as 365, the
                        // result is about 26.8.
                        elaboratedCriterion.NumberWeanedByPerProductiveSowPerYear =
                            (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                      PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                      PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                            PONumericHelper.Nvl(s.WeaningParityNumber, 1) *
                            PONumericHelper.Nvl(s.WeaningIMBNumber, 0) /
                            PONumericHelper.Nvl(s.WeaningIMBSum, 1) *
                            Constants.NbDayInYear;
                    }
                    // This figure needs the interval count itself, because it is the numerator. It
                    // then also requires the interval sum, which is the divisor.
                    if (s.WeaningIMBNumber != null)
                    {
                      
                        if (s.WeaningIMBSum != null)
                        {
                            // Weanings per day of the summed interval, scaled to a year. With 100
                            // over 15000 days and NbDayInYear taken as 365, this gives about 2.43.
                            elaboratedCriterion.NumberWeaningsPerProductiveSowPerYear
                                = (decimal)s.WeaningIMBNumber /
                                  (decimal)PONumericHelper.Nvl(s.WeaningIMBSum, 1) *
                                  Constants.NbDayInYear;
                        }

                    }
                }
                else
                {
                    // For class "00" this status is set to false, not null, unlike the
                    // neighbouring statuses that are left null.
                    elaboratedCriterion.StatusNumberWeanedByPerProductiveSowPerYear = false;
                    // For "00", both per-productive-sow figures are cleared along with the status
                    // set to false above.
                    elaboratedCriterion.NumberWeanedByPerProductiveSowPerYear = null;
                    elaboratedCriterion.NumberWeaningsPerProductiveSowPerYear = null;
                }

                // The "XX" test is repeated here to fill the per-present-sow and
                // per-sow-in-production figures and their statuses. Every other class has all five
                // fields nulled in the else branch.
                if (s.Classe == "XX")
                {
                    // The status compares the per-productive-sow-per-year figure with the
                    // per-present-female-day figure scaled to a year. It is true when their
                    // difference is at most ProductivityGapMax, or when no maximum is configured.
                    // If WeaningIMBNumber is null, the lifted arithmetic yields null, the
                    // comparison is false, and the status then depends only on a missing maximum.
                    // It is false whenever there are no female-days or no weanings.
                    elaboratedCriterion.StatusNumberWeanedByPerPresentSowPerYear =
                        (PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 0) > 0 &&
                         PONumericHelper.Nvl(s.WeaningParityNumber, 0) > 0
                         &&
                         ((decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                    PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                    PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0))
                          /
                          PONumericHelper.Nvl(s.WeaningParityNumber, 1)
                          *
                          s.WeaningIMBNumber
                          /
                          PONumericHelper.Nvl(s.WeaningIMBSum, 1)
                          *
                          Constants.NbDayInYear
                          -
                          (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                    PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                    PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0))
                          /
                          PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1)
                          *
                          Constants.NbDayInYear
                              <= specification.ProductivityGapMax
                          ||
                          specification.ProductivityGapMax == null));

                    // This needs at least one weaned count and the female-day total. For example,
                    // 1000 weaned over 36500 female-days, times 365, times 36500 / 36500, gives
                    // 10.
                    if ((s.WeaningWeanedByNumber != null || s.AdoptiveWeaningWeanedByNumber != null || s.ArtificialWeaningWeanedByNumber != null)
                        &&
                        s.DaysPresentFemaleNumber != null)
                    {
                        // The count is multiplied and then divided by the same female-day count.
                        // With a non-zero day count, the result equals total weaned per female-day
                        // times NbDayInYear.
                        elaboratedCriterion.NumberWeanedByPerPresentSowPerYear =
                            (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                      PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                      PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0))
                            /
                            PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1)
                            *
                            Constants.NbDayInYear
                            *
                            (decimal)PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 0)
                            /
                            PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1);
                    }

                    // The status requires both the start-of-production flag and non-zero sow-days
                    // and weanings. A null flag counts as false.
                    elaboratedCriterion.StatusNumberWeanedByPerSowInProductionPerYear = s.StartProductionStatus == true
                                                                                        &&
                                                                                        PONumericHelper.Nvl(s.DaysPresentSowNumber, 0) >
                                                                                        0
                                                                                        &&
                                                                                        PONumericHelper.Nvl(s.WeaningParityNumber, 0) >
                                                                                        0;

                    // This has the same shape as the per-present-sow figure, using sow-days. For
                    // example, 1000 weaned over 33000 sow-days, with NbDayInYear taken as 365,
                    // give about 11.06.
                    if ((s.WeaningWeanedByNumber != null ||
                         s.AdoptiveWeaningWeanedByNumber != null ||
                         s.ArtificialWeaningWeanedByNumber != null)
                        &&
                        s.DaysPresentSowNumber != null)
                    {
                        // As on line 247, the repeated sow-day factor cancels when it is non-zero,
                        // leaving weaned per sow-day times NbDayInYear.
                        elaboratedCriterion.NumberWeanedByPerSowInProductionPerYear
                            = (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                        PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                        PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0))
                              /
                              PONumericHelper.Nvl(s.DaysPresentSowNumber, 1)
                              *
                              Constants.NbDayInYear
                              *
                              (decimal)PONumericHelper.Nvl(s.DaysPresentSowNumber, 0)
                              /
                              PONumericHelper.Nvl(s.DaysPresentSowNumber, 1);
                    }

                    // Both the weaning count and the sow-day total must be present. For example,
                    // 100 weanings over 33000 sow-days give about 1.106 per year with NbDayInYear
                    // taken as 365.
                    if (s.WeaningParityNumber != null)
                    {
                        if (s.DaysPresentSowNumber != null)
                        {
                            // Weanings per sow-day scaled to a year. The repeated sow-day factor
                            // cancels when it is non-zero.
                            elaboratedCriterion.NumberWeaningsPerSowInProductionPerYear
                                =
                                (decimal)PONumericHelper.Nvl(s.WeaningParityNumber, 0)
                                /
                                PONumericHelper.Nvl(s.DaysPresentSowNumber, 1)
                                *
                                Constants.NbDayInYear
                                *
                                (decimal)PONumericHelper.Nvl(s.DaysPresentSowNumber, 0)
                                /
                                PONumericHelper.Nvl(s.DaysPresentSowNumber, 1);
                        }
                    }
                }
                else
                {
                    // For non-"XX" classes these five fields are cleared, so only "XX" results
                    // carry the per-present-sow and per-sow-in-production figures.
                    elaboratedCriterion.StatusNumberWeanedByPerPresentSowPerYear = null;
                    elaboratedCriterion.NumberWeanedByPerPresentSowPerYear = null;
                    elaboratedCriterion.StatusNumberWeanedByPerSowInProductionPerYear = null;
                    elaboratedCriterion.NumberWeanedByPerSowInProductionPerYear = null;
                    elaboratedCriterion.NumberWeaningsPerSowInProductionPerYear = null;
                }

                // For "00", the abortion and farrowing figures are cleared. Every other class
                // copies the counts or derives the averages in the else branch.
                if (s.Classe == "00")
                {
                    elaboratedCriterion.NumberEarlyAbortions = null;
                    elaboratedCriterion.NumberRuntsPerEarlyAbortion = null;
                    elaboratedCriterion.NumberLateAbortions = null;
                    elaboratedCriterion.NumberRuntsPerLateAbortion = null;
                    elaboratedCriterion.NumberAbortions = null;
                    elaboratedCriterion.NumberRuntsPerAbortion = null;
                    elaboratedCriterion.NumberFarrowings = null;
                }
                else
                {
                    // The early-abortion count is copied as it is. The runt average below needs
                    // both the runt count and the count of early abortions with runts. For
                    // example, 6 runts over 2 abortions give 3.
                    elaboratedCriterion.NumberEarlyAbortions = s.EarlyAbortionParityNumber;
                    if (s.EarlyAbortionRuntNumber != null)
                    {
                        if (s.EarlyAbortionWithRuntNumber != null)
                        {
                            elaboratedCriterion.NumberRuntsPerEarlyAbortion
                                = (decimal?)s.EarlyAbortionRuntNumber /
                                  PONumericHelper.Nvl(s.EarlyAbortionWithRuntNumber, 1);
                        }
                    }
                    // Late abortions come from AbortionParityNumber. The runt average uses the
                    // late-abortion runt counts in the same way as the early one.
                    elaboratedCriterion.NumberLateAbortions = s.AbortionParityNumber;
                    if (s.AbortionRuntNumber != null)
                    {
                        if (s.AbortionWithRuntNumber != null)
                        {
                            elaboratedCriterion.NumberRuntsPerLateAbortion
                                = (decimal?)s.AbortionRuntNumber /
                                  PONumericHelper.Nvl(s.AbortionWithRuntNumber, 1);
                        }
                    }

                    // In SupervisionA29 mode, early abortions are added to late abortions. In
                    // every other mode only late abortions count. A missing count is taken as 0,
                    // so this total is never null for classes other than "00".
                    elaboratedCriterion.NumberAbortions = (s.AbortionParityNumber ?? 0) + ((specification.BreedingCalculation == BreedingCalculationKind.Export) ? (s.EarlyAbortionParityNumber ?? 0) : 0);
                    if (s.AbortionWithRuntNumber != null
                        ||
                        s.EarlyAbortionWithRuntNumber != null)
                    {
                        // The runt numerator and the denominator follow the same mode rule, so the
                        // early-abortion runts and the early abortions with runts are either both
                        // included or both left out. For example, in A29 mode with 6 and 4 runts
                        // over 2 and 1 abortions with runts, the result is 10 / 3.
                        elaboratedCriterion.NumberRuntsPerAbortion
                            = (decimal)((s.AbortionRuntNumber ?? 0) + ((specification.BreedingCalculation == BreedingCalculationKind.Export) ? (s.EarlyAbortionRuntNumber ?? 0) : 0))
                              /
                              PONumericHelper.Nvl(
                                  (s.AbortionWithRuntNumber ?? 0) + ((specification.BreedingCalculation == BreedingCalculationKind.Export) ? (s.EarlyAbortionWithRuntNumber ?? 0) : 0),
                                  1);
                    }
                    // The farrowing count is copied as it is. It is also the divisor of the
                    // recording rates and per-farrowing averages further down.
                    elaboratedCriterion.NumberFarrowings = s.FarrowingParityNumber;
                }

                // The farrowing parity and age averages are computed only for "XX". The else
                // branch nulls them for every other class.
                if (s.Classe == "XX")
                {
                    // Always true here, since the enclosing test is identical.
                    if (s.Classe == "XX")
                    {
                        if (s.FarrowingParitySum != null)
                        {
                            if (s.FarrowingParityNumber != null)
                            {
                                // The parity sum divided by the farrowing count. For example, 450
                                // over 150 farrowings give an average parity of 3.
                                elaboratedCriterion.FarrowingAverageParity
                                    = (decimal)s.FarrowingParitySum /
                                      PONumericHelper.Nvl(s.FarrowingParityNumber, 1);
                            }
                        }
                    }

                    if (s.FirstFarrowingAgeSum != null)
                    {
                        if (s.FirstFarrowingAgeNumber != null)
                        {
                            // The first-farrowing age stays in the units of its sum, without the
                            // month conversion used in the next average. For example, 36000 over
                            // 100 gives 360.
                            elaboratedCriterion.FarrowingFirstParityAverageAge
                                = (decimal)s.FirstFarrowingAgeSum /
                                  PONumericHelper.Nvl(s.FirstFarrowingAgeNumber, 1);
                        }
                    }

                    if (s.FarrowingAgeSum != null)
                    {
                        if (s.FarrowingAgeNumber != null)
                        {
                            // The average age at farrowing in days is turned into months. For
                            // example, 730 days × 12 / 365 gives 24 when NbDayInYear is 365.
                            elaboratedCriterion.FarrowingParityAverageAge
                                = (decimal)s.FarrowingAgeSum /
                                  PONumericHelper.Nvl(s.FarrowingAgeNumber, 1) *
                                  12M /
                                  Constants.NbDayInYear;
                        }
                    }
                }
                else
                {
                    // The three farrowing averages are forced to null for non-"XX" classes,
                    // matching the three fields the "XX" branch may set.
                    elaboratedCriterion.FarrowingAverageParity = null;
                    elaboratedCriterion.FarrowingFirstParityAverageAge = null;
                    elaboratedCriterion.FarrowingParityAverageAge = null;
                }

                // The pregnancy duration is nulled for "00" and averaged for other classes. For
                // example, 11500 over 100 gives 115. For other classes it is assigned only when
                // both the sum and the count are present.
                if (s.Classe == "00")
                {
                    elaboratedCriterion.AveragePregnancyDuration = null;
                }
                else
                {
                    if (s.PregnancyDurationSum != null)
                    {
                        if (s.PregnancyDurationNumber != null)
                        {
                            elaboratedCriterion.AveragePregnancyDuration
                                = (decimal)s.PregnancyDurationSum /
                                  PONumericHelper.Nvl(s.PregnancyDurationNumber, 1);
                        }
                    }
                }

                if (s.Classe != "00")
                {
                    // The farrowing-to-farrowing interval count is copied. Its average needs both
                    // the sum and the count. For example, 15000 over 100 gives 150.
                    elaboratedCriterion.NumberIntervalFarrowingFarrowing = s.IntervalIMBNumber;
                    if (s.IntervalIMBSum != null)
                    {
                        if (s.IntervalIMBNumber != null)
                        {
                            elaboratedCriterion.AverageIntervalFarrowingFarrowing
                                = (decimal?)s.IntervalIMBSum /
                                  PONumericHelper.Nvl(s.IntervalIMBNumber, 1);
                        }
                    }
                }
                else
                {
                    // For "00", both interval fields are cleared so that no farrowing interval
                    // appears for that class.
                    elaboratedCriterion.NumberIntervalFarrowingFarrowing = null;
                    elaboratedCriterion.AverageIntervalFarrowingFarrowing = null;
                }

                // This is the widest split in the method. "00" nulls every litter, weaning,
                // covering and interval figure, and all other classes compute them in the else
                // branch. A field added to the else branch needs a null here as well.
                if (s.Classe == "00")
                {
                    elaboratedCriterion.FarrowingsOnCoveringsRate = null;
                    elaboratedCriterion.NumberLiveBorns = null;
                    elaboratedCriterion.SexLiveBornsRecordingRate = null;
                    elaboratedCriterion.NumberMaleLiveBorns = null;
                    elaboratedCriterion.NumberFemaleLiveBorns = null;
                    elaboratedCriterion.NumberStillBorns = null;
                    elaboratedCriterion.NumberTotalBorns = null;
                    elaboratedCriterion.StillBornOnTotalBornRate = null;
                    elaboratedCriterion.MummifiedRecordingRate = null;
                    elaboratedCriterion.StatusMummifiedRecording = null;
                    elaboratedCriterion.NumberMummies = null;
                    elaboratedCriterion.NumberLiveBornPerFarrowing = null;
                    elaboratedCriterion.NumberStillBornPerFarrowing = null;
                    elaboratedCriterion.NumberTotalBornPerFarrowing = null;
                    elaboratedCriterion.NumberMummifiedPerFarrowing = null;
                    elaboratedCriterion.NumberTotalBornAndMummifiedPerFarrowing = null;
                    elaboratedCriterion.LiveBornWeightRecordingRate = null;
                    elaboratedCriterion.LiveBornAverageWeight = null;
                    elaboratedCriterion.NumberWeanings = null;
                    elaboratedCriterion.NumberFirstParityWeanings = null;
                    elaboratedCriterion.FirstParityWeaningsRate = null;
                    elaboratedCriterion.RankNWeaningsRate = null;
                    elaboratedCriterion.NumberAdoptiveWeanings = null;
                    elaboratedCriterion.NumberArtificialWeanings = null;
                    elaboratedCriterion.WeaningAverageParity = null;
                    elaboratedCriterion.NumberTotalWeanedBy = null;
                    elaboratedCriterion.NumberWeaningWeanedBy = null;
                    elaboratedCriterion.WeaningWeanedByRate = null;
                    elaboratedCriterion.NumberAdoptiveWeaningWeanedBy = null;
                    elaboratedCriterion.AdoptiveWeaningWeanedByRate = null;
                    elaboratedCriterion.NumberArtificialWeaningWeanedBy = null;
                    elaboratedCriterion.ArtificialWeaningWeanedByRate = null;
                    elaboratedCriterion.NumberTotalAdopted = null;
                    elaboratedCriterion.NumberTotalRemoved = null;
                    elaboratedCriterion.AdoptedRemovedBalance = null;
                    elaboratedCriterion.AdoptedRemovedBalanceOnWeanedByRate = null;
                    elaboratedCriterion.NumberTotalWeanedByPerWeaning = null;
                    elaboratedCriterion.NumberWeaningWeanedByPerWeaning = null;
                    elaboratedCriterion.NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning = null;
                    elaboratedCriterion.TotalWeanedByAverageWeight = null;
                    elaboratedCriterion.TotalWeanedByAverageAge = null;
                    elaboratedCriterion.AverageLactationDuration = null;
                    elaboratedCriterion.LossPercentageOnLiveBorn = null;
                    elaboratedCriterion.LossPercentageOnTotalBorn = null;
                    elaboratedCriterion.LossPercentageArtificialWeaning = null;
                    elaboratedCriterion.CoveringRecordingRate = null;
                    elaboratedCriterion.StatusCoveringRecording = null;
                    elaboratedCriterion.NumberCoveringInUP = null;
                    elaboratedCriterion.NumberCoveringInUPRealQualified = null;
                    elaboratedCriterion.NumberCoveringInUPRealNotFertilizing = null;
                    elaboratedCriterion.NumberCoveringInUPRealFertilizing = null;
                    elaboratedCriterion.FertilizingCoveringRate = null;
                    elaboratedCriterion.NumberShiftedCovering = null;
                    elaboratedCriterion.NumberShiftedFirstCovering = null;
                    elaboratedCriterion.NumberQualifiedShiftedFirstCovering = null;
                    elaboratedCriterion.NumberFertilizingShiftedFirstCovering = null;
                    elaboratedCriterion.FertilizingShiftedFirstCoveringRate = null;
                    elaboratedCriterion.NumberIntervalWeaningFirstCovering = null;
                    elaboratedCriterion.AverageIntervalWeaningFirstCovering = null;
                    elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange1 = null;
                    elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange2 = null;
                    elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange3 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCovering = null;
                    elaboratedCriterion.AverageIntervalWeaningFertilizingCovering = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange1 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange2 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange3 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange4 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange5 = null;
                    elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange6 = null;
                    elaboratedCriterion.NumberEstimatedIntervalWeaningFertilizingCovering = null;
                    elaboratedCriterion.AverageEstimatedIntervalWeaningFertilizingCovering = null;
                    elaboratedCriterion.NumberIntervalEntryFirstCoveringFirstParity = null;
                    elaboratedCriterion.IntervalEntryFirstCoveringFirstParity = null;
                    elaboratedCriterion.FirstCoveringFirstParityAverageAge = null;
                    elaboratedCriterion.IntervalEntryFertilizingCoveringFirstParity = null;
                }
                else
                {
                    if (s.FarrowingsNumberForFarrowingRateNumber != null)
                    {
                        if (s.RealCoveringsNumberForFarrowingRateNumber != null)
                        {
                            // Farrowings as a percentage of the real coverings counted for this
                            // rate. For example, 85 over 100 gives 85.
                            elaboratedCriterion.FarrowingsOnCoveringsRate
                                = (decimal?)s.FarrowingsNumberForFarrowingRateNumber /
                                  PONumericHelper.Nvl(s.RealCoveringsNumberForFarrowingRateNumber, 1) *
                                  100M;
                        }
                    }

                    // The live-born count is copied as it is. It feeds the total-born figure, the
                    // still-born rate, the per-farrowing average and the weight recording rate
                    // below.
                    elaboratedCriterion.NumberLiveBorns = s.LiveBornNumber;
                    if (s.FarrowingWithMaleLiveBornNumber != null)
                    {
                        if (s.FarrowingParityNumber != null)
                        {
                            // Farrowings with recorded males as a percentage of all farrowings.
                            // For example, 120 of 150 gives 80.
                            elaboratedCriterion.SexLiveBornsRecordingRate
                                = (decimal?)s.FarrowingWithMaleLiveBornNumber /
                                  PONumericHelper.Nvl(s.FarrowingParityNumber, 1) *
                                  100M;
                        }
                    }

                    // Male and female live-born counts are published only when at least one
                    // farrowing recorded sex. Otherwise they stay null.
                    if ((s.FarrowingWithMaleLiveBornNumber ?? 0) > 0)
                    {
                        elaboratedCriterion.NumberMaleLiveBorns = s.MaleLiveBornNumber;
                        elaboratedCriterion.NumberFemaleLiveBorns = s.FemaleLiveBornNumber;
                    }
                    else
                    {
                        elaboratedCriterion.NumberMaleLiveBorns = null;
                        elaboratedCriterion.NumberFemaleLiveBorns = null;
                    }

                    elaboratedCriterion.NumberStillBorns = s.StillBornNumber;
                    if (s.LiveBornNumber != null
                        ||
                        s.StillBornNumber != null)
                    {
                        // Total born is live-born plus still-born. It is set when either count
                        // exists. For example, 1200 and 60 give 1260.
                        elaboratedCriterion.NumberTotalBorns =
                            (decimal?)(PONumericHelper.Nvl(s.LiveBornNumber, 0) +
                                       PONumericHelper.Nvl(s.StillBornNumber, 0));
                    }

                    // The inner test repeats part of the outer one, so it always passes once
                    // StillBornNumber is present.
                    if (s.StillBornNumber != null)
                    {
                        if (s.LiveBornNumber != null
                            ||
                            s.StillBornNumber != null)
                        {
                            // Still-born as a percentage of live plus still-born. For example, 5
                            // over 100 plus 5 gives about 4.76.
                            elaboratedCriterion.StillBornOnTotalBornRate
                                =
                                (decimal?)s.StillBornNumber /
                                PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.LiveBornNumber, 0) +
                                                    PONumericHelper.Nvl(s.StillBornNumber, 0), 1) * 100M;
                        }
                    }

                    if (s.FarrowingWithMummifiedNumber != null)
                    {
                        if (s.FarrowingParityNumber != null)
                        {
                            // This follows the same pattern as the sex recording rate. For
                            // example, 90 of 150 farrowings with mummies recorded gives 60. The
                            // status below compares this same ratio with the configured minimum.
                            elaboratedCriterion.MummifiedRecordingRate
                                =
                                (decimal?)s.FarrowingWithMummifiedNumber /
                                PONumericHelper.Nvl(s.FarrowingParityNumber, 1) *
                                100M;
                        }
                    }

                    // With no configured minimum the status is always true. Otherwise the share of
                    // farrowings with mummified recorded must reach that minimum. A missing
                    // farrowing count falls back to a divisor of 1.
                    elaboratedCriterion.StatusMummifiedRecording
                        = specification.RegistrationRateMummifiedMin.HasValue
                              ? (decimal)PONumericHelper.Nvl(s.FarrowingWithMummifiedNumber, 0) /
                                PONumericHelper.Nvl(s.FarrowingParityNumber, 1) *
                                100M >= (decimal)specification.RegistrationRateMummifiedMin.Value
                              : true;

                    // The mummy count is published only when some farrowing recorded mummified
                    // piglets, so a recorded zero is not confused with a missing entry.
                    if ((s.FarrowingWithMummifiedNumber ?? 0) > 0)
                    {
                        elaboratedCriterion.NumberMummies = s.MummifiedNumber;
                    }
                    else
                    {
                        elaboratedCriterion.NumberMummies = null;
                    }

                    if (s.LiveBornNumber != null)
                    {
                        if (s.FarrowingParityNumber != null)
                        {
                            // All the per-farrowing averages divide by the farrowing count. For
                            // example, 1200 live-born over 100 farrowings give 12.
                            elaboratedCriterion.NumberLiveBornPerFarrowing
                                =
                                (decimal?)s.LiveBornNumber /
                                PONumericHelper.Nvl(s.FarrowingParityNumber, 1);
                        }
                    }

                    if (s.StillBornNumber != null)
                    {
                        if (s.FarrowingParityNumber != null)
                        {
                            elaboratedCriterion.NumberStillBornPerFarrowing
                                =
                                (decimal?)s.StillBornNumber /
                                PONumericHelper.Nvl(s.FarrowingParityNumber, 1);
                        }
                    }

                    if (s.LiveBornNumber != null
                        ||
                        s.StillBornNumber != null)
                    {
                        if (s.FarrowingParityNumber != null)
                        {
                            // Total born per farrowing counts a missing side as 0. For example,
                            // 1200 live-born plus 60 still-born over 100 farrowings give 12.6.
                            elaboratedCriterion.NumberTotalBornPerFarrowing
                                =
                                (decimal?)(PONumericHelper.Nvl(s.LiveBornNumber, 0) +
                                           PONumericHelper.Nvl(s.StillBornNumber, 0)) /
                                PONumericHelper.Nvl(s.FarrowingParityNumber, 1);
                        }
                    }

                    if (s.MummifiedNumber != null)
                    {
                        if (s.FarrowingWithMummifiedNumber != null)
                        {
                            // Mummies are averaged only over farrowings that recorded them, not
                            // over all farrowings.
                            elaboratedCriterion.NumberMummifiedPerFarrowing
                                =
                                (decimal?)s.MummifiedNumber /
                                PONumericHelper.Nvl(s.FarrowingWithMummifiedNumber, 1);
                        }
                    }

                    if (s.LiveBornWithMummifiedNumber != null
                        ||
                        s.StillBornWithMummifiedNumber != null
                        ||
                        s.MummifiedNumber != null)
                    {
                        if (s.FarrowingWithMummifiedNumber != null)
                        {
                            // This total uses only the litters that recorded mummified piglets, so
                            // it matches the denominator.
                            elaboratedCriterion.NumberTotalBornAndMummifiedPerFarrowing
                                =
                                (decimal?)(PONumericHelper.Nvl(s.LiveBornWithMummifiedNumber, 0) +
                                           PONumericHelper.Nvl(s.StillBornWithMummifiedNumber, 0) +
                                           PONumericHelper.Nvl(s.MummifiedNumber, 0)) /
                                PONumericHelper.Nvl(s.FarrowingWithMummifiedNumber, 1);
                        }
                    }

                    if (s.LiveBornWithWeightNumber != null)
                    {
                        if (s.LiveBornNumber != null)
                        {
                            // Weighed live-born as a percentage of all live-born. For example, 600
                            // of 1200 gives 50.
                            elaboratedCriterion.LiveBornWeightRecordingRate
                                = (decimal?)s.LiveBornWithWeightNumber /
                                  PONumericHelper.Nvl(s.LiveBornNumber, 1) *
                                  100M;
                        }
                    }

                    // The average weight needs at least one weighed piglet. Otherwise it stays
                    // null.
                    if ((s.LiveBornWithWeightNumber ?? 0) > 0)
                    {
                        if (s.LiveBornWeightSum != null)
                        {
                            if (s.LiveBornWithWeightNumber != null)
                            {
                                // For example, 840 over 600 weighed piglets gives 1.4, in the unit
                                // of the weight sum. The inner null test is already implied by the
                                // positive count.
                                elaboratedCriterion.LiveBornAverageWeight =
                                    (decimal)s.LiveBornWeightSum /
                                    PONumericHelper.Nvl(s.LiveBornWithWeightNumber, 1);
                            }
                        }
                    }
                    else
                    {
                        elaboratedCriterion.LiveBornAverageWeight = null;
                    }

                    // The weaning count is copied for every non-"00" class and converted to
                    // decimal?. It is also the divisor of the per-weaning figures below.
                    elaboratedCriterion.NumberWeanings = (decimal?)s.WeaningParityNumber;

                    if (s.Classe == "XX")
                    {
                        // The first-parity weaning count and its rate apply only to class "XX".
                        // For other classes they keep their default.
                        elaboratedCriterion.NumberFirstParityWeanings = (decimal?)s.WeaningFirstParityNumber;
                        if (s.WeaningFirstParityNumber != null)
                        {
                            if (s.WeaningParityNumber != null)
                            {
                                // For example, 60 first-parity weanings out of 240 give 25.
                                elaboratedCriterion.FirstParityWeaningsRate
                                    = (decimal?)s.WeaningFirstParityNumber /
                                      PONumericHelper.Nvl(s.WeaningParityNumber, 1) * 100M;
                            }
                        }
                    }

                    if (s.Classe != "XX")
                    {
                        // This is the share of this class's weanings in the stored "XX" weanings.
                        // For example, 30 weanings against 120 gives 25. When the stored count is
                        // 0 or missing, a divisor of 1 is used.
                        elaboratedCriterion.RankNWeaningsRate = (decimal)(s.WeaningParityNumber ?? 0) /
                                                                        ((s.WeaningAllParitysNumber ?? 0) == 0 ? 1M : (decimal)(s.WeaningAllParitysNumber ?? 0)) * 100M;
                    }
                    else
                    {
                        // The "XX" row, whose count is the denominator for the rows after it, gets
                        // no rank rate of its own.
                        elaboratedCriterion.RankNWeaningsRate = null;
                    }

                    // The adoptive and artificial weaning counts are copied as they are, nulls
                    // included.
                    elaboratedCriterion.NumberAdoptiveWeanings = s.AdoptiveWeaningParityNumber;
                    elaboratedCriterion.NumberArtificialWeanings = s.ArtificialWeaningParityNumber;

                    if (s.Classe == "XX")
                    {
                        if (s.WeaningParitySum != null)
                        {
                            if (s.WeaningParityNumber != null)
                            {
                                // Average parity at weaning, for "XX" only. For example, 720 over
                                // 240 weanings gives 3. Other classes leave this field unassigned.
                                elaboratedCriterion.WeaningAverageParity
                                    = (decimal)s.WeaningParitySum /
                                      PONumericHelper.Nvl(s.WeaningParityNumber, 1);
                            }
                        }
                    }

                    if (s.WeaningWeanedByNumber != null
                        ||
                        s.AdoptiveWeaningWeanedByNumber != null
                        ||
                        s.ArtificialWeaningWeanedByNumber != null)
                    {
                        // Any one of the three weaning kinds being present is enough. The others
                        // count as 0.
                        elaboratedCriterion.NumberTotalWeanedBy =
                            PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                            PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                            PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0);
                    }

                    elaboratedCriterion.NumberWeaningWeanedBy = s.WeaningWeanedByNumber;
                    // The condition names WeaningWeanedByNumber twice, which changes nothing. It
                    // passes when any of the three weaned counts exists.
                    if (s.WeaningWeanedByNumber != null
                        ||
                        s.WeaningWeanedByNumber != null
                        ||
                        s.AdoptiveWeaningWeanedByNumber != null
                        ||
                        s.ArtificialWeaningWeanedByNumber != null)
                    {
                        // The share of normal weaning among all three kinds. For example, 800 out
                        // of 800 + 150 + 50 gives 80.
                        elaboratedCriterion.WeaningWeanedByRate
                            = (decimal)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) /
                              PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0), 1) *
                              100M;
                    }

                    elaboratedCriterion.NumberAdoptiveWeaningWeanedBy = s.AdoptiveWeaningWeanedByNumber;

                    if (s.AdoptiveWeaningWeanedByNumber != null
                        &&
                        (s.WeaningWeanedByNumber != null
                         ||
                         s.AdoptiveWeaningWeanedByNumber != null
                         ||
                         s.ArtificialWeaningWeanedByNumber != null))
                    {
                        // The adoptive share of all weaned piglets. For example, 150 out of 1000
                        // gives 15. Once the adoptive count is present, the inner part of the
                        // condition is already met.
                        elaboratedCriterion.AdoptiveWeaningWeanedByRate
                            = (decimal)PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) /
                              PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0), 1) *
                              100M;
                    }

                    elaboratedCriterion.NumberArtificialWeaningWeanedBy = s.ArtificialWeaningWeanedByNumber;

                    if (s.ArtificialWeaningWeanedByNumber != null
                        &&
                        (s.WeaningWeanedByNumber != null
                         ||
                         s.AdoptiveWeaningWeanedByNumber != null
                         ||
                         s.ArtificialWeaningWeanedByNumber != null))
                    {
                        // The artificial share. For example, 50 out of 1000 gives 5. When all
                        // three shares are assigned and the total is positive, they add up to 100,
                        // because they share one denominator.
                        elaboratedCriterion.ArtificialWeaningWeanedByRate
                            = (decimal)PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0) /
                              PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                                  PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0), 1) *
                              100M;
                    }

                    if (s.Classe == "XX")
                    {
                        // Adopted, removed and their balance apply only to class "XX". The else
                        // branch nulls them for other classes.
                        if (s.WeaningAdoptedNumber != null
                            ||
                            s.AdoptiveWeaningAdoptedNumber != null
                            ||
                            s.ArtificialWeaningAdoptedNumber != null)
                        {
                            // Adopted piglets are summed over the three weaning kinds. For
                            // example, 60, 10 and 40 give 110.
                            elaboratedCriterion.NumberTotalAdopted =
                                PONumericHelper.Nvl(s.WeaningAdoptedNumber, 0) +
                                PONumericHelper.Nvl(s.AdoptiveWeaningAdoptedNumber, 0) +
                                PONumericHelper.Nvl(s.ArtificialWeaningAdoptedNumber, 0);
                        }

                        if (s.WeaningRemovedNumber != null
                            ||
                            s.AdoptiveWeaningRemovedNumber != null
                            ||
                            s.ArtificialWeaningRemovedNumber != null)
                        {
                            // Removed piglets are summed the same way. For example, 50, 5 and 35
                            // give 90.
                            elaboratedCriterion.NumberTotalRemoved =
                                PONumericHelper.Nvl(s.WeaningRemovedNumber, 0) +
                                PONumericHelper.Nvl(s.AdoptiveWeaningRemovedNumber, 0) +
                                PONumericHelper.Nvl(s.ArtificialWeaningRemovedNumber, 0);
                        }

                        // This runs when any adopted or removed count exists. With the totals
                        // above, 110 minus 90 gives a balance of 20.
                        if (s.WeaningAdoptedNumber != null
                            ||
                            s.AdoptiveWeaningAdoptedNumber != null
                            ||
                            s.ArtificialWeaningAdoptedNumber != null
                            ||
                            s.WeaningRemovedNumber != null
                            ||
                            s.AdoptiveWeaningRemovedNumber != null
                            ||
                            s.ArtificialWeaningRemovedNumber != null)
                        {
                            // The balance is adopted minus removed, so it can be negative.
                            elaboratedCriterion.AdoptedRemovedBalance =
                                PONumericHelper.Nvl(s.WeaningAdoptedNumber, 0) +
                                PONumericHelper.Nvl(s.AdoptiveWeaningAdoptedNumber, 0) +
                                PONumericHelper.Nvl(s.ArtificialWeaningAdoptedNumber, 0)
                                - PONumericHelper.Nvl(s.WeaningRemovedNumber, 0)
                                - PONumericHelper.Nvl(s.AdoptiveWeaningRemovedNumber, 0)
                                - PONumericHelper.Nvl(s.ArtificialWeaningRemovedNumber, 0);
                        }

                        if ((s.WeaningAdoptedNumber != null
                             ||
                             s.AdoptiveWeaningAdoptedNumber != null
                             ||
                             s.ArtificialWeaningAdoptedNumber != null
                             ||
                             s.WeaningRemovedNumber != null
                             ||
                             s.AdoptiveWeaningRemovedNumber != null
                             ||
                             s.ArtificialWeaningRemovedNumber != null)
                            &&
                            (s.WeaningWeanedByNumber != null
                             ||
                             s.AdoptiveWeaningWeanedByNumber != null
                             ||
                             s.ArtificialWeaningWeanedByNumber != null))
                        {
                            // For example, a balance of 20 over 1000 weaned gives 2.
                            elaboratedCriterion.AdoptedRemovedBalanceOnWeanedByRate
                                =
                                (decimal)(PONumericHelper.Nvl(s.WeaningAdoptedNumber, 0) +
                                          PONumericHelper.Nvl(s.AdoptiveWeaningAdoptedNumber, 0) +
                                          PONumericHelper.Nvl(s.ArtificialWeaningAdoptedNumber, 0)
                                          - PONumericHelper.Nvl(s.WeaningRemovedNumber, 0)
                                          - PONumericHelper.Nvl(s.AdoptiveWeaningRemovedNumber, 0)
                                          - PONumericHelper.Nvl(s.ArtificialWeaningRemovedNumber, 0)) /
                                PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                                    PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                                    PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0), 1) *
                                100M;
                        }
                    }
                    else
                    {
                        // All four adopted and removed fields are cleared for non-"XX" classes.
                        elaboratedCriterion.NumberTotalAdopted = null;
                        elaboratedCriterion.NumberTotalRemoved = null;
                        elaboratedCriterion.AdoptedRemovedBalance = null;
                        elaboratedCriterion.AdoptedRemovedBalanceOnWeanedByRate = null;
                    }

                    // The > 0 test protects the two divisions by WeaningParityNumber below.
                    if (PONumericHelper.Nvl(s.WeaningParityNumber, 0) > 0)
                    {
                        if (s.WeaningWeanedByNumber != null
                            ||
                            s.AdoptiveWeaningWeanedByNumber != null
                            ||
                            s.ArtificialWeaningWeanedByNumber != null)
                        {
                            // For example, 1000 weaned over 90 weanings gives about 11.11. Missing
                            // kinds count as 0. The divisor is the count itself, which is non-zero
                            // here because the guard above has shown it is positive.
                            elaboratedCriterion.NumberTotalWeanedByPerWeaning
                                = (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                            PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                            PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0))
                                  /
                                  s.WeaningParityNumber;
                        }

                        if (s.WeaningWeanedByNumber != null)
                        {
                            // This uses normal weaning only, over the same total weaning count.
                            // For example, 800 weaned over 90 weanings gives about 8.89.
                            elaboratedCriterion.NumberWeaningWeanedByPerWeaning
                                = (decimal)s.WeaningWeanedByNumber
                                  /
                                  s.WeaningParityNumber;
                        }
                    }
                    else
                    {
                        elaboratedCriterion.NumberTotalWeanedByPerWeaning = null;
                        elaboratedCriterion.NumberWeaningWeanedByPerWeaning = null;
                    }

                    // The > 0 test protects the division by AdoptiveWeaningParityNumber.
                    if (PONumericHelper.Nvl(s.AdoptiveWeaningParityNumber, 0) > 0)
                    {
                        if (s.AdoptiveWeaningWeanedByNumber != null)
                        {
                            // For example, 150 weaned over 15 adoptive weanings gives 10. The
                            // adoptive weaned count must be present as well.
                            elaboratedCriterion.NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning
                                = (decimal)s.AdoptiveWeaningWeanedByNumber
                                  /
                                  s.AdoptiveWeaningParityNumber;
                        }
                    }
                    else
                    {
                        elaboratedCriterion.NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning = null;
                    }

                    // At least one weighed weaned piglet is needed, so the summed divisor is
                    // non-zero.
                    if (((s.WeaningWeanedByWithWeightNumber ?? 0) +
                         (s.AdoptiveWeaningWeanedByWithWeightNumber ?? 0) +
                         (s.ArtificialWeaningWeanedByWithWeightNumber ?? 0)) > 0)
                    {
                        // With a positive weighed count but no weight sum at all, the average is
                        // nulled. When a weight sum exists, the inner count test is already
                        // implied by the positive total.
                        if (s.WeaningWeanedByWeightSum != null
                            ||
                            s.AdoptiveWeaningWeanedByWeightSum != null
                            ||
                            s.ArtificialWeaningWeanedByWeightSum != null)
                        {
                            if (s.WeaningWeanedByWithWeightNumber != null
                                ||
                                s.AdoptiveWeaningWeanedByWithWeightNumber != null
                                ||
                                s.ArtificialWeaningWeanedByWithWeightNumber != null)
                            {
                                // Weight sums are pooled across the three kinds and divided by the
                                // pooled weighed count. For example, 7000 over 1000 weighed
                                // piglets gives 7.
                                elaboratedCriterion.TotalWeanedByAverageWeight
                                    =
                                    (PONumericHelper.Nvl(s.WeaningWeanedByWeightSum, 0M) +
                                     PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByWeightSum, 0M) +
                                     PONumericHelper.Nvl(s.ArtificialWeaningWeanedByWeightSum, 0M))
                                    /
                                    PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByWithWeightNumber, 0) +
                                                        PONumericHelper.Nvl(
                                                            s.AdoptiveWeaningWeanedByWithWeightNumber, 0) +
                                                        PONumericHelper.Nvl(
                                                            s.ArtificialWeaningWeanedByWithWeightNumber, 0), 1);
                            }
                        }
                        else
                        {
                            elaboratedCriterion.TotalWeanedByAverageWeight = null;
                        }
                    }
                    else
                    {
                        elaboratedCriterion.TotalWeanedByAverageWeight = null;
                    }

                    // The summed weaned count must be above zero before age sums are averaged over
                    // it.
                    if (((s.WeaningWeanedByNumber ?? 0) +
                         (s.AdoptiveWeaningWeanedByNumber ?? 0) +
                         (s.ArtificialWeaningWeanedByNumber ?? 0)) > 0)
                    {
                        // Age follows the same pattern as weight: a missing age sum nulls the
                        // average, and the inner test is implied by the positive weaned total.
                        if (s.WeaningWeanedByAgeSum != null
                            ||
                            s.AdoptiveWeaningWeanedByAgeSum != null
                            ||
                            s.ArtificialWeaningWeanedByAgeSum != null)
                        {
                            if (s.WeaningWeanedByNumber != null
                                ||
                                s.AdoptiveWeaningWeanedByNumber != null
                                ||
                                s.ArtificialWeaningWeanedByNumber != null)
                            {
                                // The divisor is all weaned piglets, not only those with an age
                                // recorded. For example, 26000 over 1000 weaned gives 26, in the
                                // unit of the age sums.
                                elaboratedCriterion.TotalWeanedByAverageAge
                                    =
                                    (decimal)(PONumericHelper.Nvl(s.WeaningWeanedByAgeSum, 0) +
                                              PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByAgeSum, 0) +
                                              PONumericHelper.Nvl(s.ArtificialWeaningWeanedByAgeSum, 0))
                                    /
                                    PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) +
                                                        PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) +
                                                        PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0), 1);
                            }
                        }
                        else
                        {
                            elaboratedCriterion.TotalWeanedByAverageAge = null;
                        }
                    }
                    else
                    {
                        elaboratedCriterion.TotalWeanedByAverageAge = null;
                    }

                    if (s.LactationDurationSum != null)
                    {
                        if (s.LactationDurationNumber != null)
                        {
                            // The lactation sum over its count. For example, 2520 over 90 gives
                            // 28.
                            elaboratedCriterion.AverageLactationDuration
                                = (decimal?)s.LactationDurationSum /
                                  PONumericHelper.Nvl(s.LactationDurationNumber, 1);
                        }
                    }

                    if (s.Classe == "XX")
                    {
                        // For class "XX", the loss is live-born minus all weaned, over live-born.
                        // For example, 120 live and 108 weaned gives 10.
                        if (s.WeaningLiveBornNumber != null
                            &&
                            ((s.WeaningLiveBornNumber ?? 0) > 0))
                        {
                            elaboratedCriterion.LossPercentageOnLiveBorn =
                                (decimal?)(PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) -
                                           PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) -
                                           PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) -
                                           PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                                PONumericHelper.Nvl(s.WeaningLiveBornNumber, 1) * 100M;
                        }
                        else
                        {
                            // A missing or zero live-born count nulls this loss instead of
                            // dividing by it.
                            elaboratedCriterion.LossPercentageOnLiveBorn = null;
                        }

                        // The sum must be positive, so the divisor below is non-zero.
                        if ((s.WeaningLiveBornNumber ?? 0) + (s.WeaningStillBornNumber ?? 0) > 0)
                        {
                            // The inner test is implied by the positive sum just above. For
                            // example, 120 live-born and 5 still-born with 108 weaned give 17 /
                            // 125 = 13.6.
                            if (s.WeaningLiveBornNumber != null
                                ||
                                s.WeaningStillBornNumber != null)
                            {
                                elaboratedCriterion.LossPercentageOnTotalBorn
                                    = (decimal?)(PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) +
                                                 PONumericHelper.Nvl(s.WeaningStillBornNumber, 0) -
                                                 PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) -
                                                 PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) -
                                                 PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                                      PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) +
                                                          PONumericHelper.Nvl(s.WeaningStillBornNumber, 0), 1) *
                                      100M;
                            }
                        }
                        else
                        {
                            elaboratedCriterion.LossPercentageOnTotalBorn = null;
                        }

                        // Only the adopted count is required, so the inner test always passes once
                        // it is present. The loss is measured against what entered artificial
                        // weaning.
                        if (s.ArtificialWeaningAdoptedNumber != null)
                        {
                            if (s.ArtificialWeaningAdoptedNumber != null
                                ||
                                s.ArtificialWeaningRemovedNumber != null
                                ||
                                s.ArtificialWeaningWeanedByNumber != null)
                            {
                                // For example, 40 adopted, 2 removed and 34 weaned gives 4 / 40 =
                                // 10.
                                elaboratedCriterion.LossPercentageArtificialWeaning
                                    =
                                    (decimal?)(PONumericHelper.Nvl(s.ArtificialWeaningAdoptedNumber, 0) -
                                               PONumericHelper.Nvl(s.ArtificialWeaningRemovedNumber, 0) -
                                               PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                                    PONumericHelper.Nvl(s.ArtificialWeaningAdoptedNumber, 1) * 100M;
                            }
                        }
                    }
                    else
                    {
                        // For other classes, the piglets adopted minus removed in normal weaning
                        // are added to the live-born before the weaned are subtracted. The
                        // denominator is still live-born only.
                        if (s.WeaningLiveBornNumber != null
                            &&
                            ((s.WeaningLiveBornNumber ?? 0) > 0))
                        {
                            // For example, 120 live-born plus 10 adopted, minus 4 removed and 108
                            // weaned, give 18 / 120 = 15.
                            elaboratedCriterion.LossPercentageOnLiveBorn =
                                (decimal?)(PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) +
                                           PONumericHelper.Nvl(s.WeaningAdoptedNumber, 0) -
                                           PONumericHelper.Nvl(s.WeaningRemovedNumber, 0) -
                                           PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) -
                                           PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) -
                                           PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                                PONumericHelper.Nvl(s.WeaningLiveBornNumber, 1) * 100M;
                        }
                        else
                        {
                            elaboratedCriterion.LossPercentageOnLiveBorn = null;
                        }

                        // Unlike the "XX" branch, this test only checks that a count exists, not
                        // that the sum is positive. With the same counts plus 5 still-born, the
                        // result is 23 / 125 = 18.4.
                        if (s.WeaningLiveBornNumber != null
                            ||
                            s.WeaningStillBornNumber != null)
                        {
                            elaboratedCriterion.LossPercentageOnTotalBorn
                                = (decimal?)(PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) +
                                             PONumericHelper.Nvl(s.WeaningStillBornNumber, 0) +
                                             PONumericHelper.Nvl(s.WeaningAdoptedNumber, 0) -
                                             PONumericHelper.Nvl(s.WeaningRemovedNumber, 0) -
                                             PONumericHelper.Nvl(s.WeaningWeanedByNumber, 0) -
                                             PONumericHelper.Nvl(s.AdoptiveWeaningWeanedByNumber, 0) -
                                             PONumericHelper.Nvl(s.ArtificialWeaningWeanedByNumber, 0)) /
                                  PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.WeaningLiveBornNumber, 0) +
                                                      PONumericHelper.Nvl(s.WeaningStillBornNumber, 0), 1) *
                                  100M;
                        }
                        else
                        {
                            elaboratedCriterion.LossPercentageOnTotalBorn = null;
                        }
                        // Other classes get no artificial-weaning loss. This field is nulled
                        // explicitly because the "XX" branch may set it.
                        elaboratedCriterion.LossPercentageArtificialWeaning = null;
                    }

                    if (s.CoveringInUPRealNumber != null)
                    {
                        if (s.CoveringInUPNumber != null)
                        {
                            // Real coverings as a percentage of all coverings in the unit. For
                            // example, 190 out of 200 gives 95. The status below compares this
                            // same ratio with the configured minimum.
                            elaboratedCriterion.CoveringRecordingRate
                                =
                                (decimal?)s.CoveringInUPRealNumber /
                                PONumericHelper.Nvl(s.CoveringInUPNumber, 1) *
                                100M;
                        }
                    }
                    // With no configured minimum the status is always true. Otherwise the real
                    // coverings must reach that percentage of all coverings.
                    elaboratedCriterion.StatusCoveringRecording
                        = specification.RegistrationRateCoveringMin.HasValue
                              ? (decimal)PONumericHelper.Nvl(s.CoveringInUPRealNumber, 0) /
                                PONumericHelper.Nvl(s.CoveringInUPNumber, 1) *
                                100M >= (decimal)specification.RegistrationRateCoveringMin.Value
                              : true;
                    // The covering count is exposed only in SupervisionA29 mode.
                    elaboratedCriterion.NumberCoveringInUP = specification.BreedingCalculation == BreedingCalculationKind.Export ? s.CoveringInUPNumber : null;
                    // The qualified and fertilizing counts are copied as they are. Their
                    // difference is computed in between.
                    elaboratedCriterion.NumberCoveringInUPRealQualified =
                        s.CoveringInUPRealQualifiedNumber;
                    if (s.CoveringInUPRealQualifiedNumber != null
                        ||
                        s.CoveringInUPRealFertilizingNumber != null)
                    {
                        // Qualified minus fertilizing. A missing side counts as 0.
                        elaboratedCriterion.NumberCoveringInUPRealNotFertilizing
                            =
                            PONumericHelper.Nvl(s.CoveringInUPRealQualifiedNumber, 0) -
                            PONumericHelper.Nvl(s.CoveringInUPRealFertilizingNumber, 0);
                    }
                    elaboratedCriterion.NumberCoveringInUPRealFertilizing =
                        s.CoveringInUPRealFertilizingNumber;
                    if (s.FertilizingShiftedFirstCoveringNumber != null)
                    {
                        if (s.QualifiedShiftedFirstCoveringNumber != null)
                        {
                            // Fertilizing shifted first coverings as a percentage of qualified
                            // ones. For example, 45 out of 50 gives 90.
                            elaboratedCriterion.FertilizingShiftedFirstCoveringRate
                                =
                                (decimal?)s.FertilizingShiftedFirstCoveringNumber /
                                PONumericHelper.Nvl(s.QualifiedShiftedFirstCoveringNumber, 1) *
                                100M;
                        }
                    }
                    // The shifted-covering counts are copied unchanged, nulls included.
                    elaboratedCriterion.NumberShiftedCovering =
                        s.ShiftedCoveringNumber;
                    elaboratedCriterion.NumberShiftedFirstCovering =
                        s.ShiftedFirstCoveringNumber;
                    elaboratedCriterion.NumberQualifiedShiftedFirstCovering =
                        s.QualifiedShiftedFirstCoveringNumber;
                    elaboratedCriterion.NumberFertilizingShiftedFirstCovering =
                        s.FertilizingShiftedFirstCoveringNumber;
                    // The fertilizing share of qualified real coverings. For example, 170 out of
                    // 190 gives about 89.47. A missing fertilizing count gives 0 rather than null.
                    if (s.CoveringInUPRealQualifiedNumber != null
                        &&
                        ((s.CoveringInUPRealQualifiedNumber ?? 0) > 0))
                    {
                        // The > 0 test on the qualified count keeps this division defined.
                        elaboratedCriterion.FertilizingCoveringRate
                            = (decimal)PONumericHelper.Nvl(s.CoveringInUPRealFertilizingNumber, 0) /
                              (decimal?)s.CoveringInUPRealQualifiedNumber * 100M;
                    }

                    // Class "01" gets no weaning-to-covering intervals.
                    if (s.Classe == "01")
                    {
                        // "01" has all fifteen interval fields cleared, counts included.
                        elaboratedCriterion.NumberIntervalWeaningFirstCovering = null;
                        elaboratedCriterion.AverageIntervalWeaningFirstCovering = null;
                        elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange1 = null;
                        elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange2 = null;
                        elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange3 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCovering = null;
                        elaboratedCriterion.AverageIntervalWeaningFertilizingCovering = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange1 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange2 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange3 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange4 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange5 = null;
                        elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange6 = null;
                        elaboratedCriterion.NumberEstimatedIntervalWeaningFertilizingCovering = null;
                        elaboratedCriterion.AverageEstimatedIntervalWeaningFertilizingCovering = null;
                    }
                    else
                    {
                        elaboratedCriterion.NumberIntervalWeaningFirstCovering =
                            s.IntervalISS1Number;
                        // The average and range counts are published only for a positive interval
                        // count. The raw count on line 1207 is kept as it is.
                        if (s.IntervalISS1Number != null
                            &&
                            ((s.IntervalISS1Number ?? 0) > 0))
                        {
                            if (s.IntervalISS1Sum != null)
                            {
                                if (s.IntervalISS1Number != null)
                                {
                                    // For example, 540 over 90 gives 6. The inner null test is
                                    // implied by the guard above.
                                    elaboratedCriterion.AverageIntervalWeaningFirstCovering
                                        =
                                        (decimal?)s.IntervalISS1Sum /
                                        PONumericHelper.Nvl(s.IntervalISS1Number, 1);
                                }
                            }
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange1 =
                                s.ISS1Range1Number;
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange2 =
                                s.ISS1Range2Number;
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange3 =
                                s.ISS1Range3Number;
                        }
                        else
                        {
                            // A missing or zero interval count nulls the average and the three
                            // range counts, while the raw count above stays as copied.
                            elaboratedCriterion.AverageIntervalWeaningFirstCovering = null;
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange1 = null;
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange2 = null;
                            elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange3 = null;
                        }

                        elaboratedCriterion.NumberIntervalWeaningFertilizingCovering =
                            s.IntervalISSFNumber;
                        // Same rule for the fertilizing-covering interval: a positive count is
                        // required before the average and the six ranges are published.
                        if (s.IntervalISSFNumber != null
                            &&
                            ((s.IntervalISSFNumber ?? 0) > 0))
                        {
                            if (s.IntervalISSFSum != null)
                            {
                                if (s.IntervalISSFNumber != null)
                                {
                                    // For example, 900 over 90 gives 10.
                                    elaboratedCriterion.AverageIntervalWeaningFertilizingCovering
                                        =
                                        (decimal?)s.IntervalISSFSum /
                                        PONumericHelper.Nvl(s.IntervalISSFNumber, 1);
                                }
                            }
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange1 =
                                s.ISSFRange1Number;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange2 =
                                s.ISSFRange2Number;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange3 =
                                s.ISSFRange3Number;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange4 =
                                s.ISSFRange4Number;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange5 =
                                s.ISSFRange5Number;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange6 =
                                s.ISSFRange6Number;
                        }
                        else
                        {
                            elaboratedCriterion.AverageIntervalWeaningFertilizingCovering = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange1 = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange2 = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange3 = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange4 = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange5 = null;
                            elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange6 = null;
                        }

                        elaboratedCriterion.NumberEstimatedIntervalWeaningFertilizingCovering =
                            s.IntervalISSFENumber;
                        // Same rule for the estimated interval. This one has no ranges.
                        if (s.IntervalISSFENumber != null
                            &&
                            ((s.IntervalISSFENumber ?? 0) > 0))
                        {
                            if (s.IntervalISSFESum != null)
                            {
                                if (s.IntervalISSFENumber != null)
                                {
                                    // For example, 880 over 80 gives 11.
                                    elaboratedCriterion.AverageEstimatedIntervalWeaningFertilizingCovering
                                        =
                                        (decimal?)s.IntervalISSFESum /
                                        PONumericHelper.Nvl(s.IntervalISSFENumber, 1);
                                }
                            }
                        }
                        else
                        {
                            elaboratedCriterion.AverageEstimatedIntervalWeaningFertilizingCovering = null;
                        }
                    }

                    // The first-parity entry and covering intervals exist only for class "XX".
                    if (s.Classe == "XX")
                    {
                        // The entry-to-first-covering count is copied. Its average uses its own
                        // sum and count.
                        elaboratedCriterion.NumberIntervalEntryFirstCoveringFirstParity =
                            s.IntervalEntryFirstCoveringNumber;
                        if (s.IntervalEntryFirstCoveringSum != null)
                        {
                            if (s.IntervalEntryFirstCoveringNumber != null)
                            {
                                elaboratedCriterion.IntervalEntryFirstCoveringFirstParity
                                    =
                                    (decimal?)s.IntervalEntryFirstCoveringSum /
                                    PONumericHelper.Nvl(s.IntervalEntryFirstCoveringNumber, 1);
                            }
                        }
                        if (s.FirstCoveringAgeSum != null)
                        {
                            if (s.FirstCoveringAgeNumber != null)
                            {
                                // Age at first covering stays in the units of its sum. For
                                // example, 6900 over 30 gives 230.
                                elaboratedCriterion.FirstCoveringFirstParityAverageAge
                                    =
                                    (decimal?)s.FirstCoveringAgeSum /
                                    PONumericHelper.Nvl(s.FirstCoveringAgeNumber, 1);
                            }
                        }
                        if (s.IntervalEntryFertilizingCoveringSum != null)
                        {
                            if (s.IntervalEntryFertilizingCoveringNumber != null)
                            {
                                // This average divides by IntervalEntryFertilizingCoveringNumber,
                                // which is not published as a separate count.
                                elaboratedCriterion.IntervalEntryFertilizingCoveringFirstParity
                                    =
                                    (decimal?)s.IntervalEntryFertilizingCoveringSum /
                                    PONumericHelper.Nvl(s.IntervalEntryFertilizingCoveringNumber, 1);
                            }
                        }
                    }
                    else
                    {
                        // For non-"XX" classes, the four first-parity entry and covering fields
                        // are cleared.
                        elaboratedCriterion.NumberIntervalEntryFirstCoveringFirstParity = null;
                        elaboratedCriterion.IntervalEntryFirstCoveringFirstParity = null;
                        elaboratedCriterion.FirstCoveringFirstParityAverageAge = null;
                        elaboratedCriterion.IntervalEntryFertilizingCoveringFirstParity = null;
                    }
                }

                // Back outside the "00" split, the remaining blocks cover female and male outputs
                // and run for every class, each with its own class test.
                if (s.Classe == "XX")
                {
                    // For example, 50 entries minus 15 culled gilts and 25 culled sows give 10.
                    if (s.EntryFemaleNumber != null
                        ||
                        s.OutputGiltNumber != null
                        ||
                        s.OutputSowNumber != null)
                    {
                        // Entries minus culled gilts and sows. This can be negative, and it is
                        // left unset for other classes.
                        elaboratedCriterion.FemalesEntryOutputBalance =
                            PONumericHelper.Nvl(s.EntryFemaleNumber, 0) -
                            PONumericHelper.Nvl(s.OutputGiltNumber, 0) -
                            PONumericHelper.Nvl(s.OutputSowNumber, 0);
                    }
                }

                // This is computed for every class. For example, 15 gilts plus 25 sows give 40.
                // Unlike the breakdowns below, it is set whenever either count exists, even when
                // both are 0.
                if (s.OutputGiltNumber != null
                    ||
                    s.OutputSowNumber != null)
                {
                    elaboratedCriterion.NumberReformedFemales = PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                                                                PONumericHelper.Nvl(s.OutputSowNumber, 0);
                }

                // The breakdowns are published only when at least one female left. Otherwise they
                // are forced to null.
                if ((s.OutputGiltNumber ?? 0) + (s.OutputSowNumber ?? 0) > 0)
                {
                    // The four output reasons are copied as they are. Nothing checks that they add
                    // up to the output total.
                    elaboratedCriterion.NumberReformedFemalesOnEntry = s.OutputFemaleOnEntryNumber;
                    elaboratedCriterion.NumberReformedFemalesOnCovering = s.OutputFemaleOnCoveringNumber;
                    elaboratedCriterion.NumberReformedFemalesOnAbortion = s.OutputFemaleOnAbortionNumber;
                    elaboratedCriterion.NumberReformedFemalesOnWeaning = s.OutputFemaleOnWeaningNumber;
                    if (s.OutputGiltNumber != null
                        ||
                        s.OutputSowNumber != null
                        ||
                        s.OutputGiltDeadNumber != null
                        ||
                        s.OutputSowDeadNumber != null)
                    {
                        // Sold is taken as all outputs minus the dead ones.
                        elaboratedCriterion.NumberSoldFemales =
                            PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                            PONumericHelper.Nvl(s.OutputSowNumber, 0) -
                            PONumericHelper.Nvl(s.OutputGiltDeadNumber, 0) -
                            PONumericHelper.Nvl(s.OutputSowDeadNumber, 0);
                    }

                    if (s.OutputGiltDeadNumber != null
                        || s.OutputSowDeadNumber != null)
                    {
                        // For example, 3 dead gilts and 5 dead sows give 8. With 40 outputs, the
                        // sold count above is then 32.
                        elaboratedCriterion.NumberDeadFemales =
                            PONumericHelper.Nvl(s.OutputGiltDeadNumber, 0) + PONumericHelper.Nvl(s.OutputSowDeadNumber, 0);
                    }
                }
                else
                {
                    // All six breakdowns are forced to null when no female left.
                    elaboratedCriterion.NumberReformedFemalesOnEntry = null;
                    elaboratedCriterion.NumberReformedFemalesOnCovering = null;
                    elaboratedCriterion.NumberReformedFemalesOnAbortion = null;
                    elaboratedCriterion.NumberReformedFemalesOnWeaning = null;
                    elaboratedCriterion.NumberSoldFemales = null;
                    elaboratedCriterion.NumberDeadFemales = null;
                }

                if (s.Classe == "XX")
                {
                    if (s.OutputGiltNumber != null
                        ||
                        s.OutputSowNumber != null)
                    {
                        if (s.DaysPresentFemaleNumber != null)
                        {
                            // Outputs per female-day, scaled to a year and to a percentage. For
                            // example, 40 over 36500 days with NbDayInYear taken as 365 gives 40.
                            elaboratedCriterion.AnnualCullingRate
                                =
                                (decimal)(PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                                          PONumericHelper.Nvl(s.OutputSowNumber, 0))
                                /
                                PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1)
                                *
                                Constants.NbDayInYear
                                *
                                100M;
                        }
                    }
                    if (s.OutputGiltNumber != null
                        ||
                        s.OutputSowNumber != null
                        ||
                        s.OutputGiltDeadNumber != null
                        ||
                        s.OutputSowDeadNumber != null)
                    {
                        if (s.DaysPresentFemaleNumber != null)
                        {
                            // Sold outputs per female-day, scaled like the culling rate. For
                            // example, 32 over 36500 days gives 32 with NbDayInYear taken as 365.
                            elaboratedCriterion.AnnualSoldFemalesRate
                                = (decimal)(PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                                            PONumericHelper.Nvl(s.OutputSowNumber, 0) -
                                            PONumericHelper.Nvl(s.OutputGiltDeadNumber, 0) -
                                            PONumericHelper.Nvl(s.OutputSowDeadNumber, 0))
                                  /
                                  PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1)
                                  *
                                  Constants.NbDayInYear
                                  *
                                  100M;
                        }
                    }
                    if (s.OutputGiltDeadNumber != null
                        ||
                        s.OutputSowDeadNumber != null)
                    {
                        if (s.DaysPresentFemaleNumber != null)
                        {
                            // For example, 8 deaths over 36500 female-days give 8. The culling,
                            // sold and dead rates share one divisor, so sold plus dead equals
                            // culling when all three are assigned.
                            elaboratedCriterion.AnnualDeadFemalesRate
                                = (decimal)(PONumericHelper.Nvl(s.OutputGiltDeadNumber, 0) +
                                            PONumericHelper.Nvl(s.OutputSowDeadNumber, 0))
                                  /
                                  PONumericHelper.Nvl(s.DaysPresentFemaleNumber, 1)
                                  *
                                  Constants.NbDayInYear
                                  *
                                  100M;
                        }
                    }
                }
                else
                {
                    // The three annual output rates are cleared for non-"XX" classes.
                    elaboratedCriterion.AnnualCullingRate = null;
                    elaboratedCriterion.AnnualSoldFemalesRate = null;
                    elaboratedCriterion.AnnualDeadFemalesRate = null;
                }

                // Gilt outputs are kept for classes "00" and "XX" only.
                if (s.Classe == "00"
                    ||
                    s.Classe == "XX")
                {
                    elaboratedCriterion.NumberReformedGilts = s.OutputGiltNumber;
                    elaboratedCriterion.NumberDeadGilts = s.OutputGiltDeadNumber;
                }
                else
                {
                    elaboratedCriterion.NumberReformedGilts = null;
                    elaboratedCriterion.NumberDeadGilts = null;
                }

                // Sow outputs are kept for every class except "00".
                if (s.Classe == "00")
                {
                    elaboratedCriterion.NumberReformedSows = null;
                    elaboratedCriterion.NumberDeadSows = null;
                }
                else
                {
                    elaboratedCriterion.NumberReformedSows = s.OutputSowNumber;
                    elaboratedCriterion.NumberDeadSows = s.OutputSowDeadNumber;
                }

                if (s.Classe == "XX")
                {
                    if (s.OutputFemaleParitySum != null)
                    {
                        if (s.OutputGiltNumber != null
                            ||
                            s.OutputSowNumber != null)
                        {
                            // Parity at output is the parity sum over culled gilts plus sows. For
                            // example, 160 over 40 gives 4.
                            elaboratedCriterion.ParityReformedFemales
                                = (decimal)s.OutputFemaleParitySum /
                                  PONumericHelper.Nvl((decimal?)PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                                                      PONumericHelper.Nvl(s.OutputSowNumber, 0), 1);
                        }
                    }
                    // This test always passes, because the enclosing block already tests "XX".
                    if (s.Classe == "XX")
                    {
                        if (s.OutputGiltAgeSum != null
                            ||
                            s.OutputSowAgeSum != null)
                        {
                            if (s.OutputGiltNumber != null
                                ||
                                s.OutputSowNumber != null)
                            {
                                // This repeats the sum test so that the integer divisor is never
                                // zero.
                                if ((s.OutputGiltNumber ?? 0) + (s.OutputSowNumber ?? 0) > 0)
                                {
                                    // The average age at culling in days is turned into months
                                    // with the same 12 / NbDayInYear scaling as line 393.
                                    elaboratedCriterion.AgeReformedFemales
                                        =
                                        (decimal)(PONumericHelper.Nvl(s.OutputGiltAgeSum, 0) +
                                                  PONumericHelper.Nvl(s.OutputSowAgeSum, 0))
                                        /
                                        (PONumericHelper.Nvl(s.OutputGiltNumber, 0) +
                                         PONumericHelper.Nvl(s.OutputSowNumber, 0))
                                        *
                                        12M
                                        /
                                        Constants.NbDayInYear;
                                }
                            }
                        }
                    }
                    if (s.OutputSowCompleteParitySum != null)
                    {
                        if (s.OutputSowCompleteParityNumber != null)
                        {
                            // The > 0 test keeps both averages per culled sow from dividing by
                            // zero.
                            if ((s.OutputSowCompleteParityNumber ?? 0) > 0)
                            {
                                // The parity sum over culled sows with a complete parity count.
                                // For example, 250 over 50 gives 5.
                                elaboratedCriterion.ParitysNumberPerReformedSow
                                    =
                                    (decimal)s.OutputSowCompleteParitySum /
                                    (decimal?)s.OutputSowCompleteParityNumber;
                            }
                        }
                    }
                    if (s.OutputAbortionNumber != null)
                    {
                        if (s.OutputSowCompleteParityNumber != null)
                        {
                            if ((s.OutputSowCompleteParityNumber ?? 0) > 0)
                            {
                                // Abortions over the same complete-parity sow count. For example,
                                // 10 over 50 gives 0.2.
                                elaboratedCriterion.AbortionsNumberPerReformedSow
                                    = (decimal)s.OutputAbortionNumber /
                                      (decimal?)s.OutputSowCompleteParityNumber;
                            }
                        }
                    }
                }
                else
                {
                    // The four culled-female averages are cleared for non-"XX" classes.
                    elaboratedCriterion.ParityReformedFemales = null;
                    elaboratedCriterion.AgeReformedFemales = null;
                    elaboratedCriterion.ParitysNumberPerReformedSow = null;
                    elaboratedCriterion.AbortionsNumberPerReformedSow = null;
                }

                // For example, 400 over 40 gives 10. No class test applies here.
                if (s.IntervalOutputLastWeaningSum != null)
                {
                    if (s.IntervalOutputLastWeaningNumber != null)
                    {
                        // The average interval is computed for every class, and only for a
                        // positive count.
                        if ((s.IntervalOutputLastWeaningNumber ?? 0) > 0)
                        {
                            elaboratedCriterion.AverageIntervalWeaningOutput
                                =
                                (decimal)s.IntervalOutputLastWeaningSum /
                                (decimal?)s.IntervalOutputLastWeaningNumber;
                        }
                    }
                }

                if (s.Classe == "XX")
                {
                    // Male outputs are kept only for "XX". Every other class gets null.
                    elaboratedCriterion.NumberReformedMales = s.OutputMaleNumber;
                }
                else
                {
                    elaboratedCriterion.NumberReformedMales = null;
                }

                // Update the status property of the bilan, feature to control if the bilan is complete (non blocking errors) or not
                UpdateElaboratedCriterionWithStatus(elaboratedCriterion);

                // The status must be set before the item is added, because the list holds this
                // same instance.
                list.Add(elaboratedCriterion);

            }

			// The output has one result per input row, in input order.
			return list;
		}

	    #endregion

	}
}
