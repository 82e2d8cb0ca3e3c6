/*
 * Holds part of a mobile synchronisation web service: two endpoints that check a caller's
 * credentials and poll a queued task, and private helpers that build the data a production unit
 * sends to mobile devices. Both endpoints follow one pattern: insert response headers, parse the
 * domain id, authenticate, then turn business violations into a 400 response and unexpected
 * exceptions into a 500 response. The helpers create a treatment report record, copy preference
 * limits and flags onto a MobileProductionUnit, flag farrowing events that may be updated, and
 * patch abortion rule expressions. CalculateBreedingEventsRulesUP drives the rule path:
 * GenerateMobileEventRulesUP clones each rule and sets its error and confirmation message ids
 * through MaxEventNumberControl, InputEventComfirmMessage, DayControl and
 * IntervalLastEventMinControl. Only when that step succeeds and returns rules are they added to
 * the production unit data and passed to the per-event-kind rule generators.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;

using Lanlavik.Data;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

using Progiciel = Lanlavik.Progiciel;

#pragma warning disable 618

namespace Lanlavik.Porc.Core.Mobility {
	public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1 {

#region Methods (2)

		// Public Methods (2) 

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public bool HasTaskEnded(string timestamp, string clientId, string domainId, string dataSetLabel, string logon, string password, string taskQueueId) {
			// Starts false and is set to true only when the queue reports Finished; the return
			// also requires br to be successful.
			bool isFinished = false;
			BusinessResult br = new BusinessResult();
			// Called before any validation, so it runs on every path, including those that end in
			// an error status.
			InsertResponseHeaders();

			try {
				int intDomainId;
				// A non-numeric domain id such as "abc" records a violation, so authentication and
				// the queue lookup are both skipped.
				if (!int.TryParse(domainId, out intDomainId)) {
					br.AddError(BusinessErrorKindsCore.ErrorMobility.DomainIdInvalid, "Core.Mobility.Errors.DomainIdInvalid", domainId);
				}

				if (br.IsSuccess) {
					BusinessResult<Progiciel.Data.Domain.User> brAuthent = Authenticate(clientId, intDomainId, dataSetLabel, logon, password, false);
					br.Merge(brAuthent);
				}

				if (br.IsSuccess) {

					// The Guid constructor throws on a null or malformed taskQueueId; the
					// exception reaches the catch block below and produces a 500 response.
					BusinessResult<QueueTaskStatus> brQueueTask = Progiciel.Task.TaskManagerHelper.GetQueueTaskStatus(new Guid(taskQueueId));
					br.Merge(brQueueTask);

					if (br.IsSuccess) {
						if (brQueueTask.Value == QueueTaskStatus.Finished) {
							isFinished = true;
						} else if (brQueueTask.Value == QueueTaskStatus.Error) {
							isFinished = false;
							SetResponseError(HttpStatusCode.InternalServerError, null);
						} else {
							isFinished = false;
						}
					}
				}

				if (!br.IsSuccess) {
					BusinessViolationCollection violations = br.AllViolations();
					// A single violation is returned with its own message; two or more are
					// returned as the combined message text.
					if (violations.Count == 1) {
						SetResponseError(HttpStatusCode.BadRequest, violations[0].Message);
					}
					else {
						SetResponseError(HttpStatusCode.BadRequest, br.GetAllViolationMessages());
					}
				}

				// True only when the domain id parsed, authentication passed and the queue status
				// was Finished.
				return br.IsSuccess && isFinished;
			}
			catch (Exception e) {
				// Any unexpected exception, such as a malformed queue id, becomes a 500 response
				// carrying the exception message, and the method returns false.
				SetResponseError(HttpStatusCode.InternalServerError, e.Message);
				return false;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public bool Authenticate(string timestamp, string clientId, string domainId, string dataSetLabel, string logon, string password) {
			// The trace records client, domain, data set and logon, but not the password.
			Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "MobileSyncService.Authenticate - {0} - {1} - {2} - {3}", clientId, domainId, dataSetLabel, logon), TraceLevel.Min);

			try {
				BusinessResult br = new BusinessResult();
				InsertResponseHeaders();

				int intDomainId;
				if (!int.TryParse(domainId, out intDomainId)) {
					br.AddError(BusinessErrorKindsCore.ErrorMobility.DomainIdInvalid, "Core.Mobility.Errors.DomainIdInvalid", domainId);
				}

				if (br.IsSuccess) {
					// Uses the same internal overload and the same false argument as HasTaskEnded,
					// so both endpoints apply one authentication rule.
					BusinessResult<Progiciel.Data.Domain.User> brAuthent = Authenticate(clientId, intDomainId, dataSetLabel, logon, password, false);
					br.Merge(brAuthent);
				}

				if (!br.IsSuccess) {
					BusinessViolationCollection violations = br.AllViolations();
					if (violations.Count == 1) {
						SetResponseError(HttpStatusCode.BadRequest, violations[0].Message);
					}
					else {
						SetResponseError(HttpStatusCode.BadRequest, br.GetAllViolationMessages());
					}
				}

				// False after any violation. The 400 status has already been set by that point, so
				// the caller can tell a rejected logon from a thrown exception, which gives 500.
				return br.IsSuccess;
			}
			catch (Exception e) {
				SetResponseError(HttpStatusCode.InternalServerError, e.Message);
				return false;
			}
		}
#endregion Methods

#region Methods (9)

		// Private Methods (9) 

		private static BusinessResult<Guid> CreateTreatmentReport(Guid productionUnitId) {
			BusinessResult<Guid> br = new BusinessResult<Guid>();

			// The id is assigned before saving, so it stays in the result even when the save
			// reports errors; callers must check IsSuccess before using it.
			br.Value = Guid.NewGuid();
			// The report is tied to the production unit only through Grouping, which holds the
			// unit id as a string. It starts in the Creation state with the mobile-app-sync
			// treatment type, under the current service context's domain.
			var treatmentReport = new Progiciel.Data.Treatment.TreatmentReport {
				Id = br.Value,
				DomainId = Progiciel.ServiceModel.ServiceContext.Current.DomainId,
				Title = Lanlavik.ApplicationResources.Instance.GetString("Core.Mobility.Errors.MobileReportTitle"),
				UserCode = null,
				ComputerName = null,
				StartDate = DateTime.Now,
				Grouping = productionUnitId.ToString(),
				TreatmentState = Progiciel.Data.Treatment.TreatmentState.Creation,
				TreatmentType = new Progiciel.Data.Treatment.TreatmentType { Id = (short)EnumHelper.GetNumericValue(POTreatmentType.Treatment008MobileAppSync) }
			};

			Progiciel.Treatment.TreatmentReportService service = new Progiciel.Treatment.TreatmentReportService();
			Progiciel.Treatment.TreatmentReportParameters parameters = new Progiciel.Treatment.TreatmentReportParameters {
				TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport> { treatmentReport }
			};

			// The using block disposes the StreamResponse once its business result has been merged
			// into br.
			using (StreamResponse resp = service.Save(parameters)) {
				br.Merge(resp.Br);
			}

			return br;
		}

		private static void UpdateAllowedUpdate(MobileProductionUnitData productionUnitData) {
			foreach (MobileLivestock livestock in productionUnitData.Livestocks) {
				// Only livestock whose last event is a farrowing are considered; all other animals
				// leave their events unchanged.
				if (EnumHelper.GetValueOfEnum<BreedingEventKind>(livestock.LastEventKind) == BreedingEventKind.Farrowing) {
					// A matching event must have the same production unit, livestock, event kind
					// and event date. Only the first match is flagged, and if none is found
					// nothing is changed.
					MobileBreedingEvent lastEvent = productionUnitData.BreedingEvents.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, livestock.ProductionUnitId) && GuidHelper.IsEqual(item.LivestockId, livestock.Id) && item.EventKind == livestock.LastEventKind && DateHelper.IsEqualTo(item.EventDate, livestock.LastEventDate));
					if (lastEvent != null) {
						lastEvent.AllowedUpDate = true;
					}
				}
			}
		}

		private static void UpdateProductionUnitPreferencesError(MobileProductionUnit mobileProductionUnit, PreferenceBatchesManagement batchesManagement, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceInputFarm preferenceInputFarm) {
			// Batch management is on for every mode except None.
			mobileProductionUnit.BatchManagement = batchesManagement.BatchesManagementMode != BatchesManagementMode.None;
			// Each nullable preference limit falls back to 0 when unset, here and in the
			// assignments below.
			mobileProductionUnit.TotalBornAndMummifiedNumberMax = preferenceLimit.TotalBornAndMummifiedNumberMax ?? 0;
			mobileProductionUnit.AdoptedOrRemovedNumberMax = preferenceLimit.AdoptedOrRemovedNumberMax ?? 0;
			mobileProductionUnit.WeanedByNumberMax = preferenceLimit.WeanedByMaxNumber ?? 0;
			mobileProductionUnit.AverageWeanedByWeightMin = 0;
			mobileProductionUnit.AverageWeanedByWeightMax = preferenceLimit.WeanedWeightMax ?? 0;
			mobileProductionUnit.WeanedByAgeMin = BreederRule.WeaningPigletsAgeMin;
			mobileProductionUnit.WeanedByAgeMax = preferenceLimit.WeaningPigletsAgeMax ?? 0;
			mobileProductionUnit.NumberOfDaysToSowConsideredPregnant = preferenceLimit.NumberOfDaysToSowConsideredPregnantMin ?? 0;
			mobileProductionUnit.CoveringFarrowingAverageValue = preferenceAverageValue.CoveringFarrowingAverageValue ?? 0;
			mobileProductionUnit.WeaningAgeAverageValue = preferenceAverageValue.AverageAgeInTheWeaning ?? 0;
			mobileProductionUnit.FreeBatchMethod = 0;
			mobileProductionUnit.FirstDayOfWeekFreeBatch = 0;
			mobileProductionUnit.LastEventDateErrorId = MobileMessage.StartDateBeforeLastEventDate;
			// The batch error ids are set only when batch management is on; otherwise whatever
			// values the unit already holds are kept.
			if (mobileProductionUnit.BatchManagement) {
				mobileProductionUnit.BatchListEmptyErrorId = MobileMessage.NoBatchAvailable;
				mobileProductionUnit.AllowedBatchErrorId = MobileMessage.BatchNotAuthorized;
			}
			mobileProductionUnit.InputHeat = false;
			mobileProductionUnit.InputCovering = true;
			mobileProductionUnit.InputUltrasonography = true;
			mobileProductionUnit.InputFarrowing = true;
			mobileProductionUnit.InputWeaning = true;
			mobileProductionUnit.InputOutput = true;
			mobileProductionUnit.WeanedByWeightAverageValue = preferenceAverageValue.AverageWeightInTheWeaning ?? 0;
			mobileProductionUnit.BreederLocalizationManagement = preferenceInputProductionUnit.IsInputLocalization;
			// Health management and tattooing input depend on whether the installed licence
			// includes the matching module, not on preferences.
			mobileProductionUnit.HealthManagement = LicenseHelper.HasLicenseModule(Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence, LicenseModule.CommonHealthRegister);
			mobileProductionUnit.InputTattooing = LicenseHelper.HasLicenseModule(Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence, LicenseModule.CoreTattooing);
			mobileProductionUnit.IsTattooingWithoutCrossBreed = preferenceInputProductionUnit.IsTattooingWithoutCrossBreed;
			mobileProductionUnit.IdentificationKind = EnumHelper.GetNumericValue(preferenceInputFarm.IdentificationKind);
			mobileProductionUnit.TattooingTeatsNumberMin = preferenceLimit.TattooingTeatsNumberMin;
			mobileProductionUnit.TattooingTeatsNumberMax = preferenceLimit.TattooingTeatsNumberMax;
			mobileProductionUnit.InputSpecificNo = preferenceInputFarm.IsInputSpecificNo;
			mobileProductionUnit.InputTattooingRemarksNumber = 20;
			mobileProductionUnit.InputBreed = preferenceInputProductionUnit.IsInputBreed;
			mobileProductionUnit.AdoptedRemovedDeadInputMode = preferenceInputProductionUnit.AdoptedRemovedDeadInputModeValue;
			mobileProductionUnit.InputTeats = true;
			mobileProductionUnit.InputSowToReform = true;
			mobileProductionUnit.InputHealthTreatmentComment = true;
			mobileProductionUnit.InputHealthProtocol = true;
			mobileProductionUnit.ShowActivityFollowUp = true;
		}

		private static void SetNextEventNatureExpression(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit) {
			foreach (MobileBreedingEventRule entity in breedingEventRules.Where(entity => entity.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.CoveringAbortion) && entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Abortion)).ToList()) {
				// The expression must contain at least six ';'-separated fields; indexing
				// valuesTab[5] throws IndexOutOfRangeException when there are fewer.
				string[] valuesTab = entity.NextEventNatureExpression.Split(';');
				// Fields 1 and 3 are replaced by the two covering-abortion minimum intervals, with
				// unset values written as 0. Fields 0, 2 and 4 are kept, field 5 is trimmed, and
				// any later fields are dropped. For example, "a;x;c;y;e;f " with minimums 3 and 5
				// becomes "a;3;c;5;e;f".
				entity.NextEventNatureExpression = valuesTab[0] + ";" + preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault().ToString(CultureInfo.CurrentCulture).Trim() + ";" + valuesTab[2] + ";" + preferenceLimit.CoveringAbortionForAdoptionIntervalMin.GetValueOrDefault().ToString(CultureInfo.CurrentCulture).Trim() + ";" + valuesTab[4] + ";" + valuesTab[5].Trim();
			}
		}

		private static BusinessResult CalculateBreedingEventsRulesUP(MobileProductionUnitData productionUnitData, Guid productionUnitId, List<MobileBreedingEventRule> breedingEventRules, PreferenceSpecification preferenceSpecification, PreferenceLimit preferenceLimit, BatchesManagementMode batchesManagementMode, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceAverageValue preferenceAverageValue, MobileProductionUnit mobileProductionUnit) {
			BusinessResult br = new BusinessResult();

			BusinessResult<List<MobileBreedingEventRule>> brGenerateMobileEventRulesUp = new BusinessResult<List<MobileBreedingEventRule>> { Value = new List<MobileBreedingEventRule>() };

			if (br.IsSuccess) {
				// CyclesMaxNumber is passed as nullable; GenerateMobileEventRulesUP turns null
				// into 0 when it sets the parity maximum.
				brGenerateMobileEventRulesUp = GenerateMobileEventRulesUP(productionUnitId, breedingEventRules, preferenceSpecification, preferenceLimit.CyclesMaxNumber, batchesManagementMode);
				br.Merge(brGenerateMobileEventRulesUp);
			}

			// On self-generate toutes les regles specifiques aux evenements sauf quelques choix génériques
			if (br.IsSuccess && brGenerateMobileEventRulesUp.Value.Any()) {
				productionUnitData.BreedingEventRules.AddRange(brGenerateMobileEventRulesUp.Value);
			}

			// Runs only when generation succeeded and returned at least one rule. Each generator
			// receives the whole cloned list, and each adds exactly one rule to its own
			// collection.
			if (br.IsSuccess && brGenerateMobileEventRulesUp.Value.Any()) {
				productionUnitData.UltrasonographyRules.Add(GenerateMobileUltrasonographyRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceInputProductionUnit));
				productionUnitData.AbortionRules.Add(GenerateMobileAbortionRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceInputProductionUnit));
				productionUnitData.FarrowingRules.Add(GenerateMobileFarrowingRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceInputProductionUnit));
				productionUnitData.WeaningRules.Add(GenerateMobileStandardWeaningRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceInputProductionUnit, preferenceAverageValue, mobileProductionUnit));
				productionUnitData.AdoptiveWeaningRules.Add(GenerateMobileAdoptiveWeaningRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceInputProductionUnit, mobileProductionUnit));
				productionUnitData.HeatRules.Add(GenerateMobileHeatRule(brGenerateMobileEventRulesUp.Value, preferenceLimit));
				productionUnitData.CoveringRules.Add(GenerateMobileCoveringRule(brGenerateMobileEventRulesUp.Value, preferenceLimit, preferenceAverageValue, preferenceInputProductionUnit));
				productionUnitData.OutputRules.Add(GenerateMobileOutputRule(brGenerateMobileEventRulesUp.Value));
			}

			return br;
		}

		private static BusinessResult<List<MobileBreedingEventRule>> GenerateMobileEventRulesUP(Guid productionUnitId, List<MobileBreedingEventRule> breedingEventRules, PreferenceSpecification preferenceSpecification, int? noCyclesMax, BatchesManagementMode batchesManagementMode) {

			BusinessResult<List<MobileBreedingEventRule>> br = new BusinessResult<List<MobileBreedingEventRule>> { Value = new List<MobileBreedingEventRule>() };
			List<MobileBreedingEventRule> mobileBreedingEventRules = new List<MobileBreedingEventRule>();

			foreach (MobileBreedingEventRule entity in breedingEventRules) {
				// Rules whose event kind is Completed are never sent to the mobile device.
				if (entity.EventKind != EnumHelper.GetDataValue(BreedingEventKind.Completed)) {
					// All changes below are made on the copy returned by
					// CloneableManager.DeepCopy, which is then bound to this production unit.
					MobileBreedingEventRule clone = CloneableManager.DeepCopy(entity);
					clone.ProductionUnitId = productionUnitId;

					// Without batch management, the batch input is skipped and no event kind
					// serves as the batch reference.
					if (batchesManagementMode == BatchesManagementMode.None) {
						clone.InputBatch = MobileInputKind.Skip;
						clone.ReferenceBatchKind = BreedingEventKind.None;
					}

					// Only rules whose next event starts parity 1 get the maximum cycle count as
					// their parity limit, along with its error message.
					if (clone.NextEventParity == 1) {
						clone.EventParityMax = noCyclesMax ?? 0;
						clone.EventParityErrorId = MobileMessage.ParityAboveMaxAllowedForCurrentGroup;
					}

					BreedingEventKind eventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(clone.EventKind);
					BreedingEventNature eventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(clone.EventNature);
					BreedingEventKind nextEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(clone.NextEventKind);
					BreedingEventNature nextEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(clone.NextEventNature);

					// A failure is merged into br, but the clone is still annotated and added. The
					// caller therefore gets the full list together with an unsuccessful result.
					BusinessResult maxEventNumberControl = MaxEventNumberControl(clone, nextEventKind);
					br.Merge(maxEventNumberControl);

					InputEventComfirmMessage(clone, nextEventKind, eventKind, eventNature);

					DayControl(clone, preferenceSpecification);

					IntervalLastEventMinControl(clone, nextEventKind, nextEventNature, eventKind, eventNature);

					mobileBreedingEventRules.Add(clone);
				}
			}

			// br.Value starts as an empty list, so a source containing only Completed rules
			// returns an empty list rather than null.
			if (mobileBreedingEventRules.Any()) {
				br.Value.AddRange(mobileBreedingEventRules);
			}

			return br;
		}

		private static BusinessResult MaxEventNumberControl(MobileBreedingEventRule entity, BreedingEventKind nextEventKind) {
			BusinessResult br = new BusinessResult();
			// A rule with EventNumberMax of 0 or less has no count limit, so it leaves the rule
			// unchanged and returns success.
			if (entity.EventNumberMax > 0) {
				switch (nextEventKind) {
					case BreedingEventKind.Covering:
						entity.EventNumberErrorId = MobileMessage.MaximumNumberOfUltrasonographiesForCurrentProductionUnitIsUsed;
						break;
					case BreedingEventKind.Heat:
						entity.EventNumberErrorId = MobileMessage.MaximumNumberOfHeatsForCurrentProductionUnitIsUsed;
						break;
					case BreedingEventKind.Ultrasonography:
						entity.EventNumberErrorId = MobileMessage.MaximumNumberOfAbortionsForCurrentProductionUnitIsUsed;
						break;
					case BreedingEventKind.Weaning:
						entity.EventNumberErrorId = MobileMessage.MaximumNumberOfOutputsForCurrentProductionUnitIsUsed;
						break;
					// With a positive count limit, any next event kind other than the four listed
					// adds a NextEventKindInvalid violation, using the kind's resource string as
					// the message argument.
					default:
						br.AddError(BusinessErrorKindsCore.ErrorMobility.NextEventKindInvalid, "Core.Mobility.Errors.NextEventKindInvalid", EnumHelper.GetResourceString(nextEventKind));
						break;
				}
			}
			return br;
		}

		private static void InputEventComfirmMessage(MobileBreedingEventRule entity, BreedingEventKind nextEventKind, BreedingEventKind eventKind, BreedingEventNature eventNature) {
			// Only three combinations set a confirmation prompt; all others leave
			// PromptedConfirmId as it was on the cloned rule.
			switch (nextEventKind) {
				case BreedingEventKind.Ultrasonography:
					if (eventKind == BreedingEventKind.Ultrasonography && eventNature == BreedingEventNature.Saillie) {
						entity.PromptedConfirmId = MobileMessage.SowCouldPresentNoHeat;
					} else if (eventKind == BreedingEventKind.Ultrasonography && eventNature == BreedingEventNature.Insemination) {
						entity.PromptedConfirmId = MobileMessage.FarmNoTattooNoCaptureSow;
					}
					break;
				case BreedingEventKind.Covering:
					if (eventKind == BreedingEventKind.Covering) {
						entity.PromptedConfirmId = MobileMessage.LastWeaningSowOutput;
					}
					break;
				default:
					break;
			}
		}

		private static void DayControl(MobileBreedingEventRule entity, PreferenceSpecification preferenceSpecification) {
			// The date tolerance is chosen by the kind of the next event, not the current one.
			switch (EnumHelper.GetValueOfEnum<BreedingEventKind>(entity.NextEventKind)) {
				case BreedingEventKind.Entry:
					entity.DDayControl = preferenceSpecification.EntryDateToleranceMax;
					break;
				case BreedingEventKind.Ultrasonography:
					entity.DDayControl = preferenceSpecification.UltrasonographyDateToleranceMax;
					break;
				case BreedingEventKind.Abortion:
					entity.DDayControl = preferenceSpecification.AbortionDateToleranceMax;
					break;
				case BreedingEventKind.Farrowing:
					entity.DDayControl = preferenceSpecification.FarrowingDateToleranceMax;
					break;
				case BreedingEventKind.Weaning:
					entity.DDayControl = preferenceSpecification.WeaningDateToleranceMax;
					break;
				case BreedingEventKind.Heat:
					entity.DDayControl = preferenceSpecification.HeatDateToleranceMax;
					break;
				case BreedingEventKind.Covering:
					entity.DDayControl = preferenceSpecification.CoveringDateToleranceMax;
					break;
				case BreedingEventKind.Output:
					entity.DDayControl = preferenceSpecification.OutputDateToleranceMax;
					break;
				// Next event kinds not listed here get a tolerance of 0.
				default:
					entity.DDayControl = 0;
					break;
			}

			// A tolerance of 0 marks the day check as not applicable. Any other value selects the
			// tolerance-exceeded message; for example, a Weaning next event with
			// WeaningDateToleranceMax 3 gets DDayControl 3 and that message.
			if (entity.DDayControl == 0) {
				entity.DDayControlErrorId = MobileMessage.ControlOfDayToCloseToLastEventNotApplicable;
			} else {
				entity.DDayControlErrorId = MobileMessage.DayErrorBetweenLastEventDateAndCurrentReportDateGreaterThanTolerance;
			}
		}
#endregion Methods
	}
}
#pragma warning restore 618
