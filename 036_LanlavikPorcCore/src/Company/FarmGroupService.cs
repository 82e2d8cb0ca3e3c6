/*
 * Exposes farm group operations as a service by passing the domain id of ServiceContext.Current to
 * FarmGroupDal, so callers never supply a domain. Most methods forward directly. DeleteFarmGroups
 * adds a second step that removes any nameless groups left without farms, and runs both steps
 * inside one session that is completed only when both succeed.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Implémentation du service  <see cref="IFarmGroupService"/>
    /// </summary>
    /// <remarks>
    /// <list type="table">
    /// <listheader>
    /// <term>Date</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term>31/08/2009</term>
    /// <description>Création</description>
    /// </item>
    /// </list> 
    /// </remarks>
    public class FarmGroupService : Lanlavik.ServiceModel.ServiceBase, IFarmGroupService
    {
        #region Méthodes IFarmGroupService

        /// <summary>
        /// <see cref="IFarmGroupService.LoadFarmGroups"/>
        /// </summary>
        public BusinessResult<List<FarmGroup>> LoadFarmGroups()
        {
            return FarmGroupDal.LoadFarmGroups(ServiceContext.Current.DomainId);
        }

        /// <summary>
        /// <see cref="IFarmGroupService.LoadFarmGroup(Guid)"/>
        /// </summary>
        public BusinessResult<FarmGroup> LoadFarmGroup(Guid id)
        {
            return FarmGroupDal.LoadFarmGroup(ServiceContext.Current.DomainId, id);
        }
        
        /// <summary>
        /// <see cref="IFarmGroupService.LoadFarmGroup(string)"/>
        /// </summary>
        public BusinessResult<FarmGroup> LoadFarmGroup(string clientId)
        {
            return FarmGroupDal.LoadFarmGroup(ServiceContext.Current.DomainId, clientId);
        }

        /// <summary>
        /// <see cref="IFarmGroupService.DeleteFarmGroups"/>
        /// </summary>
        public BusinessResult<List<Guid>> DeleteFarmGroups(List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // Value starts as an empty list, so a failed delete still returns a non-null list
            // instead of the DAL's value.
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The DAL call opens its own session inside this outer one, and its errors are
                // merged into this result.
                BusinessResult<List<Guid>> tempResult = FarmGroupDal.DeleteFarmGroups(ServiceContext.Current.DomainId, ids);
                result.Merge(tempResult);

                // Suppression des groupes d'exploitations restants vides
                if (result.IsSuccess)
                {
                    // On success, Value is the DAL's list of requested groups that were kept
                    // because farms still use them.
                    result.Value = tempResult.Value; // La liste des groupes utilisés est retournée
                    // The sweep covers the whole domain, not only the requested ids, and its
                    // outcome is merged into the same result. If it fails, Value still holds the
                    // list set just above.
                    result.Merge(FarmGroupDal.DeleteEmptyGroups(ServiceContext.Current.DomainId));
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// <see cref="IFarmGroupService.AddFarmGroup"/>
        /// </summary>
        public BusinessResult AddFarmGroup(FarmGroup farmGroup)
        {
            return FarmGroupDal.AddFarmGroup(ServiceContext.Current.DomainId, farmGroup);
        }

        /// <summary>
        /// <see cref="IFarmGroupService.UpdateFarmGroup"/>
        /// </summary>
        public BusinessResult UpdateFarmGroup(FarmGroup farmGroup)
        {
            return FarmGroupDal.UpdateFarmGroup(ServiceContext.Current.DomainId, farmGroup);
        }

        #endregion

    }
}
