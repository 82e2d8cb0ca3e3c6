/*
 * Declares a WCF contract for farm groups: list all, load one by id or by clientId, bulk delete by
 * ids, add and update.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    [StandardFaults]
    [ServiceContract]
    public interface IFarmGroupService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<FarmGroup>> LoadFarmGroups();

        [OperationContract]
        BusinessResult<FarmGroup> LoadFarmGroup(Guid id);

        /// <summary>
        /// This overload looks up the farm group by clientId string and is published as LFG2,
        /// because WCF rejects two operations with the same name.
        /// </summary>
        [OperationContract(Name = "LFG2")]
        BusinessResult<FarmGroup> LoadFarmGroup(string clientId);

        [OperationContract]
        BusinessResult<List<Guid>> DeleteFarmGroups(List<Guid> ids);

        [OperationContract]
        BusinessResult AddFarmGroup(FarmGroup farmGroup);

        [OperationContract]
        BusinessResult UpdateFarmGroup(FarmGroup farmGroup);
    }
}
