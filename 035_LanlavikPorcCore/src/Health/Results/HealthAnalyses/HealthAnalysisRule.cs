/*
 * Turns lists of health treatments into the aggregated rows of a HealthAnalysis, and validates the
 * filter and formats YYYYMM month labels. Each calculation method walks its list once, tests every
 * treatment against the requested period and, when asked, the period shifted by
 * GetDatePreviousMonths with -12, and adds it to five collections: treatment kind, therapeutic
 * class, reason family, reason, and monthly rows at three detail levels. Rows of both periods
 * share these collections, told apart by TreatmentStartDate, and group analyses add a Guid.Empty
 * row beside each unit row. The breeder variant counts treatments and distinct breeders; the
 * piglet variant sums PigletNumber.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses;

#endregion

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
	/// <summary>
	/// Représente les règles métier permettant de gérer les Analyses Santé des Reproducteurs.
	/// </summary>
	public static class HealthAnalysisRule
	{
		#region Methods (3)

		// Public Methods (3) 

		/// <summary>
		/// Méthode permettant de contrôler les filtres d'une Analyse Santé.
		/// </summary>
		/// <param name="filter">Les filtres de l'Analyse Santé.</param>
		/// <returns>Le résultat du traitement.</returns>
		public static BusinessResult CheckFilter(FilterHealthAnalysis filter)
		{
			// Errors are gathered in this result rather than thrown, and no check returns early,
			// so one call can report several problems at once; the caller decides validity from
			// the errors it holds.
			var businessResult = new BusinessResult();

			if (filter.DateFrom.HasValue)
			{
				if (filter.DateTo.HasValue)
				{
					// Only reached when both dates are set, because the comparison needs two
					// values. The comparison takes the time part into account, so a DateFrom later
					// than DateTo on the same day is still rejected. The error is attached to
					// DateTo.
					if (DateHelper.IsGreaterThan(filter.DateFrom, filter.DateTo, DateComparisonType.DateAndTime))
					{
						businessResult.AddError(() => filter.DateTo, BusinessErrorKindsCore.Health.FilterPeriodDateInvalid, "Core.Health.Results.HealthAnalyses.Errors.DateFromDateToInvalid");
					}

					// Compares DateFrom with the date GetDatePreviousMonths returns for DateTo and
					// -12, the same shift the calculation methods use to build their N-1 window.
					// When that shifted date is later than DateFrom, the chosen period is too long
					// and the error is attached to DateFrom. This check runs whether or not the
					// previous one failed.
					if (DateHelper.IsGreaterThan(PODateHelper.GetDatePreviousMonths(filter.DateTo.Value, -12), filter.DateFrom.Value, DateComparisonType.DateAndTime))
					{
						businessResult.AddError(() => filter.DateFrom, BusinessErrorKindsCore.Health.TwelveMonthMaxPeriod, "Core.Health.Results.HealthAnalyses.Errors.TwelveMonthMaxPeriod");
					}
				}
			}

			// The mandatory checks are separate from the block above, so a filter with neither
			// date gets two PeriodMandatory errors, one bound to DateFrom and one bound to DateTo,
			// and no range error.
			if (!filter.DateFrom.HasValue)
			{
				businessResult.AddError(() => filter.DateFrom, BusinessErrorKindsCore.Health.PeriodMandatory, "Core.Health.Results.HealthAnalyses.Errors.PeriodMandatory");
			}

			if (!filter.DateTo.HasValue)
			{
				businessResult.AddError(() => filter.DateTo, BusinessErrorKindsCore.Health.PeriodMandatory, "Core.Health.Results.HealthAnalyses.Errors.PeriodMandatory");
			}

			// At least one of the three treatment kinds must be visible. With all three flags
			// false, a single error is raised and bound to IsVaccineVisible, which stands for the
			// whole group of flags.
			if (!(filter.IsVaccineVisible || filter.IsCurativeVisible || filter.IsPreventiveVisible))
			{
				businessResult.AddError(() => filter.IsVaccineVisible, BusinessErrorKindsCore.Health.OneTreatmentKindMandatory, "Core.Health.Results.HealthAnalyses.Errors.OneTreatmentKindMandatory");
			}

			// An empty result, with no error added, means the filter passed every check.
			return businessResult;
		}


		/// <summary>
		/// Méthode permettant de récupérer le libellé court d'un mois de traitement.
		/// </summary>
		/// <param name="treatmentMonth">Le mois de traitement au format YYYYMM</param>
		/// <returns>Le libellé court du mois : "Jan", "Fév", etc...</returns>
		public static string TreatmentMonthShortName(string treatmentMonth)
		{
			// Only null is rejected explicitly; a string shorter than six characters makes
			// Substring throw ArgumentOutOfRangeException, and non-digit text makes int.Parse
			// throw FormatException.
			if (treatmentMonth == null)
			{
				throw new ArgumentNullException("treatmentMonth");
			}

			// The first four characters give the year and the next two the month, parsed with the
			// invariant culture; the day is fixed at 1. For "202403" this builds the first day of
			// month 3 of 2024. A month outside 1 to 12 makes the DateTime constructor throw
			// ArgumentOutOfRangeException.
			var day = new DateTime(int.Parse(treatmentMonth.Substring(0, 4), CultureInfo.InvariantCulture), int.Parse(treatmentMonth.Substring(4, 2), CultureInfo.InvariantCulture), 1);

			// The abbreviated month name comes from the current culture, so the same input gives
			// different labels depending on the thread culture at call time.
			return day.ToString("MMM", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Calcul des résultats des analyses santé des Reproducteurs
		/// </summary>
		public static HealthAnalysis CalculationBreederHealthAnalysisResults(List<Guid> productionUnitIds, List<BreederHealthTreatmentAnalysis> breederHealthTreatments, DateTime treatmentStartDate, DateTime treatmentEndDate, bool treatmentKindVaccine, bool treatmentKindPreventive, bool treatmentKindCurative, bool calculatePreviousPeriodResult, bool isGroupAnalysis)
		{
			// The method returns this object filled with the five collections built below; nothing
			// in it is set before the final assignments.
			var result = new HealthAnalysis();

			// Résultats N-1
			var treatmentStartDateNM1 = PODateHelper.GetDatePreviousMonths(treatmentStartDate, -12);
			// Both ends of the window are shifted by the same -12 value, so the N-1 window is
			// built from the requested one rather than supplied by the caller.
			var treatmentEndDateNM1 = PODateHelper.GetDatePreviousMonths(treatmentEndDate, -12);

			// One flag reused by every dimension. Before each dimension it is reset to false; it
			// becomes true only when that dimension's breeder key was added for the first time,
			// and that decides whether the breeder count of the matching rows grows by one.
			var countExists = false;

			// These dictionaries act as sets of breeder keys: only ContainsKey and Add are used,
			// and the stored BreederId value is not read back in this method. Their keys include
			// TreatmentStartDate, so a single dictionary keeps N and N-1 breeders apart.
			var tkBreederNumbersByBreeder = new Dictionary<HealthAnalysisBreederTreatmentKind, Guid>();
			var trBreederNumbersByBreeder = new Dictionary<HealthAnalysisBreederTherapeuticClass, Guid> { };
			var hrfBreederNumbersByBreeder = new Dictionary<HealthAnalysisBreederHealthReasonFamily, Guid> { };
			var hrBreederNumbersByBreeder = new Dictionary<HealthAnalysisBreederHealthReason, Guid> { };
			// Working reference for the monthly section; it is pointed at the N set or at the N-1
			// set just before that section runs, so every later Add goes into the set of the
			// period being processed.
			var traBreederNumbersByBreeder = new Dictionary<HealthAnalysisBreederTreatment, Guid> { };
			// The monthly breeder sets are kept per period, since one calendar month can fall in both windows.
			var traBreederNumbersByBreederN = traBreederNumbersByBreeder;
			// Separate set for the N-1 window, needed because monthly keys carry the calendar
			// month and not the period start.
			var traBreederNumbersByBreederNM1 = new Dictionary<HealthAnalysisBreederTreatment, Guid> { };

			// Holds rows for both periods and, in a group analysis, both unit rows and Guid.Empty
			// rows; a row is identified by unit, kind and TreatmentStartDate through the
			// FirstOrDefault searches below.
			var treatmentKinds = new List<TreatmentKindAnalysis> { };

			var therapeuticClasses = new List<TherapeuticClassAnalysis> { };

			var healthReasonFamilies = new List<HealthReasonFamilyAnalysis> { };

			// Reason rows are grouped by their family id string, so the family id of every
			// treatment must be a usable dictionary key; that is why empty ids are replaced at the
			// start of each iteration.
			var healthReasons = new Dictionary<string, List<HealthReasonAnalysis>> { };

			// Monthly rows are grouped by TreatmentAnalysisKey; each list holds at most one
			// TreatmentAnalysis per YYYYMM month string, found by its TreatmentMonth.
			var treatments = new Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>> { };

			// The treatment list is checked before the unit list, so when both are null the
			// exception names breederHealthTreatments. The collections created above are simply
			// dropped when either check throws.
			if (breederHealthTreatments == null)
			{
				throw new ArgumentNullException("breederHealthTreatments");
			}

			if (productionUnitIds == null)
			{
				throw new ArgumentNullException("productionUnitIds");
			}

			// A single pass over the input: each treatment may feed the N window, the N-1 window,
			// both when the windows overlap, or neither.
			for (var i = 0; i < breederHealthTreatments.Count; i++)
			{
				#region Traitements

				var treatment = breederHealthTreatments[i];

				// The replacement is written back onto the input item, so the caller's list sees
				// it after the call. It is needed because a null family id would make the
				// string-keyed ContainsKey and Add calls on healthReasons throw
				// ArgumentNullException.
				if (string.IsNullOrEmpty(treatment.HealthReasonFamilyId))
				{
					treatment.HealthReasonFamilyId = Constants.NullHealthReasonFamilyId;
				}

				#region Compris entre

				// The N block and the N-1 block below are separate ifs, not an if/else, so a date
				// inside both windows is counted in each period.
				if (treatment.TreatmentDate.Between(treatmentStartDate, treatmentEndDate))
				{
					#region Type de traitement

					#region Nombre de traitements

					// Breeder key for the treatment-kind dimension: unit, kind, breeder and period
					// start. The first treatment of a breeder with that kind in that unit and
					// period adds the key and sets the flag.
					countExists = false;
					var breederTreatmentKind = new HealthAnalysisBreederTreatmentKind
							                           {
								                           ProductionUnitId = treatment.ProductionUnitId,
								                           TreatmentKind = treatment.TreatmentKind,
								                           BreederId = treatment.BreederId,
								                           TreatmentStartDate = treatmentStartDate
							                           };

					// Example: breeder B in unit U receives two vaccine treatments in the period.
					// The first adds the key and sets the flag; the second finds the key, leaves
					// the flag false, and only the treatment count grows.
					if (!tkBreederNumbersByBreeder.ContainsKey(breederTreatmentKind))
					{
						tkBreederNumbersByBreeder.Add(breederTreatmentKind, treatment.BreederId);

						countExists = true;
					}

					// Rows are found by linear search over the whole list, matching unit, kind and
					// period start; the start date is what keeps this N row apart from the N-1 row
					// of the same unit and kind.
					var treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
					if (treatmentKind == null)
					{
						treatmentKind = new TreatmentKindAnalysis
										{
											ProductionUnitId = treatment.ProductionUnitId,
											TreatmentKind = treatment.TreatmentKind,
											TreatmentStartDate = treatmentStartDate
										};
						treatmentKinds.Add(treatmentKind);
					}

					// Continuing the example: after B's two vaccine treatments the row for U and
					// vaccine holds TreatmentNumber 2 and TreatmentBreederNumber 1.
					treatmentKind.TreatmentNumber += 1;

					treatmentKind.TreatmentBreederNumber += (countExists ? 1 : 0);

					// In a group analysis the same treatment also feeds a row for all units
					// together, with ProductionUnitId Guid.Empty.
					if (isGroupAnalysis)
					{
						// The group row created below uses Guid.Empty and is found again through
						// IsNullOrEmpty on its ProductionUnitId.
						treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
						if (treatmentKind == null)
						{
							treatmentKind = new TreatmentKindAnalysis
											{
												ProductionUnitId = Guid.Empty,
												TreatmentKind = treatment.TreatmentKind,
												TreatmentStartDate = treatmentStartDate
											};
							treatmentKinds.Add(treatmentKind);
						}

						treatmentKind.TreatmentNumber += 1;

						// The group breeder count reuses the flag set from the unit-level key, so
						// it grows whenever a breeder is new for its unit. With one new breeder in
						// U1 and one in U2, the group row gets 2.
						treatmentKind.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Classe thérapeutique

					#region Nombre de traitements

					// Same counting as for treatment kinds, with the therapeutic class id in place
					// of the kind; its own dictionary means a breeder is counted once per class,
					// unit and period, independently of kinds.
					countExists = false;
					var breederTherapeuticClass = new HealthAnalysisBreederTherapeuticClass
										  {
											  ProductionUnitId = treatment.ProductionUnitId,
											  TherapeuticClassId = treatment.TherapeuticClassId,
											  BreederId = treatment.BreederId,
											  TreatmentStartDate = treatmentStartDate
										  };

					// Example: breeder B treated once with class A and once with class C in the
					// same unit and period adds two keys here, so each class row counts B once.
					if (!trBreederNumbersByBreeder.ContainsKey(breederTherapeuticClass))
					{
						trBreederNumbersByBreeder.Add(breederTherapeuticClass, treatment.BreederId);

						countExists = true;
					}

					// The class id is a string compared with ==, so ids differing only in case
					// give separate rows.
					var therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
					if (therapeuticClass == null)
					{
						therapeuticClass = new TherapeuticClassAnalysis
											   {
												   ProductionUnitId = treatment.ProductionUnitId,
												   TherapeuticClassId = treatment.TherapeuticClassId,
												   TreatmentStartDate = treatmentStartDate
											   };

						therapeuticClasses.Add(therapeuticClass);
					}

					therapeuticClass.TreatmentNumber += 1;

					therapeuticClass.TreatmentBreederNumber += (countExists ? 1 : 0);

					if (isGroupAnalysis)
					{
						// The group row for the class is kept in the same list as the unit rows,
						// told apart by its Guid.Empty unit.
						therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
						if (therapeuticClass == null)
						{
							therapeuticClass = new TherapeuticClassAnalysis
								{
									ProductionUnitId = Guid.Empty,
									TherapeuticClassId = treatment.TherapeuticClassId,
									TreatmentStartDate = treatmentStartDate
								};

							therapeuticClasses.Add(therapeuticClass);
						}

						therapeuticClass.TreatmentNumber += 1;

						therapeuticClass.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Famille de motif

					#region Nombre de traitements

					// Family-level counting uses the id as rewritten at the start of the
					// iteration, so treatments with no family are grouped under
					// Constants.NullHealthReasonFamilyId rather than under null.
					countExists = false;
					var breederHealthReasonFamily = new HealthAnalysisBreederHealthReasonFamily
														  {
															  ProductionUnitId = treatment.ProductionUnitId,
															  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
															  BreederId = treatment.BreederId,
															  TreatmentStartDate = treatmentStartDate
														  };

					// A breeder treated for two reasons of the same family adds only one key here,
					// so the family row counts that breeder once even though each reason row
					// counts it.
					if (!hrfBreederNumbersByBreeder.ContainsKey(breederHealthReasonFamily))
					{
						hrfBreederNumbersByBreeder.Add(breederHealthReasonFamily, treatment.BreederId);

						countExists = true;
					}

					var healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
					if (healthReasonFamily == null)
					{
						healthReasonFamily = new HealthReasonFamilyAnalysis
										   {
											   ProductionUnitId = treatment.ProductionUnitId,
											   HealthReasonFamilyId = treatment.HealthReasonFamilyId,
											   TreatmentStartDate = treatmentStartDate
										   };

						healthReasonFamilies.Add(healthReasonFamily);
					}

					healthReasonFamily.TreatmentNumber += 1;

					healthReasonFamily.TreatmentBreederNumber += (countExists ? 1 : 0);

					if (isGroupAnalysis)
					{
						healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
						if (healthReasonFamily == null)
						{
							healthReasonFamily = new HealthReasonFamilyAnalysis
								{
									ProductionUnitId = Guid.Empty,
									HealthReasonFamilyId = treatment.HealthReasonFamilyId,
									TreatmentStartDate = treatmentStartDate
								};

							healthReasonFamilies.Add(healthReasonFamily);
						}

						healthReasonFamily.TreatmentNumber += 1;

						healthReasonFamily.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Motif

					#region Nombre de traitements

					// Reason-level breeder key: unit, reason id, breeder and period start. The
					// family is not part of this key, so a reason id seen under two families
					// shares one breeder entry.
					countExists = false;
					var breederHealthReason = new HealthAnalysisBreederHealthReason
											{
												ProductionUnitId = treatment.ProductionUnitId,
												HealthReasonId = treatment.HealthReasonId,
												BreederId = treatment.BreederId,
												TreatmentStartDate = treatmentStartDate
											};
					// When the same reason id appears under a second family, this key already
					// exists and the breeder count of the second family's reason row does not grow
					// for that breeder.
					if (!hrBreederNumbersByBreeder.ContainsKey(breederHealthReason))
					{
						hrBreederNumbersByBreeder.Add(breederHealthReason, treatment.BreederId);

						countExists = true;
					}

					// This empty list is only a placeholder: it is replaced by the family's stored
					// list when one exists, or left unused when a new list is created in the else
					// branch.
					var hrs = new List<HealthReasonAnalysis> { };
					HealthReasonAnalysis healthReason = null;
					// Two-level lookup: first the family's list, then inside it the row for unit,
					// reason id and period start.
					if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
					{
						hrs = healthReasons[treatment.HealthReasonFamilyId];

						// The reason id is compared with IsEqual, unlike the string comparisons
						// used for classes and families.
						healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
						if (healthReason == null)
						{
							healthReason = new HealthReasonAnalysis
													{
														ProductionUnitId = treatment.ProductionUnitId,
														HealthReasonId = treatment.HealthReasonId,
														TreatmentStartDate = treatmentStartDate
													};

							hrs.Add(healthReason);
						}
					}
					else
					{
						// First reason seen for this family in any period or unit: a new list is
						// created holding just this row.
						healthReason = new HealthReasonAnalysis
												{
													ProductionUnitId = treatment.ProductionUnitId,
													HealthReasonId = treatment.HealthReasonId,
													TreatmentStartDate = treatmentStartDate
												};

						healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
					}

					// The row reached here belongs to the family key of the treatment, so the same
					// reason id listed under two families keeps two separate rows.
					healthReason.TreatmentNumber += 1;

					healthReason.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group reason rows go into the same family list as the unit rows, so one list
					// mixes unit and Guid.Empty rows and both periods.
					if (isGroupAnalysis)
					{
						// Reset so the group lookup starts fresh; the variable still pointed at
						// the unit row.
						healthReason = null;
						if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
						{
							hrs = healthReasons[treatment.HealthReasonFamilyId];

							healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
							if (healthReason == null)
							{
								healthReason = new HealthReasonAnalysis
														{
															ProductionUnitId = Guid.Empty,
															HealthReasonId = treatment.HealthReasonId,
															TreatmentStartDate = treatmentStartDate
														};

								hrs.Add(healthReason);
							}
						}
						else
						{
							healthReason = new HealthReasonAnalysis
													{
														ProductionUnitId = Guid.Empty,
														HealthReasonId = treatment.HealthReasonId,
														TreatmentStartDate = treatmentStartDate
													};

							healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
						}

						healthReason.TreatmentNumber += 1;

						healthReason.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Traitement

					// Builds the month key as a four-digit year followed by a zero-padded month: a
					// treatment on 15 March 2024 gives "2024" + "03" = "202403", the YYYYMM form
					// that TreatmentMonthShortName reads.
					var treatmentDateShortName = treatment.TreatmentDate.Year.ToString(CultureInfo.InvariantCulture) + treatment.TreatmentDate.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
					// Points the working set at the N set before any monthly key is added for this
					// period.
					traBreederNumbersByBreeder = traBreederNumbersByBreederN;

					#region Compris entre (global)

					// Most general monthly key: unit, breeder and month with family and reason
					// left null, so a breeder counts once per unit and month whatever the reason.
					countExists = false;
					// This key holds the month, not the period start. A breeder is counted once
					// per unit and calendar month within each period, as each period has its own
					// breeder set.
					var breederTreatment = new HealthAnalysisBreederTreatment
							               {
								               ProductionUnitId = treatment.ProductionUnitId,
								               BreederId = treatment.BreederId,
								               HealthReasonFamilyId = null,
								               HealthReasonId = null,
								               TreatmentMonth = treatmentDateShortName
							               };
					// Example: breeder B treated on 3 and 20 March 2024 in unit U: the first
					// treatment adds the key for "202403" and the second does not, so the March
					// row gets two treatments and one breeder.
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					var treatmentAnalyses = new List<TreatmentAnalysis>();
					TreatmentAnalysis treatmentAnalysis = null;
					// Unit-level monthly key with family and reason left unset; the family-level
					// and reason-level keys below fill them in to address their own lists.
					var key = new TreatmentAnalysisKey
						          {
							          ProductionUnitId = treatment.ProductionUnitId,
							          TreatmentStartDate = treatmentStartDate
						          };
					// The list for this key holds one row per month; the row for the treatment's
					// month is looked up and created on first use.
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						// Month rows are matched on the YYYYMM string alone, since the list
						// already belongs to one unit and period.
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						// First month for this unit and period: the key gets a list containing
						// only this month's row.
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					// Each treatment adds one to its month row, and the breeder count adds one
					// only when the monthly key above was new.
					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);


					// The group copy uses the same key shape with Guid.Empty as unit, so all
					// units' treatments of a month meet in one row.
					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							      {
								      ProductionUnitId = System.Guid.Empty,
								      TreatmentStartDate = treatmentStartDate
							      };
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						// As for the other dimensions, the group breeder count adds up the
						// per-unit flags, so a breeder new in two units in the same month counts
						// twice here.
						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#region Compris entre (famille de motif)

					// Family-level monthly key: same as above plus the family id, so a breeder
					// counts once per unit, family and month.
					countExists = false;
					breederTreatment = new HealthAnalysisBreederTreatment
											 {
												 ProductionUnitId = treatment.ProductionUnitId,
												 BreederId = treatment.BreederId,
												 HealthReasonFamilyId = treatment.HealthReasonFamilyId,
												 HealthReasonId = null,
												 TreatmentMonth = treatmentDateShortName
											 };
					// Shares the working set with the global key; the two never match because one
					// carries a family id and the other null.
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					treatmentAnalyses = new List<TreatmentAnalysis>();
					treatmentAnalysis = null;
					// Key for the family-level monthly list; it differs from the unit-level key by
					// its family id.
					key = new TreatmentAnalysisKey
						      {
							      ProductionUnitId = treatment.ProductionUnitId,
							      HealthReasonFamilyId = treatment.HealthReasonFamilyId,
							      TreatmentStartDate = treatmentStartDate
						      };
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group family-level rows: Guid.Empty unit with the treatment's family.
					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							{
								ProductionUnitId = System.Guid.Empty,
								HealthReasonFamilyId = treatment.HealthReasonFamilyId,
								TreatmentStartDate = treatmentStartDate
							};
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#region Compris entre (motif)

					// Finest monthly key, with both family and reason set, so a breeder counts
					// once per unit, family, reason and month.
					countExists = false;
					breederTreatment = new HealthAnalysisBreederTreatment
											 {
												 ProductionUnitId = treatment.ProductionUnitId,
												 BreederId = treatment.BreederId,
												 HealthReasonFamilyId = treatment.HealthReasonFamilyId,
												 HealthReasonId = treatment.HealthReasonId,
												 TreatmentMonth = treatmentDateShortName
											 };
					// Example: breeder B treated twice in March for reason R of family F in unit U
					// adds this key once; a later March treatment for reason S of F adds a new key
					// here but not at the family level.
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					treatmentAnalyses = new List<TreatmentAnalysis>();
					treatmentAnalysis = null;
					// Reason-level monthly key: unit, family, reason and period start.
					key = new TreatmentAnalysisKey
						      {
							      ProductionUnitId = treatment.ProductionUnitId,
							      HealthReasonFamilyId = treatment.HealthReasonFamilyId,
							      HealthReasonId = treatment.HealthReasonId,
							      TreatmentStartDate = treatmentStartDate
						      };
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group reason-level rows use Guid.Empty with the same family and reason.
					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							      {
								      ProductionUnitId = System.Guid.Empty,
								      HealthReasonFamilyId = treatment.HealthReasonFamilyId,
								      HealthReasonId = treatment.HealthReasonId,
								      TreatmentStartDate = treatmentStartDate
							      };
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion
				}

				#endregion

				#region N-1

				// The N-1 block runs only when calculatePreviousPeriodResult is set and the date
				// lies in the shifted window; it repeats the N steps with treatmentStartDateNM1 as
				// the period start.
				if (calculatePreviousPeriodResult && treatment.TreatmentDate.Between(treatmentStartDateNM1, treatmentEndDateNM1))
				{
					#region Type de traitement

					#region Nombre de traitements

					// Same key as in the N block but with the N-1 start date, so it never collides
					// with an N key in the shared dictionary and a breeder can be counted in both
					// periods.
					countExists = false;
					var breederTreatmentKind = new HealthAnalysisBreederTreatmentKind
							                           {
								                           ProductionUnitId = treatment.ProductionUnitId,
								                           TreatmentKind = treatment.TreatmentKind,
								                           BreederId = treatment.BreederId,
								                           TreatmentStartDate = treatmentStartDateNM1
							                           };

					if (!tkBreederNumbersByBreeder.ContainsKey(breederTreatmentKind))
					{
						tkBreederNumbersByBreeder.Add(breederTreatmentKind, treatment.BreederId);

						countExists = true;
					}

					// The search uses the N-1 start date, so it only finds N-1 rows; N rows of the
					// same unit and kind are left untouched.
					var treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
					if (treatmentKind == null)
					{
						treatmentKind = new TreatmentKindAnalysis
											{
												ProductionUnitId = treatment.ProductionUnitId,
												TreatmentKind = treatment.TreatmentKind,
												TreatmentStartDate = treatmentStartDateNM1
											};
						treatmentKinds.Add(treatmentKind);
					}

					treatmentKind.TreatmentNumber += 1;

					treatmentKind.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group N-1 row for this kind, again identified by Guid.Empty and the N-1
					// start date.
					if (isGroupAnalysis)
					{
						treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
						if (treatmentKind == null)
						{
							treatmentKind = new TreatmentKindAnalysis
												{
													ProductionUnitId = Guid.Empty,
													TreatmentKind = treatment.TreatmentKind,
													TreatmentStartDate = treatmentStartDateNM1
												};
							treatmentKinds.Add(treatmentKind);
						}

						treatmentKind.TreatmentNumber += 1;

						treatmentKind.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Classe thérapeutique

					#region Nombre de traitements

					// Class keys for N-1 differ from the N keys only by their start date, which
					// keeps the two periods' breeder counts independent.
					countExists = false;
					var breederTherapeuticClass = new HealthAnalysisBreederTherapeuticClass
											{
												ProductionUnitId = treatment.ProductionUnitId,
												TherapeuticClassId = treatment.TherapeuticClassId,
												BreederId = treatment.BreederId,
												TreatmentStartDate = treatmentStartDateNM1
											};

					// A breeder counted for a class in N is still counted again for that class in
					// N-1, because the key's start date differs.
					if (!trBreederNumbersByBreeder.ContainsKey(breederTherapeuticClass))
					{
						trBreederNumbersByBreeder.Add(breederTherapeuticClass, treatment.BreederId);

						countExists = true;
					}

					var therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
					if (therapeuticClass == null)
					{
						therapeuticClass = new TherapeuticClassAnalysis
											   {
												   ProductionUnitId = treatment.ProductionUnitId,
												   TherapeuticClassId = treatment.TherapeuticClassId,
												   TreatmentStartDate = treatmentStartDateNM1
											   };

						therapeuticClasses.Add(therapeuticClass);
					}

					therapeuticClass.TreatmentNumber += 1;

					therapeuticClass.TreatmentBreederNumber += (countExists ? 1 : 0);

					if (isGroupAnalysis)
					{
						therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
						if (therapeuticClass == null)
						{
							therapeuticClass = new TherapeuticClassAnalysis
												   {
													   ProductionUnitId = Guid.Empty,
													   TherapeuticClassId = treatment.TherapeuticClassId,
													   TreatmentStartDate = treatmentStartDateNM1
												   };

							therapeuticClasses.Add(therapeuticClass);
						}

						therapeuticClass.TreatmentNumber += 1;

						therapeuticClass.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Famille de motif

					#region Nombre de traitements

					// Family key for N-1; it relies on the family id normalized at the top of the
					// iteration, as the N block does.
					countExists = false;
					var breederHealthReasonFamily = new HealthAnalysisBreederHealthReasonFamily
												  {
													  ProductionUnitId = treatment.ProductionUnitId,
													  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
													  BreederId = treatment.BreederId,
													  TreatmentStartDate = treatmentStartDateNM1
												  };

					if (!hrfBreederNumbersByBreeder.ContainsKey(breederHealthReasonFamily))
					{
						hrfBreederNumbersByBreeder.Add(breederHealthReasonFamily, treatment.BreederId);

						countExists = true;
					}

					// N-1 family rows are kept in the same list as N rows, told apart only by
					// TreatmentStartDate.
					var healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
					if (healthReasonFamily == null)
					{
						healthReasonFamily = new HealthReasonFamilyAnalysis
											   {
												   ProductionUnitId = treatment.ProductionUnitId,
												   HealthReasonFamilyId = treatment.HealthReasonFamilyId,
												   TreatmentStartDate = treatmentStartDateNM1
											   };

						healthReasonFamilies.Add(healthReasonFamily);
					}

					healthReasonFamily.TreatmentNumber += 1;

					healthReasonFamily.TreatmentBreederNumber += (countExists ? 1 : 0);

					if (isGroupAnalysis)
					{
						healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
						if (healthReasonFamily == null)
						{
							healthReasonFamily = new HealthReasonFamilyAnalysis
													 {
														 ProductionUnitId = Guid.Empty,
														 HealthReasonFamilyId = treatment.HealthReasonFamilyId,
														 TreatmentStartDate = treatmentStartDateNM1
													 };

							healthReasonFamilies.Add(healthReasonFamily);
						}

						healthReasonFamily.TreatmentNumber += 1;

						healthReasonFamily.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Motif

					#region Nombre de traitements

					// Reason key for N-1, shaped like the N key with the shifted start date.
					countExists = false;
					var breederHealthReason = new HealthAnalysisBreederHealthReason
												{
													ProductionUnitId = treatment.ProductionUnitId,
													HealthReasonId = treatment.HealthReasonId,
													BreederId = treatment.BreederId,
													TreatmentStartDate = treatmentStartDateNM1
												};

					if (!hrBreederNumbersByBreeder.ContainsKey(breederHealthReason))
					{
						hrBreederNumbersByBreeder.Add(breederHealthReason, treatment.BreederId);

						countExists = true;
					}

					var hrs = new List<HealthReasonAnalysis> { };
					HealthReasonAnalysis healthReason = null;
					// The family list may already exist from N rows; the N-1 row is then added to
					// that same list.
					if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
					{
						hrs = healthReasons[treatment.HealthReasonFamilyId];

						healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
						if (healthReason == null)
						{
							healthReason = new HealthReasonAnalysis
												{
													ProductionUnitId = treatment.ProductionUnitId,
													HealthReasonId = treatment.HealthReasonId,
													TreatmentStartDate = treatmentStartDateNM1
												};

							hrs.Add(healthReason);
						}
					}
					else
					{
						healthReason = new HealthReasonAnalysis
												{
													ProductionUnitId = treatment.ProductionUnitId,
													HealthReasonId = treatment.HealthReasonId,
													TreatmentStartDate = treatmentStartDateNM1
												};

						healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
					}

					healthReason.TreatmentNumber += 1;

					healthReason.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group N-1 reason rows join the family's shared list beside unit rows and N
					// rows.
					if (isGroupAnalysis)
					{
						healthReason = null;
						if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
						{
							hrs = healthReasons[treatment.HealthReasonFamilyId];

							healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
							if (healthReason == null)
							{
								healthReason = new HealthReasonAnalysis
													{
														ProductionUnitId = Guid.Empty,
														HealthReasonId = treatment.HealthReasonId,
														TreatmentStartDate = treatmentStartDateNM1
													};

								hrs.Add(healthReason);
							}
						}
						else
						{
							healthReason = new HealthReasonAnalysis
												{
													ProductionUnitId = Guid.Empty,
													HealthReasonId = treatment.HealthReasonId,
													TreatmentStartDate = treatmentStartDateNM1
												};

							healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
						}

						healthReason.TreatmentNumber += 1;

						healthReason.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion

					#region Traitement

					// The month string comes from the treatment date itself, not shifted, so N-1
					// rows are labelled with the earlier year's months, such as "202303".
					var treatmentDateShortName = treatment.TreatmentDate.Year.ToString(CultureInfo.InvariantCulture) + treatment.TreatmentDate.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
					// Points the working set at the N-1 set, so keys added below never affect the
					// breeder counts of the N monthly rows.
					traBreederNumbersByBreeder = traBreederNumbersByBreederNM1;

					#region Compris entre (global)

					countExists = false;
					// This period uses its own breeder set keyed by month, so a month that also
					// falls in the current period never marks this period's breeders as counted.
					var breederTreatment = new HealthAnalysisBreederTreatment
											{
												ProductionUnitId = treatment.ProductionUnitId,
												BreederId = treatment.BreederId,
												HealthReasonFamilyId = null,
												HealthReasonId = null,
												TreatmentMonth = treatmentDateShortName
											};
					// Example: a March 2023 treatment of breeder B in unit U falls in N-1; the key
					// for "202303" is new in the N-1 set even if the same month key already sits
					// in the N set.
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					var treatmentAnalyses = new List<TreatmentAnalysis>();
					TreatmentAnalysis treatmentAnalysis = null;
					// N-1 monthly lists are keyed by the N-1 start date, so they are separate from
					// the N lists of the same unit.
					var key = new TreatmentAnalysisKey
							  {
								  ProductionUnitId = treatment.ProductionUnitId,
								  TreatmentStartDate = treatmentStartDateNM1
							  };
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);


					// Group monthly N-1 row: Guid.Empty unit and N-1 start date.
					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							  {
								  ProductionUnitId = System.Guid.Empty,
								  TreatmentStartDate = treatmentStartDateNM1
							  };
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#region Compris entre (famille de motif)

					// Family-level N-1 monthly key, checked against the N-1 set.
					countExists = false;
					breederTreatment = new HealthAnalysisBreederTreatment
										{
											ProductionUnitId = treatment.ProductionUnitId,
											BreederId = treatment.BreederId,
											HealthReasonFamilyId = treatment.HealthReasonFamilyId,
											HealthReasonId = null,
											TreatmentMonth = treatmentDateShortName
										};
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					treatmentAnalyses = new List<TreatmentAnalysis>();
					treatmentAnalysis = null;
					// Family-level N-1 list key, differing from its N counterpart by the start
					// date.
					key = new TreatmentAnalysisKey
						  {
							  ProductionUnitId = treatment.ProductionUnitId,
							  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
							  TreatmentStartDate = treatmentStartDateNM1
						  };
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);

					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							  {
								  ProductionUnitId = System.Guid.Empty,
								  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
								  TreatmentStartDate = treatmentStartDateNM1
							  };
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#region Compris entre (motif)

					// Reason-level N-1 monthly key, checked against the N-1 set.
					countExists = false;
					breederTreatment = new HealthAnalysisBreederTreatment
										{
											ProductionUnitId = treatment.ProductionUnitId,
											BreederId = treatment.BreederId,
											HealthReasonFamilyId = treatment.HealthReasonFamilyId,
											HealthReasonId = treatment.HealthReasonId,
											TreatmentMonth = treatmentDateShortName
										};
					if (!traBreederNumbersByBreeder.ContainsKey(breederTreatment))
					{
						traBreederNumbersByBreeder.Add(breederTreatment, treatment.BreederId);

						countExists = true;
					}

					treatmentAnalyses = new List<TreatmentAnalysis>();
					treatmentAnalysis = null;
					// Reason-level N-1 list key: unit, family, reason and N-1 start date.
					key = new TreatmentAnalysisKey
						  {
							  ProductionUnitId = treatment.ProductionUnitId,
							  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
							  HealthReasonId = treatment.HealthReasonId,
							  TreatmentStartDate = treatmentStartDateNM1
						  };
					if (treatments.ContainsKey(key))
					{
						treatmentAnalyses = treatments[key];
						treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
						if (treatmentAnalysis == null)
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatmentAnalyses.Add(treatmentAnalysis);
						}
					}
					else
					{
						treatmentAnalysis = new TreatmentAnalysis
												{
													TreatmentMonth = treatmentDateShortName
												};

						treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
					}

					treatmentAnalysis.TreatmentNumber += 1;

					treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);

					// Group reason-level N-1 rows use Guid.Empty with the treatment's family and
					// reason.
					if (isGroupAnalysis)
					{
						treatmentAnalysis = null;
						key = new TreatmentAnalysisKey
							  {
								  ProductionUnitId = System.Guid.Empty,
								  HealthReasonFamilyId = treatment.HealthReasonFamilyId,
								  HealthReasonId = treatment.HealthReasonId,
								  TreatmentStartDate = treatmentStartDateNM1
							  };
						if (treatments.ContainsKey(key))
						{
							treatmentAnalyses = treatments[key];
							treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
							if (treatmentAnalysis == null)
							{
								treatmentAnalysis = new TreatmentAnalysis
														{
															TreatmentMonth = treatmentDateShortName
														};

								treatmentAnalyses.Add(treatmentAnalysis);
							}
						}
						else
						{
							treatmentAnalysis = new TreatmentAnalysis
													{
														TreatmentMonth = treatmentDateShortName
													};

							treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
						}

						treatmentAnalysis.TreatmentNumber += 1;

						treatmentAnalysis.TreatmentBreederNumber += (countExists ? 1 : 0);
					}

					#endregion

					#endregion
				}

				#endregion

				#endregion
			}

			// S'il n'y a pas de traitement sur le NM1, on s'assure quand même que le type de traitement (Vaccins, Préventif et Curatif) apparaissent ! (si demandé)
			foreach (var productionUnitId in productionUnitIds)
			{
				// Runs after the loop, so it only adds zero rows for unit, kind and period
				// combinations that no treatment produced. The N-1 placeholders are added for
				// requested kinds whatever calculatePreviousPeriodResult is.
				AddTreatmentKind(productionUnitId, treatmentKindVaccine, TreatmentKind.Vaccine, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(productionUnitId, treatmentKindVaccine, TreatmentKind.Vaccine, treatmentStartDateNM1, treatmentKinds);

				AddTreatmentKind(productionUnitId, treatmentKindPreventive, TreatmentKind.Preventive, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(productionUnitId, treatmentKindPreventive, TreatmentKind.Preventive, treatmentStartDateNM1, treatmentKinds);

				AddTreatmentKind(productionUnitId, treatmentKindCurative, TreatmentKind.Curative, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(productionUnitId, treatmentKindCurative, TreatmentKind.Curative, treatmentStartDateNM1, treatmentKinds);
			}

			// Sans silo
			if (isGroupAnalysis)
			{
				// The same padding for the Guid.Empty group rows, only in a group analysis; the
				// unit rows above are padded in both cases.
				AddTreatmentKind(Guid.Empty, treatmentKindVaccine, TreatmentKind.Vaccine, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(Guid.Empty, treatmentKindVaccine, TreatmentKind.Vaccine, treatmentStartDateNM1, treatmentKinds);

				AddTreatmentKind(Guid.Empty, treatmentKindPreventive, TreatmentKind.Preventive, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(Guid.Empty, treatmentKindPreventive, TreatmentKind.Preventive, treatmentStartDateNM1, treatmentKinds);

				AddTreatmentKind(Guid.Empty, treatmentKindCurative, TreatmentKind.Curative, treatmentStartDate, treatmentKinds);

				AddTreatmentKind(Guid.Empty, treatmentKindCurative, TreatmentKind.Curative, treatmentStartDateNM1, treatmentKinds);
			}

			// The five collections built above are handed to the result as they stand; nothing is
			// sorted, so rows appear in the order they were first created.
			result.TreatmentKindAnalyses = treatmentKinds;

			result.TherapeuticClassAnalyses = therapeuticClasses;

			result.HealthReasonFamilyAnalyses = healthReasonFamilies;

			result.HealthReasonAnalyses = healthReasons;

			result.TreatmentAnalyses = treatments;

			return result;
		}

		#endregion

		#region Methods (1)

		// Private Methods (1) 

		private static void AddTreatmentKind(Guid productionUnitId, bool treatmentKind, TreatmentKind kind, DateTime treatmentStartDate, List<TreatmentKindAnalysis> treatmentKinds)
		{
			// Adds a zero row only when its flag is set and no row with the same unit, kind and
			// start date exists. Example: vaccine requested for unit U with no vaccine treatment
			// in N-1 gives a new row for U, vaccine and the N-1 start with zero counts.
			if (treatmentKind && !treatmentKinds.Exists(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == kind && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)))
			{
				treatmentKinds.Add(new TreatmentKindAnalysis
				{
					ProductionUnitId = productionUnitId,
					TreatmentKind = kind,
					TreatmentStartDate = treatmentStartDate
				});
			}
		}

		#endregion

		#region Structs (5) 

		// Private Structs (5) 

		private struct HealthAnalysisBreederTreatmentKind
		{
			#region Properties (4)

			public Guid ProductionUnitId { get; set; }

			public Guid BreederId { get; set; }

			public TreatmentKind TreatmentKind { get; set; }

			public DateTime TreatmentStartDate { get; set; }

			#endregion

			#region Methods (2)

			/// <summary>
			/// Serves as a hash function for a particular type. 
			/// <see cref="M:System.Object.GetHashCode"/>
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="T:System.Object"/>.
			/// </returns>
			public override int GetHashCode()
			{
				// Combines the four field hashes with XOR. Equal keys hash alike, and collisions
				// between different keys are settled by Equals.
				return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.TreatmentKind.GetHashCode() ^ this.TreatmentStartDate.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				if (obj == null ||
					!(obj is HealthAnalysisBreederTreatmentKind))
				{
					return false;
				}

				var anotherHealthAnalysisBreederTreatmentKind = (HealthAnalysisBreederTreatmentKind)obj;

				// Equals compares unit and breeder with IsEqual and the date with IsEqualTo, while
				// the hash uses the framework hashes; whatever Equals treats as equal must also
				// hash alike, so a change to either method must keep them in step.
				return anotherHealthAnalysisBreederTreatmentKind.ProductionUnitId.IsEqual(this.ProductionUnitId) && anotherHealthAnalysisBreederTreatmentKind.BreederId.IsEqual(this.BreederId) && anotherHealthAnalysisBreederTreatmentKind.TreatmentKind == this.TreatmentKind && anotherHealthAnalysisBreederTreatmentKind.TreatmentStartDate.IsEqualTo(this.TreatmentStartDate);
			}

			#endregion
		}

		/// <summary>
		/// Dictionary key for counting a breeder once per unit, therapeutic class and period start.
		/// </summary>
		private struct HealthAnalysisBreederTherapeuticClass
		{
			#region Properties (4)

			public Guid ProductionUnitId { get; set; }

			public Guid BreederId { get; set; }

			public string TherapeuticClassId { get; set; }

			public DateTime TreatmentStartDate { get; set; }

			#endregion

			#region Methods (2)

			/// <summary>
			/// Serves as a hash function for a particular type. 
			/// <see cref="M:System.Object.GetHashCode"/>
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="T:System.Object"/>.
			/// </returns>
			public override int GetHashCode()
			{
				// The class id's hash is taken directly, so every key built from it needs a
				// non-null TherapeuticClassId.
				return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.TherapeuticClassId.GetHashCode() ^ this.TreatmentStartDate.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				if (obj == null ||
					!(obj is HealthAnalysisBreederTherapeuticClass))
				{
					return false;
				}

				var anotherHealthAnalysisBreederTherapeuticClass = (HealthAnalysisBreederTherapeuticClass)obj;

				// The class id is compared with the string == operator, which is case-sensitive
				// and treats two nulls as equal.
				return anotherHealthAnalysisBreederTherapeuticClass.ProductionUnitId.IsEqual(this.ProductionUnitId) && anotherHealthAnalysisBreederTherapeuticClass.BreederId.IsEqual(this.BreederId) && anotherHealthAnalysisBreederTherapeuticClass.TherapeuticClassId == this.TherapeuticClassId && anotherHealthAnalysisBreederTherapeuticClass.TreatmentStartDate.IsEqualTo(this.TreatmentStartDate);
			}

			#endregion
		}

		/// <summary>
		/// Dictionary key for counting a breeder once per unit, health reason family and period
		/// start.
		/// </summary>
		private struct HealthAnalysisBreederHealthReasonFamily
		{
			#region Properties (4)

			public Guid ProductionUnitId { get; set; }

			public Guid BreederId { get; set; }

			public string HealthReasonFamilyId { get; set; }

			public DateTime TreatmentStartDate { get; set; }

			#endregion

			#region Methods (2)

			/// <summary>
			/// Serves as a hash function for a particular type. 
			/// <see cref="M:System.Object.GetHashCode"/>
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="T:System.Object"/>.
			/// </returns>
			public override int GetHashCode()
			{
				// A null or empty family id is left out of the hash, so no null reference is
				// hashed; Equals still tells null and empty apart through ==.
				if (string.IsNullOrEmpty(HealthReasonFamilyId))
				{
					return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.TreatmentStartDate.GetHashCode();
				}

				return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.HealthReasonFamilyId.GetHashCode() ^ this.TreatmentStartDate.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				if (obj == null ||
					!(obj is HealthAnalysisBreederHealthReasonFamily))
				{
					return false;
				}

				var anotherHealthAnalysisBreederHealthReasonFamily = (HealthAnalysisBreederHealthReasonFamily)obj;

				// Family ids are compared with ==, matching the string comparison used to find
				// family rows in the calculation.
				return anotherHealthAnalysisBreederHealthReasonFamily.ProductionUnitId.IsEqual(this.ProductionUnitId) && anotherHealthAnalysisBreederHealthReasonFamily.BreederId.IsEqual(this.BreederId) && anotherHealthAnalysisBreederHealthReasonFamily.HealthReasonFamilyId == this.HealthReasonFamilyId && anotherHealthAnalysisBreederHealthReasonFamily.TreatmentStartDate.IsEqualTo(this.TreatmentStartDate);
			}

			#endregion
		}

		/// <summary>
		/// Dictionary key for counting a breeder once per unit, health reason id and period start;
		/// the family is not part of it.
		/// </summary>
		private struct HealthAnalysisBreederHealthReason
		{
			#region Properties (4)

			public Guid ProductionUnitId { get; set; }

			public Guid BreederId { get; set; }

			public Guid HealthReasonId { get; set; }

			public DateTime TreatmentStartDate { get; set; }

			#endregion

			#region Methods (2)

			/// <summary>
			/// Serves as a hash function for a particular type. 
			/// <see cref="M:System.Object.GetHashCode"/>
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="T:System.Object"/>.
			/// </returns>
			public override int GetHashCode()
			{
				// HealthReasonId is a Guid here, so its hash is always available and no null case
				// is needed.
				return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.HealthReasonId.GetHashCode() ^ this.TreatmentStartDate.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				if (obj == null ||
					!(obj is HealthAnalysisBreederHealthReason))
				{
					return false;
				}

				var anotherHealthAnalysisBreederHealthReason = (HealthAnalysisBreederHealthReason)obj;

				return anotherHealthAnalysisBreederHealthReason.ProductionUnitId.IsEqual(this.ProductionUnitId) && anotherHealthAnalysisBreederHealthReason.BreederId.IsEqual(this.BreederId) && anotherHealthAnalysisBreederHealthReason.HealthReasonId.IsEqual(this.HealthReasonId) && anotherHealthAnalysisBreederHealthReason.TreatmentStartDate.IsEqualTo(this.TreatmentStartDate);
			}

			#endregion
		}

		/// <summary>
		/// Dictionary key for the monthly breeder sets; it identifies a month, not a period, so
		/// each period keeps its own set of these keys.
		/// </summary>
		private struct HealthAnalysisBreederTreatment
		{
			#region Properties (5)

			public Guid ProductionUnitId { get; set; }

			public Guid BreederId { get; set; }

			public string HealthReasonFamilyId { get; set; }

			/// <summary>
			/// Left null for the global and family-level keys; hashing a null Guid? gives 0, so
			/// those keys hash on the other fields only.
			/// </summary>
			public Guid? HealthReasonId { get; set; }

			public string TreatmentMonth { get; set; }

			#endregion

			#region Methods (2)

			/// <summary>
			/// Serves as a hash function for a particular type. 
			/// <see cref="M:System.Object.GetHashCode"/>
			/// </summary>
			/// <returns>
			/// A hash code for the current <see cref="T:System.Object"/>.
			/// </returns>
			public override int GetHashCode()
			{
				// A null family marks the global monthly key; the hash then leaves the family out
				// and keeps the other fields.
				if (this.HealthReasonFamilyId == null)
				{
					return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.HealthReasonId.GetHashCode() ^ this.TreatmentMonth.GetHashCode();
				}

				// Family-level and reason-level keys add the family id to the hash; they differ
				// only by HealthReasonId, null for the family level.
				return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode() ^ this.HealthReasonFamilyId.GetHashCode() ^ this.HealthReasonId.GetHashCode() ^ this.TreatmentMonth.GetHashCode();
			}


			public override bool Equals(object obj)
			{
				if (obj == null ||
					!(obj is HealthAnalysisBreederTreatment))
				{
					return false;
				}

				var anotherHealthAnalysisBreederTreatment = (HealthAnalysisBreederTreatment)obj;

				// Equals compares the family with == and the reason with IsEqual, so a global key
				// never matches a family-level key with the same breeder and month.
				return anotherHealthAnalysisBreederTreatment.ProductionUnitId.IsEqual(this.ProductionUnitId) && anotherHealthAnalysisBreederTreatment.BreederId.IsEqual(this.BreederId) && anotherHealthAnalysisBreederTreatment.HealthReasonFamilyId == this.HealthReasonFamilyId && anotherHealthAnalysisBreederTreatment.HealthReasonId.IsEqual(this.HealthReasonId) && anotherHealthAnalysisBreederTreatment.TreatmentMonth == this.TreatmentMonth;
			}

			#endregion
		}

		#endregion

        /// <summary>
        /// Builds the same collections as the breeder calculation, from piglet treatments: instead
        /// of counting treatments and distinct breeders, every matching row adds
        /// treatment.PigletNumber to TreatmentPigletNumber, so no breeder key sets are needed.
        /// </summary>
        public static HealthAnalysis CalculationPigletHealthAnalysisResults(List<Guid> productionUnitIds, List<PigletHealthTreatmentAnalysis> pigletHealthTreatments, DateTime treatmentStartDate, DateTime treatmentEndDate, bool treatmentKindVaccine, bool treatmentKindPreventive, bool treatmentKindCurative, bool calculatePreviousPeriodResult, bool isGroupAnalysis)
        {
            // The result is filled at the end from the five working collections.
            var result = new HealthAnalysis();

            // Résultats N-1
            var treatmentStartDateNM1 = PODateHelper.GetDatePreviousMonths(treatmentStartDate, -12);
            // The N-1 window is derived from the requested one with the same -12 shift as in the
            // breeder calculation.
            var treatmentEndDateNM1 = PODateHelper.GetDatePreviousMonths(treatmentEndDate, -12);

            // As in the breeder calculation, each collection mixes N and N-1 rows and, for group
            // analyses, unit and Guid.Empty rows.
            var treatmentKinds = new List<TreatmentKindAnalysis> { };

            var therapeuticClasses = new List<TherapeuticClassAnalysis> { };

            var healthReasonFamilies = new List<HealthReasonFamilyAnalysis> { };

            var healthReasons = new Dictionary<string, List<HealthReasonAnalysis>> { };

            var treatments = new Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>> { };

            // The piglet list is checked before the unit list, so when both are null the exception
            // names pigletHealthTreatments.
            if (pigletHealthTreatments == null)
            {
                throw new ArgumentNullException("pigletHealthTreatments");
            }

            if (productionUnitIds == null)
            {
                throw new ArgumentNullException("productionUnitIds");
            }

            // One pass; a treatment may add its piglets to the N rows, the N-1 rows, both or
            // neither.
            for (var i = 0; i < pigletHealthTreatments.Count; i++)
            {
                #region Traitements

                var treatment = pigletHealthTreatments[i];

                // The empty family id is replaced on the input item itself, because the family id
                // is used as a key of the string-keyed healthReasons dictionary, which rejects
                // null.
                if (string.IsNullOrEmpty(treatment.HealthReasonFamilyId))
                {
                    treatment.HealthReasonFamilyId = Constants.NullHealthReasonFamilyId;
                }

                #region Compris entre

                // N and N-1 are separate ifs, so a date in both windows adds its piglets to both
                // periods.
                if (treatment.TreatmentDate.Between(treatmentStartDate, treatmentEndDate))
                {
                    #region Type de traitement

                    #region Nombre de jeunes

                    // Finds the unit row for this kind and period start by linear search, creating
                    // it on first use.
                    var treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                    if (treatmentKind == null)
                    {
                        treatmentKind = new TreatmentKindAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            TreatmentKind = treatment.TreatmentKind,
                            TreatmentStartDate = treatmentStartDate
                        };
                        treatmentKinds.Add(treatmentKind);
                    }

                    // Example: two curative treatments in unit U with 10 and 15 piglets give the U
                    // curative row a TreatmentPigletNumber of 25.
                    treatmentKind.TreatmentPigletNumber += treatment.PigletNumber;

                    // In a group analysis the piglets are also added to the Guid.Empty row, which
                    // ends up holding the total of all units.
                    if (isGroupAnalysis)
                    {
                        treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                        if (treatmentKind == null)
                        {
                            treatmentKind = new TreatmentKindAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                TreatmentKind = treatment.TreatmentKind,
                                TreatmentStartDate = treatmentStartDate
                            };
                            treatmentKinds.Add(treatmentKind);
                        }

                        // Continuing the example with a third treatment of 5 piglets in unit V,
                        // the group curative row holds 10 + 15 + 5 = 30.
                        treatmentKind.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Classe thérapeutique

                    #region Nombre de jeunes

                    // Class rows match on the class id string with ==, as in the breeder
                    // calculation.
                    var therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                    if (therapeuticClass == null)
                    {
                        therapeuticClass = new TherapeuticClassAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            TherapeuticClassId = treatment.TherapeuticClassId,
                            TreatmentStartDate = treatmentStartDate
                        };

                        therapeuticClasses.Add(therapeuticClass);
                    }

                    // Piglets are summed per class, unit and period; the same treatment's piglets
                    // are also summed under its kind, family and reason.
                    therapeuticClass.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                        if (therapeuticClass == null)
                        {
                            therapeuticClass = new TherapeuticClassAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                TherapeuticClassId = treatment.TherapeuticClassId,
                                TreatmentStartDate = treatmentStartDate
                            };

                            therapeuticClasses.Add(therapeuticClass);
                        }

                        therapeuticClass.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Famille de motif

                    #region Nombre de jeunes

                    // Family rows use the normalized family id, so treatments without a family are
                    // grouped under Constants.NullHealthReasonFamilyId.
                    var healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                    if (healthReasonFamily == null)
                    {
                        healthReasonFamily = new HealthReasonFamilyAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            TreatmentStartDate = treatmentStartDate
                        };

                        healthReasonFamilies.Add(healthReasonFamily);
                    }

                    healthReasonFamily.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                        if (healthReasonFamily == null)
                        {
                            healthReasonFamily = new HealthReasonFamilyAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                                TreatmentStartDate = treatmentStartDate
                            };

                            healthReasonFamilies.Add(healthReasonFamily);
                        }

                        healthReasonFamily.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Motif

                    #region Nombre de jeunes

                    // Placeholder list, replaced by the family's stored list when one exists.
                    var hrs = new List<HealthReasonAnalysis> { };
                    HealthReasonAnalysis healthReason = null;
                    if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
                    {
                        hrs = healthReasons[treatment.HealthReasonFamilyId];

                        healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                        if (healthReason == null)
                        {
                            healthReason = new HealthReasonAnalysis
                            {
                                ProductionUnitId = treatment.ProductionUnitId,
                                HealthReasonId = treatment.HealthReasonId,
                                TreatmentStartDate = treatmentStartDate
                            };

                            hrs.Add(healthReason);
                        }
                    }
                    else
                    {
                        healthReason = new HealthReasonAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            HealthReasonId = treatment.HealthReasonId,
                            TreatmentStartDate = treatmentStartDate
                        };

                        healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
                    }

                    // Reason rows sit inside their family's list, so a reason id under two
                    // families keeps two separate totals.
                    healthReason.TreatmentPigletNumber += treatment.PigletNumber;

                    // Group reason rows share the family list with the unit rows.
                    if (isGroupAnalysis)
                    {
                        healthReason = null;
                        if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
                        {
                            hrs = healthReasons[treatment.HealthReasonFamilyId];

                            healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDate));
                            if (healthReason == null)
                            {
                                healthReason = new HealthReasonAnalysis
                                {
                                    ProductionUnitId = Guid.Empty,
                                    HealthReasonId = treatment.HealthReasonId,
                                    TreatmentStartDate = treatmentStartDate
                                };

                                hrs.Add(healthReason);
                            }
                        }
                        else
                        {
                            healthReason = new HealthReasonAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                HealthReasonId = treatment.HealthReasonId,
                                TreatmentStartDate = treatmentStartDate
                            };

                            healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
                        }

                        healthReason.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Traitement

                    // Month key in YYYYMM form built from the treatment date: 5 November 2024
                    // gives "2024" + "11" = "202411".
                    var treatmentDateShortName = treatment.TreatmentDate.Year.ToString(CultureInfo.InvariantCulture) + treatment.TreatmentDate.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');

                    #region Compris entre (global)


                    // Unit-level monthly list; the list for this key holds one row per month,
                    // matched by the YYYYMM string.
                    var treatmentAnalyses = new List<TreatmentAnalysis>();
                    TreatmentAnalysis treatmentAnalysis = null;
                    var key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        TreatmentStartDate = treatmentStartDate
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    // Each treatment adds its piglets to its month's row; with no breeder set, the
                    // monthly rows need no period-specific state here.
                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;


                    // Group monthly row for all units, keyed by Guid.Empty and the period start.
                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            TreatmentStartDate = treatmentStartDate
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #region Compris entre (famille de motif)

                    // Family-level monthly list: the key adds the family id to the unit and period
                    // start.
                    treatmentAnalyses = new List<TreatmentAnalysis>();
                    treatmentAnalysis = null;
                    key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                        TreatmentStartDate = treatmentStartDate
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            TreatmentStartDate = treatmentStartDate
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #region Compris entre (motif)

                    // Reason-level monthly list: the key holds unit, family, reason and period
                    // start.
                    treatmentAnalyses = new List<TreatmentAnalysis>();
                    treatmentAnalysis = null;
                    key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                        HealthReasonId = treatment.HealthReasonId,
                        TreatmentStartDate = treatmentStartDate
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            HealthReasonId = treatment.HealthReasonId,
                            TreatmentStartDate = treatmentStartDate
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion
                }

                #endregion

                #region N-1

                // N-1 block, run only when calculatePreviousPeriodResult is set and the date lies
                // in the shifted window; every row it touches carries treatmentStartDateNM1.
                if (calculatePreviousPeriodResult && treatment.TreatmentDate.Between(treatmentStartDateNM1, treatmentEndDateNM1))
                {
                    #region Type de traitement

                    #region Nombre de jeunes

                    // The N-1 start date in the search keeps these rows apart from the N rows of
                    // the same unit and kind.
                    var treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                    if (treatmentKind == null)
                    {
                        treatmentKind = new TreatmentKindAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            TreatmentKind = treatment.TreatmentKind,
                            TreatmentStartDate = treatmentStartDateNM1
                        };
                        treatmentKinds.Add(treatmentKind);
                    }

                    // N-1 totals grow independently of N totals, even for a treatment that fell in
                    // both windows.
                    treatmentKind.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        // Group N-1 kind row, identified by Guid.Empty and the N-1 start date.
                        treatmentKind = treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == treatment.TreatmentKind && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                        if (treatmentKind == null)
                        {
                            treatmentKind = new TreatmentKindAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                TreatmentKind = treatment.TreatmentKind,
                                TreatmentStartDate = treatmentStartDateNM1
                            };
                            treatmentKinds.Add(treatmentKind);

                        }

                        treatmentKind.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Classe thérapeutique

                    #region Nombre de jeunes

                    // N-1 class row for this unit, found by class id and N-1 start date.
                    var therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                    if (therapeuticClass == null)
                    {
                        therapeuticClass = new TherapeuticClassAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            TherapeuticClassId = treatment.TherapeuticClassId,
                            TreatmentStartDate = treatmentStartDateNM1
                        };

                        therapeuticClasses.Add(therapeuticClass);
                    }

                    therapeuticClass.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        therapeuticClass = therapeuticClasses.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TherapeuticClassId == treatment.TherapeuticClassId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                        if (therapeuticClass == null)
                        {
                            therapeuticClass = new TherapeuticClassAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                TherapeuticClassId = treatment.TherapeuticClassId,
                                TreatmentStartDate = treatmentStartDateNM1
                            };

                            therapeuticClasses.Add(therapeuticClass);
                        }

                        therapeuticClass.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Famille de motif

                    #region Nombre de jeunes

                    // N-1 family row, using the normalized family id.
                    var healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                    if (healthReasonFamily == null)
                    {
                        healthReasonFamily = new HealthReasonFamilyAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            TreatmentStartDate = treatmentStartDateNM1
                        };

                        healthReasonFamilies.Add(healthReasonFamily);
                    }

                    healthReasonFamily.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        healthReasonFamily = healthReasonFamilies.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonFamilyId == treatment.HealthReasonFamilyId && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                        if (healthReasonFamily == null)
                        {
                            healthReasonFamily = new HealthReasonFamilyAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                                TreatmentStartDate = treatmentStartDateNM1
                            };

                            healthReasonFamilies.Add(healthReasonFamily);
                        }

                        healthReasonFamily.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Motif

                    #region Nombre de jeunes

                    // N-1 reason rows join the same family list as the N rows when it already
                    // exists.
                    var hrs = new List<HealthReasonAnalysis> { };
                    HealthReasonAnalysis healthReason = null;
                    if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
                    {
                        hrs = healthReasons[treatment.HealthReasonFamilyId];

                        healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsEqual(treatment.ProductionUnitId) && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                        if (healthReason == null)
                        {
                            healthReason = new HealthReasonAnalysis
                            {
                                ProductionUnitId = treatment.ProductionUnitId,
                                HealthReasonId = treatment.HealthReasonId,
                                TreatmentStartDate = treatmentStartDateNM1
                            };

                            hrs.Add(healthReason);
                        }
                    }
                    else
                    {
                        healthReason = new HealthReasonAnalysis
                        {
                            ProductionUnitId = treatment.ProductionUnitId,
                            HealthReasonId = treatment.HealthReasonId,
                            TreatmentStartDate = treatmentStartDateNM1
                        };

                        healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
                    }

                    healthReason.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        healthReason = null;
                        if (healthReasons.ContainsKey(treatment.HealthReasonFamilyId))
                        {
                            hrs = healthReasons[treatment.HealthReasonFamilyId];

                            // Group N-1 reason row inside the shared family list.
                            healthReason = hrs.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.HealthReasonId.IsEqual(treatment.HealthReasonId) && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1));
                            if (healthReason == null)
                            {
                                healthReason = new HealthReasonAnalysis
                                {
                                    ProductionUnitId = Guid.Empty,
                                    HealthReasonId = treatment.HealthReasonId,
                                    TreatmentStartDate = treatmentStartDateNM1
                                };

                                hrs.Add(healthReason);
                            }
                        }
                        else
                        {
                            healthReason = new HealthReasonAnalysis
                            {
                                ProductionUnitId = Guid.Empty,
                                HealthReasonId = treatment.HealthReasonId,
                                TreatmentStartDate = treatmentStartDateNM1
                            };

                            healthReasons.Add(treatment.HealthReasonFamilyId, new List<HealthReasonAnalysis> { healthReason });
                        }

                        healthReason.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion

                    #region Traitement

                    // The month string uses the unshifted treatment date, so N-1 rows carry the
                    // earlier year's months.
                    var treatmentDateShortName = treatment.TreatmentDate.Year.ToString(CultureInfo.InvariantCulture) + treatment.TreatmentDate.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');

                    #region Compris entre (global)


                    var treatmentAnalyses = new List<TreatmentAnalysis>();
                    TreatmentAnalysis treatmentAnalysis = null;
                    // N-1 monthly lists are keyed by the N-1 start date, separate from the N lists
                    // of the same unit.
                    var key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        TreatmentStartDate = treatmentStartDateNM1
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    // Adds the piglets to the N-1 month row of this unit.
                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            TreatmentStartDate = treatmentStartDateNM1
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #region Compris entre (famille de motif)

                    // Family-level N-1 monthly list key.
                    treatmentAnalyses = new List<TreatmentAnalysis>();
                    treatmentAnalysis = null;
                    key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                        TreatmentStartDate = treatmentStartDateNM1
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            TreatmentStartDate = treatmentStartDateNM1
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #region Compris entre (motif)

                    treatmentAnalyses = new List<TreatmentAnalysis>();
                    treatmentAnalysis = null;
                    // Reason-level N-1 monthly list key: unit, family, reason and N-1 start date.
                    key = new TreatmentAnalysisKey
                    {
                        ProductionUnitId = treatment.ProductionUnitId,
                        HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                        HealthReasonId = treatment.HealthReasonId,
                        TreatmentStartDate = treatmentStartDateNM1
                    };
                    if (treatments.ContainsKey(key))
                    {
                        treatmentAnalyses = treatments[key];
                        treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                        if (treatmentAnalysis == null)
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatmentAnalyses.Add(treatmentAnalysis);
                        }
                    }
                    else
                    {
                        treatmentAnalysis = new TreatmentAnalysis
                        {
                            TreatmentMonth = treatmentDateShortName
                        };

                        treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                    }

                    treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;

                    if (isGroupAnalysis)
                    {
                        treatmentAnalysis = null;
                        key = new TreatmentAnalysisKey
                        {
                            ProductionUnitId = System.Guid.Empty,
                            HealthReasonFamilyId = treatment.HealthReasonFamilyId,
                            HealthReasonId = treatment.HealthReasonId,
                            TreatmentStartDate = treatmentStartDateNM1
                        };
                        if (treatments.ContainsKey(key))
                        {
                            treatmentAnalyses = treatments[key];
                            treatmentAnalysis = treatmentAnalyses.FirstOrDefault(item => item.TreatmentMonth == treatmentDateShortName);
                            if (treatmentAnalysis == null)
                            {
                                treatmentAnalysis = new TreatmentAnalysis
                                {
                                    TreatmentMonth = treatmentDateShortName
                                };

                                treatmentAnalyses.Add(treatmentAnalysis);
                            }
                        }
                        else
                        {
                            treatmentAnalysis = new TreatmentAnalysis
                            {
                                TreatmentMonth = treatmentDateShortName
                            };

                            treatments.Add(key, new List<TreatmentAnalysis> { treatmentAnalysis });
                        }

                        treatmentAnalysis.TreatmentPigletNumber += treatment.PigletNumber;
                    }

                    #endregion

                    #endregion
                }

                #endregion

                #endregion
            }

            // S'il n'y a pas de traitement sur le NM1, on s'assure quand même que le type de traitement (Vaccins, Préventif et Curatif) apparaissent ! (si demandé)
            foreach (var productionUnitId in productionUnitIds)
            {
                // Same padding as AddTreatmentKind in the breeder calculation, written out in
                // full: a zero row is added per requested kind for N and for N-1 when no treatment
                // produced one, whatever calculatePreviousPeriodResult is.
                if (treatmentKindVaccine)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Vaccine && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Vaccine,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    // The N-1 placeholder is checked separately because the N row found above does
                    // not cover the N-1 start date.
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Vaccine && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Vaccine,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }

                if (treatmentKindPreventive)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Preventive && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Preventive,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Preventive && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Preventive,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }

                if (treatmentKindCurative)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Curative && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Curative,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.TreatmentKind == TreatmentKind.Curative && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = productionUnitId,
                            TreatmentKind = TreatmentKind.Curative,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }
            }

            // Sans silo
            if (isGroupAnalysis)
            {
                // Group padding with Guid.Empty rows, only in a group analysis; the group rows are
                // found through IsNullOrEmpty as in the loop.
                if (treatmentKindVaccine)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Vaccine && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Vaccine,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Vaccine && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Vaccine,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }

                if (treatmentKindPreventive)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Preventive && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Preventive,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Preventive && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Preventive,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }

                if (treatmentKindCurative)
                {
                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Curative && item.TreatmentStartDate.IsEqualTo(treatmentStartDate)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Curative,
                            TreatmentStartDate = treatmentStartDate
                        });
                    }

                    if (treatmentKinds.FirstOrDefault(item => item.ProductionUnitId.IsNullOrEmpty() && item.TreatmentKind == TreatmentKind.Curative && item.TreatmentStartDate.IsEqualTo(treatmentStartDateNM1)) == null)
                    {
                        treatmentKinds.Add(new TreatmentKindAnalysis
                        {
                            ProductionUnitId = Guid.Empty,
                            TreatmentKind = TreatmentKind.Curative,
                            TreatmentStartDate = treatmentStartDateNM1
                        });
                    }
                }
            }

            // The collections go into the result in creation order, unsorted.
            result.TreatmentKindAnalyses = treatmentKinds;

            result.TherapeuticClassAnalyses = therapeuticClasses;

            result.HealthReasonFamilyAnalyses = healthReasonFamilies;

            result.HealthReasonAnalyses = healthReasons;

            result.TreatmentAnalyses = treatments;

            // The returned analysis holds TreatmentPigletNumber totals; the treatment and breeder
            // counts of its rows are not set by this method.
            return result;
        }
	}
}
