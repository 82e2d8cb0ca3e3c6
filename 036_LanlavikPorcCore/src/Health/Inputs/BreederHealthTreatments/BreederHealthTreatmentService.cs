/*
 * Loads sow rows for the health treatment entry grid and saves batches of added, updated and
 * deleted sow treatments. The preload method turns the treatment criteria into a livestock
 * inventory filter, queries the inventory, and keeps each animal the health rule allows as a
 * preloaded treatment row. The other three load methods pass their arguments to the data access
 * layer together with the domain id taken from the service context. Saving runs inside a data
 * access session bound to one result: it checks the production unit, loads the reference data
 * once, validates every added and updated treatment, then adds, updates and deletes in that order,
 * completing the session only while the result is still successful.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// Gère les soins vétérinaires truie.
    /// </summary>
    public class BreederHealthTreatmentService : ServiceBase, IBreederHealthTreatmentService
    {
        /// <summary>
        /// Obtient la liste des truies préchargées pour les soins vétérinaires.
        /// Utilisé dans la grille d'entrée des soins vétérinaires des truies.
        /// </summary>
        public BusinessResult<List<HealthTreatmentBreeder>> LoadHealthTreatmentPreloadedSows(Guid productionUnitId, HealthTreatmentBreederParams filter, DateTime today)
        {
            // A null filter throws at once, before any query is built.
            if (filter == null)
                throw new ArgumentNullException("filter");

            var r = new BusinessResult<List<HealthTreatmentBreeder>>();

            // The value starts as an empty list, so a caller gets an empty list rather than null
            // when the inventory has no rows or no animal passes the rule.
            r.Value = new List<HealthTreatmentBreeder>();

            if (r.IsSuccess)
            {
                // When TreatmentDate is null, GetValueOrDefault gives default(DateTime),
                // 01/01/0001, as the inventory date. The same default is later passed to each
                // preloaded row.
                FilterLivestockInventory filterLivestockInventory = new FilterLivestockInventory
                {
                    ProductionUnitId = productionUnitId,
                    Date = filter.TreatmentDate.GetValueOrDefault()
                };

                // Optional criteria are copied into the inventory filter only when they are given.
                if (filter.BatchId.HasValue) filterLivestockInventory.BatchIds.Add(filter.BatchId.Value);
                if (filter.LocalizationIds.Any()) filterLivestockInventory.LocalizationIds.AddRange(filter.LocalizationIds);
                // Group criteria need both an operator and at least one group id. A group list
                // sent without an operator is ignored, and so is an operator sent with no groups.
                if (filter.OperatorGroup.HasValue && filter.SowsGroupIds.Any())
                {
                    filterLivestockInventory.SowsGroupIds.AddRange(filter.SowsGroupIds);
                    filterLivestockInventory.SowsGroupOperator = filter.OperatorGroup.Value;
                }

                BusinessResult<List<AnimalLivestockInventory>> res = LivestockInventoryDal.LoadLivestockInventory(ServiceContext.Current.DomainId, filterLivestockInventory, null, null, today, InventoryPart.None);

                // Merging the inventory result into r lets a failed load stop the loop below, and
                // r carries the load errors back to the caller.
                r.Merge(res);

                // The loop runs only on a successful, non-empty load. Each animal that
                // HealthTreatmentRule.IsBreederAllowed accepts for this filter becomes one
                // preloaded row for the production unit.
                if (r.IsSuccess && !EnumerableHelper.IsNullOrEmpty(res.Value))
                    foreach (var animalLivestockInv in res.Value)
                        if (HealthTreatmentRule.IsBreederAllowed(animalLivestockInv, filter))
                            r.Value.Add(BreederHealthTreatmentRule.GetPreloadedHealthTreatmentBreeder(animalLivestockInv, productionUnitId, filter.TreatmentDate.GetValueOrDefault()));
            }

            return r;
        }

        /// <summary>
        /// Obtient la liste des truies pour les soins vétérinaires par l'ID, le boucle ou matricule
        /// </summary>
        /// <param name="productionUnitId">Id de l'élévage</param>
        /// <param name="text">Contenu de la recherche (1er caractere obligatoire)</param>
        /// <param name="nb">Nombre d'enregistrement</param>
        /// <param name="treatmentDate">Date du soin vétérinaire</param>
        /// <param name="today">Date du jour</param>
        public BusinessResult<List<HealthTreatmentBreeder>> LoadBreederHealthTreatmentBreeders(Guid productionUnitId, string text, int nb, DateTime? treatmentDate, DateTime today)
        {
            // The search text, record count and dates are passed unchanged. Only the domain id is
            // added from the service context.
            return BreederHealthTreatmentDal.LoadBreederHealthTreatmentBreeders(ServiceContext.Current.DomainId, productionUnitId, text, nb, treatmentDate, today);
        }

        /// <summary>
        /// Obtenir les soins chargés selon les critères et la partie des soins
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Critères pour obtenir les soins</param>
        /// <param name="part">Partie des soins à charger</param>
        public BusinessResult<BreederHealthTreatmentLoaded> LoadBreederHealthTreatments(Guid productionUnitId, HealthTreatmentFilter filter, BreederHealthTreatmentPart part)
        {
            return BreederHealthTreatmentDal.LoadBreederHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, filter, part);
        }

        /// <summary>
        /// Charger les lots de soins de truies associés aux clés des soins passés en valeurs
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="sowHealthTreatmentKeys">Liste des clés des soins</param>
        public BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> LoadBreederHealthTreatmentBatchId(Guid productionUnitId, List<SowHealthTreatmentKey> sowHealthTreatmentKeys)
        {
            return BreederHealthTreatmentDal.LoadBreederHealthTreatmentBatchId(ServiceContext.Current.DomainId, productionUnitId, sowHealthTreatmentKeys);
        }

        /// <summary>
        /// Sauvegarde les soins vétérinaires truies à ajouter, à mettre à jour et à supprimer.
        /// </summary>
        /// <param name="specificationId">Id de la specification</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="addedBreederHealthTreatments">Liste des soins à ajouter</param>
        /// <param name="updatedBreederHealthTreatments">Liste des soins à mettre à jour</param>
        /// <param name="deletedBreederHealthTreatmentIds">Liste des Guid des soins à supprimer</param>
        public BusinessResult SaveBreederHealthTreatments(int specificationId, Guid productionUnitId, List<BreederHealthTreatment> addedBreederHealthTreatments, List<BreederHealthTreatment> updatedBreederHealthTreatments, List<Guid> deletedBreederHealthTreatmentIds)
        {
            var result = new BusinessResult();

            // The session shares result with the code below. Its Complete call at the end is
            // reached only when every load, check and write has left result successful.
            using (var session = new PODataAccessSession(result))
            {
                BusinessResult<ProductionUnit> resPu = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                result.Merge(resPu);

                // A load that succeeds but finds no production unit adds ProductionUnitUnknown.
                // The reference loads below read resPu.Value.FarmId, and this error keeps them
                // from running.
                if (result.IsSuccess && resPu.Value == null)
                    result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");

                // These argument checks run after the production unit load and inside the session,
                // so a null list throws out of the using block.
                if (addedBreederHealthTreatments == null)
                    throw new ArgumentNullException("addedBreederHealthTreatments");
                if (updatedBreederHealthTreatments == null)
                    throw new ArgumentNullException("updatedBreederHealthTreatments");
                if (deletedBreederHealthTreatmentIds == null)
                    throw new ArgumentNullException("deletedBreederHealthTreatmentIds");

                if (result.IsSuccess)
                {
                    // Added and updated treatments are copied into one new list so both are
                    // validated the same way. The caller's lists are not changed. Deleted ids are
                    // never validated.
                    List<BreederHealthTreatment> breederHealthTreatments = new List<BreederHealthTreatment>(addedBreederHealthTreatments);
                    breederHealthTreatments.AddRange(updatedBreederHealthTreatments);

                    if (breederHealthTreatments.Any())
                    {
                        // Only treatments with a breeder id are kept, and duplicates are removed.
                        // For example, ids A, A, B give [A, B], so a sow with several treatments
                        // has its presences loaded once.
                        List<Guid> breedersId = breederHealthTreatments.Where(trt => trt.BreederId.HasValue).Select(trt => trt.BreederId.Value).Distinct().ToList();

                        BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> resBreederRangePresences = BreederDAL.LoadBreedersPresences(ServiceContext.Current.DomainId, breedersId);
                        result.Merge(resBreederRangePresences);

                        // Products, reasons and thirds are loaded once for the farm of the
                        // production unit, not once per treatment.
                        BusinessResult<List<VeterinaryProduct>> resVetProducts = VeterinaryProductDal.LoadVeterinaryProducts(ServiceContext.Current.DomainId, resPu.Value.FarmId, VeterinaryProductPart.None);
                        result.Merge(resVetProducts);

                        BusinessResult<List<TherapeuticClass>> resTherapeuticClasses = HealthResourceDal.LoadTherapeuticClasses(ServiceContext.Current.Language.ThreeLetterISOLanguageName, ServiceContext.Current.Country, TherapeuticClassPart.None);
                        result.Merge(resTherapeuticClasses);

                        BusinessResult<List<HealthReason>> resHealthReasons = HealthReasonDal.LoadHealthReasons(ServiceContext.Current.DomainId, resPu.Value.FarmId, HealthReasonPart.None);
                        result.Merge(resHealthReasons);

                        BusinessResult<List<Third>> resThirds = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, resPu.Value.FarmId, ThirdPart.Contact);
                        result.Merge(resThirds);

                        // Therapeutic classes and health units depend on the context language and
                        // country. Health units also depend on specificationId.
                        BusinessResult<List<HealthUnit>> resHealthUnits = HealthResourceDal.LoadHealthUnits(specificationId, ServiceContext.Current.Language.ThreeLetterISOLanguageName, ServiceContext.Current.Country);
                        result.Merge(resHealthUnits);

                        // The checks run only when every reference load succeeded, because their
                        // Value properties are used directly below.
                        if (result.IsSuccess)
                        {
                            foreach (var healthTreatment in breederHealthTreatments)
                            {
                                BreederRangePresence breRange = null;
                                // breRange stays null when the treatment has no breeder or the
                                // breeder has no presence record. Otherwise it is the breeder's
                                // first presence at this production unit, so a sow seen only in
                                // other units also gets null.
                                if (healthTreatment.BreederId.HasValue && resBreederRangePresences.Value.ContainsKey(healthTreatment.BreederId.Value))
                                    breRange = resBreederRangePresences.Value[healthTreatment.BreederId.Value].FirstOrDefault(brp => GuidHelper.IsEqual(brp.ProductionUnitId, productionUnitId));

                                BusinessResult resCheck = BreederHealthTreatmentRule.CheckBreederHealthTreatment(healthTreatment, breRange, resVetProducts.Value, resTherapeuticClasses.Value, resHealthReasons.Value, resThirds.Value, resHealthUnits.Value.ToList());

                                // Each check result is merged and the loop goes on, so errors for
                                // every treatment in the batch are reported together.
                                result.Merge(resCheck);
                            }
                        }
                    }
                }

                // Writes happen only after validation passed, and an empty list skips its call.
                // Adds run first, then updates, then deletes, and a failure in one step stops the
                // later steps.
                if (result.IsSuccess && addedBreederHealthTreatments.Any())
                {
                    BusinessResult res = BreederHealthTreatmentDal.AddBreederHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, addedBreederHealthTreatments);
                    result.Merge(res);
                }

                if (result.IsSuccess && updatedBreederHealthTreatments.Any())
                {
                    BusinessResult res = BreederHealthTreatmentDal.UpdateBreederHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, updatedBreederHealthTreatments);
                    result.Merge(res);
                }

                if (result.IsSuccess && deletedBreederHealthTreatmentIds.Any())
                {
                    // Deletion receives only the domain id and the ids. The production unit id is
                    // not passed on.
                    BusinessResult res = BreederHealthTreatmentDal.DeleteBreederHealthTreatments(ServiceContext.Current.DomainId, deletedBreederHealthTreatmentIds);
                    result.Merge(res);
                }

                // Complete is skipped when any error was merged at any step.
                if (result.IsSuccess)
                    session.Complete();
            }

            // The returned result holds every merged error from the loads, checks and writes.
            return result;
        }
    }
}
