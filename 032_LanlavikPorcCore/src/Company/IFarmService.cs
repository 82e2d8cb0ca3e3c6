/*
 * Declares a WCF contract for farms: load them by POContext with or without thirds, check for
 * other farms with thirds, get Guids from a list of site numbers, and delete, add or update farms.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Company
{
    [StandardFaults]
    [ServiceContract]
    public interface IFarmService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Farm>> LoadFarms(POContext poContext);

        [OperationContract]
        BusinessResult<bool> ExistOtherFarmWithThirds(Guid? farmGroupId, Guid farmId);

        [OperationContract]
        BusinessResult<List<Farm>> LoadFarmsWithThirds(POContext poContext);

        [OperationContract]
        BusinessResult<List<Guid>> LoadFarmsSiteNumbers(List<string> siteNumbers);

        /// <summary>
        /// The deleteFarmGroup flag is sent with the id list in one call, and the result is a list
        /// of Guids.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteFarms(List<Guid> ids, bool deleteFarmGroup);

        [OperationContract]
        BusinessResult AddFarm(Farm farm);

        [OperationContract]
        BusinessResult UpdateFarm(Farm farm);
    }
}
