/*
 * Exposes health reason operations by passing calls to HealthReasonDal with the domain from
 * ServiceContext.Current. It adds a name check before writes and a repository lookup before
 * loading repository links. Adds and updates first call CheckHealthReasons, which loads the farm's
 * reasons and rejects any incoming reason whose name matches another reason's; the data layer runs
 * only when that check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health.Lists
{
    public class HealthReasonService : ServiceBase, IHealthReasonService
    {
        #region IHealthReasonService Members
        
        /// <summary>
        /// Always requests the repository link fields, so each linked reason costs one extra
        /// catalog lookup.
        /// </summary>
        public BusinessResult<List<HealthReason>> LoadHealthReasons(Guid farmId)
        {
            return HealthReasonDal.LoadHealthReasons(ServiceContext.Current.DomainId, farmId,
                HealthReasonPart.RepositoryHealthReasonLink);
        }
        
        public BusinessResult<HealthReason> LoadHealthReason(Guid id)
        {
            return HealthReasonDal.LoadHealthReason(ServiceContext.Current.DomainId, id);
        }
        
        /// <summary>
        /// A single add goes through the batch path, so it gets the same name check.
        /// </summary>
        public BusinessResult AddHealthReason(Guid farmId, HealthReason healthReason)
        {
            return this.AddHealthReasons(farmId, new List<HealthReason>() { healthReason });
        }
       
        public BusinessResult AddHealthReasons(Guid farmId, List<HealthReason> healthReasons)
        {
            BusinessResult result = this.CheckHealthReasons(farmId, healthReasons);

            if (result.IsSuccess)
            {
                // The data layer's result replaces the check's result rather than being merged
                // into it.
                result = HealthReasonDal.AddHealthReasons(ServiceContext.Current.DomainId, farmId, healthReasons);
            }

            return result;
        }
        
        public BusinessResult UpdateHealthReason(Guid farmId, HealthReason healthReason)
        {
            // An update is checked as a one-item list; the reason's own Id is excluded from the
            // comparison, so it may keep its current name.
            BusinessResult result = this.CheckHealthReasons(farmId, new List<HealthReason>() { healthReason });

            if (result.IsSuccess)
            {
                result = HealthReasonDal.UpdateHealthReason(ServiceContext.Current.DomainId, healthReason);
            }

            return result;
        }

        public BusinessResult<List<Guid>> DeleteHealthReasons(List<Guid> ids)
        {
            return HealthReasonDal.DeleteHealthReasons(ServiceContext.Current.DomainId, ids);
        }

        public BusinessResult<List<RepositoryHealthReason>> LoadRepositoryHealthReasons(Guid repositoryId)
        {
            // Passes the current culture's two-letter ISO language name together with the
            // context's country.
            return HealthReasonDal.LoadRepositoryHealthReasons(repositoryId,
                ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Returns an empty dictionary, with no link query, when the editor has no health reason
        /// repository for the given farm group and farm.
        /// </summary>
        public BusinessResult<Dictionary<Guid, string>> LoadHealthReasonRepositoryLinks(int repositoryEditorId,
            Guid? farmGroupId, Guid? farmId, IEnumerable<Guid> healthReasonIds)
        {
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            // Load the health reason repository of the editor
            BusinessResult<Repository> resultRepository = new RepositoryService().LoadRepository(
                RepositoryKind.HealthReason, repositoryEditorId, farmGroupId, farmId, null);
            result.Merge(resultRepository);

            if (result.IsSuccess && resultRepository.Value != null)
            {
                BusinessResult<Dictionary<Guid, string>> resultLinks = HealthReasonDal.LoadHealthReasonRepositoryLinks(
                    ServiceContext.Current.DomainId, resultRepository.Value.Id, healthReasonIds);
                result.Merge(resultLinks);

                if (result.IsSuccess)
                {
                    result.Value = resultLinks.Value;
                }
            }

            return result;
        }
        
        #endregion

        #region Private methods

        private BusinessResult CheckHealthReasons(Guid farmId, List<HealthReason> healthReasons)
        {
            BusinessResult result = new BusinessResult();

            // Names are compared only against the reasons already stored for the farm, loaded with
            // their repository links.
            BusinessResult<List<HealthReason>> resultNames = this.LoadHealthReasons(farmId);
            result.Merge(resultNames);

            if (result.IsSuccess && !healthReasons.IsNullOrEmpty())
            {
                // All health reasons of the farm must have a unique name
                foreach (HealthReason healthReason in healthReasons)
                {
                    // A clash is a stored reason with a different Id and a name that
                    // POStringHelper.AreEqual accepts. Example: stored 'Reason' with id 1; a new
                    // reason named 'Reason' clashes, while updating id 1 under the same name does
                    // not.
                    HealthReason resultName = resultNames.Value.FirstOrDefault(item =>
                        !GuidHelper.IsEqual(item.Id, healthReason.Id) &&
                        POStringHelper.AreEqual(item.Name, healthReason.Name));

                    if (resultName != null)
                    {
                        // One error is added per clashing reason, each with the same kind and
                        // message key.
                        result.AddError(BusinessErrorKindsCore.Health.HealthReasonNameAllreadyUsed,
                            "Core.Health.Lists.InputHealthReasonForm.HealthReasonNameExists");
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
