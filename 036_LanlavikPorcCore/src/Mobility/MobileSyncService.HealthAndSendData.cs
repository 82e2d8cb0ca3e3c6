/*
 * Fills the health part of the data set that a mobile device downloads, and accepts data that a
 * device uploads by queueing it as a server task. CompleteWithHealth is the entry point for the
 * download side. For each farm key it adds the health rule, units, unit factors and administration
 * routes, then appends protocols and treatments. From the treatments and protocols it gathers the
 * prescriber, product and reason ids to send, and finally stamps each livestock with its latest
 * treatment date and its treatment end date. SendDataToServer checks the uploaded JSON, the user,
 * the database version and the production unit, creates a treatment report and queues a task that
 * carries the raw JSON. It returns the task id, or sets an HTTP error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Web;
using System.Globalization;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Mobility.Health;
using Lanlavik.Porc.Core.Health;
using SendToMobile = Lanlavik.Porc.Core.Mobility.SendToMobile;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Complète les données de suivi sanitaire.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="specificationId">Id de la spécification.</param>
        /// <param name="productionUnitData">Données de synchronisation.</param>
        /// <param name="farmIds">Identifiants des élevages.</param>
        /// <param name="preferenceSpecification">Préférences spécification (en lecture seule).</param>
        /// <param name="cultures">Liste des cultures dont on veut déterminer le code langue ('fr', 'en', ..)</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CompleteWithHealth(int domainId, int specificationId, SendToMobile.MobileProductionUnitData productionUnitData,
                                                         Dictionary<Guid, Guid> farmIds, PreferenceSpecification preferenceSpecification, List<CultureInfo> cultures)
        {
            // A single result gathers every merged sub-result; each later stage runs only while it
            // is still successful, so the first failure stops all stages after it.
            BusinessResult result = new BusinessResult();
            PreferenceService preferenceService = new PreferenceService();

            // Chargement des données : préférences et libellés de suivi sanitaire.
            foreach (Guid breedingFarmId in farmIds.Keys)
            {
                // The keys of farmIds are the production unit ids; every generated health row is
                // tagged with the key it was loaded for.
                BusinessResult<PreferenceHealthProductionUnit> preferenceResult = preferenceService.LoadPreferenceHealthProductionUnit(specificationId, breedingFarmId);
                result.Merge(preferenceResult);
                // The check is cumulative: once any farm's preferences fail, later farms are still
                // loaded and merged, but nothing more is added for them.
                if (result.IsSuccess)
                {
                    // One rule per farm, built from that farm's preferences and the shared
                    // specification preferences.
                    productionUnitData.HealthRules.Add(GenerateMobileHealthRule(breedingFarmId, preferenceResult.Value, preferenceSpecification));
                    // Units, unit factors and routes are built once per culture, so a farm with
                    // two cultures gets two translated copies of each list.
                    productionUnitData.HealthUnits.AddRange(GenerateMobileHealthUnit(breedingFarmId, cultures, specificationId));
                    productionUnitData.HealthUnitFactors.AddRange(GenerateMobileHealthUnitFactor(breedingFarmId, cultures, specificationId));
                    productionUnitData.HealthAdministrationRoutes.AddRange(GenerateMobileHealthAdministrationRoute(breedingFarmId, cultures));
                }
            }

            // Chargement des protocoles.
            if (result.IsSuccess)
            {
                // A new protocol service is created for each farm; a failure for one farm keeps
                // the protocols of later farms out of the data.
                foreach (Guid breedingFarmId in farmIds.Keys)
                {
                    HealthProtocolService healthProtocolService = new HealthProtocolService();
                    var protocolsResult = healthProtocolService.LoadHealthProtocols(breedingFarmId, 100000, null);
                    result.Merge(protocolsResult);
                    if (result.IsSuccess)
                    {
                        // Fills HealthProtocols and HealthProtocolVeterinaryProducts, which the id
                        // gathering below reads, so this stage must run before it.
                        CompleteHealthProtocols(productionUnitData, breedingFarmId, protocolsResult.Value);
                    }
                }
            }

            // Chargement des libellés de soins des bandes.
            if (result.IsSuccess)
            {
                // Keys pair each livestock's production unit with its own id, taken from the
                // livestock already in the data set.
                var breedingLivestockKeys = productionUnitData.Livestocks
                                            .Select(livestock => new KeyValuePair<Guid, Guid>(livestock.ProductionUnitId, livestock.Id)).ToList();
                // The result replaces BreedingHealthTreatments, so the piglet stage below must run
                // after this one to append to it.
                var treatmentsResult = MobileSyncDal.LoadMobileBreederHealthTreatments(domainId, breedingLivestockKeys);
                result.Merge(treatmentsResult);
                if (result.IsSuccess)
                {
                    productionUnitData.BreedingHealthTreatments = treatmentsResult.Value;
                }
            }
            if (result.IsSuccess)
            {
                // Built from the same livestock list and in the same way as the keys above.
                var pigletLivestockKeys = productionUnitData.Livestocks
                                            .Select(livestock => new KeyValuePair<Guid, Guid>(livestock.ProductionUnitId, livestock.Id)).ToList();
                var pigletTreatmentsResult = MobileSyncDal.LoadMobilePigletHealthTreatments(domainId, pigletLivestockKeys);
                result.Merge(pigletTreatmentsResult);
                if (result.IsSuccess)
                {
                    // Piglet treatments join the same list as breeder treatments; the end date
                    // step below tells them apart by TreatmentNature.
                    productionUnitData.BreedingHealthTreatments.AddRange(pigletTreatmentsResult.Value);
                }
            }

            // Transposition des prescripteurs vétérinaires , produits vétérinaires et motifs d'intervention.
            // Le formulaire doit recevoir tous ceux référencés existant pour l'élevage ou toutes les bandes.
            // Désormais, on a des listes de données basées sur des sélections de domaine,
            // on charge uniquement ceux de chaque élevage (bandes, protocoles).
            Dictionary<Guid, HashSet<Guid>> veterinaryThirdIds = new Dictionary<Guid, HashSet<Guid>>();
            // Each dictionary maps a production unit id to a set of ids, so an id used by many
            // treatments or protocols is requested only once per unit.
            Dictionary<Guid, HashSet<Guid>> veterinaryProductIds = new Dictionary<Guid, HashSet<Guid>>();
            Dictionary<Guid, HashSet<Guid>> healthReasonIds = new Dictionary<Guid, HashSet<Guid>>();
            // On doit d'abord lister les traitements sanitaires des livestocks à transposer (prescripteur, produit, motif)
            if (result.IsSuccess)
            {
                // Prescriber and reason ids are optional and are skipped when null or empty; the
                // product id is always recorded.
                foreach (MobileBreedingHealthTreatment breedingTreatment in productionUnitData.BreedingHealthTreatments)
                {
                    if (!GuidHelper.IsNullOrEmpty(breedingTreatment.PrescriberThirdId))
                    {
                        if (!veterinaryThirdIds.ContainsKey(breedingTreatment.ProductionUnitId))
                        {
                            veterinaryThirdIds.Add(breedingTreatment.ProductionUnitId, new HashSet<Guid>());
                        }
                        veterinaryThirdIds[breedingTreatment.ProductionUnitId].Add(breedingTreatment.PrescriberThirdId.Value);
                    }
                    // The product set for a unit is created even when only products are
                    // referenced, so each treatment's unit gets an entry here.
                    if (!veterinaryProductIds.ContainsKey(breedingTreatment.ProductionUnitId))
                    {
                        veterinaryProductIds.Add(breedingTreatment.ProductionUnitId, new HashSet<Guid>());
                    }
                    veterinaryProductIds[breedingTreatment.ProductionUnitId].Add(breedingTreatment.VeterinaryProductId);
                    if (!GuidHelper.IsNullOrEmpty(breedingTreatment.HealthReasonId))
                    {
                        if (!healthReasonIds.ContainsKey(breedingTreatment.ProductionUnitId))
                        {
                            healthReasonIds.Add(breedingTreatment.ProductionUnitId, new HashSet<Guid>());
                        }
                        healthReasonIds[breedingTreatment.ProductionUnitId].Add(breedingTreatment.HealthReasonId.Value);
                    }
                }
                // Protocols give prescribers and reasons; their products come from the protocol
                // product rows in the next loop.
                foreach (MobileHealthProtocol protocol in productionUnitData.HealthProtocols)
                {
                    if (!GuidHelper.IsNullOrEmpty(protocol.PrescriberThirdId))
                    {
                        if (!veterinaryThirdIds.ContainsKey(protocol.ProductionUnitId))
                        {
                            veterinaryThirdIds.Add(protocol.ProductionUnitId, new HashSet<Guid>());
                        }
                        veterinaryThirdIds[protocol.ProductionUnitId].Add(protocol.PrescriberThirdId.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(protocol.HealthReasonId))
                    {
                        if (!healthReasonIds.ContainsKey(protocol.ProductionUnitId))
                        {
                            healthReasonIds.Add(protocol.ProductionUnitId, new HashSet<Guid>());
                        }
                        healthReasonIds[protocol.ProductionUnitId].Add(protocol.HealthReasonId.Value);
                    }
                }
                // Each protocol product row adds its product id under the unit it was tagged with
                // in CompleteHealthProtocols.
                foreach (MobileHealthProtocolVeterinaryProduct protocolVeterinaryProduct in productionUnitData.HealthProtocolVeterinaryProducts)
                {
                    if (!veterinaryProductIds.ContainsKey(protocolVeterinaryProduct.ProductionUnitId))
                    {
                        veterinaryProductIds.Add(protocolVeterinaryProduct.ProductionUnitId, new HashSet<Guid>());
                    }
                    veterinaryProductIds[protocolVeterinaryProduct.ProductionUnitId].Add(protocolVeterinaryProduct.VeterinaryProductId);
                }
            }
            // On a la liste des prescripteurs,produits et motif d'intervention, on doit inscrire les données.
            if (result.IsSuccess)
            {
                // The whole farmIds map and the per-unit id sets are handed to the loader, and its
                // result replaces the VeterinaryThirds list.
                var veterinaryThirds = LoadVeterinaryThirds(domainId, farmIds, veterinaryThirdIds);
                result.Merge(veterinaryThirds);
                if (result.IsSuccess)
                {
                    productionUnitData.VeterinaryThirds = veterinaryThirds.Value;
                }
            }
            if (result.IsSuccess)
            {
                // Replaces VeterinaryProducts with the products found for the gathered ids, but
                // only if the prescriber load succeeded.
                var veterinaryProducts = LoadVeterinaryProducts(domainId, farmIds, veterinaryProductIds);
                result.Merge(veterinaryProducts);
                if (result.IsSuccess)
                {
                    productionUnitData.VeterinaryProducts = veterinaryProducts.Value;
                }
            }
            if (result.IsSuccess)
            {
                // Last of the three reference loads; a failure here leaves HealthReasons unset and
                // skips the date step.
                var healthReasons = LoadHealthReasons(domainId, farmIds, healthReasonIds);
                result.Merge(healthReasons);
                if (result.IsSuccess)
                {
                    productionUnitData.HealthReasons = healthReasons.Value;
                }
            }

            // Chargement des dates de traitement max des bandes.
            if (result.IsSuccess)
            {
                // Both maps are keyed by livestock id; the first keeps the latest treatment date,
                // the second the latest date when withdrawal ends.
                Dictionary<Guid, DateTime> lastSanitoryTreatmentDates = new Dictionary<Guid, DateTime>();
                Dictionary<Guid, DateTime> sanitoryTreatmentEndDates = new Dictionary<Guid, DateTime>();
                foreach (MobileBreedingHealthTreatment breedingHealthTreatment in productionUnitData.BreedingHealthTreatments)
                {
                    // Initialisation de LastSanitoryTreatmentDate pour chaque bande.
                    DateTime lastSanitoryTreatmentDate;
                    // The first treatment seen for a livestock seeds the value; a later one
                    // replaces it only when DateHelper.IsLessThan, with
                    // DateComparisonType.DateOnly, reports the stored date as earlier.
                    if (!lastSanitoryTreatmentDates.TryGetValue(breedingHealthTreatment.LivestockId, out lastSanitoryTreatmentDate))
                    {
                        lastSanitoryTreatmentDates.Add(breedingHealthTreatment.LivestockId, breedingHealthTreatment.TreatmentDate);
                    }
                    else if (DateHelper.IsLessThan(lastSanitoryTreatmentDate, breedingHealthTreatment.TreatmentDate, DateComparisonType.DateOnly))
                    {
                        lastSanitoryTreatmentDates[breedingHealthTreatment.LivestockId] = breedingHealthTreatment.TreatmentDate;
                    }
                    // Initialisation de SanitoryTreatmentEndDate.
                    if (!string.Equals(breedingHealthTreatment.TreatmentNature, Health.MobileHealthRule.MobilePigletTreatmentNature, 
                        StringComparison.InvariantCultureIgnoreCase) && breedingHealthTreatment.WithdrawalPeriod > 0)
                    {
                        // End date is the treatment date plus duration plus withdrawal period, in
                        // days: a treatment on day D with Duration 3 and WithdrawalPeriod 28 gives
                        // D + 31. Piglet-nature treatments and those with no positive withdrawal
                        // period add nothing.
                        DateTime sanitoryTreatmentEndDate = breedingHealthTreatment.TreatmentDate.AddDays(
                            breedingHealthTreatment.Duration + breedingHealthTreatment.WithdrawalPeriod);
                        DateTime currentSanitoryTreatmentEndDate;
                        // As for the last treatment date, the first end date seeds the map and
                        // only a later one replaces it.
                        if (!sanitoryTreatmentEndDates.TryGetValue(breedingHealthTreatment.LivestockId, out currentSanitoryTreatmentEndDate))
                        {
                            sanitoryTreatmentEndDates.Add(breedingHealthTreatment.LivestockId, sanitoryTreatmentEndDate);
                        }
                        else if (DateHelper.IsLessThan(currentSanitoryTreatmentEndDate, sanitoryTreatmentEndDate, DateComparisonType.DateOnly))
                        {
                            sanitoryTreatmentEndDates[breedingHealthTreatment.LivestockId] = sanitoryTreatmentEndDate;
                        }
                    }
                }
                // Livestock with no matching treatment keep whatever values they already hold for
                // both dates.
                foreach (MobileLivestock livestock in productionUnitData.Livestocks)
                {
                    DateTime lastSanitoryTreatmentDate;
                    if (lastSanitoryTreatmentDates.TryGetValue(livestock.Id, out lastSanitoryTreatmentDate))
                    {
                        livestock.LastSanitoryTreatmentDate = lastSanitoryTreatmentDate;
                    }
                    DateTime sanitoryTreatmentEndDate;
                    if (sanitoryTreatmentEndDates.TryGetValue(livestock.Id, out sanitoryTreatmentEndDate))
                    {
                        livestock.SanitoryTreatmentEndDate = sanitoryTreatmentEndDate;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Complète les données des protocoles.
        /// </summary>
        /// <param name="productionUnitData">Données de synchronisation.</param>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage en cours.</param>
        /// <param name="protocols">Protocoles.</param>
        private static void CompleteHealthProtocols(SendToMobile.MobileProductionUnitData productionUnitData, Guid productionUnitId, List<HealthProtocol> protocols)
        {
            // Only protocols that pass the filter below yield a protocol row and product rows; the
            // rest leave no trace in the data.
            foreach (HealthProtocol protocol in protocols)
            {
                // Nous n'envoyons pas les protocoles de population = PorcPiglet car bouclage n'envoie pas sur le mobile
                // les bandes avec ce type de population => Pas de traitement sur ces bandes.
                // De plus, nous n'envoyons pas ceux qui ne sont pas visibles
                if (protocol.Population != HealthProtocolPopulation.PorcPiglet && protocol.Visible)
                {
                    // Each protocol is tagged with the production unit it was loaded for; its
                    // Population enum is turned into its data value for the mobile.
                    MobileHealthProtocol mobileHealthProtocol = new MobileHealthProtocol()
                                                                    {
                                                                        Id = protocol.Id,
                                                                        ProductionUnitId = productionUnitId,
                                                                        Name = protocol.Name,
                                                                        ShortName = protocol.ShortName,
                                                                        IsBatchTreatment = protocol.IsBatchTreatment,
                                                                        IsVaccine = protocol.IsVaccine,
                                                                        Population = protocol.Population.GetDataValue<HealthProtocolPopulation>(),
                                                                        HealthReasonId = protocol.HealthReasonId,
                                                                        PrescriberThirdId = protocol.PrescriberThirdId,
                                                                        PrescriptionNo = protocol.PrescriptionNo
                                                                    };
                    productionUnitData.HealthProtocols.Add(mobileHealthProtocol);
                    // Product rows link back to their protocol through HealthProtocolId and carry
                    // the same production unit id.
                    foreach (HealthProtocolVeterinaryProduct protocolVeterinaryProduct in protocol.ProtocolVeterinaryProducts)
                    {
                        // HealthUnitId and WithdrawalPeriod are read with .Value, so each product
                        // row of a sent protocol must have both set, or InvalidOperationException
                        // is thrown.
                        MobileHealthProtocolVeterinaryProduct mobileHealthProtocolVeterinaryProduct
                            = new MobileHealthProtocolVeterinaryProduct()
                                  {
                                      Id = protocolVeterinaryProduct.Id,
                                      ProductionUnitId = productionUnitId,
                                      HealthProtocolId = protocol.Id,
                                      VeterinaryProductId = protocolVeterinaryProduct.VeterinaryProductId,
                                      AdministrationRoute = protocolVeterinaryProduct.AdministrationRouteId,
                                      HealthUnit = protocolVeterinaryProduct.HealthUnitId.Value,
                                      UnitFactor = protocolVeterinaryProduct.UnitFactorId,
                                      DoseLevel = protocolVeterinaryProduct.DoseLevel,
                                      Duration = protocolVeterinaryProduct.Duration,
                                      MedicationInterval = protocolVeterinaryProduct.MedicationInterval,
                                      WithdrawalPeriod = protocolVeterinaryProduct.WithdrawalPeriod.Value,
                                      ChineWithdrawalPeriod = protocolVeterinaryProduct.ChineWithdrawalPeriod
                                  };
                        productionUnitData.HealthProtocolVeterinaryProducts.Add(mobileHealthProtocolVeterinaryProduct);
                    }
                }
            }
        }

        /// <summary>
        /// Génère la règle de suivi sanitaire du mobile.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage.</param>
        /// <param name="healthPreference">Préférences.</param>
        /// <param name="preferenceSpecification">Préférences spécification (en lecture seule).</param>
        /// <returns>Règle de suivi sanitaire.</returns>
        private static SendToMobile.Health.MobileHealthRule GenerateMobileHealthRule(Guid productionUnitId, PreferenceHealthProductionUnit healthPreference, PreferenceSpecification preferenceSpecification)
        {
            // Each input flag maps to UseListRequired when set and NoInput when not. The D-day
            // message depends on the tolerance: 0 picks MsgTreatmentDateCloseNow, any other value
            // such as 3 picks MsgTreatmentDateTooEarly.
            return new SendToMobile.Health.MobileHealthRule()
                       {
                           ProductionUnitId = productionUnitId,
                           InputPrescriber = healthPreference.IsInputPrescriber ? MobileInputKind.UseListRequired : MobileInputKind.NoInput,
                           InputPrescriptionNo = healthPreference.IsInputPrescriptionNo ? MobileInputKind.UseListRequired : MobileInputKind.NoInput,
                           InputChineWithDrawalPeriod = healthPreference.IsInputChineWithdrawalPeriod ? MobileInputKind.UseListRequired : MobileInputKind.NoInput,
                           DDayControl = preferenceSpecification.HealthTreatmentDateToleranceMax,
                           TreatmentDateMinErrorId = MobileMessage.ErrTreatmentDateMin,
                           TreatmentDateBreederIntervalErrorId = MobileMessage.ErrboTreatmentDateInterval,
                           TreatmentDatePigletIntervalErrorId = MobileMessage.ErroPigletTreatmentDateInterval,
                           TreatmentPigletNumberErrorId = MobileMessage.ErrTreatmentPigletNumber,
                           TreatmentDurationErrorId = MobileMessage.ErrTreatmentDuration,
                           TreatmentMedicationIntervalErrorId = MobileMessage.ErrTreatmentMedicationInterval,
                           TreatmentMedicationIntervalOneDayErrorId = MobileMessage.ErrTreatmentMedicationIntervalOneDay,
                           DDayControlErrorId = preferenceSpecification.HealthTreatmentDateToleranceMax == 0 ? MobileMessage.MsgTreatmentDateCloseNow : MobileMessage.MsgTreatmentDateTooEarly
                       };
        }

        /// <summary>
        /// Génère la liste des unités du mobile.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage.</param>
        /// <param name="cultures">Liste des cultures actives, pour traduction.</param>
        /// <param name="specificationId">Id de la spécification.</param>
        /// <returns>Liste des unités.</returns>
        private static List<MobileHealthUnit> GenerateMobileHealthUnit(Guid productionUnitId, List<CultureInfo> cultures, int specificationId)
        {
            // Rows from every culture go into one flat list, told apart by Language.
            List<MobileHealthUnit> result = new List<MobileHealthUnit>();
            // Les traductions sont faites par DAL avec un paramètre culture.
            foreach (CultureInfo culture in cultures)
            {
                // Region lookup by LCID throws ArgumentException for a neutral culture, leaving
                // region null so the fallback below is used.
                RegionInfo region = null;
                try
                {
                    region = new RegionInfo(culture.LCID);
                }
                catch (ArgumentException)
                {
                    // La culture n'a pas de pays par défaut, ca arrive pour 'fr'.
                }
                if (region == null)
                {
                    // A specific culture built from the two-letter language name supplies the
                    // region, so a neutral culture such as 'fr' still yields a region code.
                    region = new RegionInfo(CultureInfo.CreateSpecificCulture(culture.TwoLetterISOLanguageName).LCID);
                }

                // The Language key is the upper-cased two-letter name, so a culture such as de-DE
                // gives "DE".
                String language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                // Genre fr-CA, en-CA.
                if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The two Canadian cultures keep their full upper-cased name, "FR-CA" or
                    // "EN-CA", so they don't merge with the plain "FR" and "EN" rows.
                    language = culture.Name.ToUpperInvariant();
                }

                // The DAL gets the lower-level language and region codes, not the Language key; a
                // failed load is not merged into any result, so that culture just adds no rows.
                BusinessResult<List<HealthUnit>> healthUnits = HealthResourceDal.LoadHealthUnits(specificationId, culture.TwoLetterISOLanguageName, region.TwoLetterISORegionName);
                if (healthUnits.IsSuccess)
                {
                    // Sort restarts at 0 for each culture and follows the order the DAL returns,
                    // so the second unit of a culture gets Sort 1.
                    int sort = 0;
                    foreach (HealthUnit healthUnit in healthUnits.Value)
                    {
                        result.Add(new MobileHealthUnit() { ProductionUnitId = productionUnitId, Language = language, Id = healthUnit.Id, Sort = sort, Name = healthUnit.Name });
                        sort++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Génère la liste des coefficients du mobile.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage.</param>
        /// <param name="cultures">Liste des cultures actives, pour traduction.</param>
        /// <param name="specificationId">Id de la spécification.</param>
        /// <returns>Liste des coefficients.</returns>
        private static List<MobileHealthUnitFactor> GenerateMobileHealthUnitFactor(Guid productionUnitId, List<CultureInfo> cultures, int specificationId)
        {
            // Same culture and region logic as GenerateMobileHealthUnit, applied to unit factors.
            List<MobileHealthUnitFactor> result = new List<MobileHealthUnitFactor>();
            // Les traductions sont faites par DAL avec un paramètre culture.
            foreach (CultureInfo culture in cultures)
            {
                RegionInfo region = null;
                try
                {
                    region = new RegionInfo(culture.LCID);
                }
                catch (ArgumentException)
                {
                    // La culture n'a pas de pays par défaut, ca arrive pour 'fr'.
                }
                if (region == null)
                {
                    region = new RegionInfo(CultureInfo.CreateSpecificCulture(culture.TwoLetterISOLanguageName).LCID);
                }

                String language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                // Genre fr-CA, en-CA.
                if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                {
                    language = culture.Name.ToUpperInvariant();
                }

                BusinessResult<List<UnitFactor>> unitFactors = HealthResourceDal.LoadUnitFactors(specificationId, culture.TwoLetterISOLanguageName, region.TwoLetterISORegionName);
                if (unitFactors.IsSuccess)
                {
                    int sort = 0;
                    foreach (UnitFactor unitFactor in unitFactors.Value)
                    {
                        result.Add(new MobileHealthUnitFactor() { ProductionUnitId = productionUnitId, Language = language, Id = unitFactor.Id, Sort = sort, Name = unitFactor.Name });
                        sort++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Génère la liste des voies d'administrations du mobile.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage.</param>
        /// <param name="cultures">Liste des cultures actives, pour traduction.</param>
        /// <returns>Liste des voies d'administration.</returns>
        private static List<MobileHealthAdministrationRoute> GenerateMobileHealthAdministrationRoute(Guid productionUnitId, List<CultureInfo> cultures)
        {
            // Same culture and region logic as the unit lists, but routes are loaded without a
            // specification id.
            List<MobileHealthAdministrationRoute> result = new List<MobileHealthAdministrationRoute>();
            // Les traductions sont faites par DAL avec un paramètre culture.
            foreach (CultureInfo culture in cultures)
            {
                RegionInfo region = null;
                try
                {
                    region = new RegionInfo(culture.LCID);
                }
                catch (ArgumentException)
                {
                    // La culture n'a pas de pays par défaut, ca arrive pour 'fr'.
                }
                if (region == null)
                {
                    region = new RegionInfo(CultureInfo.CreateSpecificCulture(culture.TwoLetterISOLanguageName).LCID);
                }

                String language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                // Genre fr-CA, en-CA.
                if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                {
                    language = culture.Name.ToUpperInvariant();
                }

                // A failed route load for a culture is dropped without error, as in the two
                // methods above.
                BusinessResult<List<AdministrationRoute>> unitFactors = HealthResourceDal.LoadAdministrationRoutes(culture.TwoLetterISOLanguageName, region.TwoLetterISORegionName);
                if (unitFactors.IsSuccess)
                {
                    int sort = 0;
                    foreach (AdministrationRoute unitFactor in unitFactors.Value)
                    {
                        result.Add(new MobileHealthAdministrationRoute() { ProductionUnitId = productionUnitId, Language = language, Id = unitFactor.Id, Sort = sort, Name = unitFactor.Name });
                        sort++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Initiate synchronization on server.
        /// </summary>
        /// <param name="data">Parameters of synchronization.</param>
        /// <returns>Id de la tache serveur dédiée à la synchronisation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        // Java calls need only a String as result not really SOAP...
        public string SendDataToServer(System.IO.Stream data)
        {
            Trace.WriteLine("MobileSyncService.SendDataToServer", TraceLevel.Information);
            
            InsertResponseHeaders();

            try
            {
                // Errors build up in one result; each step below runs only while it is still
                // successful, and the end of the method turns it into an HTTP error.
                BusinessResult result = new BusinessResult();
                Guid? taskId = null;
                Guid treatmentReportId = Guid.Empty;
                string strData = string.Empty;
                // The whole request body is read as text; that same string is later stored in the
                // task parameters.
                strData = new StreamReader(data).ReadToEnd();

                bool success;
                string errMsg;
                // Dates in the payload are read with DateTimeJSONConverter; on failure success is
                // false and the payload object is not used by any later step.
                ReceiveFromMobile.MobileProductionUnitData smProductionUnitData = JsonHelper.Deserialize<ReceiveFromMobile.MobileProductionUnitData>(strData,
                    new List<System.Web.Script.Serialization.JavaScriptConverter>
                    {
                        new Lanlavik.Porc.Common.JSON.DateTimeJSONConverter()
                    }, out success, out errMsg);
                // A bad payload is reported as JSONInvalid, and every later step is skipped.
                if (!success)
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.JSONInvalid, "Core.Mobility.Errors.JSONInvalid");

                // Authentification utilisant les ID : pas possible d'injecter des contextes qui sont dans des member
                // privés sans setter... (pas envie de casser l'encapsulation)
                if (result.IsSuccess)
                {
                    // Credentials and context ids come from the payload itself, since the service
                    // context is not set before this call.
                    var authenticationResult = Authenticate(
                        smProductionUnitData.ClientId, 
                        smProductionUnitData.DomainId, 
                        smProductionUnitData.DataSetLabel, 
                        smProductionUnitData.Logon, 
                        smProductionUnitData.Password,
                        false);
                    result.Merge(authenticationResult);
                }

                // Vérification que la base de données est à la bonne version pour la synchronisation
                if (result.IsSuccess)
                {
                    // The upload is refused with DatabaseVersionInvalid when the database reports
                    // that it needs an update.
                    var databaseService = new DatabaseService();
                    var needsResult = databaseService.IsDatabaseNeedsUpdate();
                    result.Merge(needsResult);
                    // needsResult.Value is read only after the merged result is still successful.
                    if (result.IsSuccess && needsResult.Value)
                    {
                        result.AddError(BusinessErrorKindsCore.ErrorMobility.DatabaseVersionInvalid, "DatabaseVersionError");
                    }
                }

                if (result.IsSuccess)
                {
                    // Only the first production unit of the payload is checked, reported and
                    // queued. An empty list makes the index throw, which lands in the catch below
                    // as a 500.
                    var productionUnitsResult = MobileSyncDal.LoadMobileProductionUnits(smProductionUnitData.DomainId, new List<Guid> { smProductionUnitData.ProductionUnits[0].Id });
                    result.Merge(productionUnitsResult);
                    // Fails with MissingProductionUnit when none of the loaded units has the id
                    // sent by the device.
                    if (result.IsSuccess && !productionUnitsResult.Value.Any(item => GuidHelper.IsEqual(item.Id, smProductionUnitData.ProductionUnits[0].Id)))
                    {
                        result.AddError(BusinessErrorKindsCore.ErrorMobility.ProductionUnitIdInvalid, "MissingProductionUnit");
                    }
                }

                // On va chercher l'ID auquel on va associer les données de la tache.
                if (result.IsSuccess)
                {
                    // On crée un rapport de synchro
                    var treatmentReportResult = CreateTreatmentReport(smProductionUnitData.ProductionUnits[0].Id);
                    // The report id ties the queued task to the synchronization report, and stays
                    // Guid.Empty if creation fails.
                    result.Merge(treatmentReportResult);
                    if (result.IsSuccess)
                    {
                        treatmentReportId = treatmentReportResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // Clé du token.
                    string taskToken = string.Format(CultureInfo.InvariantCulture, "UserId={0};ClientId={1};ProductionUnitId={2}",
                        ServiceContext.Current.UserId, ServiceContext.Current.ClientId, smProductionUnitData.ProductionUnits[0].Id);
                    // Parametres de tache
                    AddTaskInQueueParameters addTaskInQueueParameters = new AddTaskInQueueParameters();
                    // The task runs the application executable with the /novisual argument when
                    // the queue picks it up.
                    addTaskInQueueParameters.LaunchingCommand = ".\\PO.Application.exe";
                    addTaskInQueueParameters.LaunchingParameters = "/novisual";
                    addTaskInQueueParameters.Token = taskToken;
                    // The task gets an empty owner id and owner info, the domain from the service
                    // context and the minimum priority.
                    addTaskInQueueParameters.OwnerId = Guid.Empty;
                    addTaskInQueueParameters.OwnerInfos = "";
                    addTaskInQueueParameters.TaskId = POTask.SynchronizationMobileToPC;
                    addTaskInQueueParameters.DomainId = ServiceContext.Current.DomainId;
                    addTaskInQueueParameters.Priority = TaskPriority.Min;
                    // Parametre de notre traitement
                    var mtp = new MobileTaskParameter();
                    // The raw JSON and the report id are serialized together as the task payload;
                    // the upload is processed by the queued task, not during this request.
                    mtp.Data = strData;
                    mtp.TreatmentReportId = treatmentReportId;
                    // Ordonnancement de la tache
                    var taskResult = new POTaskService().AddTaskInQueue(addTaskInQueueParameters, SerializerHelper.Serialize(typeof(MobileTaskParameter), mtp));
                    // On failure the task id is cleared, so the success check below falls through
                    // to the error path.
                    result.Merge(taskResult);
                    if (result.IsSuccess)
                    {
                        taskId = taskResult.Value;
                    }
                    else
                    {
                        taskId = null;
                    }
                }

                // Si on a un ID de tâche : succès.
                if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(taskId))
                {
                    // Format "B" returns the GUID in braces, for example
                    // {00000000-0000-0000-0000-000000000000} style, as the plain string body the
                    // caller expects.
                    return taskId.Value.ToString("B");
                }

                // On envoie une erreur.
                BusinessViolationCollection violations = result.AllViolations();
                // A single violation is sent as its own message; several are sent as the combined
                // message. Both use 400 Bad Request.
                if (violations.Count == 1)
                {
                    SetResponseError(HttpStatusCode.BadRequest, violations[0].Message);
                }
                else
                {
                    SetResponseError(HttpStatusCode.BadRequest, result.GetAllViolationMessages());
                }
                return null;
            }
            catch (Exception ex)
            {
                // Interception pour affichage en erreur sur le mobile.
                SetResponseError(HttpStatusCode.InternalServerError, ex.Message);
                // Any exception becomes a 500 carrying the exception message, and the method
                // returns null so the mobile can show the error.
                return null;
            }
        }
    }
}
