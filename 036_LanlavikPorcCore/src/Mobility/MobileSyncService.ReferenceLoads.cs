/*
 * Loads reference lists for mobile sync (remark categories, piglet mortalities, breeds,
 * cross-breeds, culling causes, veterinary parties, products, health reasons and breeder
 * localizations) through MobileSyncDal and reshapes them per mobile unit. Most loaders take a map
 * from mobile unit id to porc production unit id, query the DAL with the distinct porc ids, and
 * get back lists keyed by porc unit. Each DAL result is merged into a BusinessResult, and only
 * when IsSuccess holds does the loader walk every mobile unit, deep-copy that unit's porc items,
 * stamp the copy's ProductionUnitId with the mobile unit id and append it. Several loaders first
 * flatten a per-key usage dictionary into one distinct id list to filter the query. Cross-breeds
 * are passed straight through, and localizations get display names built from their parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region Methods (SndToMob)

        /// <summary>
        /// Chargement liste de motifs d'observation par naisseur 
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitIds"></param>
        /// <param name="remarkIds"></param>
        /// <returns></returns>
        private static BusinessResult<List<MobileRemarksCategory>> LoadRemarksCategories(int domainId,
            Dictionary<Guid, Guid> productionUnitIds, List<Guid> remarkIds)
        {
            // Value starts as an empty list, so a failed DAL call or a unit with no categories
            // still yields an empty list rather than null.
            var result = new BusinessResult<List<MobileRemarksCategory>> { Value = new List<MobileRemarksCategory>() };

            // No unit list is passed here, but the returned Value is read below as a dictionary
            // keyed by porc unit id.
            var mobileRemarksCategories = MobileSyncDal.LoadMobileRemarksCategories(domainId, remarkIds);
            // Merge carries the DAL status into result, so the IsSuccess test below skips the
            // fan-out on failure and leaves Value empty.
            result.Merge(mobileRemarksCategories);

            if (result.IsSuccess)
            {
                // Pour chaque unit Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    // Several mobile units may map to one porc unit, and each of them receives its
                    // own full copy of that unit's categories.
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des cat pour l'unité courante
                    if (mobileRemarksCategories.Value.ContainsKey(currentPorcUnit) &&
                        !mobileRemarksCategories.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        var categories = mobileRemarksCategories.Value[currentPorcUnit];

                        // On duplique les cat pour l'ajouter au résultat 
                        for (int indexMobileCategory = 0; indexMobileCategory < categories.Count; indexMobileCategory++)
                        {
                            // The deep copy gives each mobile unit its own instance, so stamping
                            // ProductionUnitId on it doesn't alter the loaded source or the copies
                            // made for other mobile units.
                            MobileRemarksCategory categoryClone =
                                CloneableManager.DeepCopy(categories[indexMobileCategory]);

                            // For example, with mobile units m1 and m2 both mapped to porc unit
                            // p1, holding one category, the output has two categories: one with
                            // ProductionUnitId m1, one with m2.
                            categoryClone.ProductionUnitId = mobileUnitId;

                            result.Value.Add(categoryClone);
                        }
                    }
                }
            }

            return result;
        }

        private static BusinessResult<List<MobilePigletMortality>> LoadPigletMortalities(int domainId,
          Dictionary<Guid, Guid> productionUnitIds, Dictionary<Guid, List<Guid>> usedPigletMortalityIds)
        {
            var result = new BusinessResult<List<MobilePigletMortality>>
            {
                Value = new List<MobilePigletMortality>()
            };

            // Distinct drops porc units shared by several mobile units: {m1→p1, m2→p1, m3→p2}
            // queries [p1, p2].
            var distinctPorcProductionUnitsIds = productionUnitIds.Values.Distinct().ToList();

            // On merge tous les id utilisé dans la liste 
            var pigletMortalityIds = new List<Guid>();
            // Only the values of the usage dictionary matter; its keys are ignored. For example,
            // {a: [x, y], b: [y]} flattens to [x, y, y] and then, after Distinct, to [x, y].
            foreach (var task in usedPigletMortalityIds.Values)
            {
                pigletMortalityIds.AddRange(task);
            }

            // on sélectionne les id unique 
            pigletMortalityIds = pigletMortalityIds.Distinct().ToList();

            // On charge les mortalitées 
            var mobilePigletMortalities = MobileSyncDal.LoadMobilePigletMortalities(domainId,
                distinctPorcProductionUnitsIds, pigletMortalityIds, true);
            // Merge carries the DAL status into result; on failure, Value stays empty.
            result.Merge(mobilePigletMortalities);

            if (result.IsSuccess)
            {
                // Pour chaque unit Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des mortalitées pour l'unit
                    if (mobilePigletMortalities.Value.ContainsKey(currentPorcUnit) &&
                        !mobilePigletMortalities.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        List<MobilePigletMortality> mortalities =
                            mobilePigletMortalities.Value[currentPorcUnit];
                        // PadLeft(10) right-aligns codes, so numeric codes of different lengths
                        // sort by value: "9" becomes eight more spaces than "10" pads to, and a
                        // space orders before a digit, so "9" comes before "10". Codes of ten
                        // characters or more are not padded. Every Code must be non-null here,
                        // since PadLeft is called on it.
                        mortalities = mortalities.OrderBy(item => item.Code.PadLeft(10)).ToList();
                        // On duplique les mortalitées pour les ajouter au résultat 
                        for (int indexMortality = 0; indexMortality < mortalities.Count; indexMortality++)
                        {
                            MobilePigletMortality localMortality = CloneableManager.DeepCopy(mortalities[indexMortality]);

                            localMortality.ProductionUnitId = mobileUnitId;
                            // Sort is the item's position in the padded-code order, restarting at
                            // 0 for each mobile unit, so mobile units sharing a porc unit get
                            // identical Sort values.
                            localMortality.Sort = indexMortality;

                            result.Value.Add(localMortality);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des races génétiques
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitIds"></param>
        /// <returns></returns>
        private static BusinessResult<List<MobileBreed>> LoadBreeds(int domainId,
            Dictionary<Guid, Guid> productionUnitIds)
        {
            var result = new BusinessResult<List<MobileBreed>>
            {
                Value = new List<MobileBreed>()
            };

            // Unlike the other loaders, every mapped porc unit id is passed, duplicates included.
            var breeds = MobileSyncDal.LoadMobileBreeds(domainId, productionUnitIds.Values.ToList());
            result.Merge(breeds);

            if (result.IsSuccess)
            {
                // Pour chaque unit Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des races pour l'unité courante
                    if (breeds.Value.ContainsKey(currentPorcUnit) &&
                        !breeds.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        var breedsForUnit = breeds.Value[currentPorcUnit];
                        // On duplique les races pour les ajouter au résultat 
                        for (int indexBreed = 0; indexBreed < breedsForUnit.Count; indexBreed++)
                        {
                            // The per-mobile-unit copy keeps the ProductionUnitId change below
                            // from touching the breed held in the DAL dictionary.
                            MobileBreed localBreed = CloneableManager.DeepCopy(breedsForUnit[indexBreed]);

                            localBreed.ProductionUnitId = mobileUnitId;

                            result.Value.Add(localBreed);
                        }
                    }
                }
            }

            return result;
        }

        private static BusinessResult<List<MobileCrossBreed>> LoadCrossBreeds(int domainId,
            List<Guid> productionUnitIds, IEnumerable<Guid> sowBreedIds, IEnumerable<Guid> boarBreedIds)
        {
            // No per-mobile-unit fan-out happens here: the ids are porc unit ids, and the DAL
            // result is returned unchanged, with its status and value.
            return MobileSyncDal.LoadMobileCrossBreed(domainId, productionUnitIds, sowBreedIds, boarBreedIds);
        }

        private static BusinessResult<List<MobileCullingCause>> LoadCullingCauses(int domainId,
           Dictionary<Guid, Guid> productionUnitIds)
        {
            var result = new BusinessResult<List<MobileCullingCause>>
            {
                Value = new List<MobileCullingCause>()
            };

            // Mobile units sharing a porc unit collapse to one id in the query.
            var distinctPorcProductionUnitsIds = productionUnitIds.Values.Distinct().ToList();

            // On charge les causes de réforme 
            var mobileCullingCauses = MobileSyncDal.LoadMobileCullingCauses(domainId,
                distinctPorcProductionUnitsIds, new List<Guid>(), true);
            // An empty id list is passed where the other loaders pass used ids. On failure, the
            // merged status leaves Value empty.
            result.Merge(mobileCullingCauses);

            if (result.IsSuccess)
            {
                // Pour chaque unit Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des causes de réforme pour l'unit
                    if (mobileCullingCauses.Value.ContainsKey(currentPorcUnit) &&
                        !mobileCullingCauses.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        List<MobileCullingCause> pigletMortalityCauses =
                            mobileCullingCauses.Value[currentPorcUnit];
                        // Same right-aligned code order as the piglet mortalities, so numeric
                        // codes such as "2" and "12" sort by value.
                        pigletMortalityCauses =
                            pigletMortalityCauses.OrderBy(item => item.Code.PadLeft(10)).ToList();

                        // On duplique les causes de réforme pour les ajouter au résultat 
                        for (int indexMortality = 0;
                            indexMortality < pigletMortalityCauses.Count;
                            indexMortality++)
                        {
                            MobileCullingCause localMortalityCause =
                                CloneableManager.DeepCopy(pigletMortalityCauses[indexMortality]);

                            localMortalityCause.ProductionUnitId = mobileUnitId;
                            // Sort restarts at 0 for each mobile unit and follows the padded-code
                            // order above.
                            localMortalityCause.Sort = indexMortality;

                            result.Value.Add(localMortalityCause);
                        }
                    }
                }
            }

            return result;
        }

        private static BusinessResult<List<SendToMobile.Health.MobileVeterinaryThird>> LoadVeterinaryThirds(
          int domainId, Dictionary<Guid, Guid> productionUnitIds,


          Dictionary<Guid, HashSet<Guid>> usedThirdIds)
        {
            var result = new BusinessResult<List<SendToMobile.Health.MobileVeterinaryThird>>
            {
                Value = new List<SendToMobile.Health.MobileVeterinaryThird>()
            };

            // Distinct porc unit ids keep the DAL query free of repeats when mobile units share a
            // porc unit.
            var distinctPorcProductionUnitsIds = productionUnitIds.Values.Distinct().ToList();

            // On merge tous les id utilisé dans la liste 
            var thirdIds = new List<Guid>();
            // The keys of usedThirdIds are ignored. Each HashSet is unique on its own, but the
            // same id can appear under several keys, hence the Distinct below.
            foreach (var task in usedThirdIds.Values)
            {
                thirdIds.AddRange(task);
            }

            // on sélectionne les id unique 
            thirdIds = thirdIds.Distinct().ToList();

            // On charge les intervenants
            var mobileThirds = MobileSyncDal.LoadMobileVeterinaryThird(domainId,
                distinctPorcProductionUnitsIds, thirdIds, true);

            // Merge carries the DAL status into result, so the fan-out runs only when the load
            // succeeded.
            result.Merge(mobileThirds);

            if (result.IsSuccess)
            {
                // Pour chaque unité Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des intervenants pour l'unité courante
                    if (mobileThirds.Value.ContainsKey(currentPorcUnit) &&
                        !mobileThirds.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        var thirdsForUnit = mobileThirds.Value[currentPorcUnit];
                        // On duplique les intervenants pour les ajouter au résultat 
                        for (int indexThird = 0; indexThird < thirdsForUnit.Count; indexThird++)
                        {
                            // Deep-copied so each mobile unit's entry can carry its own
                            // ProductionUnitId.
                            SendToMobile.Health.MobileVeterinaryThird localThird =
                                CloneableManager.DeepCopy(thirdsForUnit[indexThird]);

                            localThird.ProductionUnitId = mobileUnitId;

                            result.Value.Add(localThird);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des produits vétérinaires 
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitIds"></param>
        /// <param name="usedProductIds"></param>
        /// <returns></returns>
        private static BusinessResult<List<MobileVeterinaryProduct>> LoadVeterinaryProducts(int domainId,
           Dictionary<Guid, Guid> productionUnitIds,


           Dictionary<Guid, HashSet<Guid>> usedProductIds)
        {
            var result = new BusinessResult<List<MobileVeterinaryProduct>>
            {
                Value = new List<MobileVeterinaryProduct>()
            };

            // Stays empty unless the link load below succeeds, in which case no product gets an
            // InstructionLink assigned here.
            var localUnitProductLinks = new Dictionary<Guid, string>();

            // Mobile units sharing a porc unit yield one id here.
            var distinctPorcProductionUnitsIds = productionUnitIds.Values.Distinct().ToList();

            // On merge tous les id utilisé dans la liste 
            var productIds = new List<Guid>();
            // Only the values of usedProductIds are gathered, then de-duplicated below.
            foreach (var task in usedProductIds.Values)
            {
                productIds.AddRange(task);
            }

            // on sélectionne les id unique 
            productIds = productIds.Distinct().ToList();


            // Links are fetched only after this load, since their ids come from the products
            // actually returned.
            var mobileProducts = MobileSyncDal.LoadMobileVeterinaryProducts(domainId,
                distinctPorcProductionUnitsIds, productIds, true);
            result.Merge(mobileProducts);

            if (result.IsSuccess)
            {
                // Collects each product id once across all porc units, so a product returned for
                // several units is queried for its link a single time.
                var productIdsSet = new HashSet<Guid>();


                foreach (Guid key in mobileProducts.Value.Keys)
                {
                    foreach (MobileVeterinaryProduct product in mobileProducts.Value[key])
                    {
                        if (!productIdsSet.Contains(product.Id))
                        {
                            productIdsSet.Add(product.Id);
                        }
                    }
                }

                // On load les liens des produits 
                var localUnitProductLinkResult = MobileSyncDal.LoadMobileVeterinaryProductsInstructionLinks(
                    domainId, productIdsSet.ToList());

                // A failed link load turns result to failure, and the check below then skips the
                // fan-out, leaving Value empty even though the products themselves loaded.
                result.Merge(localUnitProductLinkResult);

                if (result.IsSuccess)
                {
                    localUnitProductLinks = localUnitProductLinkResult.Value;
                }
            }

            // Re-checked because result now reflects both the product load and the link load.
            if (result.IsSuccess)
            {
                // Pour chaque unité Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des produits pour l'unité courante
                    if (mobileProducts.Value.ContainsKey(currentPorcUnit) &&
                        !mobileProducts.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        var productsForUnit = mobileProducts.Value[currentPorcUnit];
                        // On duplique les produits pour les ajouter au résultat 
                        for (var indexProduct = 0; indexProduct < productsForUnit.Count; indexProduct++)
                        {
                            // Each copy belongs to one mobile unit, so the ProductionUnitId and
                            // InstructionLink set on it stay separate from the DAL objects.
                            MobileVeterinaryProduct localProduct =
                                CloneableManager.DeepCopy(productsForUnit[indexProduct]);

                            localProduct.ProductionUnitId = mobileUnitId;
                            // Products without an entry in the link dictionary keep whatever
                            // InstructionLink the DAL set.
                            if (localUnitProductLinks.ContainsKey(localProduct.Id))
                            {
                                localProduct.InstructionLink = localUnitProductLinks[localProduct.Id];
                            }

                            result.Value.Add(localProduct);
                        }
                    }
                }
            }

            return result;
        }

        private static BusinessResult<List<MobileHealthReason>> LoadHealthReasons(int domainId,
            Dictionary<Guid, Guid> productionUnitIds, Dictionary<Guid, HashSet<Guid>> usedHealthReasonIds)
        {
            // Value starts empty, so a failure returns an empty list.
            var result = new BusinessResult<List<MobileHealthReason>> { Value = new List<MobileHealthReason>() };

            var distinctPorcProductionUnitsIds = productionUnitIds.Values.Distinct().ToList();

            // On merge tous les id utilisé dans la liste 
            var healthReasonIds = new List<Guid>();
            // The keys of usedHealthReasonIds are ignored. Ids found under several keys are
            // removed by the Distinct below.
            foreach (var task in usedHealthReasonIds.Values)
            {
                healthReasonIds.AddRange(task);
            }

            // on sélectionne les id unique 
            healthReasonIds = healthReasonIds.Distinct().ToList();

            var mobileHealthReasons = MobileSyncDal.LoadMobileHealthReasons(domainId,
                distinctPorcProductionUnitsIds, healthReasonIds, true);
            // Merge carries the DAL status into result, and the loop below runs only on success.
            result.Merge(mobileHealthReasons);

            if (result.IsSuccess)
            {
                // Pour chaque unité Mobile
                foreach (Guid mobileUnitId in productionUnitIds.Keys)
                {
                    var currentPorcUnit = productionUnitIds[mobileUnitId];

                    // Si on a des motifs d'intervention pour l'unité courante
                    if (mobileHealthReasons.Value.ContainsKey(currentPorcUnit) &&
                        !mobileHealthReasons.Value[currentPorcUnit].IsNullOrEmpty())
                    {
                        var healthReasonsForUnit = mobileHealthReasons.Value[currentPorcUnit];

                        // On duplique les motifs pour les ajouter au résultat 
                        for (int indexHealthReason = 0; indexHealthReason < healthReasonsForUnit.Count;
                            indexHealthReason++)
                        {
                            // The copy isolates the ProductionUnitId stamp from the loaded reason
                            // and from the other mobile units' copies.
                            MobileHealthReason localHealthReason =
                                CloneableManager.DeepCopy(healthReasonsForUnit[indexHealthReason]);

                            localHealthReason.ProductionUnitId = mobileUnitId;

                            result.Value.Add(localHealthReason);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// synchroniser les localisations bergerie, loge, box.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitIds"></param>
        /// <returns></returns>
        private static BusinessResult<List<MobileBreederLocalization>> LoadBreederLocalizations(int domainId,
            List<Guid> productionUnitIds)
        {
            // Here productionUnitIds are porc unit ids, not a mobile map. Locations are neither
            // cloned nor restamped: the DAL objects are renamed in place and added as they are.
            var result = new BusinessResult<List<MobileBreederLocalization>>()
            {
                Value = new List<MobileBreederLocalization>()
            };

            // On load les localisations de bergeries, loges ou box pour toutes les Unités Porc 
            var localizations = MobileSyncDal.LoadMobileBreederLocalizations(domainId, productionUnitIds);
            // On failure, the merged status skips the naming loop and returns an empty list.
            result.Merge(localizations);

            if (result.IsSuccess)
            {
                // On remplit les conteneurs 
                foreach (var productionUnitId in productionUnitIds)
                {
                    // Units missing from the DAL result, or with no locations, add nothing.
                    if (localizations.Value.ContainsKey(productionUnitId) &&
                        !localizations.Value[productionUnitId].IsNullOrEmpty())
                    {
                        // On parcours les localisations pour remplater les id par leur nom 
                        List<MobileBreederLocalization> locations = localizations.Value[productionUnitId];

                        // Holds Id to built Name for the non-root locations already seen in this
                        // unit, and is rebuilt for each unit, so parents are resolved only within
                        // the same unit.
                        var locationDictionnary = new Dictionary<Guid, string>(locations.Count);

                        foreach (var location in locations)
                        {
                            // si c'est un type de localistaion, on renseigne son nom par le type 
                            if (GuidHelper.IsNullOrEmpty(location.ParentId))
                            {
                                location.Code =
                                    EnumHelper.GetResourceString(
                                        EnumHelper.GetValueOfEnum<SubStageType>(location.SubStageType));
                                location.Name =
                                    EnumHelper.GetResourceString(
                                        EnumHelper.GetValueOfEnum<SubStageType>(location.SubStageType));
                            }
                            else
                            {
                                // sinon, on construit un nom composé 
                                string parentName;
                                // ParentId is known to be set here, because the IsNullOrEmpty test
                                // above filtered out missing parents.
                                if (locationDictionnary.TryGetValue(location.ParentId.Value, out parentName))
                                {
                                    // Builds a path from the parent's already-built name. For
                                    // example, a lodge "L1" whose parent is a type node finds no
                                    // entry and is named "L1", and a box "B2" under it becomes
                                    // "L1\B2". This depends on parents appearing before their
                                    // children in the list.
                                    location.Name = parentName + "\\" + location.Code;
                                }
                                else
                                {
                                    // Reached when the parent is a type node, or has not been seen
                                    // yet in this unit; the location then keeps only its own Code
                                    // as its name.
                                    location.Name = location.Code;
                                }

                                // Dictionary.Add throws on a repeated key, so location ids must be
                                // unique within a unit.
                                locationDictionnary.Add(location.Id, location.Name);
                            }

                            // Type nodes and named locations are both added, in the DAL's order.
                            result.Value.Add(location);
                        }
                    }
                }
            }
            // On any DAL failure the returned list is empty and the merged status carries the
            // error.
            return result;
        }

        #endregion Methods
    }
}
