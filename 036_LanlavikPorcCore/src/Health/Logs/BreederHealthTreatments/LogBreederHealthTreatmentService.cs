/*
 * Reads breeder health treatment log entries for the current domain through
 * LogBreederHealthTreatmentDal. It returns them either as a first page under a default filter, as
 * keyed pages, or as a grouped view in which treatments sharing the same day and the same
 * treatment settings collapse into one row that counts the breeders. The first-page method fetches
 * the default filter and passes it to the keyed loader with no start key, returning both the
 * filter and the page so the caller can reuse the filter for later pages. The grouped loader reads
 * every matching row, sorts them, walks them once and joins operator names, prescription numbers
 * and prescriber names per group, looking names up among the farm's thirds. Its page key is a
 * count of groups already delivered, so each call rebuilds the groups from the start. Results of
 * each data call are merged into the returned result.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
	/// <summary>
	/// Log Breeder Health Treatment service
	/// </summary>
	public class LogBreederHealthTreatmentService : ServiceBase, ILogBreederHealthTreatmentService
	{
		/// <summary>
		/// Load log health treatments with filter
		/// </summary>
		/// <param name="productionUnitId">production unit Id</param>
		/// <param name="nbRecord">number of recors</param>
		/// <param name="today">today</param>
		/// <returns>Log Breeder Health Treatment Loaded</returns>
		public PaginatedBusinessResult<Guid?, LogBreederHealthTreatmentLoaded> LoadLogBreederHealthTreatmentLoadedPaginated(Guid productionUnitId, int nbRecord, DateTime today)
		{
			var businessResult = new PaginatedBusinessResult<Guid?, LogBreederHealthTreatmentLoaded>();
			// Value is created up front so the filter and list can be set on it; when the filter
			// load fails, the caller still gets an empty Loaded object along with the merged
			// errors.
			businessResult.Value = new LogBreederHealthTreatmentLoaded();
			// Get filter
			var sBusinessResult = LogBreederHealthTreatmentDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
			if (sBusinessResult.IsSuccess)
			{
				businessResult.Value.Filter = sBusinessResult.Value;
				// Load data
				var treatmentPgBusinessResult = LoadLogBreederHealthTreatmentPaginated(sBusinessResult.Value, nbRecord, null);
				// The page result is merged even though the filter is already set, so a failed
				// page load still returns the filter together with the errors.
				businessResult.Merge(treatmentPgBusinessResult);
				if (treatmentPgBusinessResult.IsSuccess)
				{
					// NextKey is the key the data layer gives for the following page; passing it
					// back as firstHealthTreatmentId continues from there.
					businessResult.NextKey = treatmentPgBusinessResult.NextKey;
					businessResult.Value.LogBreederHealthTreatments = treatmentPgBusinessResult.Value;
				}
			}
			else
			{
				businessResult.Merge(sBusinessResult);
			}
			return businessResult;
		}

		/// <summary>
		/// Load Log Breeder Health Treatment with filter
		/// </summary>
		/// <param name="filter">filter</param>
		/// <param name="nbRecord">nb record</param>
		///  <param name="firstHealthTreatmentId">first breederTreatment</param>
		/// <returns>Log Breeder Health Treatment</returns>
		public PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> LoadLogBreederHealthTreatmentPaginated(FilterLogBreederHealthTreatment filter, int nbRecord, Guid? firstHealthTreatmentId)
		{
			// A null filter throws before any data access.
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// Paging is done entirely by the data layer: nbRecord rows starting at
			// firstHealthTreatmentId, with null meaning the start.
			return LogBreederHealthTreatmentDal.LoadLogBreederHealthTreatmentPaginated(ServiceContext.Current.DomainId, filter, nbRecord, firstHealthTreatmentId);
		}

		/// <summary>
		/// Load Log Breeder Health Treatment with filter
		/// </summary>
		/// <param name="farmId">farm Id</param>
		/// <param name="filter">filter</param>
		/// <returns>Log Breeder Health Treatment grouped</returns>
		public PaginatedBusinessResult<int?, List<LogBreederHealthTreatmentGroup>> LoadLogBreederHealthTreatmentGroupPaginated(Guid farmId, FilterLogBreederHealthTreatment filter, int nbRecord, int? lastRecord)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// NextKey here is a group count, and lastRecord is the number of groups the caller has
			// already received, with null counting as 0.
			var businessResult = new PaginatedBusinessResult<int?, List<LogBreederHealthTreatmentGroup>>();
			businessResult.Value = new List<LogBreederHealthTreatmentGroup>();
			Guid? firstBreederTreatmentId = null;
			List<LogBreederHealthTreatment> logBreederHealthTreatments = new List<LogBreederHealthTreatment>();

			// Load data
			PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> treatmentPgBusinessResult = new PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>>();

			// RegisterNo is cleared on the caller's own filter object, so the filter no longer has
			// it after this call, and grouping spans all register numbers.
			filter.RegisterNo = null;
			// All matching rows are loaded in one call, Int32.MaxValue rows from the start,
			// because groups can only be counted after every row is sorted.
			treatmentPgBusinessResult = LoadLogBreederHealthTreatmentPaginated(filter, Int32.MaxValue, firstBreederTreatmentId);
			businessResult.Merge(treatmentPgBusinessResult);
			if (treatmentPgBusinessResult.IsSuccess)
			{
				logBreederHealthTreatments.AddRange(treatmentPgBusinessResult.Value);
			}
			// Grouping
			if (businessResult.IsSuccess && logBreederHealthTreatments != null && !logBreederHealthTreatments.IsNullOrEmpty())
			{
				// The farm's thirds are loaded once per call and then searched in memory for each
				// row's operator and prescriber.
				var thirdsBusinessResult = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, farmId, ThirdPart.None);
				businessResult.Merge(thirdsBusinessResult);
				if (businessResult.IsSuccess)
				{
					// The sort keys must stay in step with the equality test in the loop. A
					// grouping field added to one and not the other splits equal treatments into
					// several groups. Dates sort newest day first, by day only, as the loop
					// compares them, so a later time on a given day does not end a group.
					logBreederHealthTreatments = logBreederHealthTreatments.OrderByDescending(item => ((DateTime?)item.TreatmentDate).GetValueOrDefault().Date).ThenBy(item => item.VeterinaryProductId).ThenBy(item => item.HealthReasonId).ThenBy(item => item.BatchId).ThenBy(item => item.TreatmentKind).ThenBy(item => item.DoseLevel).ThenBy(item => item.HealthUnitId).ThenBy(item => item.UnitFactorId).ThenBy(item => item.AdministrationRouteId).ThenBy(item => item.Duration).ThenBy(item => item.WithdrawalPeriod).ThenBy(item => item.ChineWithdrawalPeriod).ThenBy(item => item.TreatmentNature).ToList();

					// The open group is only added to the page when a row with different keys
					// closes it, or at the end.
					LogBreederHealthTreatmentGroup logBreederHealthTreatmentGroup = null;
					Third operatorThird = new Third();
					string operatorThirdName = string.Empty;
					Third prescriberThird = new Third();
					string prescriberThirdName = string.Empty;
					// nbGroup counts the groups closed so far in this pass, including those
					// skipped because earlier pages held them.
					int nbGroup = 0;
					// These lists record what has already been joined into the current group's
					// text fields and are emptied for each new group, so an entry appears once per
					// group.
					List<Guid> alreadyAddedOperatorThirdIds = new List<Guid>();
					List<string> alreadAddedPrescriptionNos = new List<string>();
					List<Guid> alreadAddedPrescriberThirdIds = new List<Guid>();

					foreach (LogBreederHealthTreatment treatment in logBreederHealthTreatments)
					{
						// Because rows are sorted on the same keys, equal rows are adjacent, and a
						// single comparison with the open group decides whether the row extends
						// it. TherapeuticClassId is copied into the group but not compared.
						if (logBreederHealthTreatmentGroup != null && treatment.TreatmentDate.IsEqualTo(logBreederHealthTreatmentGroup.TreatmentDate, DateComparisonType.DateOnly) && treatment.VeterinaryProductId.IsEqual(logBreederHealthTreatmentGroup.VeterinaryProductId)
							&& treatment.HealthReasonId.IsEqual(logBreederHealthTreatmentGroup.HealthReasonId) && treatment.BatchId.IsEqual(logBreederHealthTreatmentGroup.BatchId) && treatment.TreatmentKind == logBreederHealthTreatmentGroup.TreatmentKind && treatment.DoseLevel == logBreederHealthTreatmentGroup.DoseLevel && treatment.HealthUnitId == logBreederHealthTreatmentGroup.HealthUnitId
							&& treatment.UnitFactorId == logBreederHealthTreatmentGroup.UnitFactorId && treatment.AdministrationRouteId == logBreederHealthTreatmentGroup.AdministrationRouteId && treatment.Duration == logBreederHealthTreatmentGroup.Duration && treatment.WithdrawalPeriod == logBreederHealthTreatmentGroup.WithdrawalPeriod && treatment.ChineWithdrawalPeriod == logBreederHealthTreatmentGroup.ChineWithdrawalPeriod && treatment.TreatmentNature == logBreederHealthTreatmentGroup.TreatmentNature)
						{
							// BreederNumber counts the rows merged into the group.
							logBreederHealthTreatmentGroup.BreederNumber++;
						}
						else
						{
							if (logBreederHealthTreatmentGroup != null)
							{
								// With lastRecord 2, closing groups 1 and 2 leaves nbGroup at 1
								// and then 2, neither above 2, so both are dropped; the third
								// group closed is the first one added.
								nbGroup++;
								if (nbGroup > lastRecord.GetValueOrDefault(0))
								{
									// Add new group
									businessResult.Value.Add(logBreederHealthTreatmentGroup);
								}
							}
							// Stop once the page is full
							if (businessResult.Value.Count == nbRecord)
							{
								// The page check runs before a new group is opened, so a full page
								// stops the loop without starting the group for this row; NextKey
								// below then points at that group.
								break;
							}
							logBreederHealthTreatmentGroup = new LogBreederHealthTreatmentGroup
							{
								TreatmentDate = treatment.TreatmentDate,
								VeterinaryProductId = treatment.VeterinaryProductId,
								TherapeuticClassId = treatment.TherapeuticClassId,
								HealthReasonId = treatment.HealthReasonId,
								BatchId = treatment.BatchId,
								TreatmentKind = treatment.TreatmentKind,
								DoseLevel = treatment.DoseLevel,
								HealthUnitId = treatment.HealthUnitId,
								UnitFactorId = treatment.UnitFactorId,
								AdministrationRouteId = treatment.AdministrationRouteId,
								Duration = treatment.Duration,
								WithdrawalPeriod = treatment.WithdrawalPeriod,
								ChineWithdrawalPeriod = treatment.ChineWithdrawalPeriod,
								TreatmentNature = treatment.TreatmentNature,
								BreederNumber = 1
							};
							alreadyAddedOperatorThirdIds.Clear();
							alreadAddedPrescriptionNos.Clear();
							alreadAddedPrescriberThirdIds.Clear();
							// Groups that will be skipped do not collect names. With lastRecord 2,
							// the groups opened while nbGroup is 0 or 1 continue here, and the
							// group opened at nbGroup 2 goes on to collect.
							if (nbGroup < lastRecord.GetValueOrDefault(0))
							{
								continue;
							}
						}

						// Load info of operator thirds
						if (treatment.OperatorThirdId.HasValue)
						{
							// When the id is not among the farm's thirds, the lookup gives null
							// and the row adds no operator name.
							operatorThird = thirdsBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(treatment.OperatorThirdId));
							if (operatorThird != null)
							{
								operatorThirdName = GetThirdName(operatorThird);
								// A name is appended when the group has none yet or the id is not
								// found among those already added. Ids, not names, are
								// deduplicated, so two thirds with the same name both appear.
								if (logBreederHealthTreatmentGroup.OperatorThirds.IsNullOrEmpty() || alreadyAddedOperatorThirdIds.FirstOrDefault(item => item.Equals(treatment.OperatorThirdId)).IsNullOrEmpty())
								{
									// Names are joined with ";" and no separator goes before the
									// first one.
									logBreederHealthTreatmentGroup.OperatorThirds += (logBreederHealthTreatmentGroup.OperatorThirds.IsNullOrEmpty() ? "" : ";") + operatorThirdName;
									alreadyAddedOperatorThirdIds.Add(treatment.OperatorThirdId.Value);
								}
							}
						}

						//Load prescription No
						if (!treatment.PrescriptionNo.IsNullOrEmpty())
						{
							// Prescription numbers are deduplicated by their exact string within
							// the group.
							if (logBreederHealthTreatmentGroup.PrescriptionNos.IsNullOrEmpty() || alreadAddedPrescriptionNos.FirstOrDefault(item => item.Equals(treatment.PrescriptionNo)).IsNullOrEmpty())
							{
								logBreederHealthTreatmentGroup.PrescriptionNos += (logBreederHealthTreatmentGroup.PrescriptionNos.IsNullOrEmpty() ? "" : ";") + treatment.PrescriptionNo;
								alreadAddedPrescriptionNos.Add(treatment.PrescriptionNo);
							}
						}

						//Load info of Prescriber thirds
						if (treatment.PrescriberThirdId.HasValue)
						{
							// Prescribers follow the same lookup, id-based deduplication and ";"
							// joining as operators above.
							prescriberThird = thirdsBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(treatment.PrescriberThirdId));
							if (prescriberThird != null)
							{
								prescriberThirdName = GetThirdName(prescriberThird);
								if (logBreederHealthTreatmentGroup.PrescriberThirds.IsNullOrEmpty() || alreadAddedPrescriberThirdIds.FirstOrDefault(item => item.Equals(treatment.PrescriberThirdId)).IsNullOrEmpty())
								{
									logBreederHealthTreatmentGroup.PrescriberThirds += (logBreederHealthTreatmentGroup.PrescriberThirds.IsNullOrEmpty() ? "" : ";") + prescriberThirdName;
									alreadAddedPrescriberThirdIds.Add(treatment.PrescriberThirdId.Value);
								}
							}
						}
					}

					// A short page means the rows ran out. The last open group was never closed
					// inside the loop, so it is added here, and a null NextKey marks the end.
					if (businessResult.Value.Count != nbRecord)
					{
						businessResult.Value.Add(logBreederHealthTreatmentGroup);
						businessResult.NextKey = null;
					} // page suivante
					else
					{
						// On a full page, NextKey is the number of groups closed so far, and
						// passing it back as lastRecord skips exactly those. With nbRecord 10 and
						// lastRecord 0, the loop breaks when the 11th group would open, with
						// nbGroup at 10, so the next call skips 10 groups.
						businessResult.NextKey = nbGroup; 
					}
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Get third name with first space and last name
		/// </summary>
		/// <param name="third">Third</param>
		/// <returns>Name + " " + first name</returns>
		private string GetThirdName(Third third)
		{
			// Name and FirstName are joined by a space only when Name is present: Name "A" and
			// FirstName "B" give "A B", no Name gives "B", and no FirstName gives "A " with a
			// trailing space.
			return (third.Name.IsNullOrEmpty() ? "" : third.Name) + (third.Name.IsNullOrEmpty() ? string.Empty : " ") + (third.FirstName.IsNullOrEmpty() ? string.Empty : third.FirstName);
		}
	}
}
