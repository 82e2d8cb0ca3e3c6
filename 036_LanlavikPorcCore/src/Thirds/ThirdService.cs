/*
 * Exposes operations on thirds, scoping each call to the current service context's domain and
 * delegating to ThirdDAL. Most methods return the DAL result unchanged. AddThird and UpdateThird
 * first validate the single third with ThirdDAL.CheckThirds and write only when that check
 * succeeds.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    public class ThirdService : ServiceBase, IThirdService
    {
        /// <summary>
        /// Passing ThirdPart.All loads every part of each third on the farm.
        /// </summary>
        public BusinessResult<List<Third>> LoadThirds(Guid farmId)
        {
            return ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, farmId, ThirdPart.All);
        }

        /// <summary>
        /// Selects thirds by id rather than by farm, and the caller chooses which parts to load.
        /// </summary>
        public BusinessResult<List<Third>> LoadThirdsFromIds(List<Guid> thirdIds, ThirdPart thirdPart)
        {
            return ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, thirdIds, thirdPart);
        }

        public BusinessResult UpdateThird(Guid farmId, Third third)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<List<Guid>> resultCheck = ThirdDAL.CheckThirds(ServiceContext.Current.DomainId, farmId, new List<Third> { third });

            // Merging the check result first makes IsSuccess reflect validation, so a failed check
            // skips the update and returns its messages.
            result.Merge(resultCheck);

            if (result.IsSuccess)
            {
                result.Merge(ThirdDAL.UpdateThird(ServiceContext.Current.DomainId, farmId, third));
            }

            return result;
        }

        public BusinessResult AddThird(Guid farmId, Third third)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<List<Guid>> resultCheck = ThirdDAL.CheckThirds(
                ServiceContext.Current.DomainId, farmId, new List<Third> { third });

            result.Merge(resultCheck);

            if (result.IsSuccess)
            {
                // Wraps the third in a list because AddThirds takes a batch, matching what
                // CheckThirds validated.
                result.Merge(ThirdDAL.AddThirds(ServiceContext.Current.DomainId, farmId, new List<Third> { third }));
            }

            return result;
        }

        public BusinessResult<List<Third>> CopyThirds(Guid farmId, List<Guid> thirdIds)
        {
            return ThirdDAL.CopyThirds(ServiceContext.Current.DomainId, farmId, thirdIds);
        }

        public BusinessResult<List<Third>> CopyThirdsFromRepository(Guid farmId, List<RepositoryConceptEntityKey> thirdKeys)
        {
            return ThirdDAL.CopyThirdsFromRepository(ServiceContext.Current.DomainId, farmId, thirdKeys);
        }

        /// <summary>
        /// Deletes by id within the domain; no farm is passed.
        /// </summary>
        public BusinessResult<List<Guid>> DeleteThirds(List<Guid> ids)
        {
            return ThirdDAL.DeleteThirds(ServiceContext.Current.DomainId, ids);
        }

        public BusinessResult<List<RepositoryThird>> LoadRepositoryThirds(Guid repositoryId)
        {
            // Unlike the other methods, this passes no domain id, only the repository id.
            return ThirdDAL.LoadRepositoryThirds(repositoryId);
        }
    }
}
