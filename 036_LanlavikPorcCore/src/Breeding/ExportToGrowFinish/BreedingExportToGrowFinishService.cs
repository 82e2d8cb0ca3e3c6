/*
 * Serves two web operations that export a production unit's sow breeding data for a requested
 * period, one as a JSON stream (LoadBreedingDataEdiPorc) and one as comma-separated text
 * (LoadBreedingDataDravaNo). Both follow the same chain: parse the string parameters, run
 * Authenticate (credentials, licence, client match), reject an outdated database, resolve the
 * production unit, check it is in the user's portfolio, then load the current specification and
 * its preferences before loading events and their detail rows. Every step is guarded by the
 * accumulated BusinessResult, so the first error skips all later steps and ends in
 * SetResponseError with HTTP 500 and a null body. The JSON path reshapes events through
 * CalculateBreedingEventsStatistics. The CSV path formats rows through GenerateCsvData and the
 * Add*CSV helpers. Renewal flags on both paths come from CalculateIsRenewal, using the unit's site
 * number and preloaded thirds.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.JSON;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Security;
using Lanlavik.ServiceModel.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using System.Text;
using System.Web.Script.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Diagnostics;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
	/// <summary>
	/// Implémente le service d'export des données d'élevage vers le progiciel Grow Finish
	/// </summary>
	public class BreedingExportToGrowFinishService : Lanlavik.ServiceModel.ServiceBase, IExternalBreedingExportToGrowFinishServiceV1
	{
		/// <summary>
		/// Définit les entêtes de réponses
		/// </summary>
		/// <param name="JSON">Include ou non le type MIME application/json,charset=UTF-8, sinon on met text/plain,charset=UTF-8</param>
		private static void InsertResponseHeaders(bool JSON)
		{
			// Reads WebOperationContext.Current, so this only works while a WCF web operation is
			// executing; outside one the context is null. Both entry points call it before their
			// try block, so error responses carry the same content type as successful ones.
			if (JSON)
				WebOperationContext.Current.OutgoingResponse.ContentType = "application/json;charset=UTF-8";
			else
				WebOperationContext.Current.OutgoingResponse.ContentType = "text/plain;charset=UTF-8";

			//Management of the Cross Domain Requests
			WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
			// Exposing the Warning header lets cross-origin browser scripts read the error text
			// that SetResponseError writes there; without it such clients would only see the
			// status code.
			WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Expose-Headers", "Warning");

			//Gzip Compression Header
			WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.ContentEncoding, "gzip");
		}

		/// <summary>
		/// Retourne le statut d'erreur pour la réponse HTTP
		/// </summary>
		/// <param name="errorStatusCode">Code HTTP d'erreur</param>
		/// <param name="errorWarningMessage">Warning de l'erreur (encodé en Base64)</param>
		private static void SetResponseError(HttpStatusCode errorStatusCode, string errorWarningMessage)
		{
			// The status code is always set; the Warning header is only added for a non-empty
			// message, so an empty message yields a bare status.
			WebOperationContext.Current.OutgoingResponse.StatusCode = errorStatusCode;

			if (!string.IsNullOrEmpty(errorWarningMessage))
			{
				Trace.WriteLine(errorWarningMessage, TraceLevel.Error);
				// Base64 over UTF-8 bytes keeps accented or other non-ASCII text valid inside a
				// header value; clients must decode it back. For example "é" is the bytes C3 A9
				// and is sent as "w6k=".
				WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.Warning, Convert.ToBase64String(Encoding.UTF8.GetBytes(errorWarningMessage)));
			}
		}
		
		/// <summary>
		/// Checks authentication with the current application database and check if user have got a valid licence 
		/// </summary>
		/// <param name="clientId">Client identifier</param>
		/// <param name="domainId">Domain identifier</param>
		/// <param name="dataSetLabel">Dataset label</param>
		/// <param name="login">User login</param>
		/// <param name="password">User pass</param>
		/// <returns>Authentication business result, supply user when success</returns>
		private static BusinessResult<Lanlavik.Progiciel.Data.Domain.User> Authenticate(string clientId, int domainId, string dataSetLabel, string login, string password, bool checkLicence = true)
		{
			// Errors accumulate in result, and Value is only filled at the very end when no step
			// failed, so callers must test IsSuccess before reading Value.
			BusinessResult<Lanlavik.Progiciel.Data.Domain.User> result = new BusinessResult<Lanlavik.Progiciel.Data.Domain.User>();
			Lanlavik.Progiciel.Data.Licence.InstalledLicence installedLicence = null;

			// A missing client id, or the literal text "null" in any letter case, fails
			// immediately with AuthenticationFailed before any database access.
			if (String.IsNullOrEmpty(clientId) || clientId.Equals("null", StringComparison.OrdinalIgnoreCase))
			{
				result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.AuthenticationFailed, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.AuthentificationError");
				return result;
			}

			// Dataset label and password get the same "null"-as-missing treatment, but are
			// normalised to empty rather than rejected.
			if (String.IsNullOrEmpty(dataSetLabel) || dataSetLabel.Equals("null", StringComparison.OrdinalIgnoreCase)) dataSetLabel = String.Empty;
			if (String.IsNullOrEmpty(password) || password.Equals("null", StringComparison.OrdinalIgnoreCase)) password = String.Empty;
			// A non-empty password is Base64 text of UTF-8 bytes; malformed Base64 throws
			// FormatException, which is not caught here and reaches the caller's general catch as
			// a 500.
			if (!String.IsNullOrEmpty(password)) password = Encoding.UTF8.GetString(Convert.FromBase64String(password));

			//Write the provider authentication information (only control domain equality)
			InProcessAuthenticationProvider authenticationProvider = new InProcessAuthenticationProvider(new InProcessAuthenticationContextInfo() { ClientId = clientId, DomainId = domainId, DatasetLabel = dataSetLabel });

			// The credentials object carries the CryptPassword form of the decoded password, never
			// the clear text that arrived in the request.
			Lanlavik.Progiciel.Data.Domain.AuthenticationInfo authenticationInfo = new Progiciel.Data.Domain.AuthenticationInfo();
			authenticationInfo.DomainId = domainId;
			authenticationInfo.UserLogin = login;
			authenticationInfo.UserPass = PasswordHelper.CryptPassword(password);

			//Try to authenticate
			bool isInitialized;
			BusinessResult localResult;
			Lanlavik.Progiciel.Data.Domain.User user = null;

			try
			{
				// Only DomainIdNotFound is picked out of localResult; its other violations are not
				// merged. Each following check is guarded by IsSuccess, so at most one of missing
				// domain, uninitialised domain or unknown user is reported, in that priority
				// order.
				user = authenticationProvider.Authenticate(authenticationInfo, out isInitialized, out localResult);
				if (result.IsSuccess && localResult.HasViolations(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainNotFound, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.MissingDomain");
				if (result.IsSuccess && !isInitialized) result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainNotInitialized, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.DomainNotInitialized");
				if (result.IsSuccess && user == null) result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.AuthenticationFailed, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.AuthentificationError");
			}
			catch (SqlHelperException e)
			{
				// A SqlHelperException whose message starts with this prefix is turned into
				// DomainNotFound; any other SQL error is rethrown with its original stack.
				if (e.Message.StartsWith("DataBase not found for DomainId", StringComparison.OrdinalIgnoreCase)) result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainNotFound, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.MissingDomain");
				else throw;
			}

			if (result.IsSuccess)
			{
				// The licence is only read once a user is authenticated; a null licence with no
				// other violation becomes LicenceError.
				installedLicence = authenticationProvider.GetCurrentLicence(out localResult);
				result.Merge(localResult);

				if (result.IsSuccess && installedLicence == null)
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.AuthenticationFailed, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.LicenceError");
			}

			//Licence checking
			//Find if FarmGroup != Company
			//Compare client Id
			if (result.IsSuccess)
			{
				// The licence must belong to the user's client. A user without a farm group passes
				// only when the licence's ClientId equals its ProviderClientId; a user with a farm
				// group passes only when that farm group's ClientId equals the licence's ClientId.
				// Any mismatch reports the generic authentication error rather than a specific
				// one.
				BusinessResult<POUser> resultUser = POUserDal.LoadUserByUserDirectoryId(domainId, user.Id);
				result.Merge(resultUser);

				if (result.IsSuccess)
				{
					if (GuidHelper.IsNullOrEmpty(resultUser.Value.FarmGroupId))
					{
						if (installedLicence.ClientId != installedLicence.ProviderClientId) result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.AuthenticationFailed, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.AuthentificationError");
					}
					else
					{
						BusinessResult<FarmGroup> resultFarmGroup = FarmGroupDal.LoadFarmGroup(domainId, resultUser.Value.FarmGroupId.Value);
						result.Merge(resultFarmGroup);

						if (result.IsSuccess && resultFarmGroup.Value.ClientId != installedLicence.ClientId)
							result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.AuthenticationFailed, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.AuthentificationError");
					}
				}
			}

			// Returning the user only on full success is what lets callers read
			// resultAuth.Value.Id straight after their own IsSuccess test.
			if (result.IsSuccess)
				result.Value = user;

			return result;
		}

		/// <summary>
		/// Get supported server versions range for the twin version of the timestamp
		/// </summary>
		/// <param name="timestamp">Current timestamp</param>
		/// <returns>Min-Max versions range to be compatible</returns>
		public string GetServerSynchroVersionsRange(string timestamp)
		{
			// Answers in plain text the minimum and current synchronisation versions joined by a
			// hyphen, formatted with the invariant culture so the separator does not change with
			// server locale.
			InsertResponseHeaders(false);

			try
			{
				return String.Format(CultureInfo.InvariantCulture, "{0}-{1}", Constants.BreedingExportToGrowFinishMinSynchroVersion, Constants.BreedingExportToGrowFinishCurrentSynchroVersion);
			}
			catch (FormatException e)
			{
				// On a formatting failure the client gets a 500 with the message in the Warning
				// header and an empty body.
				SetResponseError(HttpStatusCode.InternalServerError, e.Message);
				return String.Empty;
			}
		}

		/// <summary>
		/// Load the breeding data for the synchronisation
		/// EDI format
		/// </summary>
		/// <param name="timestamp">Timestamp</param>
		/// <param name="synchroVersion">Current version of synchronisation</param>
		/// <param name="clientId">Client identifier</param>
		/// <param name="domainId">Domain identifier</param>
		/// <param name="dataSetLabel">DataSet label</param>
		/// <param name="logon">Logon user</param>
		/// <param name="password">Clear password encoded in Base64 string</param>
		/// <param name="productionUnitId">Production unit Id</param>
		/// <param name="startDate">Start date of events to load</param>
		/// <param name="endDate">End date of event to load</param>
		/// <returns>Data of breeding</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "WCF method")]
		public Stream LoadBreedingDataEdiPorc(string timestamp, string synchroVersion, string clientId, string domainId, string dataSetLabel,
			string logon, string password, string productionUnitId, string startDate, string endDate)
		{
			// The trace line records domain, unit and dates only; login and password are not
			// written to the trace.
			Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "BreedingExportToGrowFinishService.LoadBreedingDataEdiPorc - {0} - {1} - {2} - {3}", domainId, productionUnitId, startDate, endDate), TraceLevel.Info);

			InsertResponseHeaders(true);

			try
			{
				int idomainId = 0;
				Guid iproductionUnitId = Guid.Empty;
				Guid userId = Guid.Empty;
				POUser user = null;
				BusinessResult result = new BusinessResult();
				ProductionUnitData productionUnitData = new ProductionUnitData();
				// The payload carries the server's current synchronisation version, formatted
				// through ToString(3).
				productionUnitData.Version = Constants.BreedingExportToGrowFinishCurrentSynchroVersion.ToString(3);
				DateTime idateStart;
				DateTime idateEnd;

				// The four parses run independently, so a request with several bad parameters
				// collects one error per bad parameter; dates are read with the invariant culture,
				// so their format does not depend on server locale.
				if (!DateTime.TryParse(startDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out idateStart))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.StartDateInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.InvalidParameter");
				if (!DateTime.TryParse(endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out idateEnd))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.EndDateInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.InvalidParameter");
				if (!int.TryParse(domainId, out idomainId))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainIdInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.InvalidParameter");
				if (!Guid.TryParse(productionUnitId, out iproductionUnitId))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProductionUnitIdInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.InvalidParameter");
	
				//Authenticate client
				if (result.IsSuccess)
				{
					// The parsed domain id is passed on; with a failed parse the method never gets
					// here because the parse error already cleared IsSuccess.
					BusinessResult<Lanlavik.Progiciel.Data.Domain.User> resultAuth = Authenticate(clientId, idomainId, dataSetLabel, logon, password);
					result.Merge(resultAuth);

					if (result.IsSuccess)
						userId = resultAuth.Value.Id;
				}

				//Check if the database needs to be updated
				if (result.IsSuccess)
				{
					// A database that still needs an update is refused with
					// DatabaseVersionInvalid, so no data is exported from an outdated schema.
					BusinessResult<bool> resultNeedsUpdate = new DatabaseService().IsDatabaseNeedsUpdate();
					result.Merge(resultNeedsUpdate);

					if (result.IsSuccess && resultNeedsUpdate.Value)
						result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DatabaseVersionInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.DatabaseVersionInvalid");
				}

				Guid farmId = Guid.Empty;
				Lanlavik.Porc.Core.Company.ProductionUnit productionUnit = null;

				//Production Unit Validation
				if (result.IsSuccess)
				{
					// A successful load with a null value means the unit does not exist in this
					// domain; otherwise the unit's FarmId is kept for the input-farm preference
					// load and the unit itself for its site number in the renewal step.
					BusinessResult<Lanlavik.Porc.Core.Company.ProductionUnit> resultProductionUnit = ProductionUnitDal.LoadProductionUnit(idomainId, iproductionUnitId, ProductionUnitPart.None);
					result.Merge(resultProductionUnit);

					if (result.IsSuccess)
					{
						if (resultProductionUnit.Value == null)
						{
							result.AddError(BusinessErrorKindsCore.ErrorMobility.ProductionUnitIdInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.MissingProductionUnit");
						}
						else
						{
							productionUnit = resultProductionUnit.Value;
							farmId = resultProductionUnit.Value.FarmId;
						}
					}
				}

				//Load POUser business object
				if (result.IsSuccess)
				{
					POUserService userService = new POUserService();
					// The directory user id from Authenticate is mapped to the business user,
					// whose farm group and profiles drive the portfolio and specification loads
					// below.
					BusinessResult<POUser> resultUser = userService.LoadUserByUserDirectoryId(userId);
					result.Merge(resultUser);

					if (resultUser.IsSuccess)
						user = resultUser.Value;
				}

				//Validation: production unit must be the user's portfolio if db is portfolio type
				if (result.IsSuccess)
				{
					// The portfolio is loaded for the user's first profile only. That profile's
					// ProfileId must have a value and UserProfiles must be non-empty; otherwise an
					// exception ends in the general catch as a 500. The requested unit must appear
					// in the portfolio's ProductionUnitIds.
					BusinessResult<PortFolio> resultProdUnitSecurity = PortFolioDal.LoadPortFolio(idomainId, user.Id, user.UserProfiles[0].ProfileId.Value);
					result.Merge(resultProdUnitSecurity);

					if (result.IsSuccess && !resultProdUnitSecurity.Value.ProductionUnitIds.Contains(iproductionUnitId))
						result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProductionUnitIdInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.NotAllowedProductionUnit");
				}

				// Limits stay null until loaded; the two other preferences start as fresh objects
				// and are replaced by the loaded values on success.
				PreferenceLimit preferenceLimits = null;
				PreferenceBatchesManagement batchesManagement = new PreferenceBatchesManagement();
				PreferenceInputFarm preferenceInputFarm = new PreferenceInputFarm();

				//Load current specification
				Specification specification = null;
				if (result.IsSuccess)
				{
					SpecificationService service = new SpecificationService();
					// The current specification for the user's farm group supplies the Id that
					// keys every preference load and the batch schedule below.
					BusinessResult<Specification> resultSpecification = service.LoadCurrentSpecification(user.FarmGroupId);
					result.Merge(resultSpecification);

					if (result.IsSuccess)
						specification = resultSpecification.Value;
				}

				PreferenceService preferenceService = new PreferenceService();
				if (result.IsSuccess)
				{
					BusinessResult<PreferenceLimit> resultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specification.Id);
					result.Merge(resultPreferenceLimit);

					if (result.IsSuccess)
						preferenceLimits = resultPreferenceLimit.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<PreferenceAverageValue> resultPreferenceAverage = preferenceService.LoadPreferenceAverageValue(specification.Id, iproductionUnitId);
					result.Merge(resultPreferenceAverage);
				}

				if (result.IsSuccess)
				{
					BusinessResult<PreferenceBatchesManagement> resultPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specification.Id, iproductionUnitId);
					result.Merge(resultPreferenceBatchesManagement);

					if (result.IsSuccess)
						batchesManagement = resultPreferenceBatchesManagement.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<PreferenceInputFarm> resultPreferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specification.Id, farmId);
					result.Merge(resultPreferenceInputFarm);

					if (result.IsSuccess)
						preferenceInputFarm = resultPreferenceInputFarm.Value;
				}

				if (result.IsSuccess)
				{
					// The exported payload names a single production unit, carrying only its Id.
					productionUnitData.ProductionUnits = new List<ProductionUnit>();
					productionUnitData.ProductionUnits.Add(new ProductionUnit() { Id = iproductionUnitId });
				}
				
				//Split the breeding events in several lists
				List<Guid> sowIds = new List<Guid>();
				// Event ids are sorted into one list per kind so each detail loader below receives
				// only the ids it needs; batch ids go into a set so each batch is matched once.
				List<Guid> entryIds = new List<Guid>();
				List<Guid> farrowingIds = new List<Guid>();
				List<Guid> weaningIds = new List<Guid>();
				List<Guid> adoptiveWeaningIds = new List<Guid>();
				List<Guid> abortionIds = new List<Guid>();
				List<Guid> outputIds = new List<Guid>();
				HashSet<Guid> batchIds = new HashSet<Guid>();

				//Load breedings and their farrowings, weaning, and movement data
				if (result.IsSuccess)
				{
					// The date range is applied only here, to find sows; the livestock and event
					// loads that follow are keyed by these sow ids rather than by the period.
					BusinessResult<List<Guid>> resultSowLivestockIds = BreedingExportToGrowFinishDal.SearchSowIds(idomainId, iproductionUnitId, idateStart, idateEnd);
					result.Merge(resultSowLivestockIds);

					if (result.IsSuccess)
						sowIds = resultSowLivestockIds.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<Livestock>> result2 = BreedingExportToGrowFinishDal.LoadLivestocks(idomainId, iproductionUnitId, sowIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.Livestocks = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingEvent>> result2 = BreedingExportToGrowFinishDal.LoadBreedingEvents(idomainId, iproductionUnitId, sowIds);
					result.Merge(result2);

					if (result.IsSuccess)
					{
						productionUnitData.BreedingEvents = result2.Value;

						// Coverings get a covering row straight from the event's own ids instead
						// of a separate detail load. Weanings are split by nature, and kinds with
						// no case only contribute their batch id.
						foreach (BreedingEvent breedingEvent in productionUnitData.BreedingEvents)
						{
							switch ((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind))
							{
								case BreedingEventKind.Entry:
									entryIds.Add(breedingEvent.Id);
									break;
								case BreedingEventKind.Covering:
									productionUnitData.BreedingCoverings.Add(new BreedingCovering()
									{
										ProductionUnitId = breedingEvent.ProductionUnitId,
										BreedingEventId = breedingEvent.Id
									});
									break;
								case BreedingEventKind.Abortion:
									abortionIds.Add(breedingEvent.Id);
									break;
								case BreedingEventKind.Farrowing:
									farrowingIds.Add(breedingEvent.Id);
									break;
								case BreedingEventKind.Weaning:
									// Adoptive weanings get their own detail rows; partial and all
									// other weaning natures share the ordinary weaning list.
									if (((BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature)) == BreedingEventNature.AdoptiveWeaning)
										adoptiveWeaningIds.Add(breedingEvent.Id);
									else
										weaningIds.Add(breedingEvent.Id);
									break;
								case BreedingEventKind.Output:
									outputIds.Add(breedingEvent.Id);
									break;
								default:
									break;
							}

							// Batch ids are gathered from events of every kind, not only from the
							// kinds listed above.
							if (!GuidHelper.IsNullOrEmpty(breedingEvent.BatchId) && !batchIds.Contains(breedingEvent.BatchId.Value))
								batchIds.Add(breedingEvent.BatchId.Value);
						}
					}
				}

				if (result.IsSuccess)
				{
					// Each detail loader gets the unit and only the ids of its own event kind
					// collected in the loop above.
					BusinessResult<List<BreedingFarrowing>> result2 = BreedingExportToGrowFinishDal.LoadBreedingFarrowings(idomainId, iproductionUnitId, farrowingIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingFarrowings = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingWeanings(idomainId, iproductionUnitId, weaningIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingWeanings = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingAdoptiveWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingAdoptiveWeanings(idomainId, iproductionUnitId, adoptiveWeaningIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingAdoptiveWeanings = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingAbortion>> result2 = BreedingExportToGrowFinishDal.LoadBreedingAbortions(idomainId, iproductionUnitId, abortionIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingAbortions = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingOutput>> result2 = BreedingExportToGrowFinishDal.LoadBreedingOutputs(idomainId, iproductionUnitId, outputIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingOutputs = result2.Value;
				}

				if (result.IsSuccess)
				{
					//All weanings are Nursing robot weaning
					BusinessResult<List<BreedingArtificialWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingArtificialWeanings(idomainId, iproductionUnitId, idateStart, idateEnd);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingArtificialWeanings = result2.Value;
				}

				//Calculate statistics: Parity, Cover Date of the last covering, Cover Num
				if (result.IsSuccess)
				{
					// This must run after the weaning rows are loaded: it folds partial weanings
					// into the following full weaning's row and removes partial weaning events
					// from the payload, and it numbers and annotates events in place.
					result.Merge(CalculateBreedingEventsStatistics(productionUnitData, preferenceLimits));
				}

				//Load boars present in period
				if (result.IsSuccess)
				{
					// Each loaded boar contributes two entries kept in step: the boar itself and
					// its production range.
					BusinessResult<List<BoarFull>> result2 = BreedingExportToGrowFinishDal.LoadFarmBoars(idomainId, iproductionUnitId, idateStart, idateEnd);
					result.Merge(result2);

					if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result2.Value))
					{
						foreach (BoarFull boar in result2.Value)
						{
							productionUnitData.Boars.Add(boar.Boar);
							productionUnitData.BoarProductionRanges.Add(boar.ProductionRange);
						}
					}
				}

				//Load third involved in livestock origin or livestock site
				List<Third> thirds = new List<Third>();
				if (result.IsSuccess)
				{
					// Third ids come from livestock origin and birth, boar range origin and boar
					// birth; the set removes duplicates. When none are found no load happens and
					// thirds stays empty, so non-French renewal checks all come out false.
					HashSet<Guid> thirdIds = new HashSet<Guid>();

					foreach (Livestock livestock in productionUnitData.Livestocks)
					{
						if (!GuidHelper.IsNullOrEmpty(livestock.OriginThirdId) && !thirdIds.Contains(livestock.OriginThirdId.Value))
							thirdIds.Add(livestock.OriginThirdId.Value);

						if (!GuidHelper.IsNullOrEmpty(livestock.BirthThirdId) && !thirdIds.Contains(livestock.BirthThirdId.Value))
							thirdIds.Add(livestock.BirthThirdId.Value);
					}

					foreach (BoarProductionRange boar in productionUnitData.BoarProductionRanges)
					{
						if (!GuidHelper.IsNullOrEmpty(boar.OriginThirdId) && !thirdIds.Contains(boar.OriginThirdId.Value))
							thirdIds.Add(boar.OriginThirdId.Value);
					}

					foreach (Boar boar in productionUnitData.Boars)
					{
						if (!GuidHelper.IsNullOrEmpty(boar.BirthThirdId) && !thirdIds.Contains(boar.BirthThirdId.Value))
							thirdIds.Add(boar.BirthThirdId.Value);
					}

					//Load thirds
					if (!EnumerableHelper.IsNullOrEmpty(thirdIds))
					{
						BusinessResult<List<Third>> result2 = ThirdDAL.LoadThirds(idomainId, thirdIds.ToList(), ThirdPart.None);
						result.Merge(result2);

						if (result.IsSuccess)
							thirds = result2.Value;
					}
				}

				//Load batches
				if (result.IsSuccess && batchesManagement.BatchesManagementMode != BatchesManagementMode.Manual)
				{
					// Batches are only exported when batch management is not Manual, and only
					// those referenced by an exported event. Their key is the week number of the
					// batch weaning date, computed for the licence's country.
					BatchService service = new BatchService();
					BusinessResult<BatchSchedule> resultBatchSchedule = service.LoadBatchSchedule(specification.Id, iproductionUnitId, BatchPart.Batches);
					result.Merge(resultBatchSchedule);

					if (result.IsSuccess)
					{
						foreach (Lanlavik.Porc.Core.Breeding.Batches.Batch batch in resultBatchSchedule.Value.Batches)
						{
							if (batchIds.Contains(batch.Id))
							{
								Batch batchTmp = new Batch();
								batchTmp.ProductionUnitId = iproductionUnitId;
								batchTmp.Id = batch.Id;
								//Week of weaning
								batchTmp.BatchKey = PODateHelper.GetWeekNumber(batch.WeaningDate, ServiceContext.Current.InstalledLicence.Country);

								productionUnitData.Batches.Add(batchTmp);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					//Compute Renewal
					foreach (Livestock livestock in productionUnitData.Livestocks)
					{
						// Renewal depends on the unit's own site number and the identification
						// kind from the farm's input preferences.
						livestock.IsRenewal = CalculateIsRenewal(livestock.AdditionalNo, livestock.BirthThirdId, livestock.OriginThirdId, 
							productionUnit.SiteNumber, thirds, preferenceInputFarm.IdentificationKind);
					}
					
					foreach (BoarProductionRange boar in productionUnitData.BoarProductionRanges)
					{
						// A production range is matched to its boar by id; a range with no
						// matching boar keeps its IsRenewal value unchanged.
						Boar localBoar = productionUnitData.Boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, boar.BoarId));

						if (localBoar != null)
							boar.IsRenewal = CalculateIsRenewal(localBoar.AdditionalNo, localBoar.BirthThirdId, boar.OriginThirdId,
								productionUnit.SiteNumber, thirds, preferenceInputFarm.IdentificationKind);
					}
				}

				if (result.IsSuccess)
				{
					// The serializer's stream is read fully into a string and re-encoded as UTF-8
					// into a fresh MemoryStream positioned at its start, which WCF then sends as
					// the body.
					Stream streamResult = JsonHelper.Serialize(productionUnitData, new List<JavaScriptConverter> { new DateTimeJSONConverter(), new GuidJSONConverter() });
					string response = String.Empty;

					using (StreamReader responseReader = new StreamReader(streamResult))
						response = responseReader.ReadToEnd();

					return new MemoryStream(Encoding.UTF8.GetBytes(response));
				}
				else
				{
					// One violation sends its own message; several are sent as the combined
					// message text. Either way the client gets a 500 and a null body.
					Lanlavik.Data.BusinessViolationCollection violations = result.AllViolations();

					if (violations.Count == 1)
						SetResponseError(HttpStatusCode.InternalServerError, violations[0].Message);
					else
						SetResponseError(HttpStatusCode.InternalServerError, result.GetAllViolationMessages());
					
					return null;
				}
			}
			catch (Exception ex)
			{
				// Any unexpected exception, including the null or format failures noted above, is
				// turned into a 500 carrying the exception message.
				SetResponseError(HttpStatusCode.InternalServerError, ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Calcul l'indicateur de renouvellement du cheptel
		/// </summary>
		/// <param name="breeders">Reproducteurs à mettre à jour</param>
		/// <param name="currentSiteNumber">Numéro de site de l'unité de production</param>
		/// <param name="thirds">Tiers préchargés</param>
		/// <param name="identificationKind">Type d'identification des animaux</param>
		private static void CalculateIsRenewal(List<Livestock> breeders, string currentSiteNumber, List<Third> thirds,
			IdentificationKind identificationKind)
		{
			//Cas particulier pour l'identification française : le site est contenu dans l'identification
			if (identificationKind == IdentificationKind.French)
			{
				foreach (Livestock breeder in breeders)
				{
					string birthSiteNumber;
					int birthNumber;
					string breederName;

					BreederRule.DecodeFrenchIdentificationAdditionalNo(breeder.AdditionalNo, out birthSiteNumber, out birthNumber, out breederName);

					breeder.IsRenewal = POStringHelper.AreEqual(currentSiteNumber, birthSiteNumber);
				}
			}
			//Ou on cherche le site dans les tiers
			else
			{
				foreach (Livestock breeder in breeders)
				{
					Third currentThird = null;
					if (!GuidHelper.IsNullOrEmpty(breeder.OriginThirdId)) currentThird = thirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breeder.OriginThirdId));
					else if (!GuidHelper.IsNullOrEmpty(breeder.BirthThirdId)) currentThird = thirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breeder.BirthThirdId));

					breeder.IsRenewal = (currentThird != null) && POStringHelper.AreEqual(currentSiteNumber, currentThird.SiteNumber);
				}
			}
		}

		/// <summary>
		/// Calcule l'indicateur de renouvellement d'un animal
		/// </summary>
		/// <param name="additionalNo">Additionnal no - Identification de l'animal</param>
		/// <param name="birthThirdId">Birth Third identifier</param>
		/// <param name="originThirdId">Origin Third identifier</param>
		/// <param name="currentSiteNumber">Current site number of the production unit</param>
		/// <param name="thirds">List of ThirdId must be preloaded</param>
		/// <param name="identificationKind">Kind of animal identification (FR or EU)</param>
		/// <returns>if an animal is a renewal</returns>
		private static bool CalculateIsRenewal(string additionalNo, Guid? birthThirdId, Guid? originThirdId, string currentSiteNumber,
			List<Third> thirds, IdentificationKind identificationKind)
		{
			// With French identification the birth site is decoded from the animal's AdditionalNo
			// and compared to the unit's site. Otherwise the origin third wins over the birth
			// third: if an origin id is set but missing from thirds, the result is false even when
			// the birth third would match. Example: current site S, origin third with site S gives
			// true; no origin or birth id gives false.
			bool isRenouvellement = false;

			//Cas particulier pour l'identification française : le site est contenu dans l'identification
			if (identificationKind == IdentificationKind.French)
			{
				string birthSiteNumber;
				int birthNumber;
				string breederName;

				BreederRule.DecodeFrenchIdentificationAdditionalNo(additionalNo, out birthSiteNumber, out birthNumber, out breederName);

				isRenouvellement = POStringHelper.AreEqual(currentSiteNumber, birthSiteNumber);
			}
			//Ou on cherche le site dans les tiers
			else
			{
				Third currentThird = null;
				if (!GuidHelper.IsNullOrEmpty(originThirdId)) currentThird = thirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, originThirdId));
				else if (!GuidHelper.IsNullOrEmpty(birthThirdId)) currentThird = thirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, birthThirdId));

				isRenouvellement = (currentThird != null) && POStringHelper.AreEqual(currentSiteNumber, currentThird.SiteNumber);
			}

			//Result
			return isRenouvellement;
		}

		/// <summary>
		/// Calculate all the statistics regarding criterias from production unit data sorted by created date
		/// </summary>
		/// <param name="productionUnitData">Production Unit data of a breeding</param>
		/// <param name="preferenceLimit">DA Preference Limit</param>
		/// <returns>Result</returns>
		private static BusinessResult CalculateBreedingEventsStatistics(ProductionUnitData productionUnitData, PreferenceLimit preferenceLimit)
		{
			// Walks the events in list order and assumes they arrive grouped by livestock and in
			// chronological order within each animal, because all running state is reset only when
			// the livestock id changes. The returned result never receives an error; failures
			// surface as exceptions.
			BusinessResult result = new BusinessResult();

			//Current state of an animal
			bool isCovered = false;
			bool isInGestation = false;
			DateTime? lastDateOfCovercOrFarrowing = default(DateTime?);
			int currentEventNumber = 0;
			int currentLastParity = 0;
			Guid? lastBatchId = null;
			int adoptiveWeaningParity = 0;
			int currentWeaningParity = 0;

			//Event numbers
			int entryNumber = 1;
			int valorisationsNumber = 0;
			int coveringsNumber = 0;
			int abortionNumber = 1;
			int farrowingNumber = 1;
			int weaningNumber = 1;
			int adoptiveWeaningsNumber = 0;
			BreedingWeaning weaning = null;
			PhysiologicalHerd physiologicalHerd = PhysiologicalHerd.None;
			Guid currentLivestockId = Guid.Empty;

			foreach (BreedingEvent breedingEvent in productionUnitData.BreedingEvents)
			{
				// A new animal clears all covering and weaning state. The valorisation counter is
				// not in this list; it is reset by the next step instead.
				if (!GuidHelper.IsEqual(currentLivestockId, breedingEvent.LivestockId))
				{
					//Reset nos stats
					isCovered = false;
					isInGestation = false;
					lastDateOfCovercOrFarrowing = default(DateTime?);
					currentEventNumber = 0;
					currentLastParity = 0;
					lastBatchId = null;
					adoptiveWeaningParity = 0;
					currentWeaningParity = 0;
					weaning = null;
					adoptiveWeaningsNumber = 0;
					coveringsNumber = 0;
				}

				// Consecutive valorisation events are numbered 1, 2, 3; any event of another kind
				// resets the run, so the next valorisation starts again at 1.
				if (((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind)) != BreedingEventKind.ValorisationEvent) valorisationsNumber = 0;

				switch ((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind))
				{
					case BreedingEventKind.Entry:
						breedingEvent.EventNumber = entryNumber;
						break;
					case BreedingEventKind.Abortion:
						isCovered = false;
						breedingEvent.EventNumber = abortionNumber;

						// The abortion's nature is derived from the abortion itself, the next
						// event of the same animal if there is one, the last covering date and two
						// interval limits. The last covering date must be set by an earlier
						// covering of the same animal, and preferenceLimit must be loaded;
						// otherwise an exception is thrown.
						int localPos = productionUnitData.BreedingEvents.IndexOf(breedingEvent);

						Lanlavik.Porc.Core.Breeding.BreedingEvent previousBreedingEvent = new Lanlavik.Porc.Core.Breeding.BreedingEvent();
						previousBreedingEvent.EventDate = breedingEvent.EventDate;
						previousBreedingEvent.Kind = (BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind);
						previousBreedingEvent.Nature = (BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature);
						previousBreedingEvent.Parity = breedingEvent.EventParity;
						Lanlavik.Porc.Core.Breeding.BreedingEvent nextBreedingEvent = null;

						// The following event is only used when it exists and belongs to the same
						// animal; at the end of the list or at an animal change nextBreedingEvent
						// stays null.
						if (localPos < (productionUnitData.BreedingEvents.Count - 1) && GuidHelper.IsEqual(breedingEvent.LivestockId, productionUnitData.BreedingEvents[localPos + 1].LivestockId))
						{
							nextBreedingEvent = new Lanlavik.Porc.Core.Breeding.BreedingEvent();
							nextBreedingEvent.Kind = (BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(productionUnitData.BreedingEvents[localPos + 1].EventKind);
							nextBreedingEvent.Nature = (BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(productionUnitData.BreedingEvents[localPos + 1].EventNature);
							nextBreedingEvent.Parity = productionUnitData.BreedingEvents[localPos + 1].EventParity;
						}

						breedingEvent.EventNature = EnumHelper.GetDataValue<BreedingEventNature>(SowRule.GetAbortionNature(previousBreedingEvent, nextBreedingEvent, lastDateOfCovercOrFarrowing.Value,
							preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringAbortionForAdoptionIntervalMin.GetValueOrDefault()));
						break;
					case BreedingEventKind.Farrowing:
						isCovered = false;
						isInGestation = true;
						// A farrowing inherits the batch of the last covering of that animal,
						// overwriting its own BatchId.
						breedingEvent.BatchId = lastBatchId;
						breedingEvent.EventNumber = farrowingNumber;
						break;
					case BreedingEventKind.Weaning:
						if (((BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature)) == BreedingEventNature.PartialWeaning)
						{
							//Le sevrage partiel est cumulé au sevrage suivant de la même portée
							currentWeaningParity = breedingEvent.EventParity;
							// The partial weaning's row is pulled out of BreedingWeanings and held
							// in weaning so it can be added to the next full weaning of the same
							// parity instead of appearing on its own.
							weaning = productionUnitData.BreedingWeanings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id));
							if (weaning != null)
								productionUnitData.BreedingWeanings.Remove(weaning);
						}
						else
						{
							if (((BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature)) == BreedingEventNature.AdoptiveWeaning)
							{
								// Adoptive weanings are numbered within a parity: two at parity 3
								// then one at parity 4 get 1, 2, 1.
								if (adoptiveWeaningParity == breedingEvent.EventParity)
									adoptiveWeaningsNumber++;
								else
									adoptiveWeaningsNumber = 1;

								breedingEvent.EventNumber = adoptiveWeaningsNumber;
								adoptiveWeaningParity = breedingEvent.EventParity;
							}
							else
							{
								breedingEvent.EventNumber = weaningNumber;

								// Example: a partial weaning of 3 piglets weighing 20 and a full
								// weaning of 8 weighing 55 at the same parity export one weaning
								// of 11 weighing 75. Weights are nullable, so if either is null
								// the summed weight becomes null. The held partial is cleared
								// afterwards.
								if (weaning != null && currentWeaningParity == breedingEvent.EventParity)
								{
									BreedingWeaning currentWeaning = productionUnitData.BreedingWeanings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id));

									if (currentWeaning != null)
									{
										currentWeaning.WeanedBy += weaning.WeanedBy;
										currentWeaning.WeanedTotalWeight = currentWeaning.WeanedTotalWeight + weaning.WeanedTotalWeight;
									}

									weaning = null;
									currentWeaningParity = 0;
								}
							}

							isInGestation = false;
						}
						break;
					case BreedingEventKind.ValorisationEvent:
						isCovered = false;
						valorisationsNumber++;
						breedingEvent.EventNumber = valorisationsNumber;
						// A valorisation at a higher parity than the last covering clears the
						// covering snapshot, so a later entry does not report an outdated
						// covering.
						if (breedingEvent.EventParity > currentLastParity)
						{
							lastDateOfCovercOrFarrowing = default(DateTime?);
							currentLastParity = 0;
							currentEventNumber = 0;
							lastBatchId = null;
						}
						break;
					case BreedingEventKind.Covering:
						isCovered = true;
						// Coverings are numbered within a parity: coverings at parities 2, 2, 3
						// get 1, 2, 1. Each covering records its date, parity, number and batch
						// for later entry snapshots and farrowings.
						if (currentLastParity == breedingEvent.EventParity)
							coveringsNumber++;
						else
							coveringsNumber = 1;
						breedingEvent.EventNumber = coveringsNumber;
						lastDateOfCovercOrFarrowing = breedingEvent.EventDate;
						currentLastParity = breedingEvent.EventParity;
						currentEventNumber = breedingEvent.EventNumber;
						lastBatchId = breedingEvent.BatchId;
						break;
				}

				// The gestation flag set at farrowing takes precedence over the covered flag; with
				// neither set the stage is None. Non-partial weaning clears gestation, and
				// abortion, farrowing and valorisation clear covered.
				if (isInGestation)
					physiologicalHerd = PhysiologicalHerd.Female;
				else if (isCovered)
					physiologicalHerd = PhysiologicalHerd.Sow;
				else
					physiologicalHerd = PhysiologicalHerd.None;

				// Only entry events receive the snapshot of the animal's last covering and
				// physiological stage; other events are left without it.
				if (((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind)) == BreedingEventKind.Entry)
				{
					breedingEvent.LastCoveringDate = lastDateOfCovercOrFarrowing;
					breedingEvent.LastCoveringNumber = currentEventNumber;
					breedingEvent.LastCoveringParity = currentLastParity;
					breedingEvent.LastCoveringBatchId = lastBatchId;
					breedingEvent.PhysiologicalStage = EnumHelper.GetDataValue<PhysiologicalHerd>(physiologicalHerd);
				}

				currentLivestockId = breedingEvent.LivestockId;
			}

			//Retirer les sevrages partiels
			string partialWeaningNature = EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PartialWeaning);
			// Removal happens after the loop because modifying the list during the foreach would
			// throw; by then the partial weaning quantities are already folded into the following
			// full weaning.
			productionUnitData.BreedingEvents.RemoveAll(item => item.EventNature.Equals(partialWeaningNature));

			return result;
		}

		/// <summary>
		/// Décode le mot de passe encodé en Base64
		/// </summary>
		/// <param name="encodedPassword">A decrypter</param>
		/// <returns>Mot de passe décodé</returns>
		public static string DecodePassword(string encodedPassword)
		{
			// Same decoding as Authenticate applies to passwords: Base64 text to UTF-8 bytes to
			// string; malformed input throws FormatException.
			return Encoding.UTF8.GetString(Convert.FromBase64String(encodedPassword));
		}

		//Load, encode data in CSV and return a stream
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "WCF method")]
		public Stream LoadBreedingDataDravaNo(string timestamp, string synchroVersion, string clientId, string domainId, string dataSetLabel, string logon, string password, string siteNumber, string startDate, string endDate)
		{
			// Unlike the JSON operation, the unit is chosen by site number and the events are
			// selected by date range, and the answer is plain text.
			Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "BreedingExportToGrowFinishService.LoadBreedingDataDravaNo - {0} - {1} - {2} - {3}", domainId, siteNumber, startDate, endDate), TraceLevel.Info);
			InsertResponseHeaders(false);

			try
			{
				int idomainId = 0;
				Guid userId = Guid.Empty;
				POUser user = null;
				BusinessResult result = new BusinessResult();
				ProductionUnitData productionUnitData = new ProductionUnitData();
				productionUnitData.Version = Constants.BreedingExportToGrowFinishCurrentSynchroVersion.ToString(3);
				DateTime dateStart;
				DateTime dateEnd;

				// Each invalid parameter adds its own error, so several bad parameters are all
				// reported together.
				if (!DateTime.TryParse(startDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateStart))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainIdInvalid, "StartDateInvalid");
				if (!DateTime.TryParse(endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateEnd))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainIdInvalid, "EndDateInvalid");
				if (!int.TryParse(domainId, out idomainId))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DomainIdInvalid, "DomainIdInvalid");
				if (String.IsNullOrEmpty(siteNumber))
					result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProductionUnitIdInvalid, "ProductionUnitIdInvalid");

				//Authenticate client
				if (result.IsSuccess)
				{
					// Same authentication as the JSON operation, including licence and client
					// checks.
					BusinessResult<Lanlavik.Progiciel.Data.Domain.User> resultAuth = Authenticate(clientId, idomainId, dataSetLabel, logon, password);
					result.Merge(resultAuth);

					if (result.IsSuccess)
						userId = resultAuth.Value.Id;
				}

				//Check if the database needs to be updated
				if (result.IsSuccess)
				{
					BusinessResult<bool> resultNeedsUpdate = new DatabaseService().IsDatabaseNeedsUpdate();
					result.Merge(resultNeedsUpdate);

					if (result.IsSuccess && resultNeedsUpdate.Value)
						result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.DatabaseVersionInvalid, "DatabaseVersionError");
				}

				Guid farmId = Guid.Empty;
				Lanlavik.Porc.Core.Company.ProductionUnit productionUnit = null;

				//Production Unit Validation
				if (result.IsSuccess)
				{
					// The site number must identify exactly one production unit in the domain:
					// none gives MissingProductionUnit, more than one gives TooMuchProductionUnit.
					BusinessResult<List<Lanlavik.Porc.Core.Company.ProductionUnit>> resultProductionUnit = ProductionUnitDal.LoadProductionUnitsFromSiteNumber(idomainId, siteNumber, ProductionUnitPart.None);
					result.Merge(resultProductionUnit);

					if (result.IsSuccess)
					{
						if (EnumerableHelper.IsNullOrEmpty(resultProductionUnit.Value))
						{
							result.AddError(BusinessErrorKindsCore.ErrorMobility.ProductionUnitIdInvalid, "MissingProductionUnit");
						}
						else if (resultProductionUnit.Value.Count > 1)
						{
							result.AddError(BusinessErrorKindsCore.ErrorMobility.ProductionUnitIdInvalid, "TooMuchProductionUnit");
						}
						else
						{
							productionUnit = resultProductionUnit.Value[0];
							farmId = resultProductionUnit.Value[0].FarmId;
						}
					}
				}

				//Load POUser business object
				if (result.IsSuccess)
				{
					POUserService userService = new POUserService();
					BusinessResult<POUser> resultUser = userService.LoadUserByUserDirectoryId(userId);
					result.Merge(resultUser);

					if (resultUser.IsSuccess)
						user = resultUser.Value;
				}

				//Validation: production unit must be the user's portfolio if db is portfolio type
				if (result.IsSuccess)
				{
					BusinessResult<PortFolio> resultProdUnitSecurity = PortFolioDal.LoadPortFolio(idomainId, user.Id, user.UserProfiles[0].ProfileId.Value);
					result.Merge(resultProdUnitSecurity);

					// The portfolio check uses the id of the unit resolved from the site number,
					// with the same first-profile rule as the JSON operation.
					if (result.IsSuccess && !resultProdUnitSecurity.Value.ProductionUnitIds.Contains(productionUnit.Id))
						result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProductionUnitIdInvalid, "NotAllowedProductionUnit");
				}

				//Load current specification
				Specification specification = null;
				if (result.IsSuccess)
				{
					SpecificationService service = new SpecificationService();
					BusinessResult<Specification> resultSpecification = service.LoadCurrentSpecification(user.FarmGroupId);
					result.Merge(resultSpecification);

					if (result.IsSuccess)
						specification = resultSpecification.Value;
				}

				//Load preferences
				PreferenceInputFarm preferenceInputFarm = null;
				PreferenceLimit preferenceLimit = null;
				if (result.IsSuccess)
				{
					// The input-farm preference supplies the identification kind for renewal, and
					// the breeding limit supplies the maximum piglet weaning age used by the event
					// query.
					BusinessResult<PreferenceInputFarm> resultPreferenceInputFarm = new PreferenceService().LoadPreferenceInputFarm(specification.Id, farmId);
					result.Merge(resultPreferenceInputFarm);

					if (result.IsSuccess)
						preferenceInputFarm = resultPreferenceInputFarm.Value;
				}
				if (result.IsSuccess)
				{
					BusinessResult<PreferenceLimit> resultPreferenceLimit = new PreferenceService().LoadPreferenceBreedingLimit(specification.Id);
					result.Merge(resultPreferenceLimit);

					if (result.IsSuccess)
						preferenceLimit = resultPreferenceLimit.Value;
				}

				//Split the breeding events in several lists
				HashSet<Guid> livestockIds = new HashSet<Guid>();
				List<Guid> weaningIds = new List<Guid>();
				List<Guid> adoptiveWeaningIds = new List<Guid>();
				List<Guid> outputIds = new List<Guid>();
				HashSet<Guid> batchIds = new HashSet<Guid>();

				//Load breedings and their weaning, and outputs data
				if (result.IsSuccess)
				{
					// Events are selected by unit, date range and maximum weaning age; an unset
					// age becomes 0 through GetValueOrDefault.
					BusinessResult<List<BreedingEvent>> result2 = BreedingExportToGrowFinishDal.LoadBreedingEventsDravaNo(idomainId, productionUnit.Id, dateStart, dateEnd, preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
					result.Merge(result2);

					if (result.IsSuccess)
					{
						productionUnitData.BreedingEvents = result2.Value;

						// Holds the most recent partial weaning. A following solo weaning of the
						// same animal and parity also adds that partial's id, so its weaning row
						// is loaded. A partial with no matching solo weaning never has its id
						// added, so GenerateCsvData finds no row and writes nothing for it. Only a
						// solo weaning clears it.
						BreedingEvent previousBreedingEvent = null;

						foreach (BreedingEvent breedingEvent in productionUnitData.BreedingEvents)
						{
							switch ((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind))
							{
								case BreedingEventKind.Weaning:
									switch ((BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature))
									{
										case BreedingEventNature.AdoptiveWeaning:
											adoptiveWeaningIds.Add(breedingEvent.Id);
											break;
										case BreedingEventNature.PartialWeaning:
											previousBreedingEvent = breedingEvent;
											break;
										case BreedingEventNature.SoloWeaning:
											weaningIds.Add(breedingEvent.Id);
											if (previousBreedingEvent != null && GuidHelper.IsEqual(previousBreedingEvent.LivestockId, breedingEvent.LivestockId) && previousBreedingEvent.EventParity == breedingEvent.EventParity)
												weaningIds.Add(previousBreedingEvent.Id);
											previousBreedingEvent = null;
											break;
										default:
											break;
									}
									break;
								case BreedingEventKind.Output:
									outputIds.Add(breedingEvent.Id);
									break;
							}

							// Livestock ids are taken from every event so the load below covers
							// every animal that appears in the CSV.
							if (!livestockIds.Contains(breedingEvent.LivestockId))
								livestockIds.Add(breedingEvent.LivestockId);

							if (!GuidHelper.IsNullOrEmpty(breedingEvent.BatchId) && !batchIds.Contains(breedingEvent.BatchId.Value))
								batchIds.Add(breedingEvent.BatchId.Value);
						}
					}
				}

				if (result.IsSuccess)
				{
					// Livestock are loaded by the ids seen in the events, not from a separate sow
					// search as in the JSON operation.
					BusinessResult<List<Livestock>> result2 = BreedingExportToGrowFinishDal.LoadLivestocks(idomainId, productionUnit.Id, livestockIds.ToList());
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.Livestocks = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingWeanings(idomainId, productionUnit.Id, weaningIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingWeanings = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingAdoptiveWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingAdoptiveWeanings(idomainId, productionUnit.Id, adoptiveWeaningIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingAdoptiveWeanings = result2.Value;
				}

				if (result.IsSuccess)
				{
					BusinessResult<List<BreedingOutput>> result2 = BreedingExportToGrowFinishDal.LoadBreedingOutputs(idomainId, productionUnit.Id, outputIds);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingOutputs = result2.Value;
				}

				if (result.IsSuccess)
				{
					//All weanings are Nursing robot weaning
					BusinessResult<List<BreedingArtificialWeaning>> result2 = BreedingExportToGrowFinishDal.LoadBreedingArtificialWeanings(idomainId, productionUnit.Id, dateStart, dateEnd);
					result.Merge(result2);

					if (result.IsSuccess)
						productionUnitData.BreedingArtificialWeanings = result2.Value;
				}

				//Nursing robot
				List<NursingRobot> nursingRobots = new List<NursingRobot>();
				if (result.IsSuccess)
				{
					// Nursing robots of the unit are loaded so each artificial weaning row can
					// show its robot's code.
					BusinessResult<List<NursingRobot>> result2 = NursingRobotDal.LoadNursingRobots(idomainId, productionUnit.Id);
					result.Merge(result2);

					if (result.IsSuccess)
						nursingRobots = result2.Value;
				}

				//Load third involved in livestock origin
				List<Third> thirds = new List<Third>();
				if (result.IsSuccess)
				{
					// Only livestock origin and birth thirds are gathered here; no boars are
					// loaded in this operation.
					HashSet<Guid> thirdIds = new HashSet<Guid>();

					foreach (Livestock livestock in productionUnitData.Livestocks)
					{
						if (!GuidHelper.IsNullOrEmpty(livestock.OriginThirdId) && !thirdIds.Contains(livestock.OriginThirdId.Value))
							thirdIds.Add(livestock.OriginThirdId.Value);

						if (!GuidHelper.IsNullOrEmpty(livestock.BirthThirdId) && !thirdIds.Contains(livestock.BirthThirdId.Value))
							thirdIds.Add(livestock.BirthThirdId.Value);
					}

					//Load thirds
					if (!EnumerableHelper.IsNullOrEmpty(thirdIds))
					{
						BusinessResult<List<Third>> result2 = ThirdDAL.LoadThirds(idomainId, thirdIds.ToList(), ThirdPart.None);
						result.Merge(result2);

						if (result.IsSuccess)
							thirds = result2.Value;
					}
				}

				//Load Batches
				if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(batchIds))
				{
					// Batches are loaded whenever an event references one, whatever the batch
					// management mode; the exported key is the batch name rather than a week
					// number.
					BatchService service = new BatchService();
					BusinessResult<BatchSchedule> resultBatchSchedule = service.LoadBatchSchedule(specification.Id, productionUnit.Id, BatchPart.Batches);
					result.Merge(resultBatchSchedule);

					if (result.IsSuccess)
					{
						foreach (Lanlavik.Porc.Core.Breeding.Batches.Batch batch in resultBatchSchedule.Value.Batches)
						{
							if (batchIds.Contains(batch.Id))
							{
								Batch batchTmp = new Batch();
								batchTmp.ProductionUnitId = productionUnit.Id;
								batchTmp.Id = batch.Id;
								batchTmp.BatchKey = batch.Name;
								productionUnitData.Batches.Add(batchTmp);
							}
						}
					}
				}
                 
				if (result.IsSuccess)
				{
					//Compute Renewal
					foreach (Livestock livestock in productionUnitData.Livestocks)
					{
						// Renewal flags must be set before GenerateCsvData, which writes them in
						// entry rows.
						livestock.IsRenewal = CalculateIsRenewal(livestock.AdditionalNo, livestock.BirthThirdId, livestock.OriginThirdId,
							productionUnit.SiteNumber, thirds, preferenceInputFarm.IdentificationKind);
					}

					// Returned as UTF-8 bytes in a MemoryStream positioned at its start.
					string responseData = GenerateCsvData(productionUnitData, nursingRobots);

					return new MemoryStream(Encoding.UTF8.GetBytes(responseData));
				}
				else
				{
					Lanlavik.Data.BusinessViolationCollection violations = result.AllViolations();

					if (violations.Count == 1)
						SetResponseError(HttpStatusCode.InternalServerError, violations[0].Message);
					else
						SetResponseError(HttpStatusCode.InternalServerError, result.GetAllViolationMessages());

					return null;
				}
			}
			catch (Exception ex)
			{
				SetResponseError(HttpStatusCode.InternalServerError, ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Generate a CSV data from an object production unit data
		/// </summary>
		/// <param name="productionUnitData">Production Unit Data object</param>
		/// <param name="nursingRobots">Nursing robot list</param>
		/// <returns>CSV content</returns>
		private static string GenerateCsvData(ProductionUnitData productionUnitData, List<NursingRobot> nursingRobots)
		{
			// Writes one line per entry, weaning or output event, in event order; other kinds add
			// nothing. Artificial weaning lines follow after all events. Each related row is found
			// by a linear search on its id.
			StringBuilder sb = new StringBuilder();

			foreach (BreedingEvent breedingEvent in productionUnitData.BreedingEvents)
			{
				switch ((BreedingEventKind)EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind))
				{
					case BreedingEventKind.Entry:
						// The livestock lookup must succeed; AddEntryCSV reads its fields without
						// a null check.
						AddEntryCSV(breedingEvent, productionUnitData.Livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId)), sb);
						break;
					case BreedingEventKind.Weaning:
						BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(breedingEvent.EventNature);
						switch (nature)
						{
							case BreedingEventNature.AdoptiveWeaning:
								AddAdoptiveWeaningCSV(breedingEvent, productionUnitData.BreedingAdoptiveWeanings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id)),
									productionUnitData.Livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId)),
									productionUnitData.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.BatchId)), sb);
								break;
							case BreedingEventNature.PartialWeaning:
								// A partial weaning is only written when its weaning row was
								// loaded, which happens only when a matching solo weaning pulled
								// its id in.
								BreedingWeaning weaning = productionUnitData.BreedingWeanings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id));
								if (weaning != null)
								{
									//Find farrowing
									AddWeaningCSV(breedingEvent,
										productionUnitData.BreedingEvents.FirstOrDefault(item => GuidHelper.IsEqual(breedingEvent.LivestockId, item.LivestockId) && breedingEvent.EventParity == item.EventParity && ((BreedingEventKind) EnumHelper.GetValueOfEnum<BreedingEventKind>(item.EventKind)) == BreedingEventKind.Farrowing),
										weaning,
										productionUnitData.Livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId)),
										productionUnitData.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.BatchId)), sb);
								}
								break;
							// The farrowing is the first farrowing event of the same animal and
							// parity among the loaded events; if none was loaded the age field
							// stays blank.
							case BreedingEventNature.SoloWeaning:
								//Find farrowing
								AddWeaningCSV(breedingEvent,
									productionUnitData.BreedingEvents.FirstOrDefault(item => GuidHelper.IsEqual(breedingEvent.LivestockId, item.LivestockId) && breedingEvent.EventParity == item.EventParity && ((BreedingEventKind) EnumHelper.GetValueOfEnum<BreedingEventKind>(item.EventKind)) == BreedingEventKind.Farrowing),
									productionUnitData.BreedingWeanings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id)),
									productionUnitData.Livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId)),
									productionUnitData.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.BatchId)), sb);
								break;
							default:
								break;
						}
						break;
					case BreedingEventKind.Output:
						AddOutputCSV(breedingEvent, productionUnitData.BreedingOutputs.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id)),
							productionUnitData.Livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId)), sb);
						break;
				}
			}

			//All weanings are Nursing robot weaning
			foreach (BreedingArtificialWeaning weaning in productionUnitData.BreedingArtificialWeanings)
			{
				// Robot and batch are looked up by id; a missing robot would fail in
				// AddArtificialWeaningCSV, a missing batch leaves the batch field blank.
				AddArtificialWeaningCSV(weaning, nursingRobots.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, weaning.NursingRobotId)),
					productionUnitData.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, weaning.BatchId)), sb);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Add an event of type Entry in a CSV string
		/// </summary>
		/// <param name="breedingEvent">Breeding Event to add in the CSV</param>
		/// <param name="livestock">Livestock associated to this event</param>
		/// <param name="sb">StringBuilder containing the current CSV data</param>
		private static void AddEntryCSV(BreedingEvent breedingEvent, Livestock livestock, StringBuilder sb)
		{
			//Type d'enregistrement (Constante)
			sb.Append(breedingEvent.EventKind);
			//Numéro
			sb.Append(",");
			// Fields are event kind, number, sex, date, age in days, a constant 1, renewal flag
			// and entry weight, followed by a trailing comma.
			sb.Append(livestock.AdditionalNo);
			//Sexe
			sb.Append(",");
			sb.Append(livestock.Sex);
			//Date
			sb.Append(",");
			sb.Append(breedingEvent.EventDate.ToString("yyyy-MM-dd"));
			//Age
			sb.Append(",");
			// Age is whole days from birth to event: an event 200 days and some hours after birth
			// gives 200.
			sb.Append(breedingEvent.EventDate.Subtract(livestock.BirthDate).Days);
			//No de span (constante = 1)
			sb.Append(",1,");
			//Indicateur de renouvellement
			sb.Append(livestock.IsRenewal ? "1" : "0");
			//Poids d'entrée
			sb.Append(",");
			// Weight is multiplied by 100 and rounded to an integer with no separator, so 105.456
			// becomes 10546; an unknown weight leaves the field empty.
			if (livestock.EntryWeight.HasValue)
				sb.Append(String.Format("{0:#0}", livestock.EntryWeight.Value * 100));

			sb.Append(",");
			sb.AppendLine();
		}

		/// <summary>
		/// Add an event of type Output in a CSV string
		/// </summary>
		/// <param name="breedingEvent">Breeding Event to add in the CSV</param>
		/// <param name="output">Output associated to this event</param>
		/// <param name="livestock">Livestock associated</param>
		/// <param name="sb">StringBuilder containing the current CSV data</param>
		private static void AddOutputCSV(BreedingEvent breedingEvent, BreedingOutput output, Livestock livestock, StringBuilder sb)
		{
			//Type d'enregistrement (Constante)
			sb.Append(breedingEvent.EventKind);
			//Numéro
			sb.Append(",");
			// Same leading fields as an entry row, then the leaving reason id and output weight.
			// The output row must have been loaded, since output is dereferenced without a check.
			sb.Append(livestock.AdditionalNo);
			//Sexe
			sb.Append(",");
			sb.Append(livestock.Sex);
			//Date
			sb.Append(",");
			sb.Append(breedingEvent.EventDate.ToString("yyyy-MM-dd"));
			//Age
			sb.Append(",");
			sb.Append(breedingEvent.EventDate.Subtract(livestock.BirthDate).Days);
			//No de span (constante = 1)
			sb.Append(",1,");
			//Motif de sortie
			sb.Append(output.LeavingReasonId);
			//Poids de sortie
			sb.Append(",");
			// Uses the same times-100 rounding as entry weight, and an empty field when unknown.
			if (output.OutputWeight.HasValue)
				sb.Append(String.Format("{0:#0}", output.OutputWeight.Value * 100));

			sb.Append(",");
			sb.AppendLine();
		}

		/// <summary>
		/// Add an event of type Weaning in a CSV string
		/// </summary>
		/// <param name="breedingEvent">Breeding Event to add in the CSV</param>
		/// <param name="farrowing">Farrowing</param>
		/// <param name="weaning">Weaning</param>
		/// <param name="livestock">Livestock associated</param>
		/// <param name="batch">Batch associated</param>
		/// <param name="sb">StringBuilder containing the current CSV data</param>
		private static void AddWeaningCSV(BreedingEvent breedingEvent, BreedingEvent farrowing, BreedingWeaning weaning, Livestock livestock, 
			Batch batch, StringBuilder sb)
		{
			//Type d'enregistrement (Constante)
			sb.Append(breedingEvent.EventKind);
			//Numéro
			sb.Append(",");
			// Fields are kind, number, sex, date, age, weaned count, nature, weight and batch key;
			// unlike entry and output rows there is no trailing comma.
			sb.Append(livestock.AdditionalNo);
			//Sexe
			sb.Append(",");
			sb.Append(livestock.Sex);
			//Date
			sb.Append(",");
			sb.Append(breedingEvent.EventDate.ToString("yyyy-MM-dd"));
			//Age
			sb.Append(",");
			// Age here is days since farrowing: a farrowing then a weaning 28 days later gives 28;
			// with no farrowing found the field is empty.
			if (farrowing != null)
				sb.Append(breedingEvent.EventDate.Subtract(farrowing.EventDate).Days);
			//Effectif sevré
			sb.Append(",");
			// weaning must be non-null; for solo weanings this is the row loaded by event id.
			sb.Append(weaning.WeanedBy);
			//Nature du sevrage
			sb.Append(",");
			sb.Append(breedingEvent.EventNature);
			//Poids sevré
			sb.Append(",");
			// Weight is written times 100 and rounded to an integer; a null weight leaves the
			// field empty.
			if (weaning.WeanedTotalWeight.HasValue)
				sb.Append(String.Format("{0:#0}", weaning.WeanedTotalWeight.Value * 100));

			//Numéro de lot
			sb.Append(",");
			if (batch != null)
				sb.Append(batch.BatchKey);

			sb.AppendLine();
		}

		/// <summary>
		/// Add an event of type AdoptiveWeaning in a CSV string
		/// </summary>
		/// <param name="breedingEvent">Breeding Event to add in the CSV</param>
		/// <param name="weaning">AdoptiveWeaning</param>
		/// <param name="livestock">Livestock associated</param>
		/// <param name="batch">Batch associated</param>
		/// <param name="sb">StringBuilder containing the current CSV data</param>
		private static void AddAdoptiveWeaningCSV(BreedingEvent breedingEvent, BreedingAdoptiveWeaning weaning, Livestock livestock, Batch batch, StringBuilder sb)
		{
			//Type d'enregistrement (Constante)
			sb.Append(breedingEvent.EventKind);
			//Numéro
			sb.Append(",");
			// Same layout as an ordinary weaning row, but the age comes from the row's average age
			// instead of the farrowing date, since no farrowing is looked up here.
			sb.Append(livestock.AdditionalNo);
			//Sexe
			sb.Append(",");
			sb.Append(livestock.Sex);
			//Date
			sb.Append(",");
			sb.Append(breedingEvent.EventDate.ToString("yyyy-MM-dd"));
			//Age
			sb.Append(",");
			// An unknown average age leaves the age field empty.
			if (weaning.WeanedAverageAge.HasValue)
				sb.Append(weaning.WeanedAverageAge.Value);
			//Effectif sevré
			sb.Append(",");
			sb.Append(weaning.WeanedBy);
			//Nature du sevrage
			sb.Append(",");
			sb.Append(breedingEvent.EventNature);
			//Poids sevré
			sb.Append(",");
			if (weaning.WeanedTotalWeight.HasValue)
				sb.Append(String.Format("{0:#0}", weaning.WeanedTotalWeight.Value * 100));

			//Numéro de lot
			sb.Append(",");
			// Batch key is empty when the event has no batch or its batch was not loaded.
			if (batch != null)
				sb.Append(batch.BatchKey);

			sb.AppendLine();
		}

		/// <summary>
		/// Add an event of type ArtificialWeaning in a CSV string
		/// </summary>
		/// <param name="weaning">Artificial Weaning</param>
		/// <param name="nursingRobot">NursingRobot taking care of the weaning</param>
		/// <param name="batch">Batch associated</param>
		/// <param name="sb">StringBuilder containing the current CSV data</param>
		private static void AddArtificialWeaningCSV(BreedingArtificialWeaning weaning, NursingRobot nursingRobot, Batch batch, StringBuilder sb)
		{
			//Type d'enregistrement (Constante)
			sb.Append("M,");
			//Numéro
			sb.Append(nursingRobot.Code);
			//Sexe
			sb.Append(",,");
			//Date
			sb.Append(weaning.WeaningDate.ToString("yyyy-MM-dd"));
			//Age
			sb.Append(",");
			// Row layout: constant letter M, robot code in the number field, empty sex, weaning
			// date, average age, weaned count, constant nature letter A, weight times 100, then
			// batch key. nursingRobot must be non-null.
			sb.Append(weaning.WeanedAverageAge);
			//Effectif sevré
			sb.Append(",");
			// The weight field follows the nature letter directly because the separator after A is
			// written with it.
			sb.Append(weaning.WeanedBy);
			//Nature du sevrage
			sb.Append(",A,");
			//Poids sevré
			if (weaning.WeanedTotalWeight.HasValue)
				sb.Append(String.Format("{0:#0}", weaning.WeanedTotalWeight.Value * 100));

			//Numéro de lot
			sb.Append(",");
			// Batch key is blank when the artificial weaning has no loaded batch.
			if (batch != null)
				sb.Append(batch.BatchKey);

			sb.AppendLine();
		}
	}
}
