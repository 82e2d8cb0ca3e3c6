/*
 * Implements the farm service by forwarding each call to FarmDal with the domain id taken from
 * ServiceContext.Current. Only LoadFarms checks its context argument and throws
 * ArgumentNullException when it is null; LoadFarmsWithThirds passes its context on unchanged.
 * DeleteFarms is the only method that derives an extra argument, from the client kind of the
 * installed licence.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Implémentation du service  <see cref="IFarmService"/>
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
    public class FarmService : Lanlavik.ServiceModel.ServiceBase, IFarmService
    {
        #region Méthodes IFarmService

        /// <summary>
        /// <see cref="IFarmService.LoadFarms"/>
        /// </summary>
        public BusinessResult<List<Farm>> LoadFarms(POContext poContext)
        {
            if (poContext == null)
                throw new ArgumentNullException("poContext");
            // Only the FarmGroupId and FarmId of the context are passed on, together with the
            // current domain.
            return FarmDal.LoadFarms(ServiceContext.Current.DomainId, poContext.FarmGroupId, poContext.FarmId);
        }

        /// <summary>
        /// <see cref="IFarmService.ExistOtherFarmWithThirds"/>
        /// </summary>
        public BusinessResult<bool> ExistOtherFarmWithThirds(Guid? farmGroupId, Guid farmId)
        {
            // farmGroupId may be null and is forwarded as is.
            return FarmDal.ExistOtherFarmWithThirds(ServiceContext.Current.DomainId, farmGroupId, farmId);
        }

        /// <summary>
        /// <see cref="IFarmService.LoadFarmsWithThirds"/>
        /// </summary>
        public BusinessResult<List<Farm>> LoadFarmsWithThirds(POContext poContext)
        {
            // poContext is not checked here, unlike in LoadFarms; it goes to FarmDal as given.
            return FarmDal.LoadFarmsWithThirds(ServiceContext.Current.DomainId, poContext);
        }

        /// <summary>
        /// <see cref="IFarmService.LoadFarmsSiteNumbers"/>
        /// </summary>
        public BusinessResult<List<Guid>> LoadFarmsSiteNumbers(List<string> siteNumbers)
        {
            return FarmDal.LoadFarmsSiteNumbers(ServiceContext.Current.DomainId, siteNumbers);
        }

        /// <summary>
        /// <see cref="IFarmService.DeleteFarms"/>
        /// </summary>
        public BusinessResult<List<Guid>> DeleteFarms(List<Guid> ids, bool deleteFarmGroup)
        {
            // The third argument is true only when the installed licence's client kind is
            // DomainIndependantFarm or Individual, and false for every other kind. deleteFarmGroup
            // is forwarded unchanged.
            return FarmDal.DeleteFarms(
                ServiceContext.Current.DomainId, 
                ids,
                ServiceContext.Current.InstalledLicence.ClientKind == ClientKind.DomainIndependantFarm || ServiceContext.Current.InstalledLicence.ClientKind == ClientKind.Individual,
                deleteFarmGroup);
        }

        /// <summary>
        /// <see cref="IFarmService.AddFarm"/>
        /// </summary>
        public BusinessResult AddFarm(Farm farm)
        {
            return FarmDal.AddFarm(ServiceContext.Current.DomainId, farm);
        }

        /// <summary>
        /// <see cref="IFarmService.UpdateFarm"/>
        /// </summary>
        public BusinessResult UpdateFarm(Farm farm)
        {
            return FarmDal.UpdateFarm(ServiceContext.Current.DomainId, farm);
        }

        #endregion

    }
}
