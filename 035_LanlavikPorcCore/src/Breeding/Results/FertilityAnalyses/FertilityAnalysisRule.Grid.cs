/*
 * Builds the fertility analysis summary grid, in which each Result criterion becomes one
 * FertilityAnalysisDetail row. Each row holds one figure for the whole analysis and one value for
 * each analysed period. CreateFertilityAnalysisGrid first gets a dictionary keyed by Result from
 * CreateFertilityAnalysisEmptyGrid, whose 28 rows are seeded from the total/average criterion. It
 * then walks the per-period criteria in list order and appends each period's matching field to
 * every row's ResultValues. The loop reaches rows through the dictionary indexer, so both methods
 * must use the same key set: a key used only in the loop throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
	/// <summary>
	/// Rules around <see cref="FertilityAnalysisDetail"/> entity.
	/// </summary>
	public static partial class FertilityAnalysisRule
	{
		#region Methods
		/// <summary>
		/// Creates a summary grid for fertility analysis.
		/// </summary>
		/// <param name="fertilityAnalysisCriteria">Elaborated criteria, one per period of the analysis.</param>
		/// <param name="totalAverageCriterion">Elaborated criterion holding the total/average values of the fertility analysis.</param>
		/// <param name="preferenceInputProductionUnit">Input preferences of the production unit.</param>
		/// <returns>List of criteria with calculated values for each period.</returns>
		public static List<FertilityAnalysisDetail> CreateFertilityAnalysisGrid(
			List<FertilityAnalysisElaboratedCriterion> fertilityAnalysisCriteria,
			FertilityAnalysisElaboratedCriterion totalAverageCriterion,
			PreferenceInputProductionUnit preferenceInputProductionUnit
		)
		{
			// Only the period list and the preferences are checked here, but totalAverageCriterion
			// must also be non-null, because CreateFertilityAnalysisEmptyGrid reads its fields to
			// seed every row before any period is processed.
			if (fertilityAnalysisCriteria == null)
			{
				throw new ArgumentNullException("fertilityAnalysisCriteria");
			}
			if (preferenceInputProductionUnit == null)
			{
				throw new ArgumentNullException("preferenceInputProductionUnit");
			}

			// Every row exists before the loop starts, so the loop only appends and never creates
			// rows. With an empty criteria list the result still holds all 28 rows, each with its
			// Total or Average set and no per-period values.
			Dictionary<Result, FertilityAnalysisDetail> uniqueKeyByFertilityAnalysisDetails = CreateFertilityAnalysisEmptyGrid(totalAverageCriterion);

			// La méthode traite les critères de l'analyse de fertilité et remplit les champs de la grille de synthèse correspondant à ces critères.
			foreach (FertilityAnalysisElaboratedCriterion fertilityAnalysisElaboratedCriterion in fertilityAnalysisCriteria)
			{
				// Each row receives exactly one value per period, appended in list order, so index
				// i of any row's ResultValues belongs to fertilityAnalysisCriteria[i]. For
				// example, three periods give every row three values; leaving out one Add for a
				// row would shift that row's columns against all the others.
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCoveringCoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.CoveringNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCovering1CoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.Covering1Number);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCovering2CoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.Covering2Number);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCovering3CoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.Covering3Number);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeFertilizingCoveringCoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FertilizingCoveringNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypePositiveUltrasonographyPregnancyCheckAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.PositiveUltrasonographyNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeReformedPregnantPregnancyCheckAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.PregnantReformedNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeAbortionPregnancyCheckAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.AbortionNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeFarrowingFarrowingAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FarrowingNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeConsideredPregnantSowConsideredPregnantAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.SowConsideredPregnantNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeNotFertilizingCoveringCoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.NotFertilizingCoveringNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeEmptyReformedPregnancyCheckAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.EmptyReformedNumber);
				// The 21 and 42 covering-on-covering counts each get their own row, while the X
				// count has no row of its own and is folded into the other-reason row below.
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering21CoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.CoveringOnCovering21Number);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering42CoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.CoveringOnCovering42Number);
				// The other-reason row has no single source field; it merges
				// CoveringOnCoveringXNumber with OtherEmptyReasonNumber, using the same rule as
				// the total row built in CreateFertilityAnalysisEmptyGrid so that the periods and
				// the total stay comparable.
				int? otherEmptyReason = null;
				// The merged value stays null only when both parts are null, so a period without
				// either figure shows as missing rather than as zero. If one part is present, the
				// missing one counts as 0: X = 3 and other = null gives 3; X = 2 and other = 5
				// gives 7; both 0 gives 0.
				if (fertilityAnalysisElaboratedCriterion.CoveringOnCoveringXNumber != null
					|| fertilityAnalysisElaboratedCriterion.OtherEmptyReasonNumber != null)
				{
					otherEmptyReason = fertilityAnalysisElaboratedCriterion.CoveringOnCoveringXNumber.GetValueOrDefault() + fertilityAnalysisElaboratedCriterion.OtherEmptyReasonNumber.GetValueOrDefault();
				}
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeOtherReasonCoveringAction].ResultValues.Add(otherEmptyReason);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsForFertilityAnalysisTypeNotQualifiedCoveringCoveringAction].ResultValues.Add(fertilityAnalysisElaboratedCriterion.NotQualifiedCoveringNumber);
				// From here on the rows receive rates and per-parity figures exactly as they come
				// from the elaborated criterion; nothing is recomputed, so a period's rate is
				// whatever the criterion already holds. The keys IA, IIS and III take
				// Covering1Rate, Covering2Rate and Covering3Rate respectively, matching the
				// pairing in the empty grid.
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsFertilityTargetPerFertilizingCovering].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FertilizingCoveringRate);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsFertilityTargetPerIACovering].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FertilizingCovering1Rate);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsFertilityTargetPerIISCovering].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FertilizingCovering2Rate);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsFertilityTargetPerIIICovering].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FertilizingCovering3Rate);
				uniqueKeyByFertilityAnalysisDetails[Result.ListSowMovementsAnalysisFertileFarrowingRate].ResultValues.Add(fertilityAnalysisElaboratedCriterion.FarrowingRate);
				uniqueKeyByFertilityAnalysisDetails[Result.CheckBornByParityFarrowingNumberDetailTotalBorn].ResultValues.Add(fertilityAnalysisElaboratedCriterion.TotalBornByParity);
				uniqueKeyByFertilityAnalysisDetails[Result.CheckBornByParityFarrowingNumberDetailStillBornNumber].ResultValues.Add(fertilityAnalysisElaboratedCriterion.StillBornByParity);
				uniqueKeyByFertilityAnalysisDetails[Result.CheckBornByParityFarrowingNumberDetailLiveBornNumber].ResultValues.Add(fertilityAnalysisElaboratedCriterion.LiveBornByParity);
				uniqueKeyByFertilityAnalysisDetails[Result.WeaningBornByParityNumber].ResultValues.Add(fertilityAnalysisElaboratedCriterion.WeaningNumber);
				uniqueKeyByFertilityAnalysisDetails[Result.WeaningBornByParityNumberPerSow].ResultValues.Add(fertilityAnalysisElaboratedCriterion.WeanedByByParity);
				// The key named CalculatedStillBornRatio receives LossRateOnLiveBorn, and the
				// empty grid uses the same pairing for its Average; changing the field on only one
				// side would put period values and the overall figure on different measures.
				uniqueKeyByFertilityAnalysisDetails[Result.CheckBornByParityStillBornOnTotalBornPercent].ResultValues.Add(fertilityAnalysisElaboratedCriterion.StillBornOnTotalBornRate);
				uniqueKeyByFertilityAnalysisDetails[Result.CheckBornByParityCalculatedStillBornRatio].ResultValues.Add(fertilityAnalysisElaboratedCriterion.LossRateOnLiveBorn);
			}

			// The dictionary is flattened into a list of its rows; SortNumber, set on each row in
			// the empty grid, carries the display position rather than the list index.
			return uniqueKeyByFertilityAnalysisDetails.Values.ToList();
		}

		/// <summary>
		/// Crée la grille de synthèse d'analyse de fertilité vide sans aucuns totaux calculés.
		/// </summary>
		/// <param name="totalAverageCriterion">Critère avec les valeurs totales/moyennes.</param>
		/// <returns>Grille de synthèse d'analyse de fertilité.</returns>
		private static Dictionary<Result, FertilityAnalysisDetail> CreateFertilityAnalysisEmptyGrid(FertilityAnalysisElaboratedCriterion totalAverageCriterion)
		{
			// Keyed by Result so the caller can reach each row directly. Dictionary.Add throws
			// ArgumentException if a key is added twice, so each criterion appears exactly once.
			Dictionary<Result, FertilityAnalysisDetail> uniqueKeyByFertilityAnalysisDetails = new Dictionary<Result, FertilityAnalysisDetail>();

			// SortNumber runs 10–13, 20–25, 30–34, 40, 50–53, then 60 to 130 in steps of ten. The
			// gaps within and between groups allow a row to be inserted without renumbering the
			// others. Count rows like this one set only Total and leave Average at its default.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCoveringCoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCoveringCoveringAction,
					SortNumber = 10,
					Total = totalAverageCriterion.CoveringNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCovering1CoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCovering1CoveringAction,
					SortNumber = 11,
					Total = totalAverageCriterion.Covering1Number
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCovering2CoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCovering2CoveringAction,
					SortNumber = 12,
					Total = totalAverageCriterion.Covering2Number
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCovering3CoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCovering3CoveringAction,
					SortNumber = 13,
					Total = totalAverageCriterion.Covering3Number
				}
			);
			// The SortNumber jumps from 13 to 20 here, so this row starts a new group.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeFertilizingCoveringCoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeFertilizingCoveringCoveringAction,
					SortNumber = 20,
					Total = totalAverageCriterion.FertilizingCoveringNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypePositiveUltrasonographyPregnancyCheckAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypePositiveUltrasonographyPregnancyCheckAction,
					SortNumber = 21,
					Total = totalAverageCriterion.PositiveUltrasonographyNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeReformedPregnantPregnancyCheckAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeReformedPregnantPregnancyCheckAction,
					SortNumber = 22,
					Total = totalAverageCriterion.PregnantReformedNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeAbortionPregnancyCheckAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeAbortionPregnancyCheckAction,
					SortNumber = 23,
					Total = totalAverageCriterion.AbortionNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeFarrowingFarrowingAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeFarrowingFarrowingAction,
					SortNumber = 24,
					Total = totalAverageCriterion.FarrowingNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeConsideredPregnantSowConsideredPregnantAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeConsideredPregnantSowConsideredPregnantAction,
					SortNumber = 25,
					Total = totalAverageCriterion.SowConsideredPregnantNumber
				}
			);
			// The SortNumber jumps from 25 to 30 here, so this row starts a new group that runs to
			// 34 with the other-reason row.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeNotFertilizingCoveringCoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeNotFertilizingCoveringCoveringAction,
					SortNumber = 30,
					Total = totalAverageCriterion.NotFertilizingCoveringNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeEmptyReformedPregnancyCheckAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeEmptyReformedPregnancyCheckAction,
					SortNumber = 31,
					Total = totalAverageCriterion.EmptyReformedNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering21CoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering21CoveringAction,
					SortNumber = 32,
					Total = totalAverageCriterion.CoveringOnCovering21Number
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering42CoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering42CoveringAction,
					SortNumber = 33,
					Total = totalAverageCriterion.CoveringOnCovering42Number
				}
			);
			// Same merge rule as in the period loop, applied to the overall figures: null only
			// when both parts are null, otherwise their sum with a missing part read as 0, e.g. X
			// = null and other = 4 gives a total of 4.
			int? otherEmptyReason = null;
			if (totalAverageCriterion.CoveringOnCoveringXNumber != null
				|| totalAverageCriterion.OtherEmptyReasonNumber != null)
			{
				otherEmptyReason = totalAverageCriterion.CoveringOnCoveringXNumber.GetValueOrDefault() + totalAverageCriterion.OtherEmptyReasonNumber.GetValueOrDefault();
			}
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeOtherReasonCoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeOtherReasonCoveringAction,
					SortNumber = 34,
					Total = otherEmptyReason
				}
			);
			// The not-qualified row has a group of its own, at SortNumber 40, between the merged
			// other-reason row and the rate rows.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsForFertilityAnalysisTypeNotQualifiedCoveringCoveringAction,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsForFertilityAnalysisTypeNotQualifiedCoveringCoveringAction,
					SortNumber = 40,
					Total = totalAverageCriterion.NotQualifiedCoveringNumber
				}
			);
			// From this row on, rate and per-parity rows fill Average and leave Total unset. The
			// one exception is the weaning count further down.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsFertilityTargetPerFertilizingCovering,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsFertilityTargetPerFertilizingCovering,
					SortNumber = 50,
					Average = totalAverageCriterion.FertilizingCoveringRate
				}
			);
			// The IA, IIS and III target rows take the rate for covering 1, 2 and 3 respectively;
			// the same pairing is used when period values are appended, so the row's average and
			// its columns describe the same rate.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsFertilityTargetPerIACovering,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsFertilityTargetPerIACovering,
					SortNumber = 51,
					Average = totalAverageCriterion.FertilizingCovering1Rate
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsFertilityTargetPerIISCovering,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsFertilityTargetPerIISCovering,
					SortNumber = 52,
					Average = totalAverageCriterion.FertilizingCovering2Rate
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsFertilityTargetPerIIICovering,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsFertilityTargetPerIIICovering,
					SortNumber = 53,
					Average = totalAverageCriterion.FertilizingCovering3Rate
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.ListSowMovementsAnalysisFertileFarrowingRate,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.ListSowMovementsAnalysisFertileFarrowingRate,
					SortNumber = 60,
					Average = totalAverageCriterion.FarrowingRate
				}
			);
			// The per-parity born rows use SortNumber 70, 80 and 90, one group each, rather than
			// sharing a group of consecutive numbers.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.CheckBornByParityFarrowingNumberDetailTotalBorn,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.CheckBornByParityFarrowingNumberDetailTotalBorn,
					SortNumber = 70,
					Average = totalAverageCriterion.TotalBornByParity
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.CheckBornByParityFarrowingNumberDetailStillBornNumber,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.CheckBornByParityFarrowingNumberDetailStillBornNumber,
					SortNumber = 80,
					Average = totalAverageCriterion.StillBornByParity
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.CheckBornByParityFarrowingNumberDetailLiveBornNumber,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.CheckBornByParityFarrowingNumberDetailLiveBornNumber,
					SortNumber = 90,
					Average = totalAverageCriterion.LiveBornByParity
				}
			);
			// WeaningNumber is the exception in this block: as a count it fills Total. The per-sow
			// weaning figure that follows goes back to filling Average.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.WeaningBornByParityNumber,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.WeaningBornByParityNumber,
					SortNumber = 100,
					Total = totalAverageCriterion.WeaningNumber
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.WeaningBornByParityNumberPerSow,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.WeaningBornByParityNumberPerSow,
					SortNumber = 110,
					Average = totalAverageCriterion.WeanedByByParity
				}
			);
			uniqueKeyByFertilityAnalysisDetails.Add(Result.CheckBornByParityStillBornOnTotalBornPercent,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.CheckBornByParityStillBornOnTotalBornPercent,
					SortNumber = 120,
					Average = totalAverageCriterion.StillBornOnTotalBornRate
				}
			);
			// The last row, at SortNumber 130, pairs CalculatedStillBornRatio with
			// LossRateOnLiveBorn, the same pairing the period loop uses.
			uniqueKeyByFertilityAnalysisDetails.Add(Result.CheckBornByParityCalculatedStillBornRatio,
				new FertilityAnalysisDetail
				{
					CriterionId = Result.CheckBornByParityCalculatedStillBornRatio,
					SortNumber = 130,
					Average = totalAverageCriterion.LossRateOnLiveBorn
				}
			);

			// The caller appends per-period values to these same row objects, so the rows returned
			// here become the final grid rows.
			return uniqueKeyByFertilityAnalysisDetails;
		}
		#endregion
	}
}
