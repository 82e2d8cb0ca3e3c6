using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;

using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars.Results;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings {

    /// <summary>
    /// Service that builds the mating log screen data: the entries, the boars they cite and a
    /// derived boar breed.
    /// </summary>
    public class LogBreedingCoveringService : ServiceBase, ILogBreedingCoveringService {

        /// <summary>
        /// Chargement du filtre par défaut et de la liste des saillies, en fonction du filtre actuel
        /// </summary>
        /// <param name="farmId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="today"></param>
        /// <returns></returns>
        public BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoveringLoaded(Guid farmId, Guid productionUnitId, DateTime today) {

            var result = new BusinessResult<LogBreedingCoveringLoaded>();

            // filtre par défaut
            var filterResult = LogBreedingCoveringDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
            if (filterResult.IsSuccess) {
                // The result is replaced, not merged, so the default filter ends up inside the
                // loaded value.
                result = LoadLogBreedingCoverings(farmId, filterResult.Value);
            } else {
                // A failed default filter returns without loading any entries.
                result.Merge(filterResult);
            }
            return result;
        }

        /// <summary>
        /// Chargement la liste des saillies à suivre, en fonction du filtre actuel
        /// </summary>
        /// <param name="farmId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoverings(Guid farmId, FilterLogBreedingCovering filter) {

            var result = new BusinessResult<LogBreedingCoveringLoaded>();
            // Starts with a null Value. The breed loop below reads it only when the boar list was
            // non-empty, which is also the only case where it is loaded.
            var breedersResult = new BusinessResult<List<Breeder>>();

            result.Value = new LogBreedingCoveringLoaded{
                // Filtre 
                Filter = filter
            };

            // Liste des saillies à suivre
            var coveringsResult = LogBreedingCoveringDal.LoadLogBreedingCoverings(ServiceContext.Current.DomainId, filter);
            result.Merge(coveringsResult);
            if (result.IsSuccess) {
                // Liste des saillies
                result.Value.Coverings = coveringsResult.Value;

                // Liste des id des verrats
                var boarIds = new List<Guid>();
                foreach (var covering in coveringsResult.Value) {
                    if (!GuidHelper.IsNullOrEmpty(covering.BoarId1)) {
                        boarIds.Add(covering.BoarId1.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(covering.BoarId2)) {
                        boarIds.Add(covering.BoarId2.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(covering.BoarId3)) {
                        boarIds.Add(covering.BoarId3.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(covering.BoarId4)) {
                        boarIds.Add(covering.BoarId4.Value);
                    }
                }
                if (filter != null && !GuidHelper.IsNullOrEmpty(filter.BoarId)) {
                    // The filtered boar is added even when no entry uses it, so it can still be
                    // displayed.
                    boarIds.Add(filter.BoarId.Value);
                }

                // Chargement de la liste des verrats cités
                if (!EnumerableHelper.IsEmpty(boarIds)) {
                    // Ids are de-duplicated, because the same boar usually serves many matings.
                    var loadBoarsResult = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, boarIds.Distinct().ToList());
                    result.Merge(loadBoarsResult);
                    if (loadBoarsResult.IsSuccess) {
                        result.Value.Boars.AddRange(loadBoarsResult.Value);
                    }
                }

                // Breeders load only after the boars loaded successfully. With no boar ids,
                // breedersResult keeps a null Value.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(boarIds)) {
                    // Liste des reproducteurs des verrats cités
                    breedersResult = BreederDAL.LoadBreeders(ServiceContext.Current.DomainId, boarIds.Distinct().ToList());
                    result.Merge(breedersResult);
                }
            }

            // Mise à jour de la race du verrat actuel
            if (result.IsSuccess) {
                // Runs only when every load succeeded. A covering with a boar id therefore implies
                // that breedersResult was loaded.
                foreach (var covering in result.Value.Coverings) {

                    // Si race nulle && Verrat --> mise à jour de la race de la saillie depuis le verrat
                    if (GuidHelper.IsNullOrEmpty(covering.BoarBreedId)) {
                        if (!GuidHelper.IsNullOrEmpty(covering.BoarId1)) {
                            // Boar 1 gives the starting breed. If boar 1 is not found, the breed
                            // stays null and any known later boar then clears it.
                            var breeder = breedersResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(covering.BoarId1, item.Id));
                            if (breeder != null) {
                                covering.BoarBreedId = breeder.BreedId;
                            }
                        }

                        // Si 2éme verrat connu
                        if (!GuidHelper.IsNullOrEmpty(covering.BoarId2)) {
                            var breeder = breedersResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(covering.BoarId2, item.Id));
                            if (breeder != null) {

                                // Forcer la race null si le verrat1 et le verrat2 sont de races différentes
                                if (!GuidHelper.IsEqual(covering.BoarBreedId, breeder.BreedId)) {
                                    // Breeds that differ give a null breed. With boars A, A, B the
                                    // result is null, not A. The continue skips the remaining
                                    // boars of this entry.
                                    covering.BoarBreedId = null;
                                    continue;
                                }
                            }
                        }

                        // Si 3éme verrat connu
                        if (!GuidHelper.IsNullOrEmpty(covering.BoarId3)) {
                            var breeder = breedersResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(covering.BoarId3, item.Id));
                            if (breeder != null) {

                                // Forcer la race null si le verrat1 et le verrat3 sont de races différentes
                                if (!GuidHelper.IsEqual(covering.BoarBreedId, breeder.BreedId)) {
                                    covering.BoarBreedId = null;
                                    continue;
                                }
                            }
                        }

                        // Si 4éme verrat connu
                        if (!GuidHelper.IsNullOrEmpty(covering.BoarId4)) {
                            var breeder = breedersResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(covering.BoarId4, item.Id));
                            if (breeder != null) {

                                // Forcer la race null si le verrat1 et le verrat4 sont de races différentes
                                if (!GuidHelper.IsEqual(covering.BoarBreedId, breeder.BreedId)) {
                                    covering.BoarBreedId = null;
                                    continue;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
