/// <summary>
/// Description résumée de WorkSheetRule.
/// </summary>
namespace Lanlavik.Porc.Core.Breeding.WorkSheets {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Porc.Common;

	/// <summary>
	/// Classe P.O.Breeding.WorkSheets.WorkSheetRule.
	/// </summary>
	public static class WorkSheetRule {
		#region public static IEnumerable<WorkSheetBatch> InitLookupWorkSheetBatch(List<IWorkSheetBatch> workSheetEntity)

		/// <summary>
		/// Permet d'initialiser la lookup des Truie sur le Worksheet.
		/// </summary>
		/// <param name="workSheetEntity">List des truies.</param>
		/// <returns>Collection de Lookup pour les Truies.</returns>
		public static IEnumerable<WorkSheetBatch> InitLookupWorkSheetBatch(List<IWorkSheetBatch> workSheetEntity) {
			// An empty or null input gives an empty list rather than null.
			IEnumerable<WorkSheetBatch> query = new List<WorkSheetBatch>();

			if(!EnumerableHelper.IsNullOrEmpty(workSheetEntity)) {
				// Sows with no expected batch are left out; the batches are ordered by date and
				// then by name, and each holds its sow count.
				query = from item in workSheetEntity
						where !GuidHelper.IsNullOrEmpty(item.ExpectedBatchId)
						group item by new { item.ExpectedBatchId, item.ExpectedBatchName, item.ExpectedBatchDate } into g
						orderby g.Key.ExpectedBatchDate, g.Key.ExpectedBatchName
						select new WorkSheetBatch {
							// A batch with no date gets DateTime's default value.
							BatchId = g.Key.ExpectedBatchId,
							BatchName = g.Key.ExpectedBatchName,
							ExpectedBatchDate = g.Key.ExpectedBatchDate.GetValueOrDefault(),
							SowsNumber = g.Count()
						};
			}

			return query;
		}
		#endregion

		#region public static IEnumerable<WorkSheetWeek> InitLookupWorkSheetWeek(List<IWorkSheetWeek> workSheetEntity, string countryCode)

		/// <summary>
		/// Permet d'initialiser la lookup des Truie sur le Worksheet.
		/// Les truies sont regroupées par semaine prévue afin de servir
		/// à une recherche coté UI.
		/// </summary>
		/// <param name="workSheetEntity">List des truies.</param>
		/// <param name="countryCode">Code pays de l'élevage.</param>
		/// <returns>Collection de Lookup pour les Truies.</returns>
		public static IEnumerable<WorkSheetWeek> InitLookupWorkSheetWeek(List<IWorkSheetWeek> workSheetEntity, string countryCode) {
			// The LINQ query runs lazily, so the grouping only happens when the result is
			// enumerated.
			IEnumerable<WorkSheetWeek> query = new List<WorkSheetWeek>();

			if(!EnumerableHelper.IsNullOrEmpty(workSheetEntity)) {
				// Sows with no expected date are left out; the week bounds depend on the country
				// code, which sets the first day of the week.
				query = from item in workSheetEntity
						where item.ExpectedDate != null
						group item by new {
							item.ExpectedWeekId,
							DateFrom = PODateHelper.GetFirstDayOfWeek(item.ExpectedDate.Value, countryCode), // 1er Jour de la semaine sur l'intervalle
							DateTo = PODateHelper.GetLastDayOfWeek(item.ExpectedDate.Value, countryCode) // Dernier jour de la semaine sur l'intervalle
						} into g
						orderby g.Key.ExpectedWeekId
						select new WorkSheetWeek {
							// The week number is taken from the week id after its first four
							// characters, so the id must be at least four characters long.
							WeekId = g.Key.ExpectedWeekId,
							WeekNo = g.Key.ExpectedWeekId.Substring(4),
							DateFrom = g.Key.DateFrom,
							DateTo = g.Key.DateTo,
							SowsNumber = g.Count()
						};
			}

			return query;
		}
		#endregion
	}
}
