/*
 * Answers a mobile device's initialisation request with one JSON stream holding the data of one
 * production unit. After validation, authentication, a schema check and unit and portfolio checks,
 * it loads the specification, preferences, livestock, breeding events, boars and reference lists,
 * and stamps the event details with the requested unit. Every step merges into one shared
 * BusinessResult and runs only while that result is successful, so the first failure skips the
 * rest. Earlier steps build ids and maps that later steps read, so their order matters. Violations
 * give a 400 response and exceptions a 500, both with a null body.
 */
#define CODE_ANALYSIS

#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.JSON;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Web;  

#endregion

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService
    {
        // PCOM-7008 : c'est la méthode appelée par les clients mobiles pour envoyer une demande d'initialisation du smart phone.
        //               les informations sont fournies en mode Url (pas de data en post).
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Stream ReceiveDataFromServer(string timestamp, string mobileSynchroVersion, string clientId, string domainId
                                                , string dataSetLabel, string logon, string password, string taskQueueId, string productionUnitId)
        {
            // on trace
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "MobileSyncService.ReceiveDataFromServer - {0} - {1} - {2} - {3}", clientId, domainId, dataSetLabel, logon), TraceLevel.Info);

            // on controle les paramètres et on effectue l'authentification si Ok.
            InsertResponseHeaders();

            // Today's date is read once, so every date-based load in this long request uses the
            // same day even if the run crosses midnight.
            DateTime SystemToday = DateTime.Today;

            // Anything thrown inside this block skips every remaining step and ends in the catch
            // below with a 500 status, not the 400 used for business violations. That includes a
            // KeyNotFoundException from one of the dictionary lookups.
            try
            {
                // Stays 0 when domainId does not parse. The error recorded below then keeps every
                // step that reads it from running.
                int iDomainId = 0;
                // Stays Guid.Empty when productionUnitId does not parse. Once the checks pass,
                // this one id keys every per-unit map. It is also written as ProductionUnitId on
                // the events, coverings, covering boars and each event detail list.
                Guid productionUnitGuid = Guid.Empty;
                Guid userGuid = Guid.Empty;
                // Kept after the production unit load so the unit record can be found again when
                // breeder numbers are loaded near the end.
                List<Company.ProductionUnit> productionUnitlst = new List<Company.ProductionUnit>();
                // Stays null unless the user load succeeds. The portfolio and specification steps
                // dereference it only while the shared result is successful, and that requires the
                // user load to have succeeded.
                POUser user = null;
                // Collects the violations of every step. Merging a failed result into it makes
                // IsSuccess false, which is the gate every later block tests.
                BusinessResult businessResult = new BusinessResult();
                // The reply carries the server's mobile synchronisation version, so the device can
                // compare it with its own.
                MobileProductionUnitData productionUnitData = new MobileProductionUnitData() { Version = ConfigDeployment.ApplicationInformations.MobileSynchroVersion };
                // Reassigned to the matching mobile unit for each id in the breeding rules loop.
                // Its starting value is not read there.
                MobileProductionUnit productionUnit = new MobileProductionUnit();

                // Both parameters are checked before returning, so a request with two bad values
                // reports both errors together.
                if (!int.TryParse(domainId, out iDomainId))
                {
                    // The raw string goes with the error, so the message can show the value that
                    // failed to parse.
                    businessResult.AddError(ErrorMobility.DomainIdInvalid, "Core.Mobility.Errors.DomainIdInvalid", domainId);
                }

                if (!Guid.TryParse(productionUnitId, out productionUnitGuid))
                {
                    // The same error kind is reused below for a unit that is missing or outside
                    // the portfolio. Only the message key tells these cases apart.
                    businessResult.AddError(ErrorMobility.ProductionUnitIdInvalid, "Core.Mobility.Errors.ProductionUnitIdInvalid", productionUnitId);
                }
                    
                // Authentication is only attempted once the identifiers have parsed.
                if (businessResult.IsSuccess)
                {
                    // Authentication uses the parsed domain id with the client id, data set label,
                    // logon and password. Its violations are merged so they reach the response.
                    BusinessResult<Progiciel.Data.Domain.User> resAuthentication = Authenticate(clientId, iDomainId, dataSetLabel, logon, password, true);
                    businessResult.Merge(resAuthentication);
                    if (businessResult.IsSuccess)
                    {
                        // The authenticated directory user's Id is used only to find the
                        // application user. The application user's own Id, not this one, is passed
                        // to the portfolio load.
                        userGuid = resAuthentication.Value.Id;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // An outdated database schema refuses the initialisation with a dedicated
                    // error instead of sending data.
                    BusinessResult<bool> busResultCheckIfDatabaseNeedsUpdate = new DatabaseService().IsDatabaseNeedsUpdate();
                    // Merging the check's own result means a failure to run the check also stops
                    // the request, not only a positive answer.
                    businessResult.Merge(busResultCheckIfDatabaseNeedsUpdate);
                    if (businessResult.IsSuccess && busResultCheckIfDatabaseNeedsUpdate.Value)
                    {
                        // Reached only when the check ran successfully and returned true.
                        businessResult.AddError(ErrorMobility.DatabaseVersionInvalid, "DatabaseVersionError");
                    }
                }

                // One service instance serves every preference load below: specification, limits,
                // farm, unit input, average values and batch management.
                PreferenceService preferenceService = new PreferenceService();

                // Holds only the requested unit, so each per-unit loop and per-unit dictionary
                // below works with exactly one entry, even though the code is written over a list.
                List<Guid> productionUnitIds = new List<Guid> { productionUnitGuid };

                // Maps each loaded unit's id to its farm id. Farm preferences, centre boars, the
                // boar numbering and several reference-list loads read it.
                Dictionary<Guid, Guid> productionUnitFarm = new Dictionary<Guid, Guid>();

                if (businessResult.IsSuccess)
                {
                    // Loads the unit records for the requested ids within the authenticated
                    // domain.
                    BusinessResult<List<Company.ProductionUnit>> busResLoadProductionUnitlst = ProductionUnitDal.LoadProductionUnitsFromIds(iDomainId, productionUnitIds, ProductionUnitPart.None);
                    businessResult.Merge(busResLoadProductionUnitlst);
                    if (businessResult.IsSuccess)
                    {
                        productionUnitlst = busResLoadProductionUnitlst.Value;
                        foreach (var productionUnitListItem in busResLoadProductionUnitlst.Value)
                        {
                            // Dictionary.Add throws on a repeated id, which would end in the 500
                            // branch rather than as a business error.
                            productionUnitFarm.Add(productionUnitListItem.Id, productionUnitListItem.FarmId);
                        }
                    }
                }

                // A production unit id that parsed but matches no loaded unit is reported as
                // missing. Later steps index productionUnitFarm by this id.
                if (businessResult.IsSuccess && !productionUnitFarm.ContainsKey(productionUnitGuid))
                {
                    // Also reached when the load succeeded but returned an empty list, because the
                    // map then has no key at all.
                    businessResult.AddError(ErrorMobility.ProductionUnitIdInvalid, "MissingProductionUnit");
                }

                if (businessResult.IsSuccess)
                {
                    POUserService userService = new POUserService();
                    // The application user is found through the directory user's id obtained from
                    // authentication.
                    BusinessResult<POUser> busResLoadUserByUserDirectoryId = userService.LoadUserByUserDirectoryId(userGuid);

                    businessResult.Merge(busResLoadUserByUserDirectoryId);
                    // The shared result was successful before this merge, so testing the load's
                    // own result here gives the same answer as testing businessResult.
                    if (busResLoadUserByUserDirectoryId.IsSuccess)
                    {
                        user = busResLoadUserByUserDirectoryId.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // The portfolio is loaded with the user's first profile only. The requested
                    // unit must be in that portfolio, or access is refused.
                    BusinessResult<PortFolio> loadPortFolioResult = PortFolioDal.LoadPortFolio(iDomainId, user.Id, user.UserProfiles[0].ProfileId.Value);
                    // A portfolio that fails to load stops the request before the membership test
                    // reads its Value.
                    businessResult.Merge(loadPortFolioResult);

                    // A unit that exists in the domain but is not among the portfolio's
                    // ProductionUnitIds reaches this error. The existence check above has already
                    // passed at this point.
                    if (businessResult.IsSuccess && (loadPortFolioResult.Value.ProductionUnitIds.Contains(productionUnitGuid) == false))
                    {
                        businessResult.AddError(ErrorMobility.ProductionUnitIdInvalid, "NotAllowedProductionUnit");
                    }
                }

                // Récupération des langues installées
                List<System.Globalization.CultureInfo> cultureInstalled = GetInstalledCultures();
                // Loaded from the current specification below. It is read later by the next-event
                // expressions, the breeding rules, the boar age minimum, the statistics step and
                // the batch load.
                PreferenceLimit preferenceLimit = null;
                PreferenceSpecification prefSpec = null;
                // Keyed by farm id and filled once per farm of the requested units. The rules step
                // and the breeder number load index it by a unit's FarmId.
                Dictionary<Guid, PreferenceInputFarm> mapPrefInputFarm = new Dictionary<Guid, PreferenceInputFarm>();
                // This map and the next two are keyed by unit id and filled together by the
                // per-unit preference loop. The breeding rules step indexes all three by the same
                // id.
                Dictionary<Guid, PreferenceInputProductionUnit> mapPrefInputPU = new Dictionary<Guid, PreferenceInputProductionUnit>();
                Dictionary<Guid, PreferenceAverageValue> mapPrefAvgValue = new Dictionary<Guid, PreferenceAverageValue>();
                Dictionary<Guid, PreferenceBatchesManagement> mapPrefBatchManag = new Dictionary<Guid, PreferenceBatchesManagement>();

                // The specification current for the user's farm group. Its Id selects every
                // preference set and is passed to the batch load and the health step.
                Specification specificationCurrent = null;

                if (businessResult.IsSuccess)
                {
                    SpecificationService specService = new SpecificationService();
                    // The farm group comes from the application user loaded above.
                    BusinessResult<Specification> busResultLoadSpec = specService.LoadCurrentSpecification(user.FarmGroupId);

                    businessResult.Merge(busResultLoadSpec);
                    if (businessResult.IsSuccess)
                    {
                        specificationCurrent = busResultLoadSpec.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // The specification preferences are passed to the breeding rules calculation
                    // and to the health step.
                    BusinessResult<PreferenceSpecification> busResultLoadPrefSpec = preferenceService.LoadPreferenceSpecification(specificationCurrent.Id);

                    businessResult.Merge(busResultLoadPrefSpec);
                    if (businessResult.IsSuccess)
                    {
                        prefSpec = busResultLoadPrefSpec.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Loaded once per specification, not per unit, and shared by every unit and by
                    // the boar loads.
                    BusinessResult<PreferenceLimit> busResultLoadPrefBreedingLimit = preferenceService.LoadPreferenceBreedingLimit(specificationCurrent.Id);

                    businessResult.Merge(busResultLoadPrefBreedingLimit);
                    if (businessResult.IsSuccess)
                    {
                        preferenceLimit = busResultLoadPrefBreedingLimit.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // One farm preference is loaded per farm of the requested units.
                    foreach (Guid farmId in productionUnitFarm.Values)
                    {
                        // Each call is keyed by specification and farm. A failure is merged before
                        // the break, so its message reaches the response.
                        BusinessResult<PreferenceInputFarm> busResultLoadPrefInputFarm = preferenceService.LoadPreferenceInputFarm(specificationCurrent.Id, farmId);
                        businessResult.Merge(busResultLoadPrefInputFarm);

                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                        // With a single requested unit there is one farm, so the map ends with one
                        // entry.
                        mapPrefInputFarm.Add(farmId, busResultLoadPrefInputFarm.Value);
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // For each unit, preferences are loaded in order: input, average values, batch
                    // management. The loop stops at the first failure, so the maps hold entries
                    // only for units that loaded completely.
                    foreach (Guid productionUnitID in productionUnitIds)
                    {
                        // The unit's farm comes from productionUnitFarm. The existence check above
                        // guarantees it holds this id.
                        BusinessResult<PreferenceInputProductionUnit> busResultLoadPrefInputPU = preferenceService.LoadPreferenceInputProductionUnit(
                            specificationCurrent.Id,
                            productionUnitFarm[productionUnitID],
                            productionUnitID);

                        businessResult.Merge(busResultLoadPrefInputPU);
                        if (businessResult.IsSuccess)
                        {
                            // Filled only on success, so a later lookup by this id finds a value
                            // only when the load worked.
                            mapPrefInputPU.Add(productionUnitID, busResultLoadPrefInputPU.Value);
                        }

                        if (businessResult.IsSuccess)
                        {
                            // Average values are keyed by specification and unit only, without the
                            // farm.
                            BusinessResult<PreferenceAverageValue> busResultLoadPrefAvgValue = preferenceService.LoadPreferenceAverageValue(specificationCurrent.Id, productionUnitID);

                            businessResult.Merge(busResultLoadPrefAvgValue);
                            if (businessResult.IsSuccess)
                            {
                                mapPrefAvgValue.Add(productionUnitID, busResultLoadPrefAvgValue.Value);
                            }
                        }

                        if (businessResult.IsSuccess)
                        {
                            // The BatchesManagementMode of this result is passed to the breeding
                            // rules calculation, and the whole map goes to the batch load.
                            BusinessResult<PreferenceBatchesManagement> busResultLoadPrefBatchManag = preferenceService.LoadPreferenceBatchesManagement(specificationCurrent.Id, productionUnitID);

                            businessResult.Merge(busResultLoadPrefBatchManag);
                            if (businessResult.IsSuccess)
                            {
                                mapPrefBatchManag.Add(productionUnitID, busResultLoadPrefBatchManag.Value);
                            }
                        }

                        if (!businessResult.IsSuccess)
                        {
                            // Stops after the first unit whose loads failed. Later units get no
                            // entries, and the failed result skips every step that would index
                            // them.
                            break;
                        }
                    }
                }

                // Starts as an empty result so the variable has a value even when the load below
                // is skipped.
                BusinessResult<List<MobileProductionUnit>> productionUnitMobileList = new BusinessResult<List<MobileProductionUnit>>();

                if (businessResult.IsSuccess)
                {
                    // The returned list becomes productionUnitData.ProductionUnits, which the
                    // rules loop searches by id.
                    productionUnitMobileList = MobileSyncDal.LoadMobileProductionUnits(iDomainId, productionUnitIds);
                    businessResult.Merge(productionUnitMobileList);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.ProductionUnits = productionUnitMobileList.Value;
                        // Built once from the installed cultures and shared by all units. It is a
                        // semicolon-separated list in the order GetInstalledCultures returns.
                        string strLanguages = string.Empty;
                        foreach (CultureInfo cultureInfoEnum in cultureInstalled)
                        {
                            // Other cultures of one language give the same code, for example fr-FR
                            // and fr-BE both give FR, so a code can appear more than once in the
                            // list.
                            string cultureCode = cultureInfoEnum.TwoLetterISOLanguageName.ToUpperInvariant();
                            // Canadian French and English keep their full culture name, while
                            // other languages keep only the two-letter code. For example, fr-FR
                            // and en-CA give "FR;EN-CA".
                            if (cultureInfoEnum.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) || cultureInfoEnum.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                                cultureCode = cultureInfoEnum.Name.ToUpperInvariant();

                            // The first code is taken alone, and each later code is appended after
                            // a semicolon, so the list has no leading separator.
                            if (string.IsNullOrEmpty(strLanguages))
                                strLanguages = cultureCode;
                            else strLanguages = strLanguages + ";" + cultureCode;
                        }

                        foreach (MobileProductionUnit prodUnitMb in productionUnitData.ProductionUnits)
                        {
                            // Every unit receives the same language list and the same electronic
                            // identification licence flag.
                            prodUnitMb.Languages = strLanguages;
                            // The licence check does not depend on the unit, so every unit gets
                            // the same flag.
                            prodUnitMb.ElectronicIdentificationManagement = LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.ElectronicIdentificationManagement);
                        }


                    }
                }



                if (businessResult.IsSuccess)
                {
                    List<MobileBreedingEventRule> breedingEventRules = new BusinessResult<List<MobileBreedingEventRule>>().Value = new List<MobileBreedingEventRule>();
                    // The rules are loaded without a domain or unit filter, then calculated for
                    // each unit in the loop below.
                    BusinessResult<List<MobileBreedingEventRule>> busResultLoadMobBreedingEvtRules = MobileSyncDal.LoadMobileBreedingEventRules();
                    businessResult.Merge(busResultLoadMobBreedingEvtRules);
                    // This tests the load's own result, so a successful load with a null Value
                    // skips the rule calculation without adding an error.
                    if (busResultLoadMobBreedingEvtRules.IsSuccess && busResultLoadMobBreedingEvtRules.Value != null)
                    {
                        // Next-event expressions are built once from the breeding limits, before
                        // the per-unit rules are calculated.
                        SetNextEventNatureExpression(busResultLoadMobBreedingEvtRules.Value, preferenceLimit);
                        foreach (Guid pUId in productionUnitIds)
                        {
                            // Finds the mobile unit with this id. Its FarmId then selects the farm
                            // preferences, and the unit itself is passed to the rules calculation.
                            productionUnit = productionUnitData.ProductionUnits.FirstOrDefault(item => item.Id.IsEqual(pUId));
                            // The three unit maps hold this id because the preference loop
                            // finished without failure. The farm map is indexed by the FarmId of
                            // the mobile unit record.
                            UpdateProductionUnitPreferencesError(productionUnit, mapPrefBatchManag[pUId],
                                preferenceLimit, mapPrefAvgValue[pUId], mapPrefInputPU[pUId], mapPrefInputFarm[productionUnit.FarmId]);

                            // Receives the shared productionUnitData with the loaded rules, the
                            // specification preferences, the limits, and this unit's batches mode,
                            // input preferences and average values.
                            CalculateBreedingEventsRulesUP(
                                productionUnitData,
                                pUId,
                                busResultLoadMobBreedingEvtRules.Value,
                                prefSpec,
                                preferenceLimit,
                                mapPrefBatchManag[pUId].BatchesManagementMode,
                                mapPrefInputPU[pUId],
                                mapPrefAvgValue[pUId],
                                productionUnit
                                );
                        }
                    }
                }

                // A unit with no recorded event keeps DateTime.MinValue, so no lower date limit
                // applies to its livestock.
                Dictionary<Guid, DateTime> dateMinByProductionUnits = new Dictionary<Guid, DateTime>();
                // Every requested unit gets an entry, so the livestock load receives a key for
                // each unit even when that unit has no event history.
                foreach (Guid productionUnit_Id in productionUnitIds)
                {
                    dateMinByProductionUnits.Add(productionUnit_Id, DateTime.MinValue);
                }

                // vérifie si des événements existent déjà, auquel cas on détermine la date minimale avec la date de l'évènement le plus récent de chaque PU
                if (businessResult.IsSuccess)
                {
                    // Returns the date of the most recent event of each unit, keyed by unit id.
                    BusinessResult<Dictionary<Guid, DateTime>> busResLoadLastEventDates = MobileSyncDal.LoadLastEventDates(iDomainId, productionUnitIds);
                    businessResult.Merge(busResLoadLastEventDates);

                    // A null or empty result leaves every unit at DateTime.MinValue.
                    if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(busResLoadLastEventDates.Value))
                    {
                        // Only units present in the result move their lower limit. The others keep
                        // DateTime.MinValue.
                        foreach (KeyValuePair<Guid, DateTime> kvpGuidDate in busResLoadLastEventDates.Value)
                        {
                            // Starts the history eight weeks (56 days) before the latest event of
                            // each unit, then moves back to the Monday of that week. For example,
                            // a latest event on a Wednesday gives the Wednesday eight weeks
                            // earlier, moved back to the Monday two days before it. The window is
                            // therefore 56 to 62 days.
                            dateMinByProductionUnits[kvpGuidDate.Key] = PODateHelper.GetFirstDayOfWeek(kvpGuidDate.Value.AddDays(-1 * 8 * 7), DayOfWeek.Monday);
                        }
                    }
                }

                // on doit envoyer les livestock liés uniquement à ces unités de production.
                var busResultLivestock = MobileSyncDal.LoadMobileLivestocks(iDomainId, dateMinByProductionUnits);

                // on doit envoyer les breedingEvents liés uniquement à ces unités de production.
                BusinessResult<List<MobileBreedingEvent>> busResultBreedingEvent = new BusinessResult<List<MobileBreedingEvent>>();
                // Each event detail result starts as an empty result, so it has a value even if
                // its load is skipped after a failure.
                BusinessResult<List<MobileBreedingCovering>> busResultBreedingCovering = new BusinessResult<List<MobileBreedingCovering>>();
                BusinessResult<List<MobileBreedingCoveringBoar>> busResultBreedingCoveringBoar = new BusinessResult<List<MobileBreedingCoveringBoar>>();
                BusinessResult<List<MobileBreedingFarrowing>> busResultBreedingFarrowing = new BusinessResult<List<MobileBreedingFarrowing>>();
                BusinessResult<List<MobileBreedingWeaning>> busResultBreedingWeaning = new BusinessResult<List<MobileBreedingWeaning>>();
                BusinessResult<List<MobileBreedingAdoptiveWeaning>> busResultBreedingAdoptiveWeaning = new BusinessResult<List<MobileBreedingAdoptiveWeaning>>();
                BusinessResult<List<MobileBreedingAbortion>> busResultBreedingAbortion = new BusinessResult<List<MobileBreedingAbortion>>();
                BusinessResult<List<MobileBreedingOutput>> busResultBreedingOutput = new BusinessResult<List<MobileBreedingOutput>>();
                BusinessResult<List<MobileBreedingEventRemarkValue>> busResultBreedingEventRemarkValue = new BusinessResult<List<MobileBreedingEventRemarkValue>>();
                BusinessResult<List<MobileBreedingEventPigletMortalityValue>> busResultBreedingEventPigletMortalityValue = new BusinessResult<List<MobileBreedingEventPigletMortalityValue>>();

                // Declared here because the farrowing ids are read again by the piglet mortality,
                // tattooing and tattoo remark loads further down.
                List<Guid> farrowingBreedingEventIds = new List<Guid>();

                List<Guid> weaningBreedingEventIds = new List<Guid>();

                // Filled once and passed to both the covering and the covering boar loads, so both
                // are keyed by the same events.
                List<Guid> coveringBreedingEventIds = new List<Guid>();

                // Also read by the piglet mortality load, together with the farrowing ids.
                List<Guid> adoptiveWeaningBreedingEventIds = new List<Guid>();

                // The livestock result is merged after the event result holders are declared, so a
                // livestock load failure stops every following step.
                businessResult.Merge(busResultLivestock);

                if (businessResult.IsSuccess)
                {
                    // This livestock list is read by the event load, the statistics step, the
                    // crossbreed ids and the breed ids.
                    productionUnitData.Livestocks = busResultLivestock.Value;
                    // Breeding Events

                    List<KeyValuePair<Guid, Guid>> mapProdUnitLivestock = productionUnitData.Livestocks
                                                                                        .Select(livestock => new KeyValuePair<Guid, Guid>(livestock.ProductionUnitId, livestock.Id))
                                                                                        .ToList();

                    // A list of pairs rather than a dictionary, since one unit has many livestock
                    // and a dictionary would allow only one entry per unit.
                    busResultBreedingEvent = MobileSyncDal.LoadMobileBreedingEvents(iDomainId, mapProdUnitLivestock);
                    businessResult.Merge(busResultBreedingEvent);
                }

                if (businessResult.IsSuccess)
                {
                    // This list is replaced again by the list the statistics step returns.
                    productionUnitData.BreedingEvents = busResultBreedingEvent.Value;
                    // Covering event ids are ordered by id. The same list is used for both the
                    // coverings and the covering boars.
                    coveringBreedingEventIds = (
                                                            from item in (
                                                                            from item in productionUnitData.BreedingEvents
                                                                            where EnumHelper.GetValueOfEnum<BreedingEventKind>(item.EventKind) == BreedingEventKind.Covering
                                                                            orderby item.Id
                                                                            select item
                                                                         ).ToList()
                                                            select item.Id
                                                        ).ToList();

                    // Loads the covering details for the ordered covering event ids.
                    busResultBreedingCovering = MobileSyncDal.LoadMobileBreedingCoverings(iDomainId, coveringBreedingEventIds);
                    businessResult.Merge(busResultBreedingCovering);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.BreedingCoverings = busResultBreedingCovering.Value;

                    // Uses the same covering id list as the coverings.
                    busResultBreedingCoveringBoar = MobileSyncDal.LoadMobileBreedingCoveringBoars(iDomainId, coveringBreedingEventIds);
                    businessResult.Merge(busResultBreedingCoveringBoar);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.BreedingCoveringBoars = busResultBreedingCoveringBoar.Value;

                    // The distinct ids of the boars named by the covering boars. Both boar loads
                    // receive them.
                    List<Guid> boarGuidIds = productionUnitData.BreedingCoveringBoars.Select(item => item.BoarId).Distinct().ToList();

                    // Collects the farm boars and the centre boar copies of every unit, each with
                    // its production range.
                    List<MobileBoarFull> farmsBoars = new List<MobileBoarFull>();


                    // On charge d'abord les verrats de centre d'insémination des exploitations connectées aux centres d'insémination.
                    var busResultCenterAIBoars = MobileSyncDal.LoadMobileCenterAIBoars(iDomainId, productionUnitFarm.Values.ToList(), boarGuidIds, preferenceLimit.BoarFirstCoveringAgeMin ?? 0, false, SystemToday);
                    // Centre boars are looked up through the farms of the requested units, with
                    // the date read at the start. The age minimum falls back to 0 when the
                    // preference has none.
                    businessResult.Merge(busResultCenterAIBoars);

                    if (businessResult.IsSuccess)
                    {
                        // On charge maintenant les verrats qui ne sont pas issus des centre d'insémination (non saisie de semence)
                        var busResultFarmBoars = MobileSyncDal.LoadMobileFarmBoars(iDomainId, productionUnitIds, boarGuidIds, preferenceLimit.BoarFirstCoveringAgeMin ?? 0, false);

                        // Farm boars are looked up by unit id rather than by farm id, and the
                        // result is keyed by unit.
                        businessResult.Merge(busResultFarmBoars);

                        if (businessResult.IsSuccess)
                        {
                            foreach (Guid boarProductionUnitId in productionUnitIds)
                            {
                                // Numbering restarts at 1 for each production unit. Farm boars
                                // take the first numbers and insemination centre boars continue
                                // from where they stop, so the Sort values of one unit never
                                // repeat.
                                int boarRange = 1;

                                // A unit with no farm boars starts centre boar numbering at 1.
                                if (busResultFarmBoars.Value.ContainsKey(boarProductionUnitId))
                                {
                                    // Padding to 20 characters right-aligns the register numbers
                                    // before sorting. Numeric-looking values then order by length
                                    // first, so "7" sorts before "12".
                                    foreach (var farmBoar in busResultFarmBoars.Value[boarProductionUnitId].OrderBy(item => item.ProductionRange.RegisterNo.PadLeft(20)))
                                    {
                                        // For example, three farm boars take Sort 1, 2 and 3, and
                                        // two centre boars of the same unit then take 4 and 5.
                                        farmBoar.ProductionRange.Sort = boarRange;
                                        boarRange++;
                                        farmsBoars.Add(farmBoar);
                                    }
                                }

                                // Centre boars are keyed by farm, not by production unit, so the
                                // farm of the unit is looked up first.
                                if (busResultCenterAIBoars.Value.ContainsKey(productionUnitFarm[boarProductionUnitId]))
                                {
                                    // A centre boar with no name is ordered by its AdditionalNo
                                    // right-aligned to 20 characters, and a named one by its name
                                    // right-aligned to 100 characters.
                                    foreach (var farmBoar in busResultCenterAIBoars.Value[productionUnitFarm[boarProductionUnitId]].OrderBy(item => (string.IsNullOrEmpty(item.Boar.Name) ? item.Boar.AdditionalNo.PadLeft(20) : item.Boar.Name.PadLeft(100))))
                                    {
                                        // The same centre boar list serves every unit of a farm.
                                        // Each unit gets its own copy, so setting ProductionUnitId
                                        // and Sort here does not overwrite the values given to
                                        // another unit.
                                        MobileBoarFull copyBoar = farmBoar.DeepCopy();
                                        // Both the boar and its range are moved to this unit, so
                                        // the copy is sent as a boar of the unit.
                                        copyBoar.Boar.ProductionUnitId = boarProductionUnitId;
                                        copyBoar.ProductionRange.ProductionUnitId = boarProductionUnitId;
                                        copyBoar.ProductionRange.Sort = boarRange;
                                        boarRange++;
                                        farmsBoars.Add(copyBoar);
                                    }
                                }
                            }

                            // A boar can appear once per unit and in several ranges. Boars are
                            // deduplicated with MobileBoarComparer, while every range is kept.
                            productionUnitData.Boars = farmsBoars.Select(item => item.Boar).Distinct(new MobileBoarComparer()).ToList();
                            // Ranges are not deduplicated, so the Sort numbers of every unit are
                            // kept.
                            productionUnitData.BoarProductionRanges = farmsBoars.Select(item => item.ProductionRange).ToList();
                        }
                    }
                }

                // on calcule les statistiques
                if (businessResult.IsSuccess)
                {
                    // Receives the livestock, events, rules, limits, coverings, covering boars and
                    // boars. The event list it returns replaces BreedingEvents.
                    BusinessResult<List<MobileBreedingEvent>> busResultCalcStats = CalculateBreedingEventsStatistics(productionUnitData.Livestocks, productionUnitData.BreedingEvents, productionUnitData.BreedingEventRules, preferenceLimit
                                                                , productionUnitData.BreedingCoverings, productionUnitData.BreedingCoveringBoars, productionUnitData.Boars);
                    businessResult.Merge(busResultCalcStats);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.BreedingEvents = busResultCalcStats.Value;

                        // Runs on the returned list before the update flags are set and the events
                        // are stamped with the unit.
                        UpdateBreedingEventsStatistics(productionUnitData.BreedingEvents);
                        // Positionner le AllowedUpdateValue
                        UpdateAllowedUpdate(productionUnitData);
                        // Affectation de la ProdUnitId à l'event.
                        // On aurait pu jouer en SQL mais on a deja les infos sur le client.
                        foreach (MobileBreedingEvent breedingEvent in productionUnitData.BreedingEvents)
                        {
                            // Every event gets the requested unit, which is the only unit in
                            // productionUnitIds.
                            breedingEvent.ProductionUnitId = productionUnitGuid;
                        }

                        // On charge les Coverings && Coveringboars que pour les events associés à un des événements de type saillie.

                        List<MobileBreedingCovering> breedingCoverings = new List<MobileBreedingCovering>(productionUnitData.BreedingCoverings.Count);

                        // Only coverings whose event is still in the list after the statistics
                        // step are sent. They are also stamped with the requested unit.
                        foreach (MobileBreedingCovering covering in productionUnitData.BreedingCoverings)
                        {
                            // covering pour un breedingEvente à envoyé au mobile
                            if (productionUnitData.BreedingEvents.Any(item => item.Id.IsEqual(covering.BreedingEventId)))
                            {
                                // Only kept coverings are stamped. Dropped coverings keep their
                                // value but are left out of the payload.
                                covering.ProductionUnitId = productionUnitGuid;
                                // BoarNumber starts at 0 and is only counted when the covering has
                                // no BoarBreedId yet. A covering that already has a breed keeps 0,
                                // and the crossbreed step relies on that value.
                                covering.BoarNumber = 0;
                                breedingCoverings.Add(covering);

                                // calcul du nombre de verrats pour chaque saillie
                                if (!covering.BoarBreedId.HasValue)
                                {
                                    // The covering boars that belong to the same event as this
                                    // covering.
                                    List<MobileBreedingCoveringBoar> coveringBoars = productionUnitData.BreedingCoveringBoars.Where(item => item.BreedingEventId.IsEqual(covering.BreedingEventId)).ToList();
                                    // For example, a covering with two boar rows gets BoarNumber
                                    // 2. A covering with no boar rows gets 0 and keeps a null
                                    // breed.
                                    covering.BoarNumber = coveringBoars.Count;

                                    if (!coveringBoars.IsNullOrEmpty())
                                    {
                                        // Starts null. The first boar with a breed sets it, and
                                        // each later boar must have the same breed.
                                        Guid? boarBreedId = null;
                                        foreach (MobileBreedingCoveringBoar coveringBoar in coveringBoars)
                                        {
                                            // récupérer la race du verrat
                                            MobileBoar boar = productionUnitData.Boars.FirstOrDefault(item => item.Id.IsEqual(coveringBoar.BoarId));
                                            // The covering gets a single boar breed only when
                                            // every boar is found and all of them share the same
                                            // known breed. A missing boar, a boar with no breed,
                                            // or a second breed clears the breed to null.
                                            if (boar == null || boar.BreedId.IsNullOrEmpty() || (!boarBreedId.IsNullOrEmpty() && !boarBreedId.IsEqual(boar.BreedId)))
                                            {
                                                // Clearing to null and then breaking means no later
                                                // boar can restore a breed.
                                                boarBreedId = null;
                                                break;
                                            }
                                            boarBreedId = boar.BreedId;
                                        }
                                        // For example, two boars of breed A give A, while A
                                        // followed by B gives null.
                                        covering.BoarBreedId = boarBreedId;
                                    }
                                }
                            }

                        }

                        // Replaces the coverings with the filtered list.
                        productionUnitData.BreedingCoverings = breedingCoverings;


                        // The capacity is the full count. The filtered list can end up shorter.
                        List<MobileBreedingCoveringBoar> breedingCoveringBoars = new List<MobileBreedingCoveringBoar>(productionUnitData.BreedingCoveringBoars.Count);

                        // Covering boars are filtered against the same event list as the
                        // coverings, so both lists stay consistent.
                        foreach (MobileBreedingCoveringBoar boar in productionUnitData.BreedingCoveringBoars)
                        {
                            // covering boar appartenant à un covering pour un breedingEvente à envoyé au mobile
                            if (productionUnitData.BreedingEvents.Any(item => item.Id.IsEqual(boar.BreedingEventId)))
                            {
                                // Stamped with the requested unit, like the coverings.
                                boar.ProductionUnitId = productionUnitGuid;
                                breedingCoveringBoars.Add(boar);
                            }
                        }

                        // Replaced only after filtering, so the loop above still reads the full
                        // list.
                        productionUnitData.BreedingCoveringBoars = breedingCoveringBoars;
                    }
                }











                // Farrowing events are taken from the list rewritten by the statistics step and
                // ordered by id.
                if (businessResult.IsSuccess)
                {
                    //RECUP DES LISTES D'EVENEMENTS FARROWINGS
                    farrowingBreedingEventIds = productionUnitData.BreedingEvents
                                                            .Where(item => item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Farrowing))
                                                            .OrderBy(item => item.Id)
                                                            .Select(item => item.Id).ToList();

                    // The result is assigned and merged in one step. The next block reads its
                    // Value only when the merge left the overall result successful.
                    businessResult.Merge(busResultBreedingFarrowing = MobileSyncDal.LoadMobileBreedingFarrowings(iDomainId, farrowingBreedingEventIds));
                }

                if (businessResult.IsSuccess)
                {
                    // Stamps every loaded farrowing with the requested unit before it joins the
                    // payload.
                    for (int i = 0; i < busResultBreedingFarrowing.Value.Count; i++)
                    {
                        busResultBreedingFarrowing.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingFarrowings = busResultBreedingFarrowing.Value;

                    //RECUP DES LISTES D'EVENEMENTS WEANINGS
                    weaningBreedingEventIds = productionUnitData.BreedingEvents
                                                            .Where(item => item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && item.EventNature != EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning))
                                                            .OrderBy(item => item.Id)
                                                            .Select(item => item.Id).ToList();

                    // Weanings exclude the adoptive weaning nature, which is loaded separately
                    // below.
                    businessResult.Merge(busResultBreedingWeaning = MobileSyncDal.LoadMobileBreedingWeanings(iDomainId, weaningBreedingEventIds));
                }

                if (businessResult.IsSuccess)
                {
                    // Stamps every loaded weaning with the requested unit.
                    for (int i = 0; i < busResultBreedingWeaning.Value.Count; i++)
                    {
                        busResultBreedingWeaning.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingWeanings = busResultBreedingWeaning.Value;

                    //RECUP DES LISTES D'EVENEMENTS ADOPTIVE-WEANINGS
                    adoptiveWeaningBreedingEventIds = busResultBreedingEvent.Value
                                                            .Where(item => item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && item.EventNature == EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning))
                                                            .OrderBy(item => item.Id)
                                                            .Select(item => item.Id).ToList();

                    // These adoptive weaning ids, and the abortion, output and remark ids below,
                    // come from busResultBreedingEvent.Value. That is the list as loaded, not
                    // productionUnitData.BreedingEvents as rewritten by the statistics step.
                    businessResult.Merge(busResultBreedingAdoptiveWeaning = MobileSyncDal.LoadMobileBreedingAdoptiveWeanings(iDomainId, adoptiveWeaningBreedingEventIds));
                }

                if (businessResult.IsSuccess)
                {
                    // Stamps every adoptive weaning with the requested unit.
                    for (int i = 0; i < busResultBreedingAdoptiveWeaning.Value.Count; i++)
                    {
                        busResultBreedingAdoptiveWeaning.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingAdoptiveWeanings = busResultBreedingAdoptiveWeaning.Value;

                    //RECUP DES LISTES D'EVENEMENTS ABORTIONS
                    // Liste des BreedingEvents de type 3 abortion.
                    List<Guid> abortionIds = busResultBreedingEvent.Value
                                                            .Where(item => item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Abortion))
                                                            .OrderBy(item => item.Id)
                                                            .Select(item => item.Id).ToList();

                    // Loads the abortion details for the abortion event ids.
                    businessResult.Merge(busResultBreedingAbortion = MobileSyncDal.LoadMobileBreedingAbortions(iDomainId, abortionIds));
                }

                if (businessResult.IsSuccess)
                {
                    for (int i = 0; i < busResultBreedingAbortion.Value.Count; i++)
                    {
                        busResultBreedingAbortion.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingAbortions = busResultBreedingAbortion.Value;
                    // Output events are selected the same way, by kind and ordered by id.
                    List<Guid> outputIds = busResultBreedingEvent.Value
                                                            .Where(item => item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Output))
                                                            .OrderBy(item => item.Id)
                                                            .Select(item => item.Id).ToList();

                    // Loads the output details for those ids.
                    businessResult.Merge(busResultBreedingOutput = MobileSyncDal.LoadMobileBreedingOutputs(iDomainId, outputIds));
                }

                if (businessResult.IsSuccess)
                {
                    for (int i = 0; i < busResultBreedingOutput.Value.Count; i++)
                    {
                        busResultBreedingOutput.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingOutputs = busResultBreedingOutput.Value;
                    // Remark values are requested for every loaded event, whatever its kind.
                    List<Guid> eventRemarkValueIds = busResultBreedingEvent.Value.Select(item => item.Id).ToList();
                    
                    // Loads the remark values for every id in the loaded event list.
                    businessResult.Merge(busResultBreedingEventRemarkValue = MobileSyncDal.LoadMobileBreedingEventRemarkValues(iDomainId, eventRemarkValueIds));
                }

                if (businessResult.IsSuccess)
                {
                    // Stamps each remark value with the requested unit.
                    for (int i = 0; i < busResultBreedingEventRemarkValue.Value.Count; i++)
                    {
                        busResultBreedingEventRemarkValue.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingEventRemarkValues = busResultBreedingEventRemarkValue.Value;
                }

                // The union drops an id found in both lists, so each event is requested once.
                if (businessResult.IsSuccess)
                {

                    // Mortalité des porcelets
                    businessResult.Merge(busResultBreedingEventPigletMortalityValue = MobileSyncDal.LoadMobileBreedingEventPigletMortalities(iDomainId, farrowingBreedingEventIds.Union(adoptiveWeaningBreedingEventIds).ToList()));
                }

                if (businessResult.IsSuccess)
                {
                    // Stamps each piglet mortality value with the requested unit.
                    for (int i = 0; i < busResultBreedingEventPigletMortalityValue.Value.Count; i++)
                    {
                        busResultBreedingEventPigletMortalityValue.Value[i].ProductionUnitId = productionUnitGuid;
                    }

                    productionUnitData.BreedingEventPigletMortalityValues = busResultBreedingEventPigletMortalityValue.Value;
                }

                if (businessResult.IsSuccess)
                {
                    // Pas d'historique, on ne prend que les farrowings
                    BusinessResult<List<MobileTattooing>> busResultTattooing = MobileSyncDal.LoadMobileTattooings(iDomainId, farrowingBreedingEventIds);
                    // Tattooings are loaded only for the farrowing events.
                    businessResult.Merge(busResultTattooing);

                    if (businessResult.IsSuccess)
                    {
                        // Stamps each tattooing with the requested unit.
                        for (int i = 0; i < busResultTattooing.Value.Count; i++)
                        {
                            busResultTattooing.Value[i].ProductionUnitId = productionUnitGuid;
                        }

                        productionUnitData.Tattooings = busResultTattooing.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Valeurs de remarques des truies
                    // On en a besoin qu'avec la liste des 5-farrowing events.
                    BusinessResult<List<MobileTattooingRemarkValue>> busResultTattooingRemarkValue = MobileSyncDal.LoadMobileTattooingRemarkValues(iDomainId, farrowingBreedingEventIds);
                    // Tattoo remark values use the same farrowing ids as the tattooings.
                    businessResult.Merge(busResultTattooingRemarkValue);

                    if (businessResult.IsSuccess)
                    {
                        for (int i = 0; i < busResultTattooingRemarkValue.Value.Count; i++)
                        {
                            busResultTattooingRemarkValue.Value[i].ProductionUnitId = productionUnitGuid;
                        }

                        productionUnitData.TattooingRemarkValues = busResultTattooingRemarkValue.Value;
                    }
                }


                if (businessResult.IsSuccess)
                {
                    // charge la date maxi des mises-bas avec les numéros de tatouage en fct de prod Unit
                    BusinessResult<Dictionary<Guid, DateTime>> busResultMaxFarrowDate = MobileSyncDal.LoadMaxFarrowingDateWithTattoo(iDomainId, productionUnitIds);
                    // Returns the latest farrowing date with a tattoo number for each unit, keyed
                    // by unit id.
                    businessResult.Merge(busResultMaxFarrowDate);

                    // charge les dernières valeurs de tatouage en fct de la date de la dernière MB - 13 mois
                    if (businessResult.IsSuccess)
                    {
                        Dictionary<Guid, DateTime> minTatoDateByProdUnit = new Dictionary<Guid, DateTime>();
                        // A unit with no farrowing carrying a tattoo has no key, so an empty
                        // result leaves this dictionary empty.
                        foreach (Guid key in busResultMaxFarrowDate.Value.Keys)
                        {
                            // AddMonths clamps to the end of the month, so the 31st of a month
                            // goes back to the last day of the month 13 months earlier when that
                            // month is shorter.
                            minTatoDateByProdUnit.Add(productionUnitGuid, busResultMaxFarrowDate.Value[key].AddMonths(-13));
                        }
                        // Tattoo numbers are loaded from 13 months before the latest farrowing
                        // that has a tattoo.
                        var busResultTattooingNumber = MobileSyncDal.LoadTattooingNumbers(iDomainId, minTatoDateByProdUnit);

                        // Positionner la liste retournée pour le client
                        if (businessResult.IsSuccess)
                        {
                            // The tattoo numbers start the list, and the breeder numbers are
                            // appended after them.
                            productionUnitData.DataValueLists = busResultTattooingNumber.Value;

                            // The unit record loaded at the start. Its FarmId selects the farm's
                            // identification kind.
                            Company.ProductionUnit productionUnitEntity = productionUnitlst.FirstOrDefault(item => item.Id.IsEqual(productionUnitGuid));
                            // Breeder numbers use a window of 13 months back from today, not from
                            // the last farrowing, and depend on the identification kind set for
                            // the farm.
                            busResultTattooingNumber = MobileSyncDal.LoadBreederNumbers(iDomainId, productionUnitEntity, mapPrefInputFarm[productionUnitEntity.FarmId].IdentificationKind, SystemToday.AddMonths(-13));
                            // The list now holds the tattoo numbers followed by the breeder
                            // numbers.
                            if (businessResult.IsSuccess) productionUnitData.DataValueLists.AddRange(busResultTattooingNumber.Value);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // on retourne les races des verrats de la ou des unité(s) de prod concernées, ainsi que les races des femelles et des découvertes.
                    Dictionary<Guid, List<Guid>> breedGuidsByPU = productionUnitIds.ToDictionary(puId => puId,
                                                                                                    puId => productionUnitData.BreedingCoverings.Where(item => item.CoveringTypeId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                                                .Select(item => item.CoveringTypeId.Value).Distinct().ToList());

                    // Covering types are selected per unit from the distinct CoveringTypeId values
                    // of the kept coverings, with the unit-to-farm map passed alongside.
                    BusinessResult<List<MobileCoveringType>> busResultLoadCoveringTypeFromGuids = LoadCoveringTypes(iDomainId, productionUnitFarm, breedGuidsByPU);
                    businessResult.Merge(busResultLoadCoveringTypeFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.CoveringTypes = busResultLoadCoveringTypeFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Chargement des lots
                    BusinessResult<List<MobileBatch>> busResultLoadBatch = LoadBatches(specificationCurrent.Id,
                                                                                        productionUnitData, mapPrefBatchManag, mapPrefAvgValue, preferenceLimit,
                                                                                        SystemToday);
                    // Receives the payload built so far, the batch management and average value
                    // maps, the limits, and the same date used for the boar load.
                    businessResult.Merge(busResultLoadBatch);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.Batches = busResultLoadBatch.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Culling causes depend only on the domain and the unit-to-farm map.
                    BusinessResult<List<MobileCullingCause>> busResultLoadCullingCauseFromGuids = LoadCullingCauses(iDomainId, productionUnitFarm);
                    businessResult.Merge(busResultLoadCullingCauseFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.CullingCauses = busResultLoadCullingCauseFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Breeder localisations depend only on the domain and the unit ids.
                    BusinessResult<List<MobileBreederLocalization>> busResultLoadBreederLocalizations = LoadBreederLocalizations(iDomainId, productionUnitIds);
                    businessResult.Merge(busResultLoadBreederLocalizations);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.BreederLocalizations = busResultLoadBreederLocalizations.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // on retourne les types de remarques utilisés, par production.
                    Dictionary<Guid, List<Guid>> remarkGuidsByPU = productionUnitIds.ToDictionary(puId => puId,
                                                                                                    puId =>
                                                                                                        productionUnitData.BreedingEventPigletMortalityValues.Where(item => item.PigletMortalityId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                        .Select(item => item.PigletMortalityId.Value)
                                                                                                        .Union(productionUnitData.Tattooings.Where(item => item.PigletMortalityId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                .Select(item => item.PigletMortalityId.Value))
                                                                                                        .Distinct().ToList());

                    // The piglet mortality ids of each unit come from its mortality values and
                    // tattooings, joined and deduplicated.
                    BusinessResult<List<MobilePigletMortality>> busResultLoadPigletMortalities = LoadPigletMortalities(iDomainId, productionUnitFarm, remarkGuidsByPU);
                    businessResult.Merge(busResultLoadPigletMortalities);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.PigletMortalities = busResultLoadPigletMortalities.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // on retourne les types de remarques utilisés, par production.
                    Dictionary<Guid, List<Guid>> remarkGuidsByPU = productionUnitIds.ToDictionary(puId => puId,
                                                                                                    puId =>
                                                                                                        productionUnitData.BreedingEventRemarkValues.Where(item => item.ProductionUnitId.IsEqual(puId))
                                                                                                        .Select(item => item.RemarkId)
                                                                                                        .Union(productionUnitData.TattooingRemarkValues.Where(item => item.ProductionUnitId.IsEqual(puId))
                                                                                                               .Select(item => item.RemarkId))
                                                                                                        .Distinct().ToList());

                    // Loads only the remarks used by the unit's event remark values and tattoo
                    // remark values.
                    BusinessResult<List<MobileRemark>> busResultLoadRemarksFromGuids = LoadRemarks(iDomainId, productionUnitFarm, remarkGuidsByPU);
                    businessResult.Merge(busResultLoadRemarksFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.Remarks = busResultLoadRemarksFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Récupération de la liste des RemarkListValue des Remarks utilisé
                    List<Guid> remarkGuids = productionUnitData.Remarks.Select(item => item.Id).Distinct().ToList();
                    // List values are requested only for the remarks just loaded.
                    BusinessResult<List<MobileRemarkListValue>> busResultLoadRemarkListValueFromGuids = LoadRemarkListValues(iDomainId, productionUnitFarm, remarkGuids);
                    businessResult.Merge(busResultLoadRemarkListValueFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.RemarkListValues = busResultLoadRemarkListValueFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    List<Guid> remarkGuids = productionUnitData.Remarks.Select(item => item.Id).Distinct().ToList();
                    // Categories are loaded for the same remark ids.
                    BusinessResult<List<MobileRemarksCategory>> busResultLoadRemarkCategoryFromGuids = LoadRemarksCategories(iDomainId, productionUnitFarm, remarkGuids);
                    businessResult.Merge(busResultLoadRemarkCategoryFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.RemarksCategories = busResultLoadRemarkCategoryFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Chargement croisements
                    List<Guid> livestockBreedIds = productionUnitData.Livestocks
                                                    .Where(item => item.BreedId.HasValue)
                                                    .Select(item => item.BreedId.Value).Distinct().ToList();

                    // The HashSet drops repeated breeds while boar breeds are gathered from the
                    // boars and then from the coverings.
                    HashSet<Guid> allBoarBreedIds = new HashSet<Guid>();
                    foreach (var boar in productionUnitData.Boars)
                        if (!boar.BreedId.IsNullOrEmpty()) allBoarBreedIds.Add(boar.BreedId.Value);

                    // Gestion du croisement dans les vifs & les découvertes
                    foreach (var bc in productionUnitData.BreedingCoverings)
                        if (!bc.BoarBreedId.IsNullOrEmpty() && bc.BoarNumber == 0) allBoarBreedIds.Add(bc.BoarBreedId.Value);

                    // Crossbreeds are looked up from the livestock breeds and the gathered boar
                    // breeds, per requested unit.
                    BusinessResult<List<MobileCrossBreed>> busResultLoadCrossBreedFromGuids = LoadCrossBreeds(iDomainId, productionUnitIds, livestockBreedIds, allBoarBreedIds);
                    businessResult.Merge(busResultLoadCrossBreedFromGuids);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.CrossBreeds = busResultLoadCrossBreedFromGuids.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // on charge les races des sujets dont on va envoyer les données.
                    Dictionary<Guid, List<Guid>> racesByPU = productionUnitIds.ToDictionary(puId => puId,
                                                                                            puId => productionUnitData.Livestocks.Where(item => item.BreedId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                                    .Select(item => item.BreedId.Value)
                                                                                                                    .Union(productionUnitData.Boars.Where(item => item.BreedId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                            .Select(item => item.BreedId.Value))
                                                                                                                     .Union(productionUnitData.BreedingCoverings.Where(item => item.BoarBreedId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                            .Select(item => item.BoarBreedId.Value))
                                                                                                                     .Union(productionUnitData.BreedingFarrowings.Where(item => item.ChildBreedId.HasValue && item.ProductionUnitId.IsEqual(puId))
                                                                                                                            .Select(item => item.ChildBreedId.Value))
                                                                                                                     .Union(productionUnitData.CrossBreeds.Where(item => item.ProductionUnitId.IsEqual(puId))
                                                                                                                            .Select(item => item.ChildBreedId.Value))
                                                                                                                     .Distinct().ToList());

                    // Breeds are loaded by domain and unit-to-farm map.
                    BusinessResult<List<MobileBreed>> busResultLoadBreeds = LoadBreeds(iDomainId, productionUnitFarm);
                    businessResult.Merge(busResultLoadBreeds);

                    if (businessResult.IsSuccess)
                    {
                        productionUnitData.Breeds = busResultLoadBreeds.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Leaving reasons are generated from the unit ids and installed cultures
                    // rather than loaded through MobileSyncDal, as are the next four lists.
                    productionUnitData.LeavingReasons = GenerateMobileLeavingReasons(productionUnitIds, cultureInstalled);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.UltrasonographyResults = GenerateMobileUltrasonographyResults(productionUnitIds, cultureInstalled);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.PregnancyStates = GenerateMobilePregnancyStates(productionUnitIds, cultureInstalled);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.PhysiologicalStages = GenerateMobilePhysiologicalStages(productionUnitIds, cultureInstalled);
                }

                if (businessResult.IsSuccess)
                {
                    productionUnitData.EventLabels = GenerateMobileEventLabels(productionUnitIds, cultureInstalled);
                }

                // Health data is added only when the installed licence includes the Health module.
                if (businessResult.IsSuccess && LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.Health))
                {
                    // The health step receives the domain, specification, payload, farm map,
                    // specification preferences and cultures. Its violations join the shared
                    // result and can still turn the request into a 400.
                    businessResult.Merge(
                        CompleteWithHealth(iDomainId, specificationCurrent.Id, productionUnitData, productionUnitFarm, prefSpec, cultureInstalled));

                }

                if (businessResult.IsSuccess)
                {
                    // Input messages are generated after every other list, from the complete
                    // payload.
                    productionUnitData.InputMessages = GenerateMobileInputMessage(productionUnitData, cultureInstalled);
                }


                if (businessResult.IsSuccess)
                {
                    // Dates are written through DateTimeJSONConverter so the device receives them
                    // in one fixed format.
                    Stream result = JsonHelper.Serialize(productionUnitData, new List<JavaScriptConverter> { new DateTimeJSONConverter() });

                    // The payload is copied to a file only at Info trace level. At other levels
                    // the serializer's stream is returned directly.
                    if (Trace.CurrentTraceLevel == TraceLevel.Info)
                    {
                        string contentString = string.Empty;

                        // Reading the serialized stream consumes it, and disposing the reader
                        // closes it. A fresh MemoryStream built from the same text is returned in
                        // its place.
                        using (StreamReader streamReader = new StreamReader(result))
                        {
                            // Reads the whole JSON into memory as one string.
                            contentString = streamReader.ReadToEnd();
                        }

                        // The file name has one-second resolution, so two requests in the same
                        // second write to the same file.
                        File.WriteAllText(string.Format(CultureInfo.InvariantCulture, "{0}JSON_PC_To_Mobile_{1:yy-MM-dd_HH-mm-ss}.txt", Path.GetTempPath(), DateTime.Now), contentString);

                        // The text is encoded again as UTF-8 and returned from position zero.
                        return new MemoryStream(Encoding.UTF8.GetBytes(contentString));
                    }

                    return result;


                }
                else
                {
                    // Gathers every violation merged during the request, from validation to the
                    // health step.
                    BusinessViolationCollection violations = businessResult.AllViolations();
                    // A single violation returns its own message. Several violations are joined
                    // into one combined message.
                    if(violations.Count==1)
                    {
                        // A single violation is sent with its own message and a 400 status.
                        SetResponseError(System.Net.HttpStatusCode.BadRequest, violations[0].Message);
                    }
                    else
                    {
                        // Several violations are sent as one combined message with a 400 status.
                        SetResponseError(System.Net.HttpStatusCode.BadRequest, businessResult.GetAllViolationMessages());
                    }
                }
            }
            catch(Exception ex)
            {
                // Erreur applicative techniques
                SetResponseError(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }

            // After an error status has been set, the body is null.
            return null;
        }
    }
}
