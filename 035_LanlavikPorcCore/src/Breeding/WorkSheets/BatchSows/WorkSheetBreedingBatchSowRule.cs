/*
 * Static rules for the batch-sow worksheet, with two independent methods and no shared state.
 * CalcBatchExitDisplay picks a localized resource string from the event kind and nature, formatted
 * with the date, plus the batch name for covering and adoption weaning. Check validates the filter
 * and records an error when no batch id is given.
 */
using System;
using System.Linq.Expressions;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
	/// <summary>Défini les règles liées au classe FilterWorkSheetBreedingBatchSow.</summary>
	public static class WorkSheetBreedingBatchSowRule
	{

		#region [Methods] CalcBatchExitDisplay

		public static string CalcBatchExitDisplay(BreedingEventKind kind, BreedingEventNature nature, DateTime date, string batchName)
		{
			// Kind and nature pairs that match no branch, such as ExitSow with another nature or
			// Weaning without Adoption, return this empty label.
			string kindLabel = string.Empty;

			// HeatSow and Covering are matched on kind alone, whatever the nature.
			if (kind == BreedingEventKind.HeatSow)
			{
				kindLabel = ApplicationResources.Instance.GetString
				(
					"Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.BatchExitHeat",
					date
				);
			}
			else if (kind == BreedingEventKind.ExitSow && nature == BreedingEventNature.Output)
			{
				kindLabel = ApplicationResources.Instance.GetString
				(
					"Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.BatchExitOutput",
					date
				);

			}
			else if (kind == BreedingEventKind.ExitSow && nature == BreedingEventNature.Transfer)
			{
				kindLabel = ApplicationResources.Instance.GetString
				(
					"Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.BatchExitTransfer",
					date
				);

			}
			else if (kind == BreedingEventKind.Covering)
			{
				// Only Covering and adoption Weaning pass batchName as a second format argument.
				kindLabel = ApplicationResources.Instance.GetString
				(
					"Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.BatchExitCovering",
					 date,
					 batchName
				);

			}
			else if (kind == BreedingEventKind.Weaning && nature == BreedingEventNature.Adoption)
			{
				kindLabel = ApplicationResources.Instance.GetString
				(
					"Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.BatchExitWeaningAdoptif",
					date,
					batchName
				);

			}

			return kindLabel;
		}

		#endregion


		#region [Methods] Check

		/// <summary>
		/// Vérifie si l'objet filtre est correct.
		/// </summary>
		/// <param name="filter">Filtre à vérifier</param>
		/// <returns>Un objet BusinessResult</returns>
		public static BusinessResult Check(FilterWorkSheetBreedingBatchSow filter)
		{
			if (filter == null)
			{
				// A null filter throws instead of producing a business error.
				throw new ArgumentNullException("filter");
			}
			BusinessResult result = new BusinessResult();

			// Le paramètre bandePonctuelle est requis.
			if (filter.BatchId.IsNullOrEmpty())
			{
				// The lambda names BatchId as the property the error is recorded against.
				result.AddError<Guid?>(() => filter.BatchId, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdMandatory, "Core.Breeding.WorkSheets.BatchSows.FilterWorkSheetBreedingBatchSowControl.BatchMandatory");
			}

			// Has no error when BatchId holds a value.
			return result;
		}

		#endregion

	}
}
