/*
 * Applies tattooing data sent from a mobile device inside one data access session, and marks that
 * session complete only when every write step succeeded. Tattooings without an id mark their
 * breeding event's tattooing farrowings for deletion. The others are written, each breeding event
 * gets a child breed, and the remark values of those tattooings are replaced. Each write runs only
 * while the merged result is still a success. A private comparer treats two mobile boars as the
 * same when both production unit and id match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;

namespace Lanlavik.Porc.Core.Mobility
{

    /// <summary>
    /// Synchronisation with mobility services
    /// </summary>
    public partial class MobileSyncService : Lanlavik.ServiceModel.ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Enregistre la génétique
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="mobileData">Données</param>
        /// <returns>Résultat</returns>
        private static BusinessResult SaveGenetic(int domainId, MobileProductionUnitData mobileData)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // When there are no tattooings, nothing is written, and the session is still
                // completed if the result is a success.
                if (!EnumerableHelper.IsNullOrEmpty(mobileData.Tattooings))
                {
                    HashSet<Guid> tattooingsToDelete = new HashSet<Guid>();
                    Dictionary<Guid, MobileTattooing> tattooingsToAdd = new Dictionary<Guid, MobileTattooing>();
                    List<MobileTattooingRemarkValue> tattooingRemarkValuesToAdd = new List<MobileTattooingRemarkValue>();
                    Dictionary<Guid, Guid?> tattooingBreedsToUpdate = new Dictionary<Guid, Guid?>();
                    foreach (MobileTattooing mobileTattooing in mobileData.Tattooings)
                    {
                        // A tattooing with a null or empty id asks for deletion by breeding event;
                        // the hash set collapses repeated events into one delete.
                        if (GuidHelper.IsNullOrEmpty(mobileTattooing.Id))
                        {
                            tattooingsToDelete.Add(mobileTattooing.BreedingEventId);
                        }
                        else
                        {
                            // Dictionary.Add throws ArgumentException if the same tattooing id
                            // comes twice in one batch.
                            tattooingsToAdd.Add(mobileTattooing.Id.Value, mobileTattooing);
                            // Only the first tattooing seen for a breeding event sets its child
                            // breed: with tattooings for event E carrying breeds B1 then B2, E
                            // gets B1.
                            if (!tattooingBreedsToUpdate.ContainsKey(mobileTattooing.BreedingEventId))
                            {
                                tattooingBreedsToUpdate.Add(mobileTattooing.BreedingEventId, mobileTattooing.ChildBreedId);
                            }
                        }
                    }
                    // Remark values are kept only for tattooings being written, so remarks tied to
                    // deleted or unknown tattooings are dropped.
                    foreach (MobileTattooingRemarkValue mobileTattooingRemarkValue in mobileData.TattooingRemarkValues)
                    {
                        if (tattooingsToAdd.ContainsKey(mobileTattooingRemarkValue.TattooingId))
                        {
                            tattooingRemarkValuesToAdd.Add(mobileTattooingRemarkValue);
                        }
                    }
                    if (!EnumerableHelper.IsNullOrEmpty(tattooingsToDelete))
                    {
                        // Deletions run first; every later step checks IsSuccess, so one failure
                        // stops the remaining writes.
                        result.Merge(TattooingDal.DeleteTattooingFarrowings(domainId, tattooingsToDelete.ToList()));
                    }
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingBreedsToUpdate))
                    {
                        result.Merge(MobileSyncDal.UpdateTattooingChildBreeds(domainId, tattooingBreedsToUpdate));
                    }
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingsToAdd))
                    {
                        result.Merge(MobileSyncDal.UpdateTattooings(domainId, tattooingsToAdd.Values));
                    }
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingsToAdd))
                    {
                        // Existing remarks of every written tattooing are deleted before the
                        // mobile's remarks are added, so a tattooing sent with no remarks ends
                        // with none.
                        result.Merge(MobileSyncDal.DeleteTattooingRemarkValues(domainId, tattooingsToAdd.Keys));
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingRemarkValuesToAdd))
                    {
                        result.Merge(MobileSyncDal.AddTattooingRemarkValues(domainId, tattooingRemarkValuesToAdd));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Compare 2 Boar
        /// </summary>
        private class MobileBoarComparer : IEqualityComparer<MobileBoar>
        {
            /// <summary>
            /// Equals
            /// </summary>
            /// <param name="x">MobileBoar à comparé</param>
            /// <param name="y">MobileBoar à comparé</param>
            /// <returns>True si même objet</returns>
            public bool Equals(MobileBoar x, MobileBoar y)
            {
                // Two null boars count as equal; one null and one not count as different.
                if (x == null && y == null)
                {
                    return true;
                }
                if (x == null || y == null)
                {
                    return false;
                }

                return GuidHelper.IsEqual(x.ProductionUnitId, y.ProductionUnitId) && GuidHelper.IsEqual(x.Id, y.Id);
            }

            /// <summary>
            /// GetHashCode 
            /// </summary>
            /// <param name="obj">MobileBoar</param>
            /// <returns>Code de hachage</returns>
            public int GetHashCode(MobileBoar obj)
            {
                if (obj == null)
                {
                    return 0;
                }

                // The hash mixes the same two fields that Equals compares.
                return obj.ProductionUnitId.GetHashCode() ^ obj.Id.GetHashCode();
            }
        }

    }
}
