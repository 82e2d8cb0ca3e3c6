/*
 * Merges a list of intermediate sow career results into a single accumulator and turns it into one
 * final result. The loop walks every entry and, field by field, adds each non-null nullable value
 * onto the matching total, so a total stays null only when no entry supplied that field. The
 * merged accumulator is then wrapped in a one-item list and passed to CalculationCareerResults,
 * whose first value is returned. A null or empty list skips both steps and yields a freshly
 * constructed result. Defining CODE_ANALYSIS keeps the SuppressMessage attribute below in the
 * compiled output, because that attribute is conditional on this symbol.
 */
#define CODE_ANALYSIS

namespace Lanlavik.Porc.Core.Breeding.Results {
  using System.Collections.Generic;
  using System.Linq;
  using System.ComponentModel.Composition;
  using Lanlavik.Data;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Implémentation de la règle métier portant sur les carrières truies.
  /// Cette règle est responsable de la génération des résultats carrières
  /// </summary>
  public static partial class SowCareerCriterionRule
  {
    /// <summary>
    /// Calcul des moyennes des résultats des truies à partir des résultats intermédiaires
    /// qui sont cumulés sur la même truie.
    /// </summary>
    /// <param name="semiElaboratedCriteria">Liste des semis elaborated criteria de résultats à cumuler par cheptel.</param>
    /// <returns>Objet <see cref="SowCareerResultCriterion"/> contenant les résultats moyennés.</returns>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods",
        Justification = "Utilisation de IsNullOrEmpty() des outils sur la propriété semiElaboratedCriteria")]
    public static SowCareerResultCriterion CalculationAverageCareerCriterion(List<SowCareerResultSemiElaboratedCriterion> semiElaboratedCriteria)
    {
      // Both a null list and an empty list fail this test and fall through to the default result
      // at the end. The CA1062 suppression relies on this check instead of an explicit argument
      // check.
      if (!semiElaboratedCriteria.IsNullOrEmpty())
      {
        // This single accumulator is shared by the whole loop. Every field below is added into it,
        // and it is the only item later handed to CalculationCareerResults.
        var semiElaboratedCriterion = new SowCareerResultSemiElaboratedCriterion();
        foreach (var semiElaboratedCriterionSum in semiElaboratedCriteria)
        {
          // The identifier is assigned, not summed, and entries are folded in list order. Each
          // pass overwrites it, so after the loop it holds the identifier of the last entry in the
          // list.
          semiElaboratedCriterion.ProductionUnitId = semiElaboratedCriterionSum.ProductionUnitId;

          #region "Taille portée"

          // Every field in the loop follows the same pattern. An entry whose value is null is
          // skipped and leaves the total as it was. A non-null value is added, with ?? 0 turning a
          // still-null total into zero first. For values null, 3 and 5 across three entries, the
          // total goes null, 3, 8. If all three were null, it would stay null rather than become
          // 0.
          if (semiElaboratedCriterionSum.CoveringNumber != null)
          {
            semiElaboratedCriterion.CoveringNumber =
              (semiElaboratedCriterion.CoveringNumber ?? 0) + semiElaboratedCriterionSum.CoveringNumber;
          }

          if (semiElaboratedCriterionSum.ParityWithCoveringNumber != null)
          {
            semiElaboratedCriterion.ParityWithCoveringNumber =
                (semiElaboratedCriterion.ParityWithCoveringNumber ?? 0) + semiElaboratedCriterionSum.ParityWithCoveringNumber;
          }

          if (semiElaboratedCriterionSum.FertilizingCoveringNumber != null)
          {
            semiElaboratedCriterion.FertilizingCoveringNumber =
              (semiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + semiElaboratedCriterionSum.FertilizingCoveringNumber;
          }

          if (semiElaboratedCriterionSum.QualifiedCoveringNumber != null)
          {
            semiElaboratedCriterion.QualifiedCoveringNumber =
              (semiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + semiElaboratedCriterionSum.QualifiedCoveringNumber;
          }
          #endregion
          #region Taille portée Sevrage List

          // Each sum and its matching count, here IntervalISS1Sum with IntervalISS1Number, is
          // merged independently with its own null check. An entry that carries one of the pair
          // but not the other still adds to the one it carries.
          if (semiElaboratedCriterionSum.IntervalISS1Sum != null)
          {
            semiElaboratedCriterion.IntervalISS1Sum =
              (semiElaboratedCriterion.IntervalISS1Sum ?? 0) + semiElaboratedCriterionSum.IntervalISS1Sum;
          }

          if (semiElaboratedCriterionSum.IntervalISS1Number != null)
          {
            semiElaboratedCriterion.IntervalISS1Number =
              (semiElaboratedCriterion.IntervalISS1Number ?? 0) + semiElaboratedCriterionSum.IntervalISS1Number;
          }

          if (semiElaboratedCriterionSum.IntervalISSFSum != null)
          {
            semiElaboratedCriterion.IntervalISSFSum =
              (semiElaboratedCriterion.IntervalISSFSum ?? 0) + semiElaboratedCriterionSum.IntervalISSFSum;
          }

          if (semiElaboratedCriterionSum.IntervalISSFNumber != null)
          {
            semiElaboratedCriterion.IntervalISSFNumber =
              (semiElaboratedCriterion.IntervalISSFNumber ?? 0) + semiElaboratedCriterionSum.IntervalISSFNumber;
          }

          if (semiElaboratedCriterionSum.IntervalIMBSum != null)
          {
            semiElaboratedCriterion.IntervalIMBSum =
              (semiElaboratedCriterion.IntervalIMBSum ?? 0) + semiElaboratedCriterionSum.IntervalIMBSum;
          }

          if (semiElaboratedCriterionSum.IntervalIMBNumber != null)
          {
            semiElaboratedCriterion.IntervalIMBNumber =
              (semiElaboratedCriterion.IntervalIMBNumber ?? 0) + semiElaboratedCriterionSum.IntervalIMBNumber;
          }

          #endregion
          #region Duree gestation

          // Totals are added, not averaged, so any mean later taken from a merged Sum and Number
          // pair is weighted by each entry's count. With entries holding 100 over 4 and 30 over 1,
          // the merged pair is 130 over 5, a mean of 26. Averaging the two per-entry means, 25 and
          // 30, would give 27.5 instead.
          if (semiElaboratedCriterionSum.PregnancyDurationSum != null)
          {
            semiElaboratedCriterion.PregnancyDurationSum =
              (semiElaboratedCriterion.PregnancyDurationSum ?? 0) + semiElaboratedCriterionSum.PregnancyDurationSum;
          }

          if (semiElaboratedCriterionSum.PregnancyDurationNumber != null)
          {
            semiElaboratedCriterion.PregnancyDurationNumber =
                (semiElaboratedCriterion.PregnancyDurationNumber ?? 0) + semiElaboratedCriterionSum.PregnancyDurationNumber;
          }

          #endregion
          #region Duree allaitement

          // Only a day total is merged under this heading. No matching count field is summed
          // alongside it in this method.
          if (semiElaboratedCriterionSum.PeriodLactationDays != null)
          {
            semiElaboratedCriterion.PeriodLactationDays =
              (semiElaboratedCriterion.PeriodLactationDays ?? 0) + semiElaboratedCriterionSum.PeriodLactationDays;
          }
          #endregion

          #region Parturition

          // The fields under this heading are all plain totals, and adding them keeps the counts
          // from every entry. For example, live-born values of 10 and 12 from two entries give 22
          // in the accumulator.
          if (semiElaboratedCriterionSum.WeaningParityNumber != null)
          {
            semiElaboratedCriterion.WeaningParityNumber =
              (semiElaboratedCriterion.WeaningParityNumber ?? 0) + semiElaboratedCriterionSum.WeaningParityNumber;
          }

          if (semiElaboratedCriterionSum.LiveBornNumber != null)
          {
            semiElaboratedCriterion.LiveBornNumber =
              (semiElaboratedCriterion.LiveBornNumber ?? 0) + semiElaboratedCriterionSum.LiveBornNumber;
          }

          if (semiElaboratedCriterionSum.StillBornNumber != null)
          {
            semiElaboratedCriterion.StillBornNumber =
              (semiElaboratedCriterion.StillBornNumber ?? 0) + semiElaboratedCriterionSum.StillBornNumber;
          }

          // This field shares the accumulator with LiveBornNumber and StillBornNumber above, but
          // each is still checked and summed on its own. A null in one of them does not block the
          // others.
          if (semiElaboratedCriterionSum.FarrowingParityNumber != null)
          {
            semiElaboratedCriterion.FarrowingParityNumber =
              (semiElaboratedCriterion.FarrowingParityNumber ?? 0) + semiElaboratedCriterionSum.FarrowingParityNumber;
          }

          // Each figure here is summed next to its FarrowingWith counterpart, but the two are
          // checked separately. Their totals can therefore come from different subsets of entries
          // when an entry has one value and not the other.
          if (semiElaboratedCriterionSum.MaleLiveBornNumber != null)
          {
            semiElaboratedCriterion.MaleLiveBornNumber =
              (semiElaboratedCriterion.MaleLiveBornNumber ?? 0) + semiElaboratedCriterionSum.MaleLiveBornNumber;
          }

          if (semiElaboratedCriterionSum.FarrowingWithMaleLiveBornNumber != null)
          {
            semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber =
              (semiElaboratedCriterion.FarrowingWithMaleLiveBornNumber ?? 0) + semiElaboratedCriterionSum.FarrowingWithMaleLiveBornNumber;
          }

          if (semiElaboratedCriterionSum.FemaleLiveBornNumber != null)
          {
            semiElaboratedCriterion.FemaleLiveBornNumber =
              (semiElaboratedCriterion.FemaleLiveBornNumber ?? 0) + semiElaboratedCriterionSum.FemaleLiveBornNumber;
          }

          if (semiElaboratedCriterionSum.MummifiedNumber != null)
          {
            semiElaboratedCriterion.MummifiedNumber =
              (semiElaboratedCriterion.MummifiedNumber ?? 0) + semiElaboratedCriterionSum.MummifiedNumber;
          }

          if (semiElaboratedCriterionSum.FarrowingWithMummifiedNumber != null)
          {
            semiElaboratedCriterion.FarrowingWithMummifiedNumber =
              (semiElaboratedCriterion.FarrowingWithMummifiedNumber ?? 0) + semiElaboratedCriterionSum.FarrowingWithMummifiedNumber;
          }

          if (semiElaboratedCriterionSum.KeptNumber != null)
          {
            semiElaboratedCriterion.KeptNumber =
              (semiElaboratedCriterion.KeptNumber ?? 0) + semiElaboratedCriterionSum.KeptNumber;
          }

          if (semiElaboratedCriterionSum.FarrowingWithKeptNumber != null)
          {
            semiElaboratedCriterion.FarrowingWithKeptNumber =
              (semiElaboratedCriterion.FarrowingWithKeptNumber ?? 0) + semiElaboratedCriterionSum.FarrowingWithKeptNumber;
          }

          if (semiElaboratedCriterionSum.AllWeaningsWeanedByNumber != null)
          {
            semiElaboratedCriterion.AllWeaningsWeanedByNumber =
              (semiElaboratedCriterion.AllWeaningsWeanedByNumber ?? 0) + semiElaboratedCriterionSum.AllWeaningsWeanedByNumber;
          }

          if (semiElaboratedCriterionSum.WeaningLiveBornNumber != null)
          {
            semiElaboratedCriterion.WeaningLiveBornNumber =
              (semiElaboratedCriterion.WeaningLiveBornNumber ?? 0) + semiElaboratedCriterionSum.WeaningLiveBornNumber;
          }

          if (semiElaboratedCriterionSum.AllWeaningsAdoptedNumber != null)
          {
            semiElaboratedCriterion.AllWeaningsAdoptedNumber =
              (semiElaboratedCriterion.AllWeaningsAdoptedNumber ?? 0) + semiElaboratedCriterionSum.AllWeaningsAdoptedNumber;
          }

          if (semiElaboratedCriterionSum.AllWeaningsRemovedNumber != null)
          {
            semiElaboratedCriterion.AllWeaningsRemovedNumber =
              (semiElaboratedCriterion.AllWeaningsRemovedNumber ?? 0) + semiElaboratedCriterionSum.AllWeaningsRemovedNumber;
          }

          if (semiElaboratedCriterionSum.WeaningStillBornNumber != null)
          {
            semiElaboratedCriterion.WeaningStillBornNumber =
              (semiElaboratedCriterion.WeaningStillBornNumber ?? 0) + semiElaboratedCriterionSum.WeaningStillBornNumber;
          }

          if (semiElaboratedCriterionSum.PotentialKeptNumber != null)
          {
            semiElaboratedCriterion.PotentialKeptNumber =
              (semiElaboratedCriterion.PotentialKeptNumber ?? 0) + semiElaboratedCriterionSum.PotentialKeptNumber;
          }
          #endregion

          #region "Age et poids sevrage"

          // Weight and age sums are merged apart from their counts, LiveBornWithWeightNumber and
          // AllWeaningsWeanedByWithWeightNumber. A weight sum and its count can therefore include
          // different entries when one of them is null in an entry.
          if (semiElaboratedCriterionSum.AllWeaningsWeanedByAgeSum != null)
          {
            semiElaboratedCriterion.AllWeaningsWeanedByAgeSum =
              (semiElaboratedCriterion.AllWeaningsWeanedByAgeSum ?? 0) + semiElaboratedCriterionSum.AllWeaningsWeanedByAgeSum;
          }
          if (semiElaboratedCriterionSum.LiveBornWeightSum != null)
          {
            semiElaboratedCriterion.LiveBornWeightSum =
              (semiElaboratedCriterion.LiveBornWeightSum ?? 0) + semiElaboratedCriterionSum.LiveBornWeightSum;
          }
          if (semiElaboratedCriterionSum.LiveBornWithWeightNumber != null)
          {
            semiElaboratedCriterion.LiveBornWithWeightNumber =
              (semiElaboratedCriterion.LiveBornWithWeightNumber ?? 0) + semiElaboratedCriterionSum.LiveBornWithWeightNumber;
          }
          if (semiElaboratedCriterionSum.AllWeaningsWeanedByWeightSum != null)
          {
            semiElaboratedCriterion.AllWeaningsWeanedByWeightSum =
              (semiElaboratedCriterion.AllWeaningsWeanedByWeightSum ?? 0) + semiElaboratedCriterionSum.AllWeaningsWeanedByWeightSum;
          }
          if (semiElaboratedCriterionSum.AllWeaningsWeanedByWithWeightNumber != null)
          {
            semiElaboratedCriterion.AllWeaningsWeanedByWithWeightNumber =
              (semiElaboratedCriterion.AllWeaningsWeanedByWithWeightNumber ?? 0) + semiElaboratedCriterionSum.AllWeaningsWeanedByWithWeightNumber;
          }
          #endregion

          #region Période

          // Period fields are day totals summed across entries. Each entry adds its own days, so
          // two entries of 20 and 35 days give 55 days, not a per-entry value.
          if (semiElaboratedCriterionSum.PeriodBeforeFirstCoveringDays != null)
          {
            semiElaboratedCriterion.PeriodBeforeFirstCoveringDays =
              (semiElaboratedCriterion.PeriodBeforeFirstCoveringDays ?? 0) + semiElaboratedCriterionSum.PeriodBeforeFirstCoveringDays;
          }

          if (semiElaboratedCriterionSum.PeriodBeforeFertilizingCoveringDays != null)
          {
            semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays =
              (semiElaboratedCriterion.PeriodBeforeFertilizingCoveringDays ?? 0) + semiElaboratedCriterionSum.PeriodBeforeFertilizingCoveringDays;
          }

          if (semiElaboratedCriterionSum.PeriodAbortionPregnancyDays != null)
          {
            semiElaboratedCriterion.PeriodAbortionPregnancyDays =
              (semiElaboratedCriterion.PeriodAbortionPregnancyDays ?? 0) + semiElaboratedCriterionSum.PeriodAbortionPregnancyDays;
          }
          if (semiElaboratedCriterionSum.PeriodWaitingCoveringDays != null)
          {
            semiElaboratedCriterion.PeriodWaitingCoveringDays =
              (semiElaboratedCriterion.PeriodWaitingCoveringDays ?? 0) + semiElaboratedCriterionSum.PeriodWaitingCoveringDays;
          }

          if (semiElaboratedCriterionSum.PeriodBeforeOutPutDays != null)
          {
            semiElaboratedCriterion.PeriodBeforeOutPutDays =
              (semiElaboratedCriterion.PeriodBeforeOutPutDays ?? 0) + semiElaboratedCriterionSum.PeriodBeforeOutPutDays;
          }
          #endregion

          #region Age vitesse de croissance
          // Most Sum fields here have a Number partner merged in the next block. OutputParitySum
          // has no count of its own merged in this group; OutputNumber is the only output count.
          if (semiElaboratedCriterionSum.FirstCoveringAgeSum != null)
          {
            semiElaboratedCriterion.FirstCoveringAgeSum =
            (semiElaboratedCriterion.FirstCoveringAgeSum ?? 0) + semiElaboratedCriterionSum.FirstCoveringAgeSum;
          }
          if (semiElaboratedCriterionSum.FirstCoveringAgeNumber != null)
          {
            semiElaboratedCriterion.FirstCoveringAgeNumber =
            (semiElaboratedCriterion.FirstCoveringAgeNumber ?? 0) + semiElaboratedCriterionSum.FirstCoveringAgeNumber;
          }
          if (semiElaboratedCriterionSum.IntervalEntryFirstCoveringSum != null)
          {
            semiElaboratedCriterion.IntervalEntryFirstCoveringSum =
            (semiElaboratedCriterion.IntervalEntryFirstCoveringSum ?? 0) + semiElaboratedCriterionSum.IntervalEntryFirstCoveringSum;
          }
          if (semiElaboratedCriterionSum.IntervalEntryFirstCoveringNumber != null)
          {
            semiElaboratedCriterion.IntervalEntryFirstCoveringNumber =
            (semiElaboratedCriterion.IntervalEntryFirstCoveringNumber ?? 0) + semiElaboratedCriterionSum.IntervalEntryFirstCoveringNumber;
          }
          if (semiElaboratedCriterionSum.IntervalEntryFertilizingCoveringSum != null)
          {
            semiElaboratedCriterion.IntervalEntryFertilizingCoveringSum =
            (semiElaboratedCriterion.IntervalEntryFertilizingCoveringSum ?? 0) + semiElaboratedCriterionSum.IntervalEntryFertilizingCoveringSum;
          }
          if (semiElaboratedCriterionSum.IntervalEntryFertilizingCoveringNumber != null)
          {
            semiElaboratedCriterion.IntervalEntryFertilizingCoveringNumber =
            (semiElaboratedCriterion.IntervalEntryFertilizingCoveringNumber ?? 0) + semiElaboratedCriterionSum.IntervalEntryFertilizingCoveringNumber;
          }
          if (semiElaboratedCriterionSum.FirstFarrowingAgeSum != null)
          {
            semiElaboratedCriterion.FirstFarrowingAgeSum =
            (semiElaboratedCriterion.FirstFarrowingAgeSum ?? 0) + semiElaboratedCriterionSum.FirstFarrowingAgeSum;
          }
          if (semiElaboratedCriterionSum.FirstFarrowingAgeNumber != null)
          {
            semiElaboratedCriterion.FirstFarrowingAgeNumber =
            (semiElaboratedCriterion.FirstFarrowingAgeNumber ?? 0) + semiElaboratedCriterionSum.FirstFarrowingAgeNumber;
          }
          if (semiElaboratedCriterionSum.OutputAgeSum != null)
          {
            semiElaboratedCriterion.OutputAgeSum =
            (semiElaboratedCriterion.OutputAgeSum ?? 0) + semiElaboratedCriterionSum.OutputAgeSum;
          }
          if (semiElaboratedCriterionSum.OutputNumber != null)
          {
            semiElaboratedCriterion.OutputNumber =
            (semiElaboratedCriterion.OutputNumber ?? 0) + semiElaboratedCriterionSum.OutputNumber;
          }
          if (semiElaboratedCriterionSum.OutputParitySum != null)
          {
            semiElaboratedCriterion.OutputParitySum =
            (semiElaboratedCriterion.OutputParitySum ?? 0) + semiElaboratedCriterionSum.OutputParitySum;
          }

          #endregion

          #region "Indicator"

          // Career totals such as the live-born and still-born career numbers are merged like the
          // per-litter ones. The accumulator holds their sum over every entry in the list that
          // supplied a value.
          if (semiElaboratedCriterionSum.LiveBornCareerNumber != null)
          {
            semiElaboratedCriterion.LiveBornCareerNumber =
              (semiElaboratedCriterion.LiveBornCareerNumber ?? 0) + semiElaboratedCriterionSum.LiveBornCareerNumber;
          }

          if (semiElaboratedCriterionSum.IntervalFirstCoveringLastFarrowingDays != null)
          {
            semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays =
              (semiElaboratedCriterion.IntervalFirstCoveringLastFarrowingDays ?? 0) + semiElaboratedCriterionSum.IntervalFirstCoveringLastFarrowingDays;
          }

          if (semiElaboratedCriterionSum.StillBornCareerNumber != null)
          {
            semiElaboratedCriterion.StillBornCareerNumber =
              (semiElaboratedCriterion.StillBornCareerNumber ?? 0) + semiElaboratedCriterionSum.StillBornCareerNumber;
          }

          if (semiElaboratedCriterionSum.WeanedByCareerNumber != null)
          {
            semiElaboratedCriterion.WeanedByCareerNumber =
              (semiElaboratedCriterion.WeanedByCareerNumber ?? 0) + semiElaboratedCriterionSum.WeanedByCareerNumber;
          }

          if (semiElaboratedCriterionSum.IntervalFirstCoveringLastWeaningDays != null)
          {
            semiElaboratedCriterion.IntervalFirstCoveringLastWeaningDays =
              (semiElaboratedCriterion.IntervalFirstCoveringLastWeaningDays ?? 0) + semiElaboratedCriterionSum.IntervalFirstCoveringLastWeaningDays;
          }
          // This is the only pair merged as a unit: both the sum and the count must be non-null in
          // an entry before either is added. An entry with a sum of 40 and a null count adds
          // nothing at all. Here the two totals always come from the same set of entries.
          if (semiElaboratedCriterionSum.IntervalLastWeaningOutputSum != null && semiElaboratedCriterionSum.IntervalLastWeaningOutputNumber != null)
          {
            semiElaboratedCriterion.IntervalLastWeaningOutputNumber =
              (semiElaboratedCriterion.IntervalLastWeaningOutputNumber ?? 0) + semiElaboratedCriterionSum.IntervalLastWeaningOutputNumber;
            semiElaboratedCriterion.IntervalLastWeaningOutputSum =
              (semiElaboratedCriterion.IntervalLastWeaningOutputSum ?? 0) + semiElaboratedCriterionSum.IntervalLastWeaningOutputSum;
          }
          #endregion
        }

        // The accumulator is wrapped in a one-item list so that it can be passed to
        // CalculationCareerResults, which takes a list. That call's result exposes Values, which
        // is converted with ToList, and its first element is what this method returns.
        return CalculationCareerResults(new List<SowCareerResultSemiElaboratedCriterion>() { semiElaboratedCriterion }).Values.ToList()[0];
      }
      // This line is reached only for a null or empty list. It returns a new
      // SowCareerResultCriterion with whatever defaults its constructor gives, without calling
      // CalculationCareerResults.
      return new SowCareerResultCriterion();
    }
  }
}
